/*
 * Colours the renderer's material with stopColor or playingColor to show state, starting stopped;
 * objects without a renderer are left alone.
 */
using UnityEngine;

/// <summary>
/// Beatbox source feedback.
/// </summary>
public class BeatboxSourceFeedback : MonoBehaviour
{
	public Color stopColor;
	public Color playingColor;
	
	void Start()
	{
		stop();
	}
	
	public void play()
	{
		if(renderer)
			renderer.material.color = playingColor;
	}
	
	public void stop()
	{
		if(renderer)
			renderer.material.color = stopColor;
	}
}
