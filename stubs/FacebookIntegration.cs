// Stands in for the Facebook sign-in component (FacebookIntegration on the menu's FBObject): login always
// succeeds at once, offline.
using UnityEngine;

public class FacebookIntegration : MonoBehaviour
{
	private bool loggedIn;

	public void CallFBInit()
	{
	}

	public void CallFBLogin()
	{
		loggedIn = true;
		Debug.Log("Facebook: logged in");
	}

	public bool CheckIfFacebookLoggedIn()
	{
		return loggedIn;
	}
}
