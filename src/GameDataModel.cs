using UnityEngine;

/// <summary>
/// Saved progress and settings, read from PlayerPrefs on first use. Progress changes are saved at
/// once; the music and effects switches are saved by save().
/// </summary>
public class GameDataModel
{
	public const int NUM_LEVELS = 30;

	private static GameDataLevelContainer[] levelList;
	private static bool musicOn = true;
	private static bool audioFXOn = true;

	public static GameDataLevelContainer[] levels
	{
		get
		{
			load();
			return levelList;
		}
	}

	public static bool isMusicOn
	{
		get
		{
			load();
			return musicOn;
		}
	}

	public static bool isAudioFXOn
	{
		get
		{
			load();
			return audioFXOn;
		}
	}

	/// <summary>
	/// The level being played in PlanetGameController.
	/// </summary>
	public static GameDataLevelContainer currentLevel
	{
		get { return getLevel(PlanetGameController.Instance.currentLevelIdx); }
	}

	public static GameDataLevelContainer getLevel(int idx)
	{
		return levels[idx];
	}

	public static void setMusic(bool isOn)
	{
		load();
		musicOn = isOn;
	}

	public static void setAudioFX(bool isOn)
	{
		load();
		audioFXOn = isOn;
	}

	/// <summary>
	/// Marks the level reached with the given time; the fruit count kept is the best one.
	/// </summary>
	public static void onLevelReached(int idx, float time, int fruits)
	{
		GameDataLevelContainer level = levels[idx];
		level.isReached = true;
		level.reachedTime = time;
		level.numberOfFruits = Mathf.Max(level.numberOfFruits, fruits);
		save();
	}

	/// <summary>
	/// Indices past the last level are ignored.
	/// </summary>
	public static void unlockLevel(int idx)
	{
		if(idx < 0 || idx >= levels.Length){
			return;
		}
		levels[idx].isLocked = false;
		save();
	}

	public static int getNumberOfReachedFruits()
	{
		int total = 0;
		foreach(GameDataLevelContainer level in levels){
			if(level.isReached){
				total += level.numberOfFruits;
			}
		}
		return total;
	}

	/// <summary>
	/// Back to the first level unlocked and nothing reached; the switches are kept.
	/// </summary>
	public static void resetOnlyLevels()
	{
		load();
		for(int i = 0; i < NUM_LEVELS; i++){
			levelList[i] = new GameDataLevelContainer();
			levelList[i].isLocked = i != 0;
		}
		save();
	}

	public static void save()
	{
		load();
		PlayerPrefs.SetInt("musicOn", musicOn ? 1 : 0);
		PlayerPrefs.SetInt("audioFXOn", audioFXOn ? 1 : 0);
		for(int i = 0; i < NUM_LEVELS; i++){
			GameDataLevelContainer level = levelList[i];
			PlayerPrefs.SetInt("level" + i + "_locked", level.isLocked ? 1 : 0);
			PlayerPrefs.SetInt("level" + i + "_reached", level.isReached ? 1 : 0);
			PlayerPrefs.SetFloat("level" + i + "_time", level.reachedTime);
			PlayerPrefs.SetInt("level" + i + "_fruits", level.numberOfFruits);
		}
		PlayerPrefs.Save();
	}

	private static void load()
	{
		if(levelList != null){
			return;
		}
		musicOn = PlayerPrefs.GetInt("musicOn", 1) == 1;
		audioFXOn = PlayerPrefs.GetInt("audioFXOn", 1) == 1;
		levelList = new GameDataLevelContainer[NUM_LEVELS];
		for(int i = 0; i < NUM_LEVELS; i++){
			GameDataLevelContainer level = new GameDataLevelContainer();
			level.isLocked = PlayerPrefs.GetInt("level" + i + "_locked", i == 0 ? 0 : 1) == 1;
			level.isReached = PlayerPrefs.GetInt("level" + i + "_reached", 0) == 1;
			level.reachedTime = PlayerPrefs.GetFloat("level" + i + "_time", GameDataLevelContainer.NO_TIME);
			level.numberOfFruits = PlayerPrefs.GetInt("level" + i + "_fruits", 0);
			levelList[i] = level;
		}
	}
}
