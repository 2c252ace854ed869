using UnityEngine;

/// <summary>
/// Action load level.
/// </summary>
public class ActionLoadLevel : Action
{
	public override void perform()
	{
		// Same as ActionLoadCurrentLevel: reloads the controller's current level index.
		PlanetGameController.load("CartesianPlanetController", PlanetGameController.Instance.currentLevelIdx);
	}
}
