/*
 * An Instrument that fades its sound in and out: input either toggles it (duration 0) or turns it
 * on for a timed span, and each update moves the volume toward 1 or 0 at deltaVolume per second,
 * so a deltaVolume of 2 gives a half-second fade.
 */
using UnityEngine;

public class BeatBox : Instrument
{
	public bool isActive = false;
	public float deltaVolume = 1;

	public BeatBox (float _duration, float _deltaVolume)
	{
		this.duration = _duration;
		this.deltaVolume = _deltaVolume;
	}

	public override void onStart(Sample s)
	{
        if (isActive)
        {
            fx = s.play(1);
        }
        else
        {
            fx = s.play(0);
        }
	}

	public override void onInput()
	{
        if (duration == 0)
        {
            isActive = !isActive;
        }
        else
        {
            currentTime = 0;
            if (!isActive)
            {
                isActive = true;
            }
        }
        notify();
	}

	public override void update()
    {
        if (isActive && currentVolume < 1)
        {
            currentVolume += deltaVolume * Time.deltaTime;
            fx.setVolume(currentVolume);
        }

        if (!isActive && currentVolume > 0)
        {
            currentVolume -= deltaVolume * Time.deltaTime;
            fx.setVolume(currentVolume);
        }

        // The timer runs only while the sound is fully loud; with duration 0 it stays at 0, so the
        // check below never turns the sound off.
        if (duration!=0 && currentVolume >= 1)
        {
            currentTime += Time.deltaTime;
        }

        if (isActive && currentTime > duration)
        {
            isActive = false;
        }
	}
}
