using UnityEngine;

public class DiRenDaoDanSpeed : MonoBehaviour {

	private Transform myTransform;
	public float moveSpeed;
	
	private bool isSoundReady;
	private Noise s_noise;
	void Awake()
	{
		myTransform=transform;
		s_noise=GetComponent<Noise>();
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(!GameManager.isGameOver)
		{
			myTransform.Translate(0,-moveSpeed*Time.deltaTime*GameManager.speedUp,0);
		}
		// isSoundReady is reset in OnEnable so the sound plays once per pooled reuse as the missile
		// crosses y=2.6.
		if(myTransform.position.y<=2.6f && isSoundReady)
		{
			audio.Play();
			isSoundReady=false;
		}
	}
	void OnEnable()
	{
		isSoundReady=true;
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Player"))
		{
			s_noise.enabled=false;
		}
	}
}
