/*
 * Holds the session state in statics shared by the scene scripts: game state, selected course and
 * hole, player mode and turn, per-player strokes and per-hole pars. The first instance persists
 * across scene loads, loads the ball and start-up prefabs and resets the score tables; later
 * copies destroy themselves. Other scripts set state and selection and then reload golfScene,
 * where MainSceneManager acts on them. InstantiateGolfHole builds the chosen hole, and Update
 * handles the back button.
 */
using System;
using UnityEngine;

public class MiniGolfMundo : MonoBehaviour
{
	public static MiniGolfMundo instance;
	
	[System.NonSerialized]
	public static bool canSelectCourse = false;
	[System.NonSerialized]
	public static bool canPlayGame = false;
	[System.NonSerialized]
	public static bool isChargingBall = false;
	[System.NonSerialized]
	public static bool didTestHole = false;

	[System.NonSerialized]
	public static string golfScene = string.Empty;

	public bool showFPS = false;
	public bool erasePlayerPrefs = false;
	
	private static MiniGolfMundoState currentState;
	/// <summary>
	/// Course and hole numbers start at 1 in resource names and PlayerPrefs keys, while the stroke
	/// and par arrays are indexed from 0.
	/// </summary>
	private static int selectedCourse = 0;
	private static int selectedHole = 0;
	private static int firstSelectedHole = 0;

	public static GameObject ball;
	public static HoleInfo holeInfo;

	private static GameObject ballPrefab;
	private static GameObject startUpPrefab;

	[System.NonSerialized]
	public static bool canExitGame = false;

	//Hole test parameters
	public bool testHole = false;
	public Vector2 testHoleInfo;
	
	public bool isTestScene = false;
	public bool setTargetFrameRate = true;
	private int targetFrameRate = 60;

	public static int NUMBER_OF_COURSES = 4;
	public static int NUMBER_OF_COURSES_FREE = 2;
	public static int NUMBER_OF_LEVELS_PER_COURSE = 18;
	public static int NUMBER_OF_STARS_PER_LEVEL = 3;
	private static int NUMBER_OF_PLAYERS = 4;
	/// <summary>
	/// Rows are players and columns are holes; ResetNumberStrokes fills every entry with -1 to mark
	/// a hole not yet scored.
	/// </summary>
	private static int[,] numberStrokesPerPlayer = new int[NUMBER_OF_PLAYERS, NUMBER_OF_LEVELS_PER_COURSE];
	/// <summary>
	/// -1 marks a hole whose par has not been recorded yet.
	/// </summary>
	private static int[] courseParNumbers = new int[NUMBER_OF_LEVELS_PER_COURSE];

	public static MiniGolfMundoMode currentMode = MiniGolfMundoMode.OnePlayer;
	public static MiniGolfMundoPlayer currentPlayer = MiniGolfMundoPlayer.PlayerOne;

	public Version version = Version.Paid;
	public AndroidVersion androidversion = AndroidVersion.Gamecircle;

	private static bool isPaused = false;
	
	void Awake()
	{
		// The frame-rate cap applies only to the Discovery build, the only one IsConsoleGame
		// accepts. It runs before the singleton check.
		if ( setTargetFrameRate && IsConsoleGame() && androidversion == AndroidVersion.Discovery ) {
			Application.targetFrameRate = targetFrameRate;
		}
		
		// Only the first instance is kept and marked to survive scene loads; any later copy
		// destroys its own object.
		if ( instance == null ) {
			instance = this;
			DontDestroyOnLoad(this);
			
			ballPrefab = Resources.Load("Golf/Ball") as GameObject;
			startUpPrefab = Resources.Load("Golf/StartUp") as GameObject;
			
			ResetCourseParNumbers();
			ResetNumberStrokes();
			MusicEffect.Play(Music.menumusic);
		} else {
			Destroy(gameObject);
		}
	}
	
	// Use this for initialization
	void Start()
	{
		// golfScene names the scene that the menu buttons and GoBackToMainMenu reload, and it
		// stays empty until Start runs.
		golfScene = isTestScene ? "TestScene" : "MainScene";
		
		currentState = MiniGolfMundoState.MainMenu;

        // Zeroes the stored Hole-Strokes and Hole-HoleInOne values for every hole of every course;
        // e.g. 4 courses of 18 holes gives 72 of each.
        if (erasePlayerPrefs)
        {
            for (int j = 1; j <= NUMBER_OF_COURSES; j++)
            {
                for (int i = 1; i <= NUMBER_OF_LEVELS_PER_COURSE; i++)
                {
                    PlayerPrefs.SetInt("Hole-Strokes-" + j + "-" + i, 0);
                    PlayerPrefs.SetInt("Hole-HoleInOne-" + j + "-" + i, 0);
                }
            }
        }
		MiniGolfMundo.currentMode = MiniGolfMundoMode.OnePlayer;
		MiniGolfMundo.currentPlayer = MiniGolfMundoPlayer.PlayerOne;

		// GameCircle starts only on the Facebook, Vanilla and Discovery builds.
		// SetAllCurrentAchievements does nothing unless AGSClient already reports ready at that
		// moment.
		if ( androidversion == AndroidVersion.Facebook || androidversion == AndroidVersion.Vanilla || androidversion == AndroidVersion.Discovery) {
			StartGameCircle ();
            Achievements.SetAllCurrentAchievements();
		}
    }

	
	// Update is called once per frame
	void Update()
	{
		CheckBackButton();
	}

