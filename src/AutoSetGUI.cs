/*
 * Pins this object to one of nine anchor points on the GUI camera's view, plus an offset. It
 * re-fits whenever the alignment is changed at run time.
 */
using UnityEngine;

/// <summary>
/// Auto set GUI.
/// </summary>
public class AutoSetGUI : MonoBehaviour
{
	public Alignement alignement;
	private Alignement lastAlignement;
	public float xOffset;
	public float yOffset;
	public Camera camera;
	
	// Use this for initialization
	void Start()
	{
		fit();
		// Recorded after fit, so Update sees no change until the alignment is edited.
		lastAlignement = alignement;
	}
	
	public void Update()
	{
		if(lastAlignement != alignement)
		{
			lastAlignement = alignement;
			fit();
		}
	}
	
	private void fit()
	{
		// PlanetGameController.Instance must already be set when this runs.
		Camera camera = PlanetGameController.Instance.GUICamera;
		
		// orthographicSize is half the view height, so height*aspect is half the width. For
		// example, size 5 and aspect 1.5 put UpperRight at (7.5, 5).
		float height = camera.orthographicSize;
		float aspect = camera.aspect;
		
		switch(alignement)
		{
		case Alignement.UpperLeft:
			transform.localPosition = new Vector3(-height * aspect, height, 0);
			break;
		case Alignement.UpperCenter:
			transform.localPosition = new Vector3(0, height, 0);
			break;
		case Alignement.UpperRight:
			transform.localPosition = new Vector3(height * aspect, height, 0);
			break;
		case Alignement.CenterLeft:
			transform.localPosition = new Vector3(-height * aspect, 0, 0);
			break;
		case Alignement.CenterCenter:
			transform.localPosition = new Vector3(0, 0, 0);
			break;
		case Alignement.CenterRight:
			transform.localPosition = new Vector3(height * aspect, 0, 0);
			break;
		case Alignement.LowerLeft:
			transform.localPosition = new Vector3(-height * aspect, -height, 0);
			break;
		case Alignement.LowerCenter:
			transform.localPosition = new Vector3(0, -height, 0);
			break;
		case Alignement.LowerRight:
			transform.localPosition = new Vector3(height * aspect, -height, 0);
			break;
		}
		
		// Every case resets localPosition first, so this offset never accumulates. yOffset is
		// subtracted, so positive values move the object down, and z is set to 10.
		transform.localPosition += new Vector3(xOffset, -yOffset, 10);
	}
	
	public enum Alignement{
		UpperLeft,
		UpperCenter,
		UpperRight,
		
		CenterLeft,
		CenterCenter,
		CenterRight,
		
		LowerLeft,
		LowerCenter,
		LowerRight,
	}
}
