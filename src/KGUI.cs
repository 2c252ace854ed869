using UnityEngine;

/// <summary>
/// Runs in the editor as well, so the layout can be previewed without playing.
/// </summary>
[ExecuteInEditMode()]
public class KGUI : MonoBehaviour 
{

	public enum HorizontalAlignment { LEFT, CENTERED, RIGHT }		// These are self-explanatory

	public enum VerticalAlignment { TOP, CENTERED, BOTTOM }			// These are self-explanatory

	/// <summary>
	/// width and height are given in pixels for a 960 by 640 screen.
	/// </summary>
	public const int STANDARD_WIDTH = 960, STANDARD_HEIGHT = 640;						// The assumed resolution of this component


	public float width;												// The desired width of the KGUI image

	public float height;											// The desired height of the KGUI image

	public int X;													// The percentage of the screen that the KGUI component's origin should lie from the most top/left point
																	// Positive x means towards the right, and y means bottom. 

	public int Y;													//															


	public HorizontalAlignment HorizontalOrigin;					// One of the three (left, centered, right again), defines the relative X positions of this KGUI object

	public VerticalAlignment verticalOrigin;						// One of the three (top, centered, bottom), defines the relative Y positions of this KGUI object




	// The below declared four properties can be accessed off any other script with 

	// "kguiComponent.xPos, kguiComponent.yPos, kguiComponent.realWidth and kguiComponent.realHeight"
	// Use this way < < < < < 


	public float xPos { get { return getXPos (); } }				// The effective absolute X position with respect to all factors

	public float yPos { get { return getYPos (); } }				// The effective absolute Y position with respect to all factors

	public float realWidth { get { return getRealWidth (); } }		// The actual width after scaling the KGUI as the screen's resolution changes

	public float realHeight { get { return getRealHeight (); } }	// The actual height after scaling the KGUI as the screen's resolution changes




	// These are private methods internally handled by the four declared properties
	// Other scripts should not directly call these methods, but rather use the properties


	private float getXPos() // Checks the horizontal origin to calculate the kguiObject's absolute X position
	{
		if(HorizontalOrigin == HorizontalAlignment.LEFT)
		{
			// X and Y are ints, so the position moves in whole-percent steps. For example, X = 10
			// on a 1136 px width gives 113 px, because integer division drops the .6.
			return (Screen.width * X) / 100;
		}
		if(HorizontalOrigin == HorizontalAlignment.CENTERED)
		{

			// Centred boxes are offset from the screen middle by X percent.
			return ((Screen.width/2) - (realWidth / 2)) + ((Screen.width * X) / 100);
		}
		if(HorizontalOrigin == HorizontalAlignment.RIGHT)
		{

			// The right edge sits X percent in from the screen's right side.
			return Screen.width - realWidth - (Screen.width * X) / 100;
		}
		else
		{
			return 0;
		}
	}

	private float getYPos() 
	{
		if(verticalOrigin == VerticalAlignment.TOP)
		{
			// Y is measured downward from the top, as the GUI coordinates expect.
			return (Screen.height * Y) / 100;
		}
		if(verticalOrigin == VerticalAlignment.CENTERED)
		{

			return ((Screen.height/2) - (realHeight / 2)) + ((Screen.height * Y) / 100);
		}
		if(verticalOrigin == VerticalAlignment.BOTTOM)
		{

			// The bottom edge sits Y percent above the screen's bottom.
			return Screen.height - realHeight - (Screen.height * Y) / 100;
		}
		else
		{
			return 0;
		}
	}

	private float getRealWidth() // Returns the kguiObject's actual width in terms of pixels
	{
		return (Screen.width * width) / STANDARD_WIDTH;		// Multiplied by Screen.width that makes it the horizontal resolution
	}

	private float getRealHeight()
	{
		// Height scales with screen width to keep the aspect ratio. For example, 100 high on a
		// 1136 px width gives about 118.3.
		return (Screen.width * height) / STANDARD_WIDTH;	// Same as above. The KGUI objects are made with reference to a 
															// 960, 640 resolution, so the height should be scaled w.r.t width
	}







}
