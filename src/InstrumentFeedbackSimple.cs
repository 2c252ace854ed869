/*
 * Colors this renderer waitingColor while idle and playingColor from the start of a play until
 * that play finishes.
 */
using UnityEngine;

public class InstrumentFeedbackSimple : InstrumentFeedback 
{
	public Color waitingColor=Color.red;
	public Color playingColor=Color.green;

	// Use this for initialization
	void Start () 
	{
		renderer.material.color=waitingColor;
	}
	
	/// <summary>
	/// The per-frame hooks do nothing, so the color changes only when a play starts or finishes.
	/// </summary>
	protected override void particularWaitingBehavior ()
	{

	}

	protected override void particularPlayingBehavior ()
	{

	}
	
	protected override void onParticularPlayFinish ()
	{
		renderer.material.color=waitingColor;
	}

	protected override void onParticularPlay (float duration)
	{
		renderer.material.color=playingColor;
	}
}
