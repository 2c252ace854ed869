/*
 * Action that selects a channel on the ShakerRadioController singleton, which also recolors its
 * buttons.
 */
using UnityEngine;

public class ActionShakerChangeChannel : Action 
{
	public int channel;

	public override void perform ()
	{
		ShakerRadioController.Instance.Channel = channel;
	}
}
