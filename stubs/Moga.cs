// Stands in for the MOGA gamepad plugin (Moga_Input, KeyCodeCustom): input is read from UnityEngine.Input,
// and no controller is connected unless a test connects one.
using UnityEngine;

// The controller's buttons. The values lie above every KeyCode member, so a controller button is never
// taken for a keyboard key.
public enum KeyCodeCustom
{
	BUTTON_A = 1000,
	BUTTON_START = 1001,
	BUTTON_DPAD_LEFT = 1002,
	BUTTON_DPAD_RIGHT = 1003
}

public static class Moga_Input
{
	public static bool connected { get; private set; }

	public static void SetConnectedForTest(bool value)
	{
		connected = value;
	}

	public static int touchCount
	{
		get { return Input.touchCount; }
	}

	public static Vector3 acceleration
	{
		get { return Input.acceleration; }
	}

	public static Touch GetTouch(int index)
	{
		return Input.GetTouch(index);
	}

	public static bool GetKey(string name)
	{
		return Input.GetKey(name);
	}

	public static bool GetKey(KeyCode key)
	{
		return Input.GetKey(key);
	}

	public static bool GetKeyDown(string name)
	{
		return Input.GetKeyDown(name);
	}

	public static bool GetKeyDown(KeyCode key)
	{
		return Input.GetKeyDown(key);
	}

	public static bool GetKeyUp(string name)
	{
		return Input.GetKeyUp(name);
	}

	public static bool GetKeyUp(KeyCode key)
	{
		return Input.GetKeyUp(key);
	}
}
