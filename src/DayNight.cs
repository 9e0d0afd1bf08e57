/*
 * Rotates this object about X and shows an HH : MM clock label, starting from a random hour
 * between 0 and 22 and advancing one game hour every 20 real seconds.
 */
using UnityEngine;

public class DayNight : MonoBehaviour {
	
	private int starthour;
	/// <summary>
	/// Holds the X angle for each start hour: -90 at hour 0, rising 15 degrees per hour to 255 at
	/// hour 23.
	/// </summary>
	private float[] turn = new float[24];
	
	public UILabel timelabel;
	
	private float minutes;
	private int hours;
	
	// Use this for initialization
	void Start () 
	{
	
		minutes = 0;
		
		turn[0]= -90;
		turn[1]= -75;
		turn[2]= -60;
		turn[3]= -45;
		turn[4]= -30;
		turn[5]= -15;
		turn[6]= 0;
		turn[7]= 15;
		turn[8]= 30;
		turn[9]= 45;
		turn[10]= 60;
		turn[11]= 75;
		turn[12]= 90;
		turn[13]= 105;
		turn[14]= 120;
		turn[15]= 135;
		turn[16]= 150;
		turn[17]= 165;
		turn[18]= 180;
		turn[19]= 195;
		turn[20]= 210;
		turn[21]= 225;
		turn[22]= 240;
		turn[23]= 255;
		
		starthour = Random.Range(0,23);
		
		transform.localEulerAngles = new Vector3(turn[starthour],0,0);
		
		hours=starthour;
	}
	
	// Update is called once per frame
	void Update () 
	{
	 // Pads hours and whole minutes under 10 with a leading zero, so hour 7 with 5.8 minutes shows
	 // as 07 : 05.
	 if(hours< 10)
		{
			if(minutes<10.0f)
			timelabel.text = "0" +  hours.ToString("0") + " : " + "0" + ((int)minutes).ToString("0");
			
			else
			 timelabel.text =  "0" + hours.ToString("0") + " : " +  ((int)minutes).ToString("0");
		}
		
		else if (minutes<10.0f)
		 timelabel.text =  hours.ToString("0") + " : " + "0" + ((int)minutes).ToString("0");
		
		else
		 timelabel.text =  hours.ToString("0") + " : " +  ((int)minutes).ToString("0");
		
	
	 // Three game minutes pass per real second, so 60 minutes take 20 seconds, and in that time
	 // the 0.75 degrees per second rotation below adds 15 degrees, one turn step per hour.
	 minutes += Time.deltaTime*3;
	
		  if(minutes>=60.0f)
		  {
			  minutes=0.0f;
			  hours++;
		  }
			  
		  if(hours>=24)
		  hours=0;
		  
		  
		  transform.Rotate(Time.deltaTime*0.75f,0,0);
	}
}
