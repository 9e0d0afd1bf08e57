/*
 * Moves one passenger between two BusArrived stations. After the start station reports arrival,
 * the passenger walks to the rickshaw and boards on touching a Vehicle-tagged collider. When the
 * destination reports arrival, it is dropped off, walks to the station, clears that station's cues
 * and is destroyed.
 */
using System;
using UnityEngine;

public class PassengerAI : MonoBehaviour
{
	public GameObject startbusstation;

	public GameObject destinationbusstation;

	public GameObject rickshaw;

	private Animator anim;

	public bool onboard;

	/// <summary>
	/// Limits the drop-off block, and with it the General.passengercounters increment, to a single
	/// run per passenger.
	/// </summary>
	private bool once;

	public GameObject chacha;

	private float timer = 1.8f;

	private void Start()
	{
		this.onboard = false;
		this.anim = base.GetComponent<Animator>();
	}

	private void Update()
	{
		if (this.startbusstation.GetComponent<BusArrived>().isArrived)
		{
			this.anim.SetBool("Walk", true);
			if (!this.onboard)
			{
				base.transform.LookAt(this.rickshaw.transform.position);
				base.transform.Translate(Vector3.forward * Time.deltaTime);
			}
		}
		if (this.onboard && this.destinationbusstation.GetComponent<BusArrived>().isArrived)
		{
			if (!this.once)
			{
				this.chacha.SetActive(false);
				base.transform.position = this.rickshaw.transform.position;
				General.passengercounters++;
				this.once = true;
			}
			base.gameObject.transform.LookAt(this.destinationbusstation.transform.position);
			this.anim.SetBool("Walk", true);
			base.transform.Translate(Vector3.forward * Time.deltaTime);
			if (this.timer >= 0f)
			{
				this.timer -= Time.deltaTime;
			}
			if (this.timer <= 0f)
			{
				this.destinationbusstation.GetComponent<BusArrived>().stopparticleeffect = true;
				this.destinationbusstation.GetComponent<BusArrived>().camera2.SetActive(false);
				this.destinationbusstation.GetComponent<BusArrived>().stationmarker.SetActive(false);
			}
			// Called every frame in this state. The first call already schedules removal about 3
			// seconds after drop-off, which comes after the 1.8-second timer has cleared the cues.
			UnityEngine.Object.Destroy(base.gameObject, 3f);
		}
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Vehicle")
		{
			this.chacha.SetActive(true);
			this.onboard = true;
			// Parks the passenger at the world origin while riding, until drop-off moves it to the
			// rickshaw. Disabling the collider stops repeat boarding triggers.
			base.gameObject.transform.position = new Vector3(0f, 0f, 0f);
			base.gameObject.GetComponent<CapsuleCollider>().enabled = false;
			this.startbusstation.GetComponent<BusArrived>().stopparticleeffect = true;
			this.startbusstation.GetComponent<BusArrived>().camera2.SetActive(false);
			this.startbusstation.GetComponent<BusArrived>().stationmarker.SetActive(false);
		}
	}
}
