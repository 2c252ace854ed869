using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// In-game message console: keeps the messages, shows them in this object's GUIText and writes
/// each to the log.
/// </summary>
public class Console : MonoBehaviour
{
	private static Console singleton;

	public static Console Instance
	{
		get { return singleton; }
	}

	public List<string> messages = new List<string>();

	void Awake()
	{
		singleton = this;
	}

	public void Log(string msg)
	{
		messages.Add(msg);
		Debug.Log("Console: " + msg);
		guiText.text = string.Join("\n", messages.ToArray());
	}
}
