using UnityEngine;

/// <summary>
/// Action set current level.
/// </summary>
public class ActionSetCurrentLevel : Action
{
	public override void perform()
	{
		// Copies the playing level into LevelController's static state and clears setLastLevel.
		LevelController.currentLevelIdx = PlanetGameController.Instance.currentLevelIdx;
		LevelController.setLastLevel = false;
	}
}
