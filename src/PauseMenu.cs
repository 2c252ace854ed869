/*
 * Pause overlay driven by a state machine: IDLE, FADE_IN, ACTIVE, FADE_OUT, then back to IDLE.
 * init opens it, showing the buttons, the collected-fruit icons and the level number, and hides
 * the jump button and fruit display. While the menu is neither idle nor fading out, OnGUI polls
 * four buttons; a press records the choice in a flag and starts the fade-out. setIdleState carries
 * out the recorded choice, clears the flags, hides the overlay, restores the game display and
 * resumes the controller.
 */
using UnityEngine;

public class PauseMenu : Menu
{		
	public enum StateType
	{
		IDLE,
		FADE_IN,
		ACTIVE,
		FADE_OUT
	}
	
	public StateType state;
	public GameObject jumpButton;
	public GameObject background;
	public GameObject fruitContainer;
	public GameObject currentLevel;
	public KGUITexture[] fruits;
	
	public bool isResume = false;
	public bool isMenu = false;
	public bool isReset = false;
	public bool isNextLevel = false;
	
	/// <summary>
	/// Both fade durations are 0, so each fade ends on the first frame where timeSinceLevelLoad is
	/// past the stored start time.
	/// </summary>
	float fadeInTime = 0.0f;
	float fadeOutTime = 0.0f;
	float currentTime = 1.0f;
	float idleTime = 1.0f;
	
	public GUIMenuButton buttonBackToMenu;
	public GUIMenuButton buttonNextLevel;
	public GUIMenuButton buttonReplay;
	public GUIMenuButton buttonResume;
	
	public Texture2D fruitTexture;
	
	public void init()
	{
		setFadeInState();
	}
	
	void Update()
	{
		switch(state)
		{
			case StateType.IDLE:
				idleBehaviour();
			break;
			case StateType.FADE_IN:				
				fadeInBehaviour();
			break;
			case StateType.ACTIVE:
				activeBehaviour();
			break;
			case StateType.FADE_OUT:
				fadeOutBehaviour();
			break;
		}
		
		// Checked every frame after the state dispatch; while the controller reports PLAYING,
		// setIdleState runs again with the flags already clear, so only its hide-and-resume part
		// repeats.
		if (PlanetGameController.Instance.state == PlanetGameController.State.PLAYING)
		{
			setIdleState();
		}
	}
	
	public void setIdleState()
	{	
		// Resume needs no action of its own; the shared tail below resumes the game.
		if (isResume == true) {
			
		}
		else if (isMenu == true)
		{
			// Requests an asynchronous load of the AdventureMenu scene.
			Application.LoadLevelAsync("AdventureMenu");
		}
		else if (isReset == true)
		{
			PlanetGameController.Instance.reset();
		}
		else if (isNextLevel == true)
		{
			PlanetGameController.Instance.loadNextLevel();
		}	
		
		hideElement(gameObject, false);
		hideElement(fruitContainer, true);
		hideElement(background, false);
		hideElement(currentLevel, false);
		hideMenu();
		
		// Cleared after use so that a later idle transition does not repeat the action.
		isMenu = false;
		isReset = false;
		isNextLevel = false;
		isResume = false;
		
		currentTime = Time.timeSinceLevelLoad;
		
		PlanetGameController.Instance.ingameFruits.onShow();
		jumpButton.SetActiveRecursively(true);

		PlanetGameController.Instance.onResume(true);
		
		state = StateType.IDLE;	
	}
	
	public void setFadeInState()
	{
		showElement(background, false);
		showElement(gameObject, false);
		showMenu();
		
		int numberOfFruits = PlanetGameController.Instance.fruitController.charFruits + PlanetGameController.Instance.fruitController.shipFruits;
		// Lights one icon per collected fruit; the icons are never dimmed here, and fruits must be
		// long enough for the total.
		for (int i = 0; i < numberOfFruits; i++)
		{
			fruits[i].texture = fruitTexture;
		}
		
		showElement(fruitContainer, true);
		
		int levelNumber = PlanetGameController.Instance.currentLevelIdx+1;
		// Plain, non-localized text with a 1-based level number.
		currentLevel.guiText.text = "LEVEL " + levelNumber;
		showElement(currentLevel, false);
		
		currentTime = Time.timeSinceLevelLoad;
		PlanetGameController.Instance.cartesianChar.rigidbody.velocity = Vector3.zero;
		PlanetGameController.Instance.ingameFruits.onHide();
		jumpButton.SetActiveRecursively(false);
		
		state = StateType.FADE_IN;
	}
	
	public void setActiveState()
	{
		currentTime = Time.timeSinceLevelLoad;
		state = StateType.ACTIVE;
	}

	public void setFadeOutState()
	{
		currentTime = Time.timeSinceLevelLoad;
		state = StateType.FADE_OUT;
	}
	
	// Behaviours
	public void idleBehaviour()
	{
	}
	
	public void fadeInBehaviour()
	{
		// For example, if the fade started at 3.0 s, ACTIVE begins on the first frame after 3.0 s.
		if (currentTime + fadeInTime < Time.timeSinceLevelLoad)
		{
			setActiveState();
		}
	}	
	
	public void activeBehaviour()
	{
		
	}
	
	public void fadeOutBehaviour()
	{
		if (currentTime + fadeOutTime < Time.timeSinceLevelLoad)
		{
			setIdleState();
		}
	}
	
	public void OnGUI(){
		if (state != StateType.IDLE && state != StateType.FADE_OUT)
		{
			
			
			// Every button is checked in the same pass, so several flags can be set at once;
			// setIdleState then acts on only one, checking resume, then menu, then reset, then
			// next level.
			if (buttonResume.button)
			{
				isResume = true;
				setFadeOutState();
			}
			if (buttonBackToMenu.button)
			{
				isMenu = true;
				setFadeOutState();
			}
			if (buttonReplay.button)
			{
				isReset = true;
				setFadeOutState();
			}
			// The && short-circuits, so the next-level button is only queried when the current
			// level's entry has isReached set.
			if (GameDataModel.levels[PlanetGameController.Instance.currentLevelIdx].isReached && buttonNextLevel.button)
			{
				isNextLevel = true;
				setFadeOutState();
			}
		}
	}
	
	private void showMenu()
	{
		showElement(buttonBackToMenu.gameObject, false);
		showElement(buttonNextLevel.gameObject, false);
		showElement(buttonReplay.gameObject, false);
		showElement(buttonResume.gameObject, false);
	}
	
	private void hideMenu()
	{
		hideElement(buttonBackToMenu.gameObject, false);
		hideElement(buttonNextLevel.gameObject, false);
		hideElement(buttonReplay.gameObject, false);
		hideElement(buttonResume.gameObject, false);
	}
}
