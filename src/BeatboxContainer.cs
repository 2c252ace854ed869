using UnityEngine;

/// <summary>
/// Beatbox container.
/// contains an array with channels names
/// </summary>
public class BeatboxContainer : MonoBehaviour
{
	public string[] channelNames;
	
	
	
	public AudioFX play(int channel){
		// Out-of-range channels play nothing and return null.
		if(channel < 0 || channelNames.Length <= channel){
			return null;
		}
		// Needs BeatboxController.Instance to be set.
		return BeatboxController.Instance.audioFXController.play(channelNames[channel]);
	}
}
