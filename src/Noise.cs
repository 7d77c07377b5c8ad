using UnityEngine;

public class Noise : MonoBehaviour {

	public float range=0.05f;
	
	private Vector3 offset;
	// Update is called once per frame
	void Update () {
		// The last offset is taken back first, so the object's own movement goes on under the shake.
		Vector3 next=new Vector3(Random.Range(-range,range),Random.Range(-range,range),0);
		transform.position+=next-offset;
		offset=next;
	}
	void OnDisable()
	{
		transform.position-=offset;
		offset=Vector3.zero;
	}
}
