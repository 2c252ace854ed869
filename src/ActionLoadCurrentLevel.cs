using UnityEngine;

/// <summary>
/// Action load current level.
/// </summary>
public class ActionLoadCurrentLevel : Action
{
	public override void perform()
	{
		// Reloads the level index the controller currently holds.
		int idx = PlanetGameController.Instance.currentLevelIdx;
		PlanetGameController.load("CartesianPlanetController", idx);
	}
}
