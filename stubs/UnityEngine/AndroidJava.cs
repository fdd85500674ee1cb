// Stand-in for part of the Unity engine: the Android Java bridge (AndroidJavaClass, AndroidJavaObject).
// There is no Java here, so it answers the few Java classes the game names: java/util/Locale,
// com.unity3d.player.UnityPlayer and com.example.unitynotification.GCMManager (handed to the push
// stand-in, GCM.initGCM). Any other class fails as a missing Java class does. Written from the callers;
// no Unity source recalled.
using System;
using System.Globalization;

namespace UnityEngine
{
	public class AndroidJavaException : Exception
	{
		public AndroidJavaException(string message) : base(message) { }
	}

	public class AndroidJavaObject : IDisposable
	{
		internal readonly string className;
		internal readonly CultureInfo locale;   // set for java.util.Locale objects

		internal AndroidJavaObject(string className, CultureInfo locale = null)
		{
			this.className = className;
			this.locale = locale;
		}

		/// <summary>An instance method. Locale answers getDisplayLanguage (with or without a Locale to
		/// display in): the English name of its language, e.g. "German".</summary>
		public T Call<T>(string methodName, params object[] args)
		{
			if (locale != null && methodName == "getDisplayLanguage") return (T)(object)LanguageName(locale);
			throw Missing("java.lang.NoSuchMethodError", className + "." + methodName);
		}

		/// <summary>The English name of a culture's language, as Java's Locale names it; the invariant
		/// culture counts as English.</summary>
		static string LanguageName(CultureInfo culture)
		{
			if (culture == null || culture.Equals(CultureInfo.InvariantCulture)) return "English";
			while (!culture.Parent.Equals(CultureInfo.InvariantCulture)) culture = culture.Parent;
			string name = culture.EnglishName;
			int bracket = name.IndexOf(" (", StringComparison.Ordinal);
			return bracket > 0 ? name.Substring(0, bracket) : name;
		}

		/// <summary>Releases the Java reference; there is none here.</summary>
		public void Dispose() { }

		internal static AndroidJavaException Missing(string kind, string what)
		{
			return new AndroidJavaException(kind + ": " + what + " (the Java class or member is missing in this build)");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		static AndroidJavaObject activity;

		/// <summary>Throws, as the bridge does for a class that is not there, unless it is one of the
		/// classes this stand-in answers.</summary>
		public AndroidJavaClass(string className) : base(Known(className)) { }

		static string Known(string className)
		{
			string name = (className ?? "").Replace('/', '.');
			if (name == "java.util.Locale" || name == "com.unity3d.player.UnityPlayer" || name == "com.example.unitynotification.GCMManager")
				return name;
			throw Missing("java.lang.ClassNotFoundException", className);
		}

		/// <summary>Locale.getDefault() (the .NET current culture) and GCMManager.initGCM(activity)
		/// (the push stand-in's registration id, null without a push server).</summary>
		public T CallStatic<T>(string methodName, params object[] args)
		{
			if (className == "java.util.Locale" && methodName == "getDefault")
				return (T)(object)new AndroidJavaObject(className, CultureInfo.CurrentCulture);
			if (className == "com.example.unitynotification.GCMManager" && methodName == "initGCM")
				return (T)(object)global::GCM.initGCM(args != null && args.Length > 0 ? args[0] : null);
			throw Missing("java.lang.NoSuchMethodError", className + "." + methodName);
		}

		/// <summary>en-US; the invariant culture (English too) where .NET has no culture data.</summary>
		static CultureInfo UsLocale()
		{
			try { return CultureInfo.GetCultureInfo("en-US"); }
			catch (CultureNotFoundException) { return CultureInfo.InvariantCulture; }
		}

		/// <summary>Locale.US and UnityPlayer.currentActivity.</summary>
		public T GetStatic<T>(string fieldName)
		{
			if (className == "java.util.Locale" && fieldName == "US")
				return (T)(object)new AndroidJavaObject(className, UsLocale());
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
				return (T)(object)(activity ?? (activity = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity")));
			throw Missing("java.lang.NoSuchFieldError", className + "." + fieldName);
		}
	}
}
