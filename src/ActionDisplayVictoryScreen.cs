using UnityEngine;

/// <summary>
/// Action display victory screen.
/// </summary>
public class ActionDisplayVictoryScreen : Action
{
	public override void perform()
	{
		
		// Needs PlanetGameController.Instance to exist in the scene.
		PlanetGameController.Instance.victoryScreen.onShow();
	}
}
