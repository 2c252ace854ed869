/*
 * Flash effect: onShow fades the material's alpha from full to zero over SHOW_TIME with an
 * ease-out curve, and onHide then leaves it transparent and idle.
 */
using UnityEngine;

public class TouchFeedback : MonoBehaviour 
{
	private const float SHOW_TIME=0.5f;

	public enum State
	{
		IDLE,
		SHOW
	}
	public State state;

	private float currentTime;

	// Use this for initialization
	void Start () {
		onHide();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		switch(state)
		{
		case State.IDLE :
			idleBehavior();
			break;
		case State.SHOW:
			showBehavior();
			break;
		}

	}

	void idleBehavior()
	{

	}

	void showBehavior()
	{
		currentTime+=Time.deltaTime;

		if(currentTime>SHOW_TIME)
		{
			onHide();
		}else
		{
			// Eased progress runs from 0 to 1 over SHOW_TIME, and alpha is its complement.
			float newVal = Equations.ChangeFloat (currentTime, 0, 1, SHOW_TIME, Ease.EaseOutQuad);

			setAlpha(1-newVal);
		}

	}

	public void onShow()
	{
		// Calling this during a fade restarts the fade from the beginning.
		currentTime=0;

		state = State.SHOW;
	}

	public void onHide()
	{
		setAlpha(0);

		state = State.IDLE;
	}

	private void setAlpha(float a)
	{
		// Only alpha changes; the material's RGB color is kept.
		Color c = renderer.material.color;

		c.a=a;

		renderer.material.color = c;
	}

}
