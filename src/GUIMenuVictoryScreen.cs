/*
 * Victory menu. On show, it stops the character, hides the in-game fruit display and writes a
 * localized "level N cleared" line with a 1-based level number. It then lights one icon for each
 * fruit collected by the character and the ship, and shows the next-level button only if a later
 * level exists. onStartFade switches the game controller into WIN.
 */
using UnityEngine;

public class GUIMenuVictoryScreen : GUIMenu
{	
	public GameObject background;
	public TextMesh victoryText;
	
	public GameObject[] fruits;
	public Texture2D fruitTexture;
	public Texture2D noFruitTexture;
	
	public GameObject nextLevelButton;
	
	public override void onHide () {
		base.onHide();
		gameObject.SetActiveRecursively(false);
	}

	public override void onShow ()
	{
		base.onShow();
		
		PlanetGameController.Instance.cartesianChar.rigidbody.velocity = Vector3.zero;
		PlanetGameController.Instance.ingameFruits.onHide();	
		victoryText.text = Localization.instance.Get("LEVEL") + " " + (PlanetGameController.Instance.currentLevelIdx+1) + " " + Localization.instance.Get("CLEARED");	
		
		int numberOfFruits = PlanetGameController.Instance.fruitController.charFruits + PlanetGameController.Instance.fruitController.shipFruits;
		// The fruits array needs at least charFruits+shipFruits entries, or indexing throws.
		for (int i = 0; i < numberOfFruits; i++)
		{
			fruits[i].renderer.material.mainTexture = fruitTexture;
		}
		
		// With currentLevelIdx 9 and NUM_LEVELS 10, 10 is not below 10, so the last level hides
		// the button.
		if (PlanetGameController.Instance.currentLevelIdx+1 < GameDataModel.NUM_LEVELS)
		{
			nextLevelButton.SetActiveRecursively(true);
		}
		else
		{
			nextLevelButton.SetActiveRecursively(false);
		}
	}
	
	public override void onStartFade()
	{
		PlanetGameController.Instance.state = PlanetGameController.State.WIN;
	}
	
	public override void reset()
	{
		// onShow only lights icons, so reset must dim all of them before the next show.
		for (int i = 0; i < fruits.Length; i++)
		{
			fruits[i].renderer.material.mainTexture = noFruitTexture;
		}
	}
}
