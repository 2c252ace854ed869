using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// In-game message console: keeps the last MAX_MESSAGES messages, shows them in this object's
/// GUIText when it has one, and writes each to the log. Created on first use when the scene has
/// none.
/// </summary>
public class Console : MonoBehaviour
{
	public const int MAX_MESSAGES = 20;

	private static Console singleton;

	public static Console Instance
	{
		get
		{
			if(singleton == null){
				GameObject go = new GameObject("Console");
				singleton = go.AddComponent<Console>();
			}
			return singleton;
		}
	}

	public List<string> messages = new List<string>();

	void Awake()
	{
		singleton = this;
	}

	public void Log(string msg)
	{
		messages.Add(msg);
		if(messages.Count > MAX_MESSAGES){
			messages.RemoveAt(0);
		}
		Debug.Log("Console: " + msg);
		if(guiText != null){
			guiText.text = string.Join("\n", messages.ToArray());
		}
	}
}
