using UnityEngine;

/// <summary>
/// Action reset level.
/// </summary>
public class ActionResetLevel : Action
{
	public override void perform()
	{
		// Reset is delegated to PlanetGameController.onResetGame.
		PlanetGameController.Instance.onResetGame();
	}
}
