using UnityEngine;

public class PlayerMove : MonoBehaviour {

	public enum state {normal,moveLeft,moveRight}
	public state _state;
	public bool isNormal;
	public float moveSpeed=5;
	
	private Transform myTransform;
	void Awake()
	{
		myTransform=transform;
	}
	
	// Update is called once per frame
	void Update () {
		// MoveControler sets _state on each frame the control point is out of its dead zone.
		switch(_state)
		{
			case state.moveLeft:
				Move(-1);
				break;
			case state.moveRight:
				Move(1);
				break;
			default:
				if(isNormal)
				{
					myTransform.eulerAngles=Vector3.zero;
				}
				break;
		}
		_state=state.normal;
	}
	void Move(float side)
	{
		myTransform.Translate(side*moveSpeed*Time.deltaTime,0,0);
		myTransform.eulerAngles=new Vector3(0,0,-side*15);
	}
}
