using UnityEngine;

/// <summary>
/// Action on win.
/// </summary>
public class ActionOnWin : Action
{
	
public override void perform()
	{
		// Win handling lives in PlanetGameController.onWin.
		PlanetGameController.Instance.onWin();
	}

}
