/*
 * Turns on layout objects by comparing screen width and height through integer division, and
 * disables Global when any test matches.
 */
using UnityEngine;

public class EmitterSwitch : MonoBehaviour {

	public GameObject iphone4;
	public GameObject iphone5;
	public GameObject ipad;
	public GameObject Global;
	// Use this for initialization
	void Start () {
		// Integer division makes the test approximate: a 640×960 screen gives 320 == 320 and
		// matches. The tests are independent, so more than one object can be switched on.
		if(Screen.width/2==Screen.height/3)
		{
			iphone4.SetActive(true);
			Global.SetActive(false);
			
		}else
		{
			iphone4.SetActive(false);	
		}
		if(Screen.width/9==Screen.height/16)
		{
			iphone5.SetActive(true);
			Global.SetActive(false);
		}else
		{
			iphone5.SetActive(false);
		}
		if(Screen.width/3==Screen.height/4)
		{
			ipad.SetActive(true);
			Global.SetActive(false);
		}else
		{
			ipad.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
