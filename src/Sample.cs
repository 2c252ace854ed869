/*
 * A named sound with a start time that Channel reads; play asks the controller for the effect by
 * name and sets its volume, which is 1 unless given.
 */
using UnityEngine;

public class Sample
{
	public float initTime;
    public string fxName;
    AudioFXController audioFXController;

	public Sample (float _initTime, string _name, AudioFXController _audioFXController)
	{
		initTime = _initTime;
        fxName = _name;
        audioFXController = _audioFXController;
	}

    public AudioFX play(float volume = 1)
    {
        AudioFX result = audioFXController.play(fxName);
        result.setVolume(volume);
        return result;
    }
}
