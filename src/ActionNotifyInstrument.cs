using UnityEngine;

/// <summary>
/// Action notify instrument.
/// </summary>
public class ActionNotifyInstrument : Action
{
	public Instrument target;
	
	public override void perform(){
		// Forwards one input event to the target instrument.
		target.onInput();
	}
}
