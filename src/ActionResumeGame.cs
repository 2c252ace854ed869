using UnityEngine;

/// <summary>
/// Action resume game.
/// </summary>
public class ActionResumeGame : Action
{
	public override void perform()
	{
		// Resumes through the controller, always with the flag set to true.
		PlanetGameController.Instance.onResume(true);
	}
}
