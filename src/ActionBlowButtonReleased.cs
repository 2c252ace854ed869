/*
 * Action that clears one blow button's held flag on the BlowController singleton.
 */
using UnityEngine;

public class ActionBlowButtonReleased : Action 
{
	public int button;

	public override void perform ()
	{
		BlowController.Instance.onRelease(button);

	}
}
