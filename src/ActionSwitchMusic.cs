/*
 * Flips the music flag, saves it, redraws the linked switch to the new value, and then calls
 * MusicController's play.
 */
using System;

public class ActionSwitchMusic : Action
{
	public InputSwitchView inputSwitchView; 
	
	public ActionSwitchMusic()
	{
	}
	
	public override void perform(){
		GameDataModel.setMusic(!GameDataModel.isMusicOn);			
		GameDataModel.save();		
		inputSwitchView.initialize();
		MusicController.Instance.play();
	}
}
