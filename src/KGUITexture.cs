/*
 * Draws a single texture in the rectangle given by KGUI's position and real size on every GUI
 * pass.
 */
using UnityEngine;

public class KGUITexture : KGUI
{
    public Texture texture = null;
	
    void OnGUI ()
    {
        GUI.DrawTexture(new Rect(xPos, yPos, realWidth, realHeight), texture);
    }
}
