using UnityEngine;

/// <summary>
/// Action show ingame GUI.
/// </summary>
public class ActionShowIngameGUI : Action
{
	public override void perform()
	{
		// Shows the in-game GUI through PlanetGameController.
		PlanetGameController.Instance.showIngameGUI();
	}
}
