using UnityEngine;

public class IngameMusicController : MonoBehaviour
{
	
	private static IngameMusicController singleton;
	public static IngameMusicController Instance{
		get{ return singleton;}
		set{ singleton = value;}
	}
	
	public State state;
	public AudioSource introAudio;
	
	public AudioSource inGameAudio;
	public float introDuration = 6.0f;
	
	private float  currentTime;
	
	// Use this for initialization
	void Awake () {
		// The first one to wake becomes Instance, and it survives scene loads; a copy from the
		// scene loaded again gives way to it.
		if(singleton != null) { Destroy(gameObject); return; }
		singleton = this;
		reset();
		
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		switch(state){
		case State.IDLE:
			idleBehavior();
			break;
		case State.INTRO:
			introBehavior();
			break;
		case State.GAME:
			gameBehavior();
			break;
		}
	}
	
	void idleBehavior(){
		
	}
	
	/// <summary>
	/// Counts down introDuration, then switches to the in-game track once.
	/// </summary>
	void introBehavior(){
		currentTime -= Time.deltaTime;
		if(currentTime <= 0){
			playInGame();
		}
	}
	
	void gameBehavior(){
		
	}
	
	public void reset(){
		state = State.IDLE;
	}
	
	public void playIntro(){
		if(!GameDataModel.isMusicOn) return;
		state = State.INTRO;
		// With the default 6, the in-game track starts 6 s after the intro.
		currentTime = introDuration;
		introAudio.Play();
		// Stops any earlier in-game track so it restarts after the intro.
		inGameAudio.Stop();
	}
	
	public void playInGame(){
		state = State.GAME;
		inGameAudio.Play();
	}
	
	/// <summary>
	/// Returning to IDLE keeps the intro countdown from starting the in-game track.
	/// </summary>
	public void stop(){
		state = State.IDLE;
		if(introAudio.isPlaying){
			introAudio.Stop();
		}
		if(inGameAudio.isPlaying){
			inGameAudio.Stop();
		}
	}
	
	public enum State{
		IDLE, //nothing
		INTRO,
		GAME  //music in game
	}
}
