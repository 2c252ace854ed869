/*
 * Replaces the bar display so that each instrument notification flips the active flag of both
 * activeObj and passiveObj.
 */
using UnityEngine;

public class BeatBoxCharFeedback : BeatBoxFeedback
{
	public const float TRANS_FACTOR=1.0f;
	
	public GameObject activeObj;
	public GameObject passiveObj;

	public override void notify ()
	{
		activeObj.active = !activeObj.active;
		passiveObj.active = !passiveObj.active;
	}
}
