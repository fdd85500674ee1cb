// The host's commands: what a player does to the game (taps, holds, drags, keys, waiting, pausing and
// quitting the app), run as frames of PlayerLoop; shared by Program and the tests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public class Host
{
	/// <summary>Frames a drag takes between its Began and Ended frames.</summary>
	public const int DragSteps = 10;

	/// <summary>True once the game has quit (Application.Quit or the quit command).</summary>
	public bool Ended { get; private set; }

	/// <summary>A fresh player: every static of the engine and the game reset, the data folder made,
	/// the scenes registered. Start then loads the first scene.</summary>
	public Host(string dataDir)
	{
		PlayerLoop.Reset();
		GameStatistics.ResetInstance();
		Moga_Input.SetConnectedForTest(false);
		Directory.CreateDirectory(dataDir);
		Application.persistentDataPath = Path.GetFullPath(dataDir);
		PlayerLoop.RegisterScenes(Scenes.Names, Scenes.Build);
	}

	/// <summary>Loads "MainMenu" or a level number (0..13) as Application.LoadLevel would.</summary>
	public void Start(string scene)
	{
		int index = Array.IndexOf(Scenes.Names, scene);
		if (index < 0 && (!int.TryParse(scene, out index) || index < 0 || index >= Scenes.Names.Length)) throw new ArgumentException("no scene " + scene + ": MainMenu or a level 0..13");
		PlayerLoop.LoadScene(index);
		sceneFresh = true;
	}

	/// <summary>Runs one command line; an unknown command or name prints an error line.</summary>
	public void Run(string commandLine)
	{
		string[] w = commandLine.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		try
		{
			switch (w[0])
			{
				case "tap" when w.Length == 2: Tap(w[1]); return;
				case "tap" when w.Length == 3: Tap(new Vector2(Number(w[1]), Number(w[2]))); return;
				case "hold" when w.Length == 3: Hold(w[1], Number(w[2])); return;
				case "drag" when w.Length == 5: Drag(new Vector2(Number(w[1]), Number(w[2])), new Vector2(Number(w[3]), Number(w[4]))); return;
				case "key" when w.Length == 2: Key(w[1]); return;
				case "wait" when w.Length == 2: Wait(Number(w[1])); return;
				case "show" when w.Length == 1: Console.Write(Show()); return;
				case "pause" when w.Length == 1: Pause(); return;
				case "quit" when w.Length == 1: Quit(); return;
			}
			Console.WriteLine("error: unknown command '" + commandLine.Trim() + "' (tap NAME | tap X Y | hold NAME SECONDS | drag X1 Y1 X2 Y2 | key NAME | wait SECONDS | show | pause | quit)");
		}
		catch (ArgumentException e)
		{
			Console.WriteLine("error: " + e.Message);
		}
	}

	static float Number(string s)
	{
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v)) return v;
		throw new ArgumentException("not a number: " + s);
	}

	// ---- frames ----

	/// <summary>True while the scene just loaded has not had its first frame (its scripts' Start).</summary>
	bool sceneFresh;

	/// <summary>One frame of 1/30 s, unless the game has ended.</summary>
	public void Frame()
	{
		if (Ended) return;
		GameObject before = PlayerLoop.Objects.FirstOrDefault();
		PlayerLoop.RunFrame();
		sceneFresh = !ReferenceEquals(before, PlayerLoop.Objects.FirstOrDefault());
		if (PlayerLoop.quitting) Ended = true;
	}

	/// <summary>A scene is seen before it is touched: a scene just loaded first gets one frame without
	/// input, so its scripts have started and laid out their GUI.</summary>
	void Settle()
	{
		if (!sceneFresh) return;
		Input.SetTouches();
		Frame();
	}

	/// <summary>As many frames as fit in the seconds of real time.</summary>
	public void Wait(float seconds)
	{
		Settle();
		int frames = (int)Math.Round(seconds / PlayerLoop.step);
		for (int i = 0; i < frames && !Ended; i++) Frame();
	}

	// ---- touches ----

	public void Tap(string name) { Tap(Locate(name)); }

	/// <summary>A touch that begins at the point (pixels from the bottom left) and ends on the next frame.</summary>
	public void Tap(Vector2 point)
	{
		Settle();
		Touch(point, TouchPhase.Began);
		Touch(point, TouchPhase.Ended);
		Input.SetTouches();
	}

	/// <summary>A touch at the element's centre that stays still for the seconds, then ends.</summary>
	public void Hold(string name, float seconds)
	{
		Vector2 point = Locate(name);
		Touch(point, TouchPhase.Began);
		int frames = Math.Max(1, (int)Math.Round(seconds / PlayerLoop.step));
		for (int i = 0; i < frames; i++) Touch(point, TouchPhase.Stationary);
		Touch(point, TouchPhase.Ended);
		Input.SetTouches();
	}

	/// <summary>A touch that begins at from, moves in DragSteps even steps to to, and ends there.</summary>
	public void Drag(Vector2 from, Vector2 to)
	{
		Settle();
		Touch(from, TouchPhase.Began);
		Vector2 last = from;
		for (int i = 1; i <= DragSteps; i++)
		{
			Vector2 point = from + (to - from) * ((float)i / DragSteps);
			Touch(point, TouchPhase.Moved, point - last);
			last = point;
		}
		Touch(to, TouchPhase.Ended);
		Input.SetTouches();
	}

	void Touch(Vector2 point, TouchPhase phase, Vector2 delta = default(Vector2))
	{
		Input.SetTouches(new Touch(point, phase) { deltaPosition = delta });
		Frame();
	}

	// ---- keys ----

	/// <summary>Down on one frame, up on the next. A Unity key name (q, 1, right, escape, f3), a KeyCode
	/// name, or a KeyCodeCustom name (the gamepad's codes).</summary>
	public void Key(string name)
	{
		KeyCode key = ParseKey(name);
		Settle();
		Input.PressKey(key);
		Frame();
		Input.ReleaseKey(key);
		Frame();
	}

	public static KeyCode ParseKey(string name)
	{
		KeyCode? key = Input.ParseKey(name);
		if (key.HasValue) return key.Value;
		if (char.IsLetter(name[0]) && Enum.TryParse(name, true, out KeyCodeCustom custom) && Enum.IsDefined(typeof(KeyCodeCustom), custom)) return (KeyCode)custom;
		throw new ArgumentException("no key named '" + name + "'");
	}

	// ---- the app ----

	/// <summary>The app goes to the background: OnApplicationPause(true) to every script.</summary>
	public void Pause()
	{
		PlayerLoop.SendMessageToAll("OnApplicationPause", true);
	}

	/// <summary>The app is closed: OnApplicationQuit to every script, and the run ends.</summary>
	public void Quit()
	{
		if (Ended) return;
		PlayerLoop.SendMessageToAll("OnApplicationQuit");
		Ended = true;
	}

	// ---- looking at the scene ----

	/// <summary>The live (active in hierarchy) object of that name, preferring a shown GUITexture, then any
	/// GUITexture.</summary>
	public static GameObject Find(string name)
	{
		List<GameObject> live = PlayerLoop.Objects.Where(g => g.name == name && g.activeInHierarchy).ToList();
		return live.FirstOrDefault(g => g.GetComponent<GUITexture>() != null && g.GetComponent<GUITexture>().enabled)
			?? live.FirstOrDefault(g => g.GetComponent<GUITexture>() != null)
			?? live.FirstOrDefault();
	}

	/// <summary>Where a tap on the named element lands: a GUITexture's screen-rect centre, a GUIText's
	/// viewport position, or a 3D object's position as an enabled camera sees it.</summary>
	public Vector2 Locate(string name)
	{
		Settle();
		GameObject g = Find(name);
		if (g == null) throw new ArgumentException("no live object named '" + name + "'");
		GUITexture texture = g.GetComponent<GUITexture>();
		if (texture != null)
		{
			// an element shown this frame is sized by its script's Start on the next one
			if (texture.pixelInset.width == 0 || texture.pixelInset.height == 0)
			{
				Input.SetTouches();
				Frame();
			}
			Rect r = texture.screenRect;
			return new Vector2(r.x + r.width / 2f, r.y + r.height / 2f);
		}
		Vector3 p = g.transform.position;
		if (g.GetComponent<GUIText>() != null) return new Vector2(p.x * Screen.width, p.y * Screen.height);
		foreach (Camera camera in Cameras())
		{
			Vector3 s = camera.WorldToScreenPoint(p);
			if (s.z > 0 && s.x >= 0 && s.x < Screen.width && s.y >= 0 && s.y < Screen.height) return new Vector2(s.x, s.y);
		}
		throw new ArgumentException("'" + name + "' is not in view of an enabled camera");
	}

	static IEnumerable<Camera> Cameras()
	{
		return PlayerLoop.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).Where(c => c != null && c.enabled);
	}

	/// <summary>The enabled cameras, each shown GUITexture with its texture's name and screen rect, each
	/// shown GUIText with its text, and the 3D objects with a live collider (what a tap can hit) where the
	/// first enabled camera sees them.</summary>
	public string Show()
	{
		Settle();
		var text = new StringBuilder();
		text.AppendLine("-- " + Application.loadedLevelName + " at " + Time.timeSinceLevelLoad.ToString("0.00", CultureInfo.InvariantCulture) + " s (timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture) + ")");
		text.AppendLine("cameras: " + string.Join(" ", Cameras().Select(c => c.name)));
		List<GameObject> live = PlayerLoop.Objects.Where(g => g.activeInHierarchy).ToList();
		foreach (GUITexture t in live.Select(g => g.GetComponent<GUITexture>()).Where(t => t != null && t.enabled))
		{
			Rect r = t.screenRect;
			text.AppendLine(string.Format(CultureInfo.InvariantCulture, "texture {0} = {1}  [{2:0} {3:0} {4:0}x{5:0}]", t.name, t.texture == null ? "(none)" : t.texture.name, r.x, r.y, r.width, r.height));
		}
		foreach (GUIText t in live.Select(g => g.GetComponent<GUIText>()).Where(t => t != null && t.enabled))
		{
			text.AppendLine("text " + t.name + " = \"" + t.text + "\"");
		}
		Camera view = Cameras().FirstOrDefault();
		foreach (GameObject g in live.Where(g => g.GetComponent<Collider>() != null && g.GetComponent<Collider>().enabled))
		{
			Vector3 p = view == null ? Vector3.zero : view.WorldToScreenPoint(g.transform.position);
			text.AppendLine(view != null && p.z > 0 ? string.Format(CultureInfo.InvariantCulture, "model {0} at ({1:0}, {2:0})", g.name, p.x, p.y) : "model " + g.name + " (out of view)");
		}
		return text.ToString();
	}
}
