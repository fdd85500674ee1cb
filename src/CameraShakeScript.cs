using UnityEngine;

/// <summary>
/// Shakes the camera while enabled: Comunicator sets camTransform, shake and shakeAmount, then
/// enables it. The camera is moved at random within shakeAmount around where it stood when the
/// script was enabled, for shake seconds, and put back when the shake runs out or the script is
/// disabled. The scene adds it disabled.
/// </summary>
public class CameraShakeScript : MonoBehaviour
{
	public Transform camTransform;

	// Seconds of shaking left.
	public float shake;

	public float shakeAmount;

	private Vector3 originalPos;

	void OnEnable()
	{
		if (camTransform != null)
		{
			originalPos = camTransform.localPosition;
		}
	}

	void Update()
	{
		if (shake > 0)
		{
			camTransform.localPosition = originalPos + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f)) * shakeAmount;
			shake -= Time.deltaTime;
			if (shake <= 0)
			{
				shake = 0;
				camTransform.localPosition = originalPos;
			}
		}
	}

	void OnDisable()
	{
		if (camTransform != null)
		{
			camTransform.localPosition = originalPos;
		}
	}
}
