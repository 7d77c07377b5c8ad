using UnityEngine;

public class Shop : MonoBehaviour {

	public int state;
	
	// Update is called once per frame
	void Update () {
		if(state==1)
		{
			iTween.MoveTo(gameObject, iTween.Hash("x",0,"y",0,"time",0.5f));
			state=2;
		}
	}
}
