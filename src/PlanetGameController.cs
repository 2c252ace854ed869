/*
 * Runs a level as a state machine and owns its life cycle. The static load methods store which
 * level to open and load the base scene. Start then adds that level scene and enters LOADING, and
 * the level's WorldController calls onLevelLoaded from Awake to link and reset the world and
 * elements and set up camera and GUI. Update and FixedUpdate dispatch on state; only PLAYING and
 * FRUIT_RECOLLECTED drive world and element updates. Dying starts a fade whose onFadeShowed event
 * calls reset. Collecting the fruits plays a short win sequence before the victory timeline, and
 * onWin saves the result.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlanetGameController : MonoBehaviour
{
    public enum State
    {
        IDLE,
        LOADING,
        PLAYING,
        PAUSE,
        WIN,
        FRUIT_RECOLLECTED,
        GAMEOVER,
    }

    /// <summary>
    /// Set in Awake, so Instance returns the controller whose Awake ran last.
    /// </summary>
    private static PlanetGameController singleton;

    public State state;

    public GUIMenu victoryScreen;
    public GUIMenu pauseMenu;
    public GUIMenu loading;

    public IngameFruits ingameFruits;

    public float runTime;
    public float levelTime;
    public float lastReachTime;

    public CartesianElementChar cartesianChar;
    public PolarElementChar polarChar;

    public WorldController worldController;

    public FruitController fruitController;
    public AudioFXController audioFXController;
    public VisualFXControllerPlanets visualFXController;

    public CartesianFollower cartesianFollower;
    public PolarFollower polarFollower;

    public PrefabController prefabController;
    public PrefabContainer prefabContainer;

    public TimelineController timeLineVictoryScreen;
    public TimelineController timeLineLoading;

    public FadeFlash fadeFlash;
    public FadeMenu fadeMenu;

    public LookAt cameraLookAt;

    public FadeFlash loadingFadeOut;

    public CounterTrigger deadCounter;

    public Camera GUICamera;

    /// <summary>
    /// Static, so the values set by load survive the scene change and reach Start.
    /// </summary>
    private static int startingLevelIdx = 0;
    private static string startingLevelName = string.Empty;
    public string[] levelNameList;
    public int currentLevelIdx;
    private static bool isLoadByName;

    public GameObject loadingPlane;

    /// <summary>
    /// Filled by link from child components. Pause, resume, reset and update all loop over it, so
    /// link must run first.
    /// </summary>
    private GameElement[] gameElements; 

    public GameObject pause;
    public GameObject replay;
    public GameObject jumpButton;

    public static PlanetGameController Instance
    {
        get { return PlanetGameController.singleton; }
        set { PlanetGameController.singleton = value; }
    }

    public bool isPlaying {
        get { return state == State.PLAYING; }
    }

    public int nextLevel
    {
        // Wraps to the first level after the last: with 30 names, index 29 gives 0.
        get { return (currentLevelIdx + 1) % levelNameList.Length; }
    }

    private CartesianPlanet cartesianPlanet;
    private PolarPlanet polarPlanet;

    private float currentTime;

	public WinSequence winSequence;

	public Material atlas;

    private void Awake() {
        PlanetGameController.singleton = this;
		atlas.shader = Shader.Find("Unlit/PlanetDisc");
    }

    private void Start() {
        // Game over starts a fade; once the fade is fully shown, reset restores the level behind
        // it.
        fadeFlash.onFadeShowed += reset;
        state = State.IDLE;
        // A name given to load(string, string) takes priority. The flag is cleared so a later
        // Start falls back to the index.
        if (isLoadByName) {
            isLoadByName = false;
            loadLevelByName(startingLevelName);
        } else {
            currentLevelIdx = startingLevelIdx;
            loadCurrentLevel();
        }
    }
	
	private void Update ()
    {
        switch (state) {
        case State.IDLE : idleBehavior();
            break;
        case State.LOADING : loadingBehavior();
            break;
        case State.PLAYING : playingBehaviour();
            break;
        case State.PAUSE : pauseBehaviour();
            break;
        case State.WIN : winBehavior();
            break;
        case State.FRUIT_RECOLLECTED: fruitRecollectedBehaviour();
            break;
        case State.GAMEOVER : gameOverBehavior();
            break;
        default : break;
        }
    }

    private void FixedUpdate() {
        switch (state) {
        case State.IDLE : idleFixedBehavior();
            break;
        case State.LOADING : loadingFixedBehavior();
            break;
        case State.PLAYING : playingFixedBehaviour();
            break;
        case State.PAUSE : pauseFixedBehaviour();
            break;
        case State.WIN : winFixedBehavior();
            break;
        case State.FRUIT_RECOLLECTED: fruitRecollectedFixedBehaviour();
            break;
        case State.GAMEOVER : gameOverFixedBehavior();
            break;
        default : break;
        }
    }

    private void idleBehavior() { 

    }

    private void loadingBehavior() { 

    }

    private void playingBehaviour() {
        update();
    }

    private void pauseBehaviour() {

    }

    private void winBehavior() { 

    }
	
    /// <summary>
    /// Hides the GUI and stops input, but FRUIT_RECOLLECTED keeps the world updating during the win
    /// sequence.
    /// </summary>
    public void fruitsRecollected() {
        state = State.FRUIT_RECOLLECTED;
        currentTime = 0;
        hideIngameGUI();
        cartesianChar.isInputActive = false;
        // Tells the death counter the level is finished before the win sequence starts.
        deadCounter.onFinish();
        winSequence.start();
    }

	private void fruitRecollectedBehaviour() {
        currentTime += Time.deltaTime;
        // After 0.5 s the victory timeline starts and state moves to WIN, where nothing updates.
        if (currentTime > 0.5f) {
            timeLineVictoryScreen.play();
            state = State.WIN;
        } else {
            update();
        }
	}
	
    private void gameOverBehavior() { 

    }
	
	private void idleFixedBehavior() { 

    }

    private void loadingFixedBehavior() { 

    }

    private void playingFixedBehaviour() {
       fixedUpdate();
    }

    private void pauseFixedBehaviour() {

    }

    private void winFixedBehavior() { 

    }

    private void fadeInPauseFixedBehaviour() {

    }

    private void fadeOutPauseFixedBehaviour() {

    }

    private void fadeInVictoryFixedBehaviour() {

    }

    private void fadeOutVictoryFixedBehaviour() {

    }

    private void fruitRecollectedFixedBehaviour() { 
        fixedUpdate();
    }

    private void gameOverFixedBehavior() { 

    }

    public void onWin() {
        // Time since the last reset, which set levelTime.
        this.runTime = Time.timeSinceLevelLoad - this.levelTime;

        int levelIdx = PlanetGameController.Instance.currentLevelIdx;
        int numOfShipFruits = PlanetGameController.Instance.fruitController.shipFruits;

        // Saves the shorter of this run and the stored time, together with the ship's fruit count.
        // The next level is then unlocked.
        if (this.runTime < this.lastReachTime) {
            GameDataModel.onLevelReached(levelIdx, this.runTime, numOfShipFruits);
        } else {
            GameDataModel.onLevelReached(levelIdx, this.lastReachTime, numOfShipFruits);
        }
        GameDataModel.unlockLevel(levelIdx + 1);

        Dictionary<string, string> eventParams = new Dictionary<string, string>();
        eventParams["numberOfRecollectedFruits"] = fruitController.shipFruits.ToString();
        // Analytics event named onWin_ plus the level name, with the ship fruit count as a
        // parameter.
        FlurryBinding.logEventWithParameters("onWin_" + getCurrentLevelName(), eventParams, true);

		// The review prompt is shown only after these three level indices.
		if(levelIdx == 9 || levelIdx == 22 || levelIdx == 29 )
			EtceteraBinding.askForReview("Laland", "If you like Laland, please rate it! Thanks.", "http://itunes.apple.com/es/app/laland/idYOUR_APP_ID?mt=8");
    }

    public void onGameOver(int killerId) {
        // Kinematic freezes the character until reset, triggered by the fade, clears the flag.
        cartesianChar.rigidbody.isKinematic = true;
        onResetGame();

        deadCounter.incCounter();

        Dictionary<string, string> eventParams = new Dictionary<string, string>();
        eventParams["killerId"] = killerId.ToString();
        // The death event carries the killer id.
        FlurryBinding.logEventWithParameters("onDie_" + getCurrentLevelName(), eventParams, true);
    }

    public void onLevelLoaded(WorldController wc) {
        this.worldController = wc;
        PlanetGameController.Instance.polarChar.gameObject.SetActiveRecursively(true);
        // link runs before reset because reset loops over gameElements, which link fills.
        link();
        reset();
        // Hides the loading cover once the level is set up.
        loadingPlane.SetActiveRecursively(false);
        loadingFadeOut.onHide();
        cartesianPlanet = PlanetGameController.Instance.worldController.cartesianPlanet;
        polarPlanet = PlanetGameController.Instance.worldController.polarPlanet;
        cameraLookAt.reset();
        victoryScreen.reset();
        Camera.mainCamera.transform.rotation = Quaternion.identity;
        // Rolls the camera by the negative polar angle of the follower, converted from radians, so
        // the view starts aligned to that position.
        Camera.mainCamera.transform.Rotate(new Vector3(0f, 0f, -cartesianPlanet.cartesianToPolar(cartesianFollower.transform.position).y * Mathf.Rad2Deg));

        timeLineLoading.play();

        setCameraSize();

        // false keeps the current state; this call only resumes the elements and shows the GUI.
        onResume(false);

        deadCounter.initialize();
    }

    public void onGround() {
        cartesianFollower.onGround();
    }

    /// <summary>
    /// Elements pause first, then the world; state becomes PAUSE so Update stops driving them.
    /// </summary>
    public void onPause() {
        foreach (GameElement ge in gameElements) {
            ge.onPause();
        }
        worldController.onPause();
        hideIngameGUI();
        state = State.PAUSE;
        pauseMenu.onShow();
    }

    /// <summary>
    /// Hidden on pause and on fruit collection, and shown again by onResume.
    /// </summary>
    public void hideIngameGUI() {
        ingameFruits.onHide();
        pause.SetActiveRecursively(false);
        replay.SetActiveRecursively(false);
        jumpButton.SetActiveRecursively(false);
    }

    public void showIngameGUI() {
        ingameFruits.onShow();
        pause.SetActiveRecursively(true);
        replay.SetActiveRecursively(true);
        jumpButton.SetActiveRecursively(true);
    }

    public void onResume(bool setPlayState) {
        foreach (GameElement ge in gameElements) {
            ge.onResume();
        }
        // Re-enables camera following, which loadNextLevel also does before loading.
        Camera.mainCamera.GetComponent<LookAt>().enabled = true;
        worldController.onResume();
        showIngameGUI();
        if (setPlayState) {
            state = State.PLAYING;
        }
        pauseMenu.onHide();
    }

    /// <summary>
    /// Loads the base scene; its Start reads startingLevelIdx.
    /// </summary>
    public static void load(string baseSceneName, int levelIdx) {
        startingLevelIdx = levelIdx;
        Application.LoadLevelAsync(baseSceneName);
    }
    
    /// <summary>
    /// Sets isLoadByName so Start uses startingLevelName instead of the index.
    /// </summary>
    public static void load(string baseSceneName, string levelName) {
        isLoadByName = true;
        startingLevelName = levelName;
        AutoBridgeScene.loadScene(baseSceneName);
    }

    public void onResetGame() {
        fadeFlash.onStartFade();
    }

    public void link() {
        worldController.link();
        gameElements = GetComponentsInChildren<GameElement>();
        foreach (GameElement ge in gameElements) {
            // Each element gets its planet before its own link runs; elements of neither kind get
            // none.
            if (ge is CartesianElement) {
                CartesianElement ce = (CartesianElement)ge;
                ce.cartesianPlanet = worldController.cartesianPlanet;
            } else if (ge is PolarElement) {
                PolarElement pe = (PolarElement)ge;
                pe.polarPlanet = worldController.polarPlanet;
            }
            ge.link();
        }
    }

    public void reset() {
        cartesianChar.rigidbody.isKinematic = false;
        foreach (GameElement ge in gameElements) {
            ge.reset();
        }
        worldController.reset();
        // Marks the start of run timing for onWin; lastReachTime is the saved best time of the
        // current level.
        levelTime = Time.timeSinceLevelLoad;
        lastReachTime = GameDataModel.currentLevel.reachedTime;
        // ingameFruits.reset sets every fruit icon back to the background texture.
        ingameFruits.reset();
    }

    public void update()
    {
        worldController.update();
        foreach (GameElement ge in gameElements) {
            ge.update();
        }
    }

    public void fixedUpdate()
    {
        worldController.fixedUpdate();
        foreach (GameElement ge in gameElements) {
            ge.fixedUpdate();
        }
    }

    private void setCameraSize() {
        // The orthographic height comes from the level's planet, then the LookAt fitter adjusts to
        // its collider.
        Camera.main.orthographicSize = worldController.cartesianPlanet.cameraVerticalSize;
        LookAt la = Camera.mainCamera.GetComponent<LookAt>();
        la.autoFitCamera.fitCollider();
    }

    public string getCurrentLevelName() {
        return levelNameList[currentLevelIdx];
    }

    private void loadCurrentLevel()
    {
        loadLevelByIdx(currentLevelIdx);
    }

    public void loadNextLevel()
    {
        Camera.mainCamera.GetComponent<LookAt>().enabled = true;
        currentLevelIdx = nextLevel;
        loadLevelByIdx(currentLevelIdx);
    }

    private void loadLevelByIdx(int idx)
    {
        loadingPlane.SetActiveRecursively(true);
        // An out-of-range index logs an error and loads nothing.
        if (idx < 0 || idx >= levelNameList.Length) {
            Debug.LogError("Level index out of Range");
            return;
        }
        loadLevelByName(levelNameList[idx]);
    }

    private void loadLevelByName(string levelName)
    {
        // Drops the previous level's world. The new one registers itself through onLevelLoaded
        // when its scene loads.
        if (worldController != null) {
            DestroyObject(worldController.gameObject);
        }
        // Unknown names map to index 0.
        currentLevelIdx = getIdxByName(levelName);
        Application.LoadLevelAdditiveAsync(levelName);
        state = State.LOADING;
        FlurryBinding.logEvent("onLoad_" + levelName, true);
    }

    private int getIdxByName(string lvlName) {
        for (int i = 0; i < levelNameList.Length; i++) {
            if (levelNameList[i] == lvlName) {
                return i;
            }
        }
        return 0;
    }

    private void debugInputListener()
    {
        // Holding Tab runs the game at a tenth of normal speed.
        if (Input.GetKey(KeyCode.Tab))
        {
            Time.timeScale = 0.1f;
        }
        else
        {
            Time.timeScale = 1f;
        }


    }
}
