/*
 * While state is 1, holds GameManager.speedUp at speedUp for speedTimeMax seconds, then restores
 * it to 1 and resets state to 0.
 */
using UnityEngine;

public class PlayerSpeedUp : MonoBehaviour {

	public int state;
	public float speedUp=3;
	public float speedTimeMax=3;
	
	private float speedTime;
	// Update is called once per frame
	void Update () {
		if(state==1)
		{
			GameManager.speedUp=speedUp;
			speedTime+=Time.deltaTime;
			if(speedTime>=speedTimeMax)
			{
				GameManager.speedUp=1;
				state=0;
				speedTime=0;
			}
		}
	}
}
