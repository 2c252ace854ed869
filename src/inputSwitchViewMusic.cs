/*
 * Sets the switch view to on or off to match the stored music flag.
 */
using UnityEngine;

public class InputSwitchViewMusic : InputSwitchView {

	public InputSwitchViewMusic()
	{
	}
	
	public override void initialize(){
	
		if (GameDataModel.isMusicOn)
			setOn();
		else
			setOff();
	}
}
