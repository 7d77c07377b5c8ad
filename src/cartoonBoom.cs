/*
 * Plays an explosion effect. It starts the light and boom ItemScale animations, tilts boom at
 * random and plays the sound. It fades the light sprite once light reaches state 2 and boom's
 * targerTime has passed. Pressing the "w" key repeats the same setup.
 */
using UnityEngine;

public class cartoonBoom : MonoBehaviour {

	public int state;
	public GameObject light;
	public GameObject boom;
	private ItemScale s_light,s_boom;
	public GameObject lightSprite;
	private UISprite sprite_light;
	private float time;
	void Awake()
	{
		s_light=light.GetComponent<ItemScale>();
		s_boom=boom.GetComponent<ItemScale>();
		sprite_light=lightSprite.GetComponent<UISprite>();
	}
	// Use this for initialization
	void Start () {
		s_light.state=1;
		s_boom.state=1;
		time=0;
		sprite_light.alpha=1;
		boom.transform.eulerAngles+=new Vector3(0,0,Random.Range(-30,30));
		audio.Play();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown("w"))
		{
			s_light.state=1;
		s_boom.state=1;
		time=0;
		sprite_light.alpha=1;
		boom.transform.eulerAngles+=new Vector3(0,0,Random.Range(-30,30));
		audio.Play();
		}
		if(s_light.state==2)
		{
			time+=Time.deltaTime;
			if(time>s_boom.targerTime)
			{
				// Alpha falls by 5 per second, so it drops from 1 to 0 in about 0.2 s.
				sprite_light.alpha-=5*Time.deltaTime;
			}
		}
	}
}
