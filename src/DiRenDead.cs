using UnityEngine;

public class DiRenDead : MonoBehaviour {

	private float time;
	private UISprite uisprite;
	void Awake()
	{
		uisprite=GetComponentInChildren<UISprite>();
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		time+=Time.deltaTime;
		// After 0.2 s the sprite darkens by 2 per second in RGB; alpha is untouched.
		if(time>0.2f)
		{
			float fade=2*Time.deltaTime;
			uisprite.color-=new Color(fade,fade,fade,0);
		}
	}
}
