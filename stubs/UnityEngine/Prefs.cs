// Stand-in for part of the Unity engine: PlayerPrefs (kept as key=value lines in
// <Application.persistentDataPath>/PlayerPrefs.txt, so a later run sees them) and Debug.Log
// (standard output). Written from the callers; no Unity source recalled.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static SortedDictionary<string, int> values;

		/// <summary>The file, or null while Application.persistentDataPath is unset (memory only).</summary>
		public static string FilePath
		{
			get
			{
				string folder = Application.persistentDataPath;
				return string.IsNullOrEmpty(folder) ? null : Path.Combine(folder, "PlayerPrefs.txt");
			}
		}

		/// <summary>Forgets the cached values; the next access reads the file again (call it when the
		/// data folder changes).</summary>
		public static void Reset() { values = null; }

		static SortedDictionary<string, int> Values
		{
			get
			{
				if (values != null) return values;
				values = new SortedDictionary<string, int>(StringComparer.Ordinal);
				string path = FilePath;
				if (path != null && File.Exists(path))
				{
					foreach (string line in File.ReadAllLines(path))
					{
						int eq = line.LastIndexOf('=');
						if (eq > 0 && int.TryParse(line.Substring(eq + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v))
							values[line.Substring(0, eq)] = v;
					}
				}
				return values;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			return Values.TryGetValue(key, out int v) ? v : defaultValue;
		}

		/// <summary>Kept in memory until Save.</summary>
		public static void SetInt(string key, int value) { Values[key] = value; }

		/// <summary>Writes every value to the file.</summary>
		public static void Save()
		{
			string path = FilePath;
			if (path == null) return;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			var lines = new List<string>();
			foreach (var pair in Values) lines.Add(pair.Key + "=" + pair.Value.ToString(CultureInfo.InvariantCulture));
			File.WriteAllLines(path, lines);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
	}
}
