/*
 * Touchable whose pre-action phase plays its audio, waits out duration in real time, then reports
 * the pre-action done and goes back to waiting for a touch.
 */
using UnityEngine;

public class GUIButton : Touchable 
{
	public Color color;
	private float duration;
	private float currentTime;
	private Color oldColor;
	private float iniTime;

	private float smooth = 5.0f;

	public override void initializeDoingPreActionState ()
	{
		iniTime=Time.realtimeSinceStartup;

		if(audio)
		{
			audio.Play();
		}
	}
	
	public override void doingPreActionBehavior()
	{
		// Measured with realtimeSinceStartup, so the wait still runs out while Time.timeScale is
		// zero.
		float elapsed=Time.realtimeSinceStartup-iniTime;

		if(elapsed>duration)
		{
			onPreActionDone();
			setWaitingTouchState();
		}

	}


}
