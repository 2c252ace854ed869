using UnityEngine;

/// <summary>
/// Action console log.
/// </summary>
public class ActionConsoleLog : Action
{
	public string msg = "msg";
	
	public override void perform()
	{
		// Logs through Console.Instance; ActionDebugLog writes the Unity log instead.
		Console.Instance.Log(msg);
	}
}
