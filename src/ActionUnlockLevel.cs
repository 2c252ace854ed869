using UnityEngine;

/// <summary>
/// Action unlock level.
/// </summary>
public class ActionUnlockLevel : Action
{
	public override void perform()
	{
		// Unlocks the index of the level being played.
		GameDataModel.unlockLevel(PlanetGameController.Instance.currentLevelIdx);
	}
}
