using UnityEngine;

/// <summary>
/// Music controller.
/// </summary>
public class MusicController : MonoBehaviour
{
	private static MusicController singleton; 
	public static MusicController Instance{ 
		get{ return singleton;} 
		set{ singleton = value;}
	}
	
	public AudioSource[] musics;
	public int index;
	
	void Awake()
	{
		// The scene loaded again brings a second copy, which gives way to the one kept across loads.
		if(singleton != null) { Destroy(gameObject); return; }
		// Runs before Instance is set, so play must not rely on it.
		play();
		singleton = this;
		DontDestroyOnLoad(gameObject);
	}
	
	public void play()
	{
		// musics must be non-empty and index in range; either branch ends with a random track
		// playing, while the music setting is on.
		if(!GameDataModel.isMusicOn) { stop(); return; }
		if(!musics[index].isPlaying) 
		{
			index = Random.Range(0, musics.Length);
			musics[index].Play();
		}	
		else if(musics[index].isPlaying)
		{
			stop();
			index = Random.Range(0, musics.Length);
			musics[index].Play();
		}
	}
	
	public void stop()
	{
		musics[index].Stop();
	}
}
