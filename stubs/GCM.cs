// Stands in for the GCM push-notification plugin (GCM and the Android side's GCMManager.initGCM): with no
// push server nothing registers and no callback is ever called.
using System;
using System.Collections;
using UnityEngine;

public static class GCM
{
	private static Action<string> onError;
	private static Action<Hashtable> onMessage;
	private static Action<string> onRegistered;
	private static Action<string> onUnregistered;
	private static Action<int> onDeleteMessages;

	// Called through AndroidJavaClass("com.example.unitynotification.GCMManager"); answers the registration
	// id, null here.
	public static string initGCM(object activity)
	{
		return null;
	}

	public static void SetErrorCallback(Action<string> callback)
	{
		onError = callback;
	}

	public static void SetMessageCallback(Action<Hashtable> callback)
	{
		onMessage = callback;
	}

	public static void SetRegisteredCallback(Action<string> callback)
	{
		onRegistered = callback;
	}

	public static void SetUnregisteredCallback(Action<string> callback)
	{
		onUnregistered = callback;
	}

	public static void SetDeleteMessagesCallback(Action<int> callback)
	{
		onDeleteMessages = callback;
	}

	public static void ShowToast(string text)
	{
		Debug.Log("Toast: " + text);
	}
}
