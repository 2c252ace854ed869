using UnityEngine;

public class KGUIText : KGUI {
    private int initialFontSize;
	// Use this for initialization
	void Start () {
		initialFontSize =  gameObject.guiText.fontSize;		
	}
	
	// Update is called once per frame
	void Update () {
		// Scales the font against a 960-pixel-wide screen: at 480 pixels wide, size 20 becomes 20
		// / (960 / 480) = 10.
		gameObject.guiText.fontSize = (int)(initialFontSize/((float)STANDARD_WIDTH/Screen.width));
	}
}
