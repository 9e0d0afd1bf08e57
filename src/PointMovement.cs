/*
 * Moves this object forward at one unit per second and destroys it after 0.6 seconds.
 */
using System;
using UnityEngine;

public class PointMovement : MonoBehaviour
{
	private void Start()
	{
		UnityEngine.Object.Destroy(base.gameObject, 0.6f);
	}

	private void Update()
	{
		base.transform.Translate(Vector3.forward * Time.deltaTime);
	}
}
