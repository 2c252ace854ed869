/*
 * Puts the game controller in the PLAYING state and turns on the cartesian character's input.
 */
using UnityEngine;

/// <summary>
/// Action on play.
/// </summary>
public class ActionOnPlay : Action
{
	public override void perform()
	{
		PlanetGameController.Instance.state = PlanetGameController.State.PLAYING;
		PlanetGameController.Instance.cartesianChar.isInputActive = true;
	}
	
}
