/*
 * While GameManager.isCili is set, moves the object straight toward the Player-tagged object by
 * moveSpeed units per second, landing on it when less than one step remains; state mirrors the
 * flag.
 */
using UnityEngine;

public class LookAt : MonoBehaviour {

	public int state;
	public float moveSpeed=6;
	
	private Transform player;
	// Use this for initialization
	void Start () {
		player=GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(!GameManager.isCili)
		{
			state=0;
			return;
		}
		state=1;
		Vector3 dis=player.position-transform.position;
		float step=moveSpeed*Time.deltaTime;
		if(dis.magnitude>step)
		{
			transform.position+=dis*(step/dis.magnitude);
		}else
		{
			transform.position=player.position;
		}
	}
}
