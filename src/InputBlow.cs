/*
 * Treats a loud enough microphone level as a blow and then runs its actions. Start begins a
 * looping one-second recording into the AudioSource's clip. While WAITING, each frame reads the
 * whole clip and compares its mean absolute sample with BLOW_VOLUME_TRESHOLD. A hit switches to
 * BLOWING and runs the actions once, and COOLDOWN_TIME seconds of frame time later the state
 * returns to WAITING.
 */
using UnityEngine;

public class InputBlow : ActionTrigger
{
    public enum State{WAITING, BLOWING};
	
    public const State WAITING = State.WAITING;
    public const State BLOWING = State.BLOWING;
	
    private const float COOLDOWN_TIME = 0.5f;
	
    public float BLOW_VOLUME_TRESHOLD = 0.2f;
		
    private const int frequency = 44100;
	
    public State state = WAITING;
		
    private float currentTime;
	
    void Start ()
    {
        StartMicListener();
    }

    void Update ()
    {
        switch (state) {
            case WAITING :
                waitingBehavior();
                break;
            case BLOWING :
                blowingBehavior();
                break;
		}
    }
	
    void OnDestroy ()
    {
        StopMicListener();
    }
	
    private void waitingBehavior ()
    {
        if (checkTrigger()) {
            onBlow();
        }
    }
	
    private void blowingBehavior ()
    {
        currentTime -= Time.deltaTime;
        if (currentTime < 0) {
            onCooldownDone();
        }
    }
	
    public void onBlow ()
    {
        state = State.BLOWING;
        currentTime = COOLDOWN_TIME;
        performActions();
    }
	
    public void onCooldownDone ()
    {
        state = State.WAITING;
    }
	
    private bool checkTrigger ()
    {
        // The clip loops over one second, so the mean covers up to the last second of recorded
        // audio, not only this frame.
        float[] samples = new float[audio.clip.samples * audio.clip.channels];
        audio.clip.GetData(samples, 0);
		
        // An empty buffer returns false before the mean would divide by zero.
        if (samples.Length == 0) {
            return false;
        }
		
        float mean = 0f;
        // max feeds only the debug text; the decision uses the mean.
        float max = float.MinValue;
        for (int i = 0; i < samples.Length; ++i) {
            float a = amplitude(samples[i]);
            mean += a;
            max = Mathf.Max(max, a);
        }
		
        mean /= samples.Length;
        debug(max, mean);
		
        // Samples 0.1, -0.5, 0.3 and -0.2 give a mean of 1.1 / 4 = 0.275, which passes the default
        // threshold of 0.2.
        return mean > BLOW_VOLUME_TRESHOLD;
    }
	
    private float amplitude (float v)
    {
        if (v < 0) {
            return -v;
        }
        return v;
    }
	
    void StartMicListener ()
    {
        // An empty device name selects the default microphone; the clip loops, lasts 1 second and
        // is sampled at 44100 Hz.
        audio.clip = Microphone.Start(string.Empty, true, 1, frequency);
    }

    public void StopMicListener ()
    {
        Microphone.End(string.Empty);
    }
	
    // Chivato
    public GUIText chivato;
	
    private void debug (float max, float mean)
    {
        if (chivato == null) {
            return;
        }
		
        chivato.text = "[Sound]"
			+ "\nmax: " + max.ToString ("0.00")
			+ "\nmean: " + mean.ToString ("0.00");
    }
}
