using UnityEngine;

/// <summary>
/// Screen plane flash: onStartFade fades the plane in, raises onFadeShowed once it covers the
/// screen, then fades it out; onHide fades it out from fully shown. Only the plane's alpha
/// changes, so this object keeps running.
/// </summary>
public class FadeFlash : MonoBehaviour
{
	public delegate void FadeShowedHandler();

	public enum State
	{
		IDLE,
		FADE_IN,
		FADE_OUT
	}
	public State state;

	/// <summary>
	/// The plane faded.
	/// </summary>
	public GameObject plane;
	public float fadeInTime = 0.3f;
	public float fadeOutTime = 0.3f;
	public float alpha;

	/// <summary>
	/// Raised every time the fade-in completes, before the fade-out starts.
	/// </summary>
	public event FadeShowedHandler onFadeShowed;

	void Awake()
	{
		setAlpha(0);
		state = State.IDLE;
	}

	void Update()
	{
		switch(state)
		{
			case State.FADE_IN:
				fadeInBehavior();
				break;
			case State.FADE_OUT:
				fadeOutBehavior();
				break;
		}
	}

	/// <summary>
	/// Starts from the current alpha, so a call during a fade does not jump.
	/// </summary>
	public virtual void onStartFade()
	{
		state = State.FADE_IN;
	}

	public virtual void onHide()
	{
		setAlpha(1);
		state = State.FADE_OUT;
	}

	private void fadeInBehavior()
	{
		setAlpha(fadeInTime > 0 ? alpha + Time.deltaTime / fadeInTime : 1);
		if(alpha >= 1){
			state = State.FADE_OUT;
			if(onFadeShowed != null){
				onFadeShowed();
			}
		}
	}

	private void fadeOutBehavior()
	{
		setAlpha(fadeOutTime > 0 ? alpha - Time.deltaTime / fadeOutTime : 0);
		if(alpha <= 0){
			state = State.IDLE;
		}
	}

	private void setAlpha(float a)
	{
		alpha = Mathf.Clamp01(a);
		Color c = plane.renderer.material.color;
		c.a = alpha;
		plane.renderer.material.color = c;
	}
}
