using UnityEngine;

/// <summary>
/// Action stop beatbox slot.
/// </summary>
public class ActionStopBeatboxSlot : Action
{
	public BeatboxSlot slot;
	
	public override void perform()
	{
		// The controller ignores a stop on a slot that is already free.
		slot.beatboxController.onStopSlot(slot);
	}
}
