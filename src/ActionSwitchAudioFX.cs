/*
 * Flips the sound-effects flag in GameDataModel and redraws the linked switch to match; unlike the
 * music switch, it does not call save.
 */
using System;

public class ActionSwitchAudioFX : Action
{
	public InputSwitchView inputSwitchView; 
	
	public ActionSwitchAudioFX()
	{
	}
	
	public override void perform(){
		GameDataModel.setAudioFX(!GameDataModel.isAudioFXOn);
		inputSwitchView.initialize();
	}
}
