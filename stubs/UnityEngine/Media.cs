// Stand-in for part of the Unity engine: sound, textures, materials, renderers, the GUITexture and
// GUIText elements, immediate-mode GUI, movie playback, WWW, SystemLanguage and RuntimePlatform.
// Nothing is drawn or heard: each type keeps the state the game's scripts set and read. Written from
// the callers; no Unity source recalled.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		Android = 11,
	}

	/// <summary>Unity's language list, in its order; GUIManager parses Java's English language names
	/// into it, so every name matters.</summary>
	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
		Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
		Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
		Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified,
		ChineseTraditional, Unknown,
	}

	// ---- sound ----

	public class AudioClip : Object { }

	/// <summary>Playback state only: Play sets isPlaying until Pause or Stop.</summary>
	public class AudioSource : Behaviour
	{
		float volumeLevel = 1f;
		public AudioClip clip;
		public bool loop;
		public float pitch = 1f;
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }

		/// <summary>Clamped to 0..1.</summary>
		public float volume { get { return volumeLevel; } set { volumeLevel = Mathf.Clamp01(value); } }

		public void Play() { isPlaying = clip != null; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
	}

	// ---- textures, materials, renderers ----

	public class Texture : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Texture mainTexture { get { return GetTexture("_MainTex"); } }

		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { return textures.TryGetValue(propertyName, out Texture t) ? t : null; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { return offsets.TryGetValue(propertyName, out Vector2 o) ? o : Vector2.zero; }
	}

	public class Renderer : Component
	{
		Material own;
		public bool enabled = true;

		/// <summary>This renderer's own material, made on the first read (nothing here gives it a
		/// shared one to copy).</summary>
		public Material material { get { return own ?? (own = new Material()); } }
	}

	public class MeshRenderer : Renderer { }

	public class ParticleRenderer : Renderer { }

	// ---- GUI elements ----

	/// <summary>A screen-space image: transform.position x and y are its viewport position and
	/// pixelInset its pixel rectangle from there.</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		/// <summary>Its rectangle on the screen, in pixels from the bottom left.</summary>
		public Rect screenRect
		{
			get
			{
				Vector3 p = transform.position;
				return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
			}
		}

		/// <summary>Whether the screen point (pixels from the bottom left) lies inside its rectangle;
		/// low edges included, high edges not.</summary>
		public bool HitTest(Vector3 screenPosition) { return screenRect.Contains(screenPosition); }

		/// <summary>The same test; every camera here covers the whole screen.</summary>
		public bool HitTest(Vector3 screenPosition, Camera camera) { return HitTest(screenPosition); }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class GUIStyle
	{
		public string name = "";
	}

	public class GUISkin : Object
	{
		readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

		/// <summary>The style of that name (made on first request, so never null).</summary>
		public GUIStyle GetStyle(string styleName)
		{
			if (!styles.TryGetValue(styleName, out GUIStyle style)) styles[styleName] = style = new GUIStyle { name = styleName };
			return style;
		}
	}

	public static class GUI
	{
		/// <summary>A slider in position (GUI rects count y from the top of the screen). A touch inside
		/// it sets the value by its x; otherwise value is kept. The result lies between the ends.</summary>
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
		{
			if (Input.touchCount > 0)
			{
				Vector2 touch = Input.GetTouch(0).position;
				var guiPoint = new Vector2(touch.x, Screen.height - touch.y);
				if (position.Contains(guiPoint) && position.width > 0)
					value = leftValue + (rightValue - leftValue) * (guiPoint.x - position.x) / position.width;
			}
			return Mathf.Clamp(value, Math.Min(leftValue, rightValue), Math.Max(leftValue, rightValue));
		}
	}

	// ---- movies and the network ----

	public enum iPhoneMovieControlMode { CancelOnTouch = 2 }

	public enum iPhoneMovieScalingMode { Fill = 3 }

	public static class iPhoneUtils
	{
		/// <summary>Nothing to show here: prints the movie's name.</summary>
		public static void PlayMovie(string path, Color bgColor, iPhoneMovieControlMode controlMode, iPhoneMovieScalingMode scalingMode)
		{
			Console.WriteLine("PlayMovie: " + path);
		}
	}

	/// <summary>A request that never connects: there is no network in this build, so it is done at
	/// once with an error.</summary>
	public class WWW
	{
		public WWW(string url) { this.url = url; }

		public string url { get; }
		public bool isDone { get { return true; } }
		public string error { get { return "no network in this build"; } }
	}
}
