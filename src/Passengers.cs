/*
 * Each frame, mirrors the chachabool flag onto the chacha object's active state; each trigger hit
 * from a Chacha-tagged collider flips the flag.
 */
using UnityEngine;

public class Passengers : MonoBehaviour
{
	public GameObject chacha;

	public GameObject chachi;

	public bool chachabool;

	public bool chachibool;

	private void Start()
	{
	}

	private void Update()
	{
		if (this.chachabool)
		{
			this.chacha.SetActive(true);
		}
		else
		{
			this.chacha.SetActive(false);
		}
	}

	public void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Chacha")
		{
			this.chachabool = !this.chachabool;
		}
	}
}
