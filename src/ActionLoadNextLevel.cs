using UnityEngine;

/// <summary>
/// Action load next level.
/// </summary>
public class ActionLoadNextLevel : Action
{
	public override void perform()
	{
		// Advancing to the next level is left to the game controller.
		PlanetGameController.Instance.loadNextLevel();
	}
}
