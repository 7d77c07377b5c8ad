/*
 * Handles main menu button clicks by setting state on scene objects that Awake finds by name, then
 * plays this object's audio clip.
 */
using UnityEngine;

public class MainMenuButtons : MonoBehaviour
{
	private bool isMenu;//菜单是否划出
	float time;

	private GameObject blackGround;
	private GameObject shop;
	private GameObject blackAll;

	private ItemScale s_blackGround;
	private Shop s_shop;
	
	private BlackAll s_blackAll;//控制黑幕渐变

	// Use this for initialization
	void Awake () 
	{
		// GameObject.Find returns null when no active object has that name, so these objects must
		// exist in the scene for GetComponent to work.
		blackGround = GameObject.Find("BlackGround01");
		s_blackGround = blackGround.GetComponent<ItemScale>();
		
		shop = GameObject.Find("Shop");
		s_shop = shop.GetComponent<Shop>();
		
		blackAll = GameObject.Find("BlackAll");
		s_blackAll = blackAll.GetComponent<BlackAll>();
		
	}



	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

		if(Input.GetKeyDown("m"))
		{
			// Pressing M passes 100000 to GameManager.SaveScrewCount.
			GameManager.SaveScrewCount(100000);
		}
	
	}



	void OnRestartButtonClick()
	{
		s_blackAll._type = BlackAll.type.loadLevel;

		audio.Play();


	}
	void OnShopButtonClick()
	{
		s_shop.state = 1;
		s_blackGround.state = 1;
		audio.Play();

	}
	void OnMenuButtonClick()
	{	
		s_blackAll._type = BlackAll.type.loadStart;
		audio.Play();

	}



}
