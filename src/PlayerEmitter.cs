/*
 * Copies a bullet prefab at the object's position every fireTimeMax seconds, starting on the first
 * frame; while superBulletSwitch is on it copies superBullet instead and turns the switch off
 * after superTimeMax seconds.
 */
using UnityEngine;

public class PlayerEmitter : MonoBehaviour {

	public bool superBulletSwitch;
	public GameObject bullet;
	public GameObject superBullet;
	public float fireTimeMax=0.2f;
	public float superTimeMax=5;
	
	private float fireTime;
	private float superTime;
	// Update is called once per frame
	void Update () {
		fireTime-=Time.deltaTime;
		if(fireTime<=0)
		{
			Instantiate(superBulletSwitch?superBullet:bullet,transform.position,transform.rotation);
			fireTime=fireTimeMax;
		}
		if(superBulletSwitch)
		{
			superTime+=Time.deltaTime;
			if(superTime>=superTimeMax)
			{
				superBulletSwitch=false;
				superTime=0;
			}
		}
	}
}
