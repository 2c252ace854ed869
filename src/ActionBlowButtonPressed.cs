/*
 * Action that marks one blow button as held on the BlowController singleton.
 */
using UnityEngine;

public class ActionBlowButtonPressed : Action 
{
	public int button;

	public override void perform ()
	{
		BlowController.Instance.onTouch(button);

	}
}
