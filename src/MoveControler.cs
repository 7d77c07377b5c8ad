/*
 * Steers the player from the gap between this object's x and the player's x. Past Distance on
 * either side, it sets PlayerMove's _state to move left or right. Inside that band for over 0.2 s,
 * it sets isNormal. Start overwrites Distance with 0.15.
 */
using UnityEngine;

public class MoveControler : MonoBehaviour {

	private GameObject player;
	private Transform playerTransform;
	private PlayerMove playerMove;
	
	private Transform myTransform;
	private float distance;
	private float stayTime;
	public float Distance;
	void Awake()
	{
		player=GameObject.FindGameObjectWithTag("Player");
		playerTransform=player.transform;
		playerMove=player.GetComponent<PlayerMove>();
		myTransform=transform;
	}
	// Use this for initialization
	void Start () {
		Distance=0.15f;
	}
	
	// Update is called once per frame
	void Update () {
		DistanceSetup();
	}
	void DistanceSetup()
	{
		// If the player object is gone, distance keeps its last value.
		if(player)
		{
			distance=myTransform.position.x-playerTransform.position.x;
		}
		// A negative gap means this object lies left of the player.
		if(distance<-Distance)
		{
			playerMove._state=PlayerMove.state.moveLeft;
		stayTime=0;
		}
		if(distance>Distance)
		{
			playerMove._state=PlayerMove.state.moveRight;
		stayTime=0;
		}
		// A gap of exactly ±Distance matches none of the branches.
		if(distance>-Distance && distance<Distance)
		{
			stayTime+=Time.deltaTime;
			if(stayTime>0.2f)
			{
				playerMove.isNormal=true;
			}else
			{
				playerMove.isNormal=false;
			}
		}
	}
}
