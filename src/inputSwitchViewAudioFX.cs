/*
 * Sets the switch view to on or off to match the stored sound-effects flag.
 */
using UnityEngine;

public class InputSwitchViewAudioFX : InputSwitchView {

	public InputSwitchViewAudioFX()
	{
	}
	
	public override void initialize(){
	
		if (GameDataModel.isAudioFXOn)
			setOn();
		else
			setOff();
	}
}
