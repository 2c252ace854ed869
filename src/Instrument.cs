/*
 * Base for instruments: a Channel calls onStart with each due sample and calls update every frame,
 * onInput handles input, and notify passes events to each registered observer in the order they
 * were added.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class Instrument  
{
    public Channel channel;
    public float duration;
    public float currentTime;
    public float currentVolume = 1;
    public AudioFX fx;
    public List<Observer> observers = new List<Observer>();

    public float Percent
    {
        // Needs fx to have been set by onStart; for example, 1.5 s into a 3 s clip gives 0.5.
        get { return fx.fx.time / fx.fx.clip.length; }
    }

    public float Volume
    {
        get { return currentVolume; }
    }
    
	public void setChannel(Channel ch)
	{
		channel = ch;
	}

    public void addObserver(Observer o)
    {
        observers.Add(o);
    }

    protected void notify()
    {
        for (int i = 0; i < observers.Count; i++)
        {
            observers[i].notify();
        }
    }

    public abstract void onStart(Sample s);
	
	public abstract void onInput();
	
	public abstract void update();
}
