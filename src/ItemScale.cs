/*
 * While state is 1, scales the object from zero up to the scale it had at Awake over targerTime
 * seconds, then sets that scale exactly and moves state to 2.
 */
using UnityEngine;

public class ItemScale : MonoBehaviour {

	public int state;//0.none 1.grow 2.done
	public float targerTime;
	
	private Vector3 startScale;
	private float time;
	void Awake()
	{
		startScale=transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		if(state==1)
		{
			time+=Time.deltaTime;
			if(time<targerTime)
			{
				transform.localScale=startScale*(time/targerTime);
			}else
			{
				transform.localScale=startScale;
				time=0;
				state=2;
			}
		}
	}
}
