using UnityEngine;

/// <summary>
/// Flies the intro's jet formation forward at a set speed. Once destroyEverything is set
/// (Comunicator does it when the intro is skipped on levels 0 and 13) the formation's jets, its
/// children, are destroyed once and the formation stops.
/// </summary>
public class JetsFormationMovement : MonoBehaviour
{
	public Transform formation;

	public float speed;

	public bool destroyEverything;

	private bool jetsDestroyed;

	void Update()
	{
		if (jetsDestroyed || formation == null)
		{
			return;
		}

		if (destroyEverything)
		{
			for (int i = formation.childCount - 1; i >= 0; i--)
			{
				Destroy(formation.GetChild(i).gameObject);
			}
			jetsDestroyed = true;
			return;
		}

		formation.Translate(0, 0, speed * Time.deltaTime);
	}
}
