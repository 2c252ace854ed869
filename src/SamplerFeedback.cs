/*
 * Observer like the beat box bar, except that it keeps the bar's left edge in place while the
 * x-scale follows progress. Start needs the sheet already loaded, and it records the starting
 * scale and position that every later notification builds on.
 */
using UnityEngine;

public class SamplerFeedback : Observer 
{
	public float percent=0;
	public float volume=0;
	public int channel=0;
	public Instrument instrument=null;


	public Color minColor=Color.white;
	public Color maxColor=Color.red;
	private Vector3 originalScale;
	private Vector3 originalPosition;

	// Use this for initialization
	void Start () 
	{
		instrument = GameController.Instance.sheetManager.sheet.channels[channel].instrument;
		instrument.addObserver(this);
		originalScale = transform.localScale;
		originalPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	
	public override void notify ()
	{
		percent=Mathf.Min(Mathf.Max(instrument.Percent, 0), 1);
		volume=Mathf.Min(Mathf.Max(instrument.Volume, 0), 1);
		
		renderer.material.color=Color.Lerp(minColor,maxColor,volume);
		
		Vector3 scale = transform.localScale;
		// The width never drops below 0.1, so the bar stays visible at zero progress.
		scale.x=Mathf.Lerp(0.1f,originalScale.x,percent);
		transform.localScale=scale;
		
		Vector3 pos = transform.position;
		// Moving by half the change in width holds the left edge still for a centered mesh one
		// unit wide; e.g. an original width of 2 and a new width of 1 give an offset of -0.5.
		pos.x=originalPosition.x+(scale.x*0.5f-originalScale.x*0.5f);
		transform.position = pos;
	}
	
}
