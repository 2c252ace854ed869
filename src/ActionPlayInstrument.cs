using UnityEngine;

/// <summary>
/// Action play instrument.
/// </summary>
public class ActionPlayInstrument : Action
{
	public int channel;
	
	public override void perform(){
		// channel must index a channel in the current sheet.
		GameController.Instance.sheetManager.sheet.channels[channel].instrument.onInput();
	}
}
