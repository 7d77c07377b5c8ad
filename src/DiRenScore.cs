/*
 * Shows a floating score popup. The label shows the score, plus "x" and the multiplier when
 * scoreLevel is not 1. The popup returns to the "My" pool after 2 s, and OnEnable restarts its
 * ItemScale animation.
 */
using UnityEngine;

public class DiRenScore : MonoBehaviour {

	private UILabel uiLabel;
	public int score;
	private ItemScale s_scale;
	private float time;
	
	private Transform myTransform;
	void Awake()
	{
		uiLabel=GetComponentInChildren<UILabel>();
		s_scale=GetComponent<ItemScale>();
		myTransform=transform;
	}
	// Use this for initialization
	void Start () {
		myTransform.position=new Vector3(myTransform.position.x,myTransform.position.y,-0.3f);
	}
	
	// Update is called once per frame
	void Update () {
	if(GameManager.scoreLevel==1)
	{
		uiLabel.text=score+"";
	}else
	{
		uiLabel.text=score+"x"+GameManager.scoreLevel;
	}
		time+=Time.deltaTime;
		if(time>2)
		{
			SpawnPool spawnPool=PoolManager.Pools["My"];
			spawnPool.Despawn(myTransform);
			// Resetting time gives a reused popup another full 2 s.
			time=0f;
		}
	}
	void OnEnable()
	{
		s_scale.state=1;
	}
}
