/*
 * Plays its samples on a running clock: it hands each one to the instrument's onStart when its
 * initTime is reached, and it updates the instrument every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class Channel
{
    List<Sample> samples = new List<Sample>();
    int nextSampleIndex = 0;

    public Instrument instrument;
    public float delayTime;
    public float currentTime;
    public bool isLoop = true;
    public float resetTime = -10;

    public void Update()
    {
        currentTime+=Time.deltaTime;

        // Only the next index is checked, so samples must be added in initTime order, and at most
        // one sample starts per frame.
        if (nextSampleIndex < samples.Count
            && samples[nextSampleIndex].initTime <= currentTime)
        {
            instrument.onStart(samples[nextSampleIndex]);
            nextSampleIndex++;
            if (isLoop && nextSampleIndex >= samples.Count)
            {
                // Looping restarts the clock at resetTime, so a value of -10 waits ten seconds
                // before a sample at time 0 plays again.
                nextSampleIndex = 0;
                currentTime = resetTime;
            }
        }

        instrument.update();
    }

    public void addSample(Sample s)
    {
        samples.Add(s);
    }

    public void addInstrument(Instrument i)
    {
        instrument = i;
    }
}
