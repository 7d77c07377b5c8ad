/*
 * Each frame, state 1 shows CiLi, plays its sound once and sets GameManager.isCili until
 * GameManager.ciliTimeMax seconds pass; state then returns to 0, which hides CiLi and clears the
 * flag.
 */
using UnityEngine;

public class PlayerCiLi : MonoBehaviour {

	public GameObject CiLi;

	public int state;

	private float ciliTime;

	private bool soundSwitch;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		State ();

	}

	void State(){
		switch (state) {
		case 0:
			UnCiLi();
			break;
		case 1:
			IsCiLi();
			break;
		}
	}

	void UnCiLi(){

		soundSwitch = false;

		CiLi.SetActive (false);
		GameManager.isCili = false;

	}
	void IsCiLi(){

		CiLi.SetActive (true);
		// soundSwitch stops the sound restarting every frame.
		if(soundSwitch==false){
			CiLi.audio.Play();
			soundSwitch = true;
		}

		GameManager.isCili = true;
		
		ciliTime += Time.deltaTime;
		
		if(ciliTime >= GameManager.ciliTimeMax){
			state = 0;
			ciliTime = 0;
		}
		
	}
	
}