	public static bool InstantiateGolfHole()
	{
		// Hole prefabs load from Resources by name; e.g. course 2, hole 5 loads Golf/Holes/2-5.
		// The prefab needs a child named Ball that marks the tee.
		GameObject prefab = Resources.Load("Golf/Holes/" + selectedCourse + "-" + selectedHole) as GameObject;

		if (prefab != null) {
			Transform ballToSpawn = prefab.transform.Find("Ball");

			if (prefab != null && ballToSpawn != null) {
				// The hole is spawned at the origin without rotation, so the prefab's Ball marker
				// pose equals the world pose the ball takes. The ball and start-up object are
				// parented to the hole.
				GameObject holeInstance = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
				GameObject ballInstance = GameObject.Instantiate(ballPrefab, Vector3.zero, Quaternion.identity) as GameObject;
				GameObject startInstance = GameObject.Instantiate(startUpPrefab, Vector3.zero, Quaternion.identity) as GameObject;
				
				ballInstance.transform.parent = holeInstance.transform;
				startInstance.transform.parent = holeInstance.transform;
				
				ballInstance.transform.position = ballToSpawn.position;
				ballInstance.transform.rotation = ballToSpawn.rotation;
					
				ball = ballInstance;
				holeInfo = prefab.GetComponent<HoleInfo>();
			
			} else {
				Debug.LogWarning("Couldn't load ball");
				return false;
			}		
		} else {
			Debug.LogWarning("Couldn't load hole: " + selectedCourse + "-" + selectedHole);
			return false;
		}

		return true;
	}
	
	private void CheckBackButton()
	{
		if (Input.GetButtonDown("BackButton")) {
			// During play the back button first unpauses; if the game is not paused, it freezes
			// the ball and leaves to the menu. In the main menu it quits once allowed.
			if (IsGameOn() && currentState != MiniGolfMundoState.GameOver && currentState != MiniGolfMundoState.MainMenu) {
				if (IsPaused()) {
					Pause(false);
				} else {
					FreezeBall(true);
					GoBackToMainMenu(true);
				}
			} else if (IsCurrentState(MiniGolfMundoState.Credits)) {
				GoBackToMainMenu(true);
			} else if (IsCurrentState(MiniGolfMundoState.MainMenu) && canExitGame) {
				Application.Quit();	
			}
		}
	}

	public static MiniGolfMundoState GetCurrentState()
	{
		return currentState;
	}

	public static void SetCurrentState( MiniGolfMundoState state )
	{
		currentState = state;
	}

	public static bool IsCurrentState( MiniGolfMundoState state )
	{
		return currentState == state;
	}

	public static int GetSelectedCourse()
	{
		return selectedCourse;
	}

	public static void SetSelectedCourse( int course )
	{
		selectedCourse = course;
        Debug.Log("Course: " + selectedCourse);
	}

	public static int GetSelectedHole()
	{
		return selectedHole;
	}

	public static void SetSelectedHole( int hole )
	{
		selectedHole = hole;
	}

	public static int GetFirstSelectedHole()
	{
		return firstSelectedHole;
	}

	public static void SetFirstSelectedHole( int hole )
	{
		firstSelectedHole = hole;
	}
	
	/// <summary>
	/// Pausing sets Time.timeScale to 0, makes the ball kinematic and passes the flag to
	/// PauseManager.IsShow; unpausing restores a scale of 1.
	/// </summary>
	public static void Pause( bool pause ) {
		isPaused = pause;
		if ( isPaused ) {
			Time.timeScale = 0.0f;
		} else {
            Time.timeScale = 1.0f;
		}
		FreezeBall( isPaused );
		PauseManager.IsShow( isPaused );
		Debug.Log("Pause change: " + pause );
	}
	
