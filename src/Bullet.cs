using UnityEngine;

public class Bullet : MonoBehaviour {

	public int Power;
	public float moveSpeed=8;
	
	private Transform myTransform;
	void Awake()
	{
		myTransform=transform;
	}
	
	// Update is called once per frame
	void Update () {
		myTransform.Translate(0,moveSpeed*Time.deltaTime,0);
		if(myTransform.position.y>5)
		{
			Destroy(gameObject);
		}
	}
	void OnTriggerEnter(Collider other)
	{
		DiRenLifes diRen=other.GetComponent<DiRenLifes>();
		if(diRen)
		{
			diRen.SubLive(Power);
		}
		// The boss takes the power off itself.
		if(diRen||other.GetComponent<Boss01>())
		{
			Destroy(gameObject);
		}
	}
}
