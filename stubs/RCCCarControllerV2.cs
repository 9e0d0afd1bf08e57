// Stand-in for the vehicle controller asset's script: it only carries the speed, which the host sets.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public float speed;
}
