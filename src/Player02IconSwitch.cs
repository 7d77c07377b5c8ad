/*
 * Picks the player icon sprite every frame from the "player02Bullet_small" preference.
 */
using UnityEngine;

public class Player02IconSwitch : MonoBehaviour {

	public GameObject playerSprite;
	public GameObject shadowSprite;

	UISprite s_playerSprite;
	UISprite s_shadowSprite;

	void Awake()
	{
		s_playerSprite = playerSprite.GetComponent<UISprite>();
		s_shadowSprite = shadowSprite.GetComponent<UISprite>();

	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Values below 1, including a missing key read as 0, keep Player02Normal; a value of 1 or
		// more switches to Player0202Normal.
		if(PlayerPrefs.GetInt("player02Bullet_small")<1)
		{

			s_playerSprite.spriteName = "Player02Normal";
			

		}
		else
		{
			s_playerSprite.spriteName = "Player0202Normal";



		}


	}
}
