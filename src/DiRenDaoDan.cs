/*
 * Shows a warning marker and a distance label for the daoDan transform. OnEnable places this
 * object at a random x near the top and puts daoDan 10 to 24 units above it. Each frame Mi
 * measures the gap, MiState pulses or shrinks the marker, and Despawn returns this object to the
 * "My" pool once daoDan falls below y=-4.
 */
using UnityEngine;

public class DiRenDaoDan : MonoBehaviour {

	public Transform daoDan;
	public Transform Warning;
	public Transform line;
	
	private Transform myTransform;
	private UILabel uiLabel;
	private float miTime;
	/// <summary>
	/// Holds 0 while idle, 1 while the marker grows in a pulse, and 2 once the gap closes.
	/// </summary>
	private int miState;//0.dont show 1.big 2.small
	private Vector3 startScale;
	void Awake()
	{
		myTransform=transform;
		uiLabel=GetComponentInChildren<UILabel>();
	}
	// Use this for initialization
	void Start () {
		startScale=Warning.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		Mi();
		MiState();
		Despawn();
	}
	void OnEnable()
	{
		float randomX=Random.Range(-1.6f,1.6f);
		float miDis=2.7f;
		Vector3 pos=new Vector3(randomX,miDis,myTransform.position.z);
		myTransform.position=pos;
		
		// With int arguments, Random.Range returns a whole number from 10 to 24.
		float random=Random.Range(10,25);
		Vector3 daoDanPos=new Vector3(daoDan.position.x,myTransform.position.y+random,daoDan.position.z);
		daoDan.position=daoDanPos;
		
		float randomR=Random.Range(-30,30);
		Warning.eulerAngles+=new Vector3(0,0,randomR);
		line.position=new Vector3(Warning.position.x,line.position.y,line.position.z);
		line.eulerAngles=Vector3.zero;
		miState=0;
	}
	void Mi()
	{
		float dis=daoDan.position.y-myTransform.position.y;
		uiLabel.text=dis.ToString("0")+"M";
		miTime+=Time.deltaTime;
		if(dis>0)
		{
			// The pulse interval scales with the gap. At a gap of 20 a pulse starts every 1 s, and
			// at a gap of 4 every 0.2 s. The sound plays only while the gap exceeds 2.
			if(miTime>dis*0.05f)
			{
				if(dis>2)
				{
					audio.Play();
				}
				miState=1;
				miTime=0f;
			}
		}else
		{
			// Once daoDan is level with or below this object, state 2 is set every frame, so the
			// marker keeps shrinking until it reaches zero.
			miState=2;
		}
	}
	void MiState()
	{
		switch (miState) 
		{
			case 0:
				Warning.localScale=startScale;
				break;
			case 1:
				MiToBig();
				break;						
			case 2:
				audio.Stop();
				Warning.localScale-=new Vector3(10f*Time.deltaTime,10f*Time.deltaTime,0f);
				if(Warning.localScale.x<=0)
				{
					Warning.localScale=Vector3.zero;
				}
			break;
		}
	}
	void MiToBig()
	{
		float scaleSpeed=5f*Time.deltaTime;
		Warning.localScale+=new Vector3(scaleSpeed,scaleSpeed,0);
		// Growth stops at 1.4 times the starting scale. State 0 then snaps the marker back to
		// startScale until the next pulse starts.
		if(Warning.localScale.x>=startScale.x*1.4f)
		{
			miState=0;
		}
	}
	void Despawn()
	{
		if(daoDan.position.y<=-4)
		{
			SpawnPool spawnPool=PoolManager.Pools["My"];
			spawnPool.Despawn(myTransform);
		}
	}
}
