using UnityEngine;

/// <summary>
/// Action debug log.
/// </summary>
public class ActionDebugLog : Action
{
	public string msg = "msg";
	
	public override void perform()
	{
		// Writes msg to the Unity console.
		Debug.Log(msg);
	}
}
