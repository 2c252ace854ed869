// Stand-in for UnityEngine.PlayerPrefs: keys and values kept in a plain file, so settings and progress survive a restart.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		/// <summary>File that holds the values; the host or a test may point it elsewhere.</summary>
		public static string path = Path.Combine(System.AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> values;
		static string loadedFrom;

		static Dictionary<string, string> Values ()
		{
			if (values != null && loadedFrom == path) return values;
			values = new Dictionary<string, string>();
			loadedFrom = path;
			if (File.Exists(path)) {
				foreach (string line in File.ReadAllLines(path)) {
					int i = line.IndexOf('=');
					if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
				}
			}
			return values;
		}

		public static void Save ()
		{
			var lines = new List<string>();
			foreach (var pair in Values()) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(path, lines);
		}

		/// <summary>Forgets the values held in memory; the next read comes from the file.</summary>
		public static void Reload () { values = null; }

		static void Set (string key, string value) { Values()[key] = value; Save(); }

		public static void SetInt (string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat (string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }

		public static int GetInt (string key) { return GetInt(key, 0); }
		public static int GetInt (string key, int defaultValue)
		{
			return Values().TryGetValue(key, out string s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : defaultValue;
		}

		public static float GetFloat (string key) { return GetFloat(key, 0f); }
		public static float GetFloat (string key, float defaultValue)
		{
			return Values().TryGetValue(key, out string s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : defaultValue;
		}

	}
}
