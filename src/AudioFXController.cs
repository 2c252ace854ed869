/*
 * Groups child AudioFX components by GameObject name at Awake and plays a random one from a group
 * on request. The play overloads default delay to 0 and pitch to 1.0. Each returns the AudioFX it
 * started, or null when muted, when audio effects are off in GameDataModel, or when the key has no
 * group.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Audio FX controller.
/// </summary>
public class AudioFXController : MonoBehaviour
{
	
	public bool mute;
	
	private Dictionary<string, List<AudioFX>> dictionary = new Dictionary<string, List<AudioFX>>();
	
	private void Awake()
	{
		AudioFX[] audios = GetComponentsInChildren<AudioFX>();
		foreach(AudioFX af in audios){
			if(!dictionary.ContainsKey(af.name)){
				dictionary.Add (af.name, new List<AudioFX>());
			}
			dictionary[af.name].Add(af);
		}
	}
	
	public AudioFX play(string afxKey){
		return play(afxKey, 0);
	}
	
	public AudioFX play(string afxKey, float delay){
		return play(afxKey, delay, 1.0f);
	}
	
	public AudioFX play(string afxKey, float delay, float pitch)
	{
		if(mute)
			return null;
		if(!GameDataModel.isAudioFXOn){
			return null;
		}
		if(!dictionary.ContainsKey(afxKey)){
			return null;
		}
		
		
		int randomIndex = Random.Range(0, dictionary[afxKey].Count);
		AudioFX afx = dictionary[afxKey][randomIndex];
		afx.play(delay, pitch);
		return afx;
	}
}
