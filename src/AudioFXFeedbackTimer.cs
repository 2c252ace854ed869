using UnityEngine;

/// <summary>
/// Shows the play material for at least VISIBLE_TIME after each play, even for very short sounds.
/// </summary>
public class AudioFXFeedbackTimer : AudioFXFeedback 
{
	private const float VISIBLE_TIME = 0.1f;

	public Material playMaterial;
	public Material stopMaterial;
	
	private bool isVisible;

	private float currentTime;
	
	public override void onPlay ()
	{
		renderer.material = playMaterial;

		isVisible = true;

		currentTime = VISIBLE_TIME;
	}
	
	public override void onStop ()
	{
		// A sound that stops early leaves the play material up until update ends the window.
		if(currentTime > 0) return;
		renderer.material = stopMaterial;

		isVisible = false;
	}
	
	protected override void update ()
	{
		if(!isVisible)
		{
			return;
		}

		// With a 0.1 s window at 60 fps, the play material lasts about 6 frames.
		currentTime-=Time.deltaTime;

		if(currentTime<0)
		{
			onStop();
		}


	}

}
