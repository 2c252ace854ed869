/*
 * Sets the renderer's material to its colour at Start and on stop; play changes nothing.
 */
using UnityEngine;

/// <summary>
/// Beatbox slot feedback.
/// </summary>
public class BeatboxSlotFeedback : MonoBehaviour
{
	public Color color;
	
	void Start()
	{
		stop();
	}
	
	void Update()
	{
		
	}
	
	public void play(BeatboxSource source)
	{
	}
	
	public void stop()
	{
		renderer.material.color = color;
	}
}
