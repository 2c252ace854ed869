using System;

/// <summary>
/// Action load scene dependant.
/// </summary>
public class ActionLoadSceneDependant : Action
{
	public string levelName = "<level name>";
	
	public override void perform()
	{
		// Same path as ActionLoadScene, through the Bridge scene.
		AutoBridgeScene.loadScene(levelName);
	}
}
