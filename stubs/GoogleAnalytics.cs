// Stands in for the Google Analytics plugin: a scene component whose screen views are printed, not sent.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if ((object)instance == this)
		{
			instance = null;
		}
	}

	public void LogScreen(string name)
	{
		Debug.Log("Analytics: " + name);
	}
}
