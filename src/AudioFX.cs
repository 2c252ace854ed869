using UnityEngine;

/// <summary>
/// One named sound under an AudioFXController; the object name is the key it is played by.
/// </summary>
public class AudioFX : MonoBehaviour
{
	public AudioSource fx;

	private bool isWaiting;
	private float currentDelay;

	void Update()
	{
		if(!isWaiting){
			return;
		}
		currentDelay -= Time.deltaTime;
		if(currentDelay <= 0){
			isWaiting = false;
			fx.Play();
		}
	}

	/// <summary>
	/// Plays from the start at the given pitch, at once or after delay seconds.
	/// </summary>
	public void play(float delay, float pitch)
	{
		fx.pitch = pitch;
		if(delay <= 0){
			isWaiting = false;
			fx.Play();
		}else{
			isWaiting = true;
			currentDelay = delay;
		}
	}

	public void stop()
	{
		isWaiting = false;
		fx.Stop();
	}

	public void setVolume(float volume)
	{
		fx.volume = volume;
	}
}
