/*
 * Each frame, copies the bus's yaw onto this camera while keeping the camera's own pitch and roll.
 */
using UnityEngine;

public class MapCameraScript : MonoBehaviour
{
	public GameObject bus;

	private void Start()
	{
	}

	private void Update()
	{
		base.transform.eulerAngles = new Vector3(base.transform.eulerAngles.x, this.bus.transform.eulerAngles.y, base.transform.eulerAngles.z);
	}
}
