/*
 * Keeps the Boss01 component disabled until GameManager.mi exceeds a random whole-number threshold
 * from 15000 to 17999. Each frame it sets GameManager.bossSwitch true while this object is at or
 * below y=1.8.
 */
using UnityEngine;

public class BossSwitch : MonoBehaviour {

	public float time;
	
	private Boss01 s_boss;
	void Awake()
	{
		s_boss=GetComponent<Boss01>();
	}
	// Use this for initialization
	void Start () {
		GameManager.bossSwitch=false;
		s_boss.enabled=false;
		int random=Random.Range(0,100);
		time=Random.Range(15000,18000);
		if(random<50)
		{
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.y<=1.8f)
		{
			GameManager.bossSwitch=true;
		}else
		{
			GameManager.bossSwitch=false;
		}
		if(GameManager.mi>time)
		{
			s_boss.enabled=true;
		}
	}
}
