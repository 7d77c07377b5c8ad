using UnityEngine;

public class GameManager : MonoBehaviour {

	public static bool bossSwitch;
	public static float mi;
	public static bool isGameOver;
	public static float speedUp=1;
	public static int scoreLevel=1;
	public static bool isCili;
	public static float ciliTimeMax=5;
	public static int score;
	public float miSpeed=500;
	void Awake()
	{
		// Statics outlive a level load, so each load starts the round from zero.
		bossSwitch=false;
		mi=0;
		isGameOver=false;
		speedUp=1;
		scoreLevel=1;
		isCili=false;
		score=0;
	}
	
	// Update is called once per frame
	void Update () {
		if(!isGameOver)
		{
			mi+=miSpeed*speedUp*Time.deltaTime;
		}
	}
	public static void AddScore(int count)
	{
		score+=count;
	}
	public static void SaveScrewCount(int count)
	{
		PlayerPrefs.SetInt("screwCount",PlayerPrefs.GetInt("screwCount")+count);
	}
}
