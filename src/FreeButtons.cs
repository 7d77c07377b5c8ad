/*
 * Shows or hides three reward buttons every frame from PlayerPrefs flags and handles their clicks.
 * Each click opens a page chosen by the "font" preference. On the first click only, it passes a
 * reward to GameManager.SaveScrewCount and sets that flag to 1, so the next Update hides the
 * button.
 */
using UnityEngine;

public class FreeButtons : MonoBehaviour
{
	public GameObject[] getMoneys;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// A missing key reads as 0, so each button stays visible until its click stores 1;
		// getMoneys needs at least three entries.
		if (PlayerPrefs.GetInt("facebook")==0)
		{
						getMoneys [0].SetActive (true);
				}
		else
		{
			getMoneys[0].SetActive(false);
		}
		if (PlayerPrefs.GetInt("twitter")==0)
		{
						getMoneys [1].SetActive (true);
				}
		else
		{
			getMoneys[1].SetActive(false);
		}
		if (PlayerPrefs.GetInt("rewive")==0)
		{
						getMoneys [2].SetActive (true);
				}
		else
		{
			getMoneys[2].SetActive(false);
		}




		}
	private void SpriteSwitch()
		{
		
		
		
		}
	void OnfacebookButtonClick()
	{
		if(PlayerPrefs.GetInt("font")==0)
			Application.OpenURL("http://social-page.example/studio-game");
		if(PlayerPrefs.GetInt("font")==1)
			Application.OpenURL("http://microblog.example/studio-game");
		if(PlayerPrefs.GetInt("facebook")==0)
		{
			GameManager.SaveScrewCount(500);
			PlayerPrefs.SetInt("facebook",1);
		}
		
	}
	void OnTwitterButtonClick()
	{
		if(PlayerPrefs.GetInt("font")==0)
			Application.OpenURL("https://shortposts.example/studio-game");
		if(PlayerPrefs.GetInt("font")==1)
			Application.OpenURL("http://forum.example/f?kw=studiogame");
		if(PlayerPrefs.GetInt("twitter")==0)
		{
			GameManager.SaveScrewCount(500);
			PlayerPrefs.SetInt("twitter",1);
		}
		
	}

	void OnRewiveButtonClick()
	{	
		Application.OpenURL("http://appstore.example/reviews?id=000000000");
		if(PlayerPrefs.GetInt("rewive")==0)
		{
			GameManager.SaveScrewCount(2000);
			PlayerPrefs.SetInt("rewive",1);
		}
		
	}

}
