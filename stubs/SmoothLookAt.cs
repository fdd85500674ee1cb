// Stands in for Unity's standard SmoothLookAt script: turns its transform smoothly toward target each frame.
using UnityEngine;

public class SmoothLookAt : MonoBehaviour
{
	public Transform target;
	private const float damping = 6.0f;

	void LateUpdate()
	{
		if (target)
		{
			Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
		}
	}
}
