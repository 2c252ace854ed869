// Stand-in for part of the NGUI plug-in: Localization, the strings looked up by key.
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Reads "KEY = value" lines from Resources/Localization.txt next to the program. Blank lines and
/// lines starting with "//" are skipped; an unknown key comes back as itself.
/// </summary>
public class Localization
{
	const string FileName = "Localization.txt";

	static Localization mInstance;

	Dictionary<string, string> mDictionary = new Dictionary<string, string>();

	public static Localization instance
	{
		get
		{
			if (mInstance == null)
				mInstance = new Localization(Path.Combine(System.AppContext.BaseDirectory, "Resources", FileName));
			return mInstance;
		}
	}

	Localization(string path)
	{
		foreach (string line in File.ReadAllLines(path)) {
			string l = line.Trim();
			int eq = l.IndexOf('=');
			if (l.Length == 0 || l.StartsWith("//") || eq <= 0)
				continue;
			mDictionary[l.Substring(0, eq).Trim()] = l.Substring(eq + 1).Trim();
		}
	}

	public string Get(string key)
	{
		string value;
		return key != null && mDictionary.TryGetValue(key, out value) ? value : key;
	}
}
