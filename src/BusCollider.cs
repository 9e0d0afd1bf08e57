/*
 * After a Vehicle-tagged collider enters this trigger, waits 2 seconds of game time and then sets
 * the static gameover flag, which General checks every frame.
 */
using UnityEngine;

public class BusCollider : MonoBehaviour
{

    public static bool gameover;

	private float timer;
	private bool check;
	
	void Start ()
	{
		
		gameover =false;
		timer = 2.0f; 
		
	}

    void Update()
    {
		if(check)
		{
		if (timer >= 0.0f) 
            {
			  timer -= Time.deltaTime;
		    }
			
			if(timer<=0.0f)
			{
				gameover =true;		
			}
			
		}		
		

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Vehicle")
		{
			check=true;
		}
    }
}
