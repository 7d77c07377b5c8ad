/*
 * A boss that moves into place, then sweeps left and right while firing, loses lives when bullets
 * hit it, and on death drops screws and explosions before destroying itself. Update redraws the
 * health bar first and then runs the death check. The move and fire states run only while lives
 * stay above zero. State 0 is the entry move, and Move raises it to 1 once y reaches 1.5. The
 * death sequence clears GameManager.bossSwitch.
 */
using UnityEngine;

public class Boss01 : MonoBehaviour {

	public int state;
	public int lives;
	public Transform Hp;
	public Transform screw;
	public Transform screwEmitter;
	public GameObject BaoZha;
	public GameObject Bullet;
	public GameObject BossSprite;
	
	private UISprite s_bossSprite;
	private float fireTime;
	private Noise s_noise;
	private float time;
	private int dropTimes;
	void Awake()
	{
		s_noise=GetComponent<Noise>();
		s_bossSprite=BossSprite.GetComponent<UISprite>();
	}
	// Use this for initialization
	void Start () {
		// The int overload of Random.Range excludes the upper bound, so the death sequence drops 4
		// to 7 screws.
		dropTimes=Random.Range(4,8);
	}
	
	// Update is called once per frame
	void Update () {
		HpCount();
		Dead();
		if(lives>0)
		{
			State();
		}
		
	}
	void State()
	{
		switch(state)
		{
			case 0:
				Move();
				break;
			case 1:
				Fire();
				break;
		}
	}
	void Move()//入场动作
	{
		// This runs every frame during entry, so the tween toward y=1.5 is restarted on each frame
		// until the position check passes.
		iTween.MoveTo(gameObject, iTween.Hash("y",1.5f,"time",1.5f));
		if(transform.position.y<=1.5f)
		{
			state++;
			iTween.MoveTo(gameObject, iTween.Hash("x",1,"time",1f));
		}
	}
	void Fire()//开火
	{
		// The boss sweeps only while lives exceed 150. Below that, no new tweens start at the
		// edges, so the boss stays where the last tween ends.
		if(transform.position.x>=1&&lives>150)
		{
             iTween.MoveTo(gameObject, iTween.Hash("x",-1,"time",1.0f,"easetype",iTween.EaseType.linear));       
		}
		if(transform.position.x<=-1 && lives>150)
		{
             iTween.MoveTo(gameObject, iTween.Hash("x",1,"time",1.5f,"easetype",iTween.EaseType.linear));
		}
		// fireTime starts at 0, so the first shot fires on the first Fire frame, and the timer
		// then resets to 2.
		fireTime-=Time.deltaTime;
		if(fireTime<=0)
		{
			Instantiate(Bullet,transform.position,transform.rotation);
			fireTime=2;
		}
		// Over each 2 s cycle the sprite shows "Boss01Off" while fireTime runs from 2 to 1, then
		// "Boss01On" from 1 to 0 before the next shot.
		if(fireTime<=1)
		{
			s_bossSprite.spriteName="Boss01On";
		}else
		{
			s_bossSprite.spriteName="Boss01Off";
		}
	}
	void HpCount()//血量计算
	{
		// lives/5 is integer division, so the bar width moves in whole steps: 300 lives gives an x
		// scale of 60, and 4 lives gives 0.
		Hp.localScale=new Vector3(lives/5,Hp.localScale.y,Hp.localScale.z);
	}
	void OnTriggerEnter(Collider other)//碰撞减血
	{
		if(other.CompareTag("Bullet"))
		{
			audio.Play();
			Bullet bullet=other.gameObject.GetComponent<Bullet>();
			SuperBullet sBullet=other.gameObject.GetComponent<SuperBullet>();
			if(bullet)
			{
				lives-=bullet.Power;
			}
			if (sBullet) 
			{
				lives-=sBullet.Power;
			}
		}	
	}
	void Dead()
	{
		if(lives<=0)
		{
			s_noise.enabled=true;
			// time starts at 0, so the first drop and explosion come on the first dead frame and
			// then repeat every 0.5 s.
			time-=Time.deltaTime;
			lives=0;
			// Disabling the collider stops further hits, so lives stays at the clamped zero.
			collider.enabled=false;
			if(time<=0f)
			{
				SpawnPool pool=PoolManager.Pools["My"];
				pool.Spawn(screw,screwEmitter.position,screwEmitter.rotation);
				float random=Random.Range(-0.5f,0.5f);
				Vector3 baozhaEmitter = new Vector3(transform.position.x+random, transform.position.y+random, transform.position.z-1);
				Instantiate (BaoZha,baozhaEmitter,transform.rotation);
				time=0.5f;
				dropTimes--;
			}
			// With dropTimes 5, drops fall at 0, 0.5, 1.0, 1.5 and 2.0 s, and then the final
			// explosion and Destroy follow.
			if(dropTimes<=0)
			{
				float random=Random.Range(-0.5f,0.5f);
			Vector3 baozhaEmitter = new Vector3(transform.position.x+random, transform.position.y+random, transform.position.z-1);
				Instantiate (BaoZha,baozhaEmitter,transform.rotation);
				GameManager.bossSwitch=false;
				Destroy(gameObject);
			}
		}
	}
}
