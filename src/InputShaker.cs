/*
 * Runs its actions on a double shake read from the accelerometer. Each frame Update runs the
 * handler for the current state, then refreshes the optional debug text. A reading strictly
 * between the two thresholds moves WAITING to SHAKING for SHAKE_COOLDOWN_TIME. A second such
 * reading before that time runs out performs the actions and enters POST_SHAKE_COOLDOWN, which
 * returns to WAITING after its own delay. If no second reading arrives in time, SHAKING returns to
 * WAITING.
 */
using UnityEngine;

public class InputShaker : ActionTrigger
{
    public float MIN_SHAKE_TRESHOLD;
    public float MAX_SHAKE_TRESHOLD = 3f;		
    public float SHAKING_TIME = 1f;
    public float PRE_SHAKE_COOLDOWN_TIME = 0.5f;
    public float SHAKE_COOLDOWN_TIME = 1f;
    public float POST_SHAKE_COOLDOWN_TIME = 0.5f;
	
    public enum State{WAITING, PRE_SHAKE_COOLDOWN, SHAKING, POST_SHAKE_COOLDOWN};
	
    public const State WAITING = State.WAITING;
    public const State PRE_SHAKE_COOLDOWN = State.PRE_SHAKE_COOLDOWN;
    public const State SHAKING = State.SHAKING;
    public const State POST_SHAKE_COOLDOWN = State.POST_SHAKE_COOLDOWN;
	
    public State state = WAITING;
    /// <summary>
    /// Countdown for whichever timed state is current, reduced by Time.deltaTime each frame.
    /// </summary>
    private float currentTime;

    private float lastShake;
    /// <summary>
    /// Holds the reading that completed the last double shake, for the debug text.
    /// </summary>
    private float lastTriggedShake;
	
    void Update ()
    {
        switch (state) {
            case WAITING :
                waitingBehavior();
                break;
            case PRE_SHAKE_COOLDOWN :
                preShakeCooldownBehavior();
                break;
            case SHAKING :
                shakingBehavior();
                break;
            case POST_SHAKE_COOLDOWN :
                postShakeCooldownBehavior();
                break;
		}
        debug();
    }
	
    private void waitingBehavior ()
    {
        if (checkTrigger()) {
            onShake();
        }
    }
		
    private void preShakeCooldownBehavior ()
    {
        currentTime -= Time.deltaTime;
        if (currentTime < 0) {
            onCooldownDone();
        }
    }
	
    private void shakingBehavior ()
    {
        currentTime -= Time.deltaTime;
        // The timeout is checked before a new reading, so on the frame the time runs out no shake
        // is counted.
        if (currentTime < 0) {
            onCooldownDone();
        } else if (checkTrigger()) {
            onShake();
        }
    }	
	 			
    private void postShakeCooldownBehavior ()
    {
        currentTime -= Time.deltaTime;
        if (currentTime < 0) {
            onCooldownDone();
        }
    }
	
    /// <summary>
    /// Only WAITING and SHAKING react; a call in any other state does nothing.
    /// </summary>
    public void onShake ()
    {
        if (state == WAITING) {
            state = SHAKING;
            currentTime = SHAKE_COOLDOWN_TIME;
        } else if (state == SHAKING) {
            state = POST_SHAKE_COOLDOWN;
            currentTime = POST_SHAKE_COOLDOWN_TIME;
            // lastShake holds the reading checkTrigger took just before this call.
            lastTriggedShake = lastShake;
            performActions();
        }
    }
	
    public void onCooldownDone ()
    {
        // PRE_SHAKE_COOLDOWN leads to SHAKING; SHAKING and POST_SHAKE_COOLDOWN both lead back to
        // WAITING.
        if (state == PRE_SHAKE_COOLDOWN) {
            state = SHAKING;
            currentTime = SHAKE_COOLDOWN_TIME;
        } else if (state == SHAKING) {
            state = WAITING;
        } else if (state == POST_SHAKE_COOLDOWN) {
            state = WAITING;
        }
    }
	
    private bool checkTrigger ()
    {
        lastShake = Input.acceleration.magnitude;
        // Both bounds are exclusive: with MIN 1.5 and MAX 3, a reading of 2.0 passes and 3.0 does
        // not.
        return MIN_SHAKE_TRESHOLD < lastShake && lastShake < MAX_SHAKE_TRESHOLD;
    }
	
    // Chivato
    public GUIText chivato;
    /// <summary>
    /// Writes only when chivato is assigned, and runs every frame after the state handler.
    /// </summary>
    private void debug ()
    {
        if (chivato == null) {
            return;
        }
		
        chivato.text = "[" + gameObject.name + "]"
			+ "\nlastShake: " + lastShake.ToString("0.0")
			+ "\nlastTriggedShake: " + lastTriggedShake.ToString("0.0")
			+ "\nMIN: " + MIN_SHAKE_TRESHOLD.ToString("0.0")
			+ "\nMAX: " + MAX_SHAKE_TRESHOLD.ToString("0.0")
			+ "\n"
			;
    }
}
