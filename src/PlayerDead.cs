/*
 * Turns on the Noise component of the scene's Middle object, then after more than half a second
 * spawns Dead01 at this object's position and rotation and destroys itself.
 */
using UnityEngine;

public class PlayerDead : MonoBehaviour {

	public GameObject playerSprite;
	private UISprite s_player;

	private int state;
	private float time;

	public GameObject Dead01;


	private GameObject middle;
	private Noise s_middle;

	// Use this for initialization
	void Awake () {
		s_player = playerSprite.GetComponent<UISprite> ();

		middle = GameObject.Find ("Middle");
		s_middle = middle.GetComponent<Noise> ();
	}

	void Start(){
		s_middle.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		State ();
		Dead ();
	}

	void State(){
	}

	void Dead(){
		time += Time.deltaTime;
		// Destroying this object stops Update, so Dead01 spawns once.
		if(time>0.5f){
			Instantiate (Dead01, transform.position, transform.rotation);
			Destroy (gameObject);
		}
	}
}
