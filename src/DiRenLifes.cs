/*
 * Handles health, death and drops for a pooled enemy that moves down the screen. Each frame Update
 * moves it, checks lives and runs the hit flash. OnTriggerEnter lowers lives only on player
 * contact during speed-up, and other damage comes through SubLive. On death an ordinary enemy adds
 * score, spawns effects and drops, then despawns. A box instead gives screw20 drops until BoxCount
 * runs out. Lives are restored to liveMax before each despawn, so a reused instance starts at full
 * health.
 */
using UnityEngine;

public class DiRenLifes : MonoBehaviour {

	public int lives;
	private int liveMax;
	public Transform dead;
	public GameObject hp;
	private UISlider s_hp;
	public float moveSpeed;
	
	private Transform myTransform;
	private float stillTime;
	
	
	private SpawnPool spawnPool;//对象池
	public string poolName;
	
	//掉落物品
	public Transform DiRenScore;
	public int scoreCount;
	public Transform screw;
	public Transform screw03;
	public Transform screw20;
	public Transform screw30;
	public Transform screwEmitter;
	private int dropRoll;
	public int targerInt;
	public bool isScrew03;
	public bool isScrew20;
	public bool isScrew30;
	public bool isBox;
	private int BoxCount;
	
	//加速失败
	public bool isBoomb;
	public GameObject boomb;
	private GameObject middle;
	private Noise s_middle;
	
	//受击声音
	private Noise s_noise;
	private float noiseTime;
	private bool isHit;
	//自定义物品
	public Transform items;
	void Awake()
	{
		myTransform=transform;
		s_hp=hp.GetComponent<UISlider>();
		s_noise=GetComponent<Noise>();
		// GameObject.Find matches by name, so a scene object named "Middle" with a Noise component
		// must exist when this component wakes.
		middle=GameObject.Find ("Middle");
		s_middle=middle.GetComponent<Noise>();
	}
	// Use this for initialization
	void Start () {
		// liveMax is taken once from the inspector value, and every later reset restores this
		// value.
		liveMax=lives;
	}
	
	// Update is called once per frame
	void Update () {
		Move();
		Live();
		Noise();
		if(moveSpeed==0)
		{
			stillTime+=Time.deltaTime;
			if(stillTime>0.5f)
			{
				// An enemy with moveSpeed 0 is forced to die after 0.5 s, and Live handles the
				// death on the next frame.
				lives-=10000;
				stillTime=0f;
			}
		}
		
	}
	void Move()//移动函数
	{
		myTransform.Translate(0,-moveSpeed*GameManager.speedUp*Time.deltaTime,0);
		if(myTransform.position.y<=-4.2f)
		{
			DeSpawn ();
			lives=liveMax;
		}
	}
	void Live()
	{
		// The cast avoids integer division: 30 of 120 lives gives 0.25. The bar is hidden at full
		// health.
		float sliderHp=(float)lives/liveMax;
		if(sliderHp<1)
		{
			hp.SetActive(true);
			s_hp.sliderValue=sliderHp;
		}else
		{
			hp.SetActive(false);
		}
		if(lives<=0)
		{
			lives=0;
			if(isBox)
			{
				ScrewBox();
			}else
			{
				AddScore();
				lives=liveMax;
				Vector3 pos=new Vector3(myTransform.position.x,myTransform.position.y-0.5f,myTransform.position.z);
				Instantiate(dead,pos,myTransform.rotation);
				if(isBoomb)
				{
					Instantiate(boomb,pos,myTransform.rotation);
					s_middle.enabled=true;
				}
				Screw();
				DeSpawn();
			}		
		}
	}
	void OnTriggerEnter(Collider other)//碰撞检测
	{
		if(other.CompareTag("Bullet"))
		{
			audio.Play();
			isHit=true;
		}
		if(other.CompareTag("Player"))
		{
			if(GameManager.speedUp>1)
			{
				// During speed-up, touching the player removes 200 lives.
				lives-=200;
			}
		}
		
	}
	public void SubLive(int power)
	{
		lives-=power;
	}
	void DeSpawn()//取消激活单元
	{
		spawnPool=PoolManager.Pools[poolName];
		spawnPool.Despawn(myTransform);
	}
	void AddScore()
	{
		// The score added is multiplied by scoreLevel, but the popup's field gets the plain count,
		// because DiRenScore shows the multiplier itself.
		GameManager.AddScore(scoreCount*GameManager.scoreLevel);
		spawnPool=PoolManager.Pools[poolName];
		Vector3 pos=new Vector3(myTransform.position.x,myTransform.position.y-0.5f,myTransform.position.z);
		Transform scoreClone=spawnPool.Spawn(DiRenScore,pos,myTransform.rotation);
		DiRenScore diRenScore=scoreClone.GetComponent<DiRenScore>();
		diRenScore.score=scoreCount;
	}
	void ScrewBox()
	{
		spawnPool=PoolManager.Pools[poolName];
		if(BoxCount>0)
		{
			spawnPool.Spawn(screw20,screwEmitter.position,screwEmitter.rotation);
			BoxCount--;
			// Setting lives back to 1 means a further damaging hit is needed for the next screw20.
			// After the 2 or 3 drops, the next kill despawns the box.
			lives++;
		}else
		{
			Vector3 pos=new Vector3(myTransform.position.x,myTransform.position.y-0.5f,myTransform.position.z);
			Instantiate(dead,pos,myTransform.rotation);
			lives=liveMax;
			DeSpawn();
		}
	}
	void Screw()
	{
		spawnPool=PoolManager.Pools[poolName];
		// The roll runs from 0 to 102. With targerInt 90, a roll of 0 to 89 drops the plain screw,
		// 90 to 100 drops each enabled special screw, and 101 or 102 drops items if it is set.
		dropRoll=Random.Range(0,103);
		if(dropRoll>=targerInt && dropRoll<=100)
		{
			if(isScrew03)
			{
				spawnPool.Spawn(screw03,screwEmitter.position,screwEmitter.rotation);
			}
			if(isScrew20)
			{
				spawnPool.Spawn(screw20,screwEmitter.position,screwEmitter.rotation);
			}
			if(isScrew30)
			{
				spawnPool.Spawn(screw30,screwEmitter.position,screwEmitter.rotation);
			}
		}
		if(dropRoll<targerInt)
		{
			spawnPool.Spawn(screw,screwEmitter.position,screwEmitter.rotation);
		}
		if(dropRoll>=101 && items)
		{
			spawnPool.Spawn(items,screwEmitter.position,screwEmitter.rotation);
		}
	}
	void Noise()
	{
		if(isHit)
		{
			noiseTime+=Time.deltaTime;
			// The hit Noise stays on for 0.15 s after a bullet hit and then goes off until the
			// next hit.
			if(noiseTime>=0.15f)
			{
				isHit=false;
				noiseTime=0f;
			}else
			{
				s_noise.enabled=true;
			}
		}else
		{
			s_noise.enabled=false;
		}
	}
	void OnEnable()//激活
	{
		s_noise.enabled=false;
		noiseTime=0f;
		// A reused instance restarts at y=3.7 and keeps its x.
		myTransform.position=new Vector3(myTransform.position.x,3.7f,myTransform.position.z);
		// The int range excludes 4, so a box holds 2 or 3 drops.
		BoxCount=Random.Range(2,4);
	}
}
