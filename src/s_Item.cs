/*
 * A pooled pickup. On enable it picks one of four kinds, setting the sprite and tag, adds a
 * Rigidbody if needed and pushes itself up during its first physics steps. Gravity is off while
 * LookAt's state is 1. Touching the player despawns it, removes the Rigidbody and turns on the
 * matching player component and SkillWarnings flag. Falling below y=-4 also despawns it.
 */
using UnityEngine;

public class s_Item : MonoBehaviour {

	private Transform myTransform;
	private float rotateX;
	private float forceX;
	private float forceY;
	private float time;
	
	//设置与Player碰撞变量
	private LookAt s_lookAt;
	
	private int state;
	private UISprite uiSprite;
	private GameObject player;
	private PlayerCiLi s_ciLi;//磁力
	private PlayerSpeedUp s_speedUp;//加速
	private PlayerEmitter s_superBullet;
	//警告
	private GameObject skillWarning;
	private SkillWarnings s_skillWarning;
	
	void Awake()
	{
		myTransform=transform;
		s_lookAt=GetComponent<LookAt>();
		uiSprite=GetComponentInChildren<UISprite>();
		skillWarning=GameObject.Find ("SkillWarning");
		s_skillWarning=skillWarning.GetComponent<SkillWarnings>();
	}
	// Use this for initialization
	void Start () {
		player=GameObject.FindGameObjectWithTag("Player");
		s_ciLi=player.GetComponent<PlayerCiLi>();
		s_speedUp=player.GetComponent<PlayerSpeedUp>();
		s_superBullet=player.GetComponent<PlayerEmitter>();
	}
	
	void State()//状态
	{
		switch (state) {
			case 0:
				uiSprite.spriteName="XiTieShi";
				tag="Untagged";
				break;
			case 1:
				uiSprite.spriteName="Oil";
				tag="Untagged";
				break;
			case 2:
				uiSprite.spriteName="ScoreLevel";
				tag="ScoreLevel";
				break;
			case 3:
				uiSprite.spriteName="SuperBullet";
				tag="Untagged";
				break;
		}
	}
	// Update is called once per frame
	void Update () {
		LookAt();
		myTransform.eulerAngles+=new Vector3(rotateX*Time.deltaTime,0,0);
		if(myTransform.position.y<=-4)
		{
			SpawnPool spawnPool=PoolManager.Pools["My"];
			spawnPool.Despawn(myTransform);
			Destroy(GetComponent<Rigidbody>());
		}
	}
	void OnEnable()
	{
		audio.Play();
		// The Rigidbody is destroyed on each despawn, so it has to be added again on every reuse.
		if(rigidbody==null)
		{
			gameObject.AddComponent<Rigidbody>();
		}
		rigidbody.useGravity=true;
		rotateX=Random.Range(-50,50);
		// The int overloads give forceX from -3 to 2 and forceY from 25 to 34.
		forceX=Random.Range(-3,3);
		forceY=Random.Range(25,35);
		time=0;
		// The int range excludes 4, so kinds 0 through 3 can each be picked.
		state=Random.Range(0,4);
		State();
	}
	
	void LookAt()
	{
		if(s_lookAt.state==1)
		{
			rigidbody.useGravity=false;
		}else
		{
			rigidbody.useGravity=true;	
		}
	}
	void FixedUpdate()//受力
	{
		// While GameManager.isCili is set, time does not advance, so the push waits until the flag
		// clears.
		if(!GameManager.isCili)
		{
			// Inside FixedUpdate, deltaTime is the fixed step, so at 0.02 s the force is applied
			// on about seven steps.
			time+=Time.deltaTime;
			if(time<0.15f)
			{
				rigidbody.AddForce(forceX,forceY,0);
			}
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Player"))
		{
			// The player components are fetched again from the collider and replace the ones found
			// in Start.
			s_ciLi=other.gameObject.GetComponent<PlayerCiLi>();
			s_speedUp=other.gameObject.GetComponent<PlayerSpeedUp>();
			s_superBullet=other.gameObject.GetComponent<PlayerEmitter>();
			SpawnPool spawnPool=PoolManager.Pools["My"];
			spawnPool.Despawn(myTransform);
			Destroy(GetComponent<Rigidbody>());
			OnTriggerState();
		}
	}
	void OnTriggerState()
	{
		switch (state) 
		{
			case 0:
				s_ciLi.state=1;
				s_skillWarning.isMagnet=true;
				break;
			case 1:
				s_speedUp.state=1;
				s_skillWarning.isSprint=true;
				break;
			case 2:
				s_skillWarning.isMoreScore=true;
				break;
			case 3:
				s_superBullet.superBulletSwitch=true;
				s_skillWarning.isPowerUp=true;
				break;
		}
	}
}
