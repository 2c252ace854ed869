// Stand-in for part of the NGUI plug-in: Localization, the strings looked up by key.
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Reads "KEY = value" lines from Resources/Localization.txt (next to the program, or src/Resources
/// found by walking up from the current or program directory). Blank lines and lines starting with
/// "//" are skipped; an unknown key comes back as itself.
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
				mInstance = new Localization(findFile());
			return mInstance;
		}
	}

	Localization(string path)
	{
		if (path == null)
			return;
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

	static string findFile()
	{
		string shipped = Path.Combine(System.AppContext.BaseDirectory, "Resources", FileName);
		if (File.Exists(shipped))
			return shipped;
		foreach (string start in new string[] { Directory.GetCurrentDirectory(), System.AppContext.BaseDirectory }) {
			for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent) {
				string candidate = Path.Combine(dir.FullName, "src", "Resources", FileName);
				if (File.Exists(candidate))
					return candidate;
			}
		}
		System.Console.WriteLine("[Localization] " + FileName + " not found; keys are shown as they are");
		return null;
	}
}
