/*
 * Starts the music, then loads the CartesianPlanetController scene for the assigned level, passing
 * that level's name.
 */
using UnityEngine;

/// <summary>
/// Action load cartesian level.
/// </summary>
public class ActionLoadCartesianLevel : Action
{
	public LevelController levelController;
	public Level level;
	
	public override void perform()
	{
		MusicController.Instance.play();
		PlanetGameController.load("CartesianPlanetController", level.name);
	}
}
