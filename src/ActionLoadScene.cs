using System;
using UnityEngine;

/// <summary>
/// Action load scene.
/// </summary>
public class ActionLoadScene : Action
{
	public string levelName = "<level name>";
	
	public override void perform()
	{
		// Loads the Bridge scene; levelName is stored for AutoBridgeScene to load next.
		AutoBridgeScene.loadScene(levelName);
	}
}
