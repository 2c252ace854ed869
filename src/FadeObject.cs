/*
 * Fades this object's material alpha in or out over a set time. start resets the timer, sets the
 * starting alpha and switches to RUNNING. Each Update in that state then rewrites alpha from the
 * elapsed time until it reaches fadeTime.
 */
using UnityEngine;

public class FadeObject : MonoBehaviour {
	public enum State
	{
		IDLE,
		RUNNING
	};
	
	public State state;

	private float fadeTime;
	private float currentTime;

	private bool isFadeIn = true;

	// Update is called once per frame
	void Update () {
		switch ( state )
		{
		case State.IDLE:
			idleBehaviour();
			break;
		case State.RUNNING:
			runningBehaviour();
			break;
		}
	}

	public void start ( bool _isFadeIn, float time ) {
		isFadeIn = _isFadeIn;

		fadeTime = time;
		currentTime = 0f;
		state = State.RUNNING;

		// The color is read from sharedMaterial but written through material, which gives this
		// renderer its own material instance so the fade stays on this object.
		Color tempColor = renderer.sharedMaterial.color;
		tempColor.a = ( isFadeIn ? 0.0f: 1.0f );
		renderer.material.color = tempColor;
	} 

	private void setIdle () {
		state = State.IDLE;
	}
	
	//////////////////////////////
	//
	//	private functions
	//
	/////////////////////////////
	private void idleBehaviour () {

	}
	
	private void runningBehaviour () {
		currentTime += Time.deltaTime;
		if ( currentTime >= fadeTime ) {
			state = State.IDLE;
		}

		// Alpha is elapsed/fadeTime, so fadeTime 2 with 0.5 s elapsed gives 0.25; fading out uses
		// 1 minus that.
		if ( isFadeIn ) { 
			Color tempColor = renderer.material.color;
			tempColor.a = currentTime/fadeTime;
			renderer.material.color = tempColor;
		}
		else {
			Color tempColor = renderer.material.color;
			tempColor.a = 1f - currentTime/fadeTime;
			renderer.material.color = tempColor;
		}
	}
}
