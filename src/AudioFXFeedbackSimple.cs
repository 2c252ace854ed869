/*
 * Shows playMaterial on this renderer while the watched sound plays and stopMaterial once it
 * stops.
 */
using UnityEngine;

public class AudioFXFeedbackSimple : AudioFXFeedback 
{
	public Material playMaterial;
	public Material stopMaterial;


	public override void onPlay ()
	{
		renderer.material = playMaterial;
	}
	
	public override void onStop ()
	{
		renderer.material = stopMaterial;
	}
}
