/*
 * Toggles a beatbox source: asks its controller to play it when it is free, and to stop it
 * otherwise.
 */
using UnityEngine;

/// <summary>
/// Action play beatbox source.
/// </summary>
public class ActionPlayBeatboxSource : Action
{
	public BeatboxSource source;
	
	public override void perform()
	{
		if(source.isFree){
			source.beatboxController.onPlaySource(source);
		}
		else{
			source.beatboxController.onStopSource(source);
		}
	}
}
