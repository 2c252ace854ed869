/*
 * Pause menu. When shown, it labels the current level, shows a next-level button only if a later
 * level exists, and hides the in-game fruit display and the jump button. Starting its fade pauses
 * the game through PlanetGameController.
 */
using UnityEngine;

public class GUIMenuPause : GUIMenu 
{

	public GameObject jumpButton;
	public TextMesh currentLevel;
	public KGUITexture[] fruits;

	public GameObject nextLevelButton;
	
	public Texture2D reachedFruitTexture;
	
	public Texture2D unreachedFruitTexture;

	public override void onShow ()
	{
		base.onShow ();
		showLevel();
		showNextLevel();
		
		PlanetGameController.Instance.ingameFruits.onHide();
		jumpButton.SetActiveRecursively(false);
		
	
	}
	
	public override void onHide ()
	{
		base.onHide ();
	}

	
	public override void onStartFade ()
	{
		PlanetGameController.Instance.onPause();

	}
	
	
	private void showLevel()
	{
		// The index is zero-based, so index 0 is shown as level 1.
		int level = PlanetGameController.Instance.currentLevelIdx + 1;
		currentLevel.text = Localization.instance.Get("LEVEL") + " "+level;
	}

	
	private void showNextLevel()
	{
		// E.g. with 10 levels, index 8 shows the button, and index 9, the last level, hides it.
		if (PlanetGameController.Instance.currentLevelIdx + 1 < GameDataModel.NUM_LEVELS)
		{
			nextLevelButton.SetActiveRecursively(true);	
		}
		else
		{
			nextLevelButton.SetActiveRecursively(false);	
		}
		
	}

}
