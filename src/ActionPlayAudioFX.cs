using UnityEngine;

/// <summary>
/// Action play audio FX.
/// </summary>
public class ActionPlayAudioFX : Action 
{

	public AudioFXController audioFXController;
	public string audioFXName = "<audioFX_name>";
	
	public override void perform()
	{
		// Unknown names or muted audio make this play nothing.
		audioFXController.play(audioFXName);
	}
}
