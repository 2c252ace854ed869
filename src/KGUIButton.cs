/*
 * Draws one of two textures in the rectangle given by KGUI's position and real size on each GUI
 * pass. It shows activeImage while the mouse is pressed on this object and normalImage again once
 * it is released. Unity sends OnMouseDown and OnMouseUp only to objects with a collider or GUI
 * element.
 */
using UnityEngine;

public class KGUIButton : KGUI
{
    public enum GUIButtonStates {NORMAL, ACTIVE};
    public GUIButtonStates state = GUIButtonStates.NORMAL;
	
    public Texture normalImage = null;
    public Texture activeImage = null;
	
    void OnGUI ()
    {
        Texture image = null;
        switch (state)
        {
            case GUIButtonStates.NORMAL :
                {
                    image = normalImage;
                    break;
                }
            case GUIButtonStates.ACTIVE :
                {
                    image = activeImage;
                    break;
                }	
            // Any value outside the two named states falls back to normalImage.
            default:
                {
                    image = normalImage;
                    break;
                }
		}
        GUI.DrawTexture(new Rect(xPos, yPos, realWidth, realHeight), image);
    }
	
    public void OnMouseDown ()
    {
        state = GUIButtonStates.ACTIVE;
    }
	
    public void OnMouseUp ()
    {
        state = GUIButtonStates.NORMAL;
    }
}
