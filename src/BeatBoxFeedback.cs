/*
 * Observer that draws one sheet channel's instrument as a bar whose color follows volume and whose
 * x-scale follows progress. Start takes the instrument from the channel-th entry of the loaded
 * sheet and registers for notifications. The sheet must therefore be loaded before Start runs, as
 * GameController does in Awake.
 */
using UnityEngine;

public class BeatBoxFeedback : Observer 
{
	public float percent=0;
	public float volume=0;
	public int channel=0;
	public Instrument instrument=null;

	public Color minColor=Color.white;
	public Color maxColor=Color.red;
	private Vector3 originalScale;


	private Vector3 originalGlobalScale;
	private Vector3 originalPosition;

	// Use this for initialization
	void Start () 
	{
		instrument = GameController.Instance.sheetManager.sheet.channels[channel].instrument;
		instrument.addObserver(this);
		originalScale = transform.localScale;
	}

	
	public override void notify ()
	{
		// Both values are clamped to 0..1; e.g. a Percent of 1.3 gives full original width and
		// -0.2 gives zero width.
		percent=Mathf.Min(Mathf.Max(instrument.Percent, 0), 1);
		volume=Mathf.Min(Mathf.Max(instrument.Volume, 0), 1);

		renderer.material.color=Color.Lerp(minColor,maxColor,volume);

		Vector3 scale = transform.localScale;
		scale.x=Mathf.Lerp(0,originalScale.x,percent);
		transform.localScale=scale;
	}
	
}
