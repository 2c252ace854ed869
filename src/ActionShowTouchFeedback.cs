/*
 * Action that restarts the assigned TouchFeedback's half-second fade-out.
 */
using UnityEngine;

public class ActionShowTouchFeedback : Action 
{
	public TouchFeedback touchFeedback;

	public override void perform ()
	{
		touchFeedback.onShow();

	}
}
