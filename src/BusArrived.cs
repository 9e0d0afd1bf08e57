/*
 * Marks a stop as reached when a Vehicle-tagged collider stays inside this trigger while the
 * rickshaw's speed is below 1.5. Until stopparticleeffect turns true, Update spawns a stoppoint
 * copy at targetpoint every 0.2 seconds.
 */
using UnityEngine;

public class BusArrived : MonoBehaviour {
	
	public bool isArrived;
	
	public GameObject targetpoint;
	public GameObject stoppoint;
	
	public float timer;
	public bool stopparticleeffect;
	
	public GameObject camera2;
	public GameObject rickshaw;
	public GameObject stationmarker;

	private bool once;
	
	// Use this for initialization
	void Start () {
		
		isArrived=false;
		timer=0.2f;
		stopparticleeffect=false;
		once=true;
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Time.deltaTime is zero while timeScale is zero, so spawning stops whenever the game is
		// frozen.
		if(!stopparticleeffect)
		{
			if(timer>=0.0f)
		{
			timer-=Time.deltaTime;	
		}
		
		if(timer<=0.0f)
		{
			Instantiate(stoppoint,targetpoint.transform.position,targetpoint.transform.rotation);
			timer=0.2f;
		}
		}
		
		
	
	}
	
	void OnTriggerStay(Collider col)
	{
		
		if(col.gameObject.tag == "Vehicle" && rickshaw.GetComponent<RCCCarControllerV2>().speed<1.5)
		{
			// once limits the camera switch, the next increment and the marker hide to the first
			// qualifying frame, while isArrived is set on every qualifying frame.
			if(once)
			{
			camera2.SetActive(true);
			once=false;
			rickshaw.GetComponent<Rickshaw>().next++;
			stationmarker.SetActive(false);
			}
			isArrived=true;
		}
		
		
	}
}
