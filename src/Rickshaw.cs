using UnityEngine;

public class Rickshaw : MonoBehaviour {
	
	// Counts the stations the rickshaw has arrived at; BusArrived adds one at each.
	public int next;
}
