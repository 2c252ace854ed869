/*
 * Action that plays the InstrumentFeedback found under this object, looked up once in Start.
 */
using UnityEngine;

public class ActionInstrumentFeedback : Action 
{
	InstrumentFeedback instrumentFeedback;

	void Start()
	{
		// The lookup happens in Start, so perform must not run before Start.
		instrumentFeedback = GetComponentInChildren<InstrumentFeedback>();
	}
	
	public override void perform ()
	{
		instrumentFeedback.onPlay();
	}
}
