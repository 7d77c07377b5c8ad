using UnityEngine;

public class SkillWarnings : MonoBehaviour {

	public bool isMagnet;
	public bool isSprint;
	public bool isMoreScore;
	public bool isPowerUp;
	public GameObject warning;
	public float showTime=1.5f;
	
	private UISprite s_warning;
	private float time;
	void Awake()
	{
		s_warning=warning.GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () {
		// One warning at a time; each clears its own flag when it hides.
		if(isMagnet)
		{
			isMagnet=Show("XiTieShi");
		}else if(isSprint)
		{
			isSprint=Show("Oil");
		}else if(isMoreScore)
		{
			isMoreScore=Show("ScoreLevel");
		}else if(isPowerUp)
		{
			isPowerUp=Show("SuperBullet");
		}
	}
	bool Show(string spriteName)
	{
		warning.SetActive(true);
		s_warning.spriteName=spriteName;
		time+=Time.deltaTime;
		if(time<showTime)
		{
			return true;
		}
		time=0;
		warning.SetActive(false);
		return false;
	}
}
