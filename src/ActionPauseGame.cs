using UnityEngine;

/// <summary>
/// Action pause game.
/// </summary>
public class ActionPauseGame : Action
{
	public override void perform()
	{
		// Pausing is handled entirely by PlanetGameController.onPause.
		PlanetGameController.Instance.onPause();
	}
}
