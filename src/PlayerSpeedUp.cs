using UnityEngine;

public class PlayerSpeedUp : MonoBehaviour {

	public int state;
	public float speedUp=3;
	public float speedTimeMax=3;
	
	private float testTime;
	// Update is called once per frame
	void Update () {
		if(state==1)
		{
			GameManager.speedUp=speedUp;
			testTime+=Time.deltaTime;
			if(testTime>=speedTimeMax)
			{
				GameManager.speedUp=1;
				state=0;
				testTime=0;
			}
		}
	}
}
