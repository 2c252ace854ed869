/*
 * Plays its own fixed sample whatever sample it is handed, plays it at once on input, and notifies
 * observers every frame once a sound has started.
 */
using UnityEngine;

public class Sampler : Instrument 
{
    public Sample sample;

    public Sampler (Sample s)
    {
        sample = s;
    }

    public override void onStart(Sample s)
    {
        fx = sample.play();
    }

    public override void onInput()
    {
        onStart(null);
    }

    public override void update()
    {
        if (fx != null)
        {           
            notify();
        }
    }
}