	/// <summary>
	/// Every state except None, Credits and LevelSelect counts, MainMenu included, which is why
	/// CheckBackButton also excludes MainMenu and GameOver.
	/// </summary>
	public static bool IsGameOn() {
		return (currentState != MiniGolfMundoState.None && currentState != MiniGolfMundoState.Credits && currentState != MiniGolfMundoState.LevelSelect);
	}
	
	public static bool IsPaused() {
		return isPaused;
	}
	
	public static bool IsSnapViewEnabled() {
		return (Screen.width < 330);
	}

	public static void SetMode( int mode ) {
		currentMode = (MiniGolfMundoMode)mode;
		Debug.Log( "Player mode: " + currentMode );
	}

	/// <summary>
	/// Advances the turn within the current mode and returns true when the turn wraps back to
	/// player one. E.g. in ThreePlayers, PlayerThree moves to PlayerOne and returns true; in
	/// OnePlayer the player stays PlayerOne and it returns true.
	/// </summary>
	public static bool SetNextPlayer() {
		bool lastHole = false;
		switch(currentPlayer)
		{
		case MiniGolfMundoPlayer.PlayerOne:
			if (currentMode != MiniGolfMundoMode.OnePlayer) {
				currentPlayer = MiniGolfMundoPlayer.PlayerTwo;
			} else {
				lastHole = true;
			}
			break;
		case MiniGolfMundoPlayer.PlayerTwo:
			if (currentMode == MiniGolfMundoMode.TwoPlayers) {
				currentPlayer = MiniGolfMundoPlayer.PlayerOne;
				lastHole = true;
			} else if (currentMode == MiniGolfMundoMode.ThreePlayers || currentMode == MiniGolfMundoMode.FourPlayers) {
				currentPlayer = MiniGolfMundoPlayer.PlayerThree;
			}
			break;
		case MiniGolfMundoPlayer.PlayerThree:
			if (currentMode == MiniGolfMundoMode.ThreePlayers) {
				currentPlayer = MiniGolfMundoPlayer.PlayerOne;
				lastHole = true;
			} else {
				currentPlayer = MiniGolfMundoPlayer.PlayerFour;
			}
			break;
		case MiniGolfMundoPlayer.PlayerFour:
			currentPlayer = MiniGolfMundoPlayer.PlayerOne;
			lastHole = true;
			break;
		}
		return lastHole;
	}

	/// <summary>
	/// True when currentPlayer is the highest-numbered player of the mode, e.g. PlayerTwo in
	/// TwoPlayers.
	/// </summary>
	public static bool IsLastPlayer() {
		bool isLast = false;
		switch(currentMode)
		{
		case MiniGolfMundoMode.OnePlayer:
			isLast = (currentPlayer == MiniGolfMundoPlayer.PlayerOne);
			break;
		case MiniGolfMundoMode.TwoPlayers:
			isLast = (currentPlayer == MiniGolfMundoPlayer.PlayerTwo);
			break;
		case MiniGolfMundoMode.ThreePlayers:
			isLast = (currentPlayer == MiniGolfMundoPlayer.PlayerThree);
			break;
		case MiniGolfMundoMode.FourPlayers:
			isLast = (currentPlayer == MiniGolfMundoPlayer.PlayerFour);
			break;
		}
		
		return isLast;
	}

	/// <summary>
	/// hole is a zero-based column; an index outside 0 to NUMBER_OF_LEVELS_PER_COURSE - 1, or a
	/// player value outside the four rows, throws.
	/// </summary>
	public static void SetNumberStrokesOfPlayer( MiniGolfMundoPlayer player, int hole, int strokes ) {
		numberStrokesPerPlayer[(int)player, hole] = strokes;
	}
	
	public static int[] GetStrokesOfPlayer( MiniGolfMundoPlayer player )
	{
		// Returns a fresh array, so changing it leaves the stored strokes untouched; unscored
		// holes appear as -1.
		int[] strokesOfPlayer = new int[NUMBER_OF_LEVELS_PER_COURSE];
		for (int i = 0; i < NUMBER_OF_LEVELS_PER_COURSE; i++) {
			strokesOfPlayer [i] = numberStrokesPerPlayer [(int)player, i];
		}
		return strokesOfPlayer;
	}
	
	/// <summary>
	/// Sums strokes on holes from fromHole up to but not including selectedHole, skipping -1
	/// entries; a zero total is reported as -1. E.g. selectedHole 3 with strokes 2, -1, 4 gives 6.
	/// </summary>
	public static int GetNumberStrokesOfPlayer( MiniGolfMundoPlayer player, int fromHole = 0 ) {
		int sum = 0;
		
		for (int i = fromHole; i < selectedHole; i++) {
			int strokes = numberStrokesPerPlayer[(int)player, i];
			if (strokes > 0) {
				sum += strokes;
			}
		}
		
		if (sum == 0) {
			sum = -1;
		}
		
		return sum;
	}

