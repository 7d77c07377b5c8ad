/*
 * Passes Power to SubLive of any DiRenLifes it touches, without destroying itself.
 */
using UnityEngine;

public class SuperBullet : MonoBehaviour {

	public int Power;
	
	void OnTriggerEnter(Collider other)
	{
		DiRenLifes diRen=other.GetComponent<DiRenLifes>();
		if(diRen)
		{
			diRen.SubLive(Power);
		}
	}
}
