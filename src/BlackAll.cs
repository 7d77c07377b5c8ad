/*
 * Once _type leaves none, raises the sprite's alpha by fadeSpeed per second, 0 to 1 in 0.5 s at
 * the default 2, then reloads this level or loads level 0.
 */
using UnityEngine;

public class BlackAll : MonoBehaviour {

	public enum type {none,loadLevel,loadStart}
	public type _type;
	public float fadeSpeed=2;
	
	private UISprite s_black;
	void Awake()
	{
		s_black=GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () {
		if(_type==type.none)
		{
			return;
		}
		s_black.alpha+=fadeSpeed*Time.deltaTime;
		if(s_black.alpha>=1)
		{
			if(_type==type.loadLevel)
			{
				Application.LoadLevel(Application.loadedLevel);
			}else
			{
				Application.LoadLevel(0);
			}
		}
	}
}