	public static int[] GetCoursePars()
	{
		return courseParNumbers;
	}

	/// <summary>
	/// Only fills a slot still at -1, so the first par set for a hole stays until
	/// ResetCourseParNumbers.
	/// </summary>
	public static void SetCoursePars(int hole, int par)
	{
		if (courseParNumbers [hole] == -1) {
			courseParNumbers[hole] = par;
		}
	}

	public static void ResetNumberStrokes()
	{
		for (int i = 0; i < NUMBER_OF_PLAYERS; i++) {
			for (int j = 0; j < NUMBER_OF_LEVELS_PER_COURSE; j++) {
				numberStrokesPerPlayer [i, j] = -1;
			}
		}
	}

	public static void ResetCourseParNumbers()
	{
		for (int i = 0; i < NUMBER_OF_LEVELS_PER_COURSE; i++) {
			courseParNumbers [i] = -1;
		}
	}

	/// <summary>
	/// A player wins unless another player with a recorded total (not -1) has strictly fewer
	/// strokes, so tied lowest totals all win. E.g. totals 12 and 10 make player two the winner,
	/// not player one.
	/// </summary>
	public static bool IsWinner( MiniGolfMundoPlayer player )
	{
		bool isWinner = true;
		int[] strokesOfPlayer = new int[NUMBER_OF_PLAYERS];
		for (int i = 0; i < NUMBER_OF_PLAYERS; i++ ) {
			strokesOfPlayer[i] = GetNumberStrokesOfPlayer((MiniGolfMundoPlayer)i);
		}
		for (int i = 0; i < NUMBER_OF_PLAYERS; i++ ) {
			if ( i == (int)player ) {
				continue;
			}
			if ( strokesOfPlayer[i] != -1 &&  strokesOfPlayer[i] < strokesOfPlayer[(int)player] ) {
				isWinner = false;
				break;
			}
		}
		return isWinner;
	}

	/// <summary>
	/// Resets to the menu with course 1, hole 0, player one and cleared strokes and pars; false
	/// skips the scene reload. canExitGame is cleared so the menu must re-enable quitting.
	/// </summary>
	public static void GoBackToMainMenu(bool changeScene) {
        canExitGame = false;
        MiniGolfMundo.SetCurrentState( MiniGolfMundoState.MainMenu );
		MiniGolfMundo.SetSelectedCourse( 1 );
		MiniGolfMundo.SetSelectedHole( 0 );
		MiniGolfMundo.currentPlayer = MiniGolfMundoPlayer.PlayerOne;
		MiniGolfMundo.ResetNumberStrokes();
		MiniGolfMundo.ResetCourseParNumbers();
		MusicEffect.Play(Music.menumusic);
		if ( changeScene ) {
			TransitionManager.Instance.LoadScene(MiniGolfMundo.golfScene, true);
		}
	}

	public static void FreezeBall( bool pause ) {
		if ( pause ) {
			if ( ball ) {
				ball.rigidbody.isKinematic = true;
			}
		} else if ( ! IsCurrentState( MiniGolfMundoState.AimBall ) || ! IsCurrentState( MiniGolfMundoState.GameOver ) || ! IsCurrentState( MiniGolfMundoState.WaterHit ) ) {
			if ( ball ) {
				ball.rigidbody.isKinematic = false;
			}
		}
	}

	/// <summary>
	/// Restarts the current course from hole 1 with player one and cleared scores, reloading
	/// straight into BeforeGame.
	/// </summary>
	public static void ResetCourse() {
		SetCurrentState( MiniGolfMundoState.BeforeGame );
		SetSelectedHole( 1 );
		currentPlayer = MiniGolfMundoPlayer.PlayerOne;
		ResetNumberStrokes();
		ResetCourseParNumbers();
		TransitionManager.Instance.LoadScene(MiniGolfMundo.golfScene, true);
	}

	private void StartGameCircle()
	{
		AGSClient.ServiceReadyEvent += serviceReadyHandler;
		AGSClient.ServiceNotReadyEvent += serviceNotReadyHandler;
		AGSClient.Init(false, true, true);
	}

	void serviceNotReadyHandler (string error)
	{
		Debug.Log("Service is not ready");
	}
	
	void serviceReadyHandler ()
	{
		Debug.Log("Service is ready");
	}

	private void EnableExitGame() {
		canExitGame = true;
	}

	/// <summary>
	/// Only the Discovery build counts as a console, which selects the Console menu panels and
	/// Select-button input in the menu scripts.
	/// </summary>
	public bool IsConsoleGame() {
		return androidversion == AndroidVersion.Discovery;
	}
}
