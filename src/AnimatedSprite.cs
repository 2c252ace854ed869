using UnityEngine;

/// <summary>
/// Sprite-sheet animation on this renderer's material: frames are read left to right, top to
/// bottom from a grid of columns x rows. OnFXStart shows this sprite, hides its sibling sprites and
/// plays from the first frame.
/// </summary>
public class AnimatedSprite : MonoBehaviour
{
	public enum State
	{
		IDLE,
		PLAYING
	}
	public State state;

	public int columns = 1;
	public int rows = 1;
	public int frames = 1;
	public float framesPerSecond = 12.0f;
	/// <summary>
	/// Looping sprites play until another sprite starts; the others stop on their last frame.
	/// </summary>
	public bool loop;

	public int currentFrame;
	private float currentTime;

	void Update()
	{
		if(state != State.PLAYING){
			return;
		}
		currentTime += Time.deltaTime;
		int frame = (int)(currentTime * framesPerSecond);
		if(frame >= frames){
			if(loop){
				frame = frame % frames;
			}else{
				frame = frames - 1;
				state = State.IDLE;
			}
		}
		if(frame != currentFrame){
			setFrame(frame);
		}
	}

	public void OnFXStart()
	{
		// Only one sprite of a group (children of the same parent) is shown at a time.
		if(transform.parent != null){
			foreach(Transform t in transform.parent){
				AnimatedSprite sibling = t.GetComponent<AnimatedSprite>();
				if(sibling != null && sibling != this){
					sibling.state = State.IDLE;
					sibling.gameObject.SetActiveRecursively(false);
				}
			}
		}
		gameObject.SetActiveRecursively(true);
		state = State.PLAYING;
		currentTime = 0;
		setFrame(0);
	}

	private void setFrame(int frame)
	{
		currentFrame = frame;
		int column = frame % columns;
		int row = frame / columns;
		renderer.material.mainTextureScale = new Vector2(1.0f / columns, 1.0f / rows);
		// Texture v runs from the bottom, so the first row is the top one.
		renderer.material.mainTextureOffset = new Vector2((float)column / columns, 1.0f - (float)(row + 1) / rows);
	}
}
