// The tests' host: what the engine's scenes and prefabs would hold (the main scene comes from the
// example), put back as at the game's start before each test. The game keeps its state in statics,
// so the tests run one at a time.
using System.IO;
using UnityEngine;
using Xunit;
using static MainScene;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class World
{
	public static StringWriter log;
	public static readonly Texture2D playButton = new Texture2D(200, 100);

	/// <summary>
	/// Holes 1-1 to 1-18 (par 3, at most 5 strokes) and 2-18; hole 1-9 has no "Ball" marker.
	/// </summary>
	static World()
	{
		MainScene.RegisterClips();
		Engine.scenes["MainScene"] = MainScene.Build;
		Engine.scenes["ChooseLevel"] = BuildChooseLevel;
		Resources.Register("Golf/Ball", BuildBall);
		Resources.Register("Golf/StartUp", BuildStartUp);
		for (int hole = 1; hole <= 18; hole++) {
			int h = hole;
			Resources.Register("Golf/Holes/1-" + h, () => BuildHole(h != 9));
		}
		Resources.Register("Golf/Holes/2-18", () => BuildHole(true));
	}

	public static void Reset(Version version = Version.Paid, AndroidVersion androidversion = AndroidVersion.Gamecircle)
	{
		MiniGolfMundo.Pause(false);
		MiniGolfMundo.GoBackToMainMenu(false);
		MiniGolfMundo.SetSelectedCourse(0);
		Engine.Reset();
		log = new StringWriter();
		System.Console.SetOut(log);
		MainScene.version = version;
		MainScene.androidversion = androidversion;
		Application.platform = RuntimePlatform.LinuxPlayer;
		AGSClient.Shutdown();
		AGSAchievementsClient.progress.Clear();
		ES2.folder = Path.Combine(Path.GetTempPath(), "es2-" + Path.GetRandomFileName());
		MiniGolfMundo.currentMode = MiniGolfMundoMode.OnePlayer;
		MiniGolfMundo.isChargingBall = false;
		HutongGames.PlayMaker.Actions.ConsoleMainMenuInput.canGetInput = true;
	}

	/// <summary>
	/// Loads the first scene, the main menu, and runs its first frame.
	/// </summary>
	public static void Start()
	{
		Application.LoadLevel("MainScene");
		Frames(1);
	}

	public static void Frames(int count, float delta = 0.1f)
	{
		for (int i = 0; i < count; i++) {
			Engine.Frame(delta);
		}
	}

	public static void Click(GameObject button)
	{
		button.SendMessage("OnMouseDown");
		button.SendMessage("OnMouseUp");
	}

	/// <summary>
	/// From the main menu, loads the golf scene in BeforeGame for the hole, as GoToHole does.
	/// </summary>
	public static void ToHole(int course, int hole)
	{
		Start();
		MiniGolfMundo.SetSelectedCourse(course);
		MiniGolfMundo.SetSelectedHole(hole);
		MiniGolfMundo.SetCurrentState(MiniGolfMundoState.BeforeGame);
		Application.LoadLevel(MiniGolfMundo.golfScene);
		Frames(1);
	}

	/// <summary>
	/// Presses the start button, then hits the ball the given number of times, each coming to
	/// rest, then (if holed) drops it into the cup.
	/// </summary>
	public static void Play(int strokes, bool holed)
	{
		GUI.Click(playButton);
		Frames(1);
		GameObject ball = MiniGolfMundo.ball;
		for (int i = 0; i < strokes; i++) {
			ball.SendMessage("OnMouseDown");
			Frames(2);
			ball.SendMessage("OnMouseUp");
			if (i < strokes - 1 || !holed) {
				ball.rigidbody.velocity = Vector3.zero;
				Frames(1);
			}
		}
		if (holed) {
			ball.SendMessage("OnTriggerEnter", GameObject.FindWithTag("Hole").collider);
		}
		Frames(1);
	}

	public static UILabel Label(string path)
	{
		return GameObject.Find(path).GetComponent<UILabel>();
	}

	static void BuildChooseLevel()
	{
		GameObject courses = new GameObject("GolfCourses");
		for (int hole = 1; hole <= MiniGolfMundo.NUMBER_OF_LEVELS_PER_COURSE; hole++) {
			GameObject holeObject = Child(courses, hole.ToString());
			for (int star = 1; star <= MiniGolfMundo.NUMBER_OF_STARS_PER_LEVEL; star++) {
				Child(holeObject, "Star" + star);
				Child(holeObject, "NoStar" + star);
			}
			Child(holeObject, "HoleInOne");
			Child(courses, "play" + hole).AddComponent<GoToHole>().level = hole;
		}
		new GameObject("Stars").AddComponent<DrawLevelStars>();
	}

	static Object BuildBall()
	{
		GameObject ball = new GameObject("Ball") { tag = "Player" };
		ball.AddComponent<BallScript>();
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<BoxCollider>();
		return ball;
	}

	static Object BuildHole(bool withBall)
	{
		GameObject hole = new GameObject("Hole");
		hole.AddComponent<HoleInfo>().maxStrokes = 5;
		if (withBall) {
			Child(hole, "Ball").transform.position = new Vector3(1, 0, 4);
		}
		GameObject cup = Child(hole, "Cup");
		cup.tag = "Hole";
		cup.AddComponent<BoxCollider>().isTrigger = true;
		return hole;
	}

	/// <summary>
	/// The "Game" object: PlayState first, as it stores each state that the others read.
	/// </summary>
	static Object BuildStartUp()
	{
		GameObject startUp = new GameObject("StartUp") { tag = "Game" };
		startUp.AddComponent<PlayState>();
		startUp.AddComponent<GameScript>();
		InitState initState = startUp.AddComponent<InitState>();
		initState.playButton = playButton;
		initState.playButtonSelected = new Texture2D(200, 100);
		startUp.AddComponent<ScoreState>();
		PauseState pauseState = startUp.AddComponent<PauseState>();
		pauseState.enabled = false;
		pauseState.menuParts = new[] { Child(startUp, "PauseMenu") };
		pauseState.menuParts[0].SetActive(false);
		startUp.AddComponent<InitCamera>();
		Child(startUp, "PauseManager").AddComponent<PauseManager>();

		GameObject initMenu = Child(startUp, "InitMenu");
		GameObject players = Child(initMenu, "Players");
		for (int i = 1; i <= 4; i++) {
			Child(players, "Player" + i + "Icon");
			Child(players, "Player" + i + "Label");
		}
		foreach (string label in new[] { "HoleNumber", "ParNumber", "StrokesNumber" }) {
			Child(initMenu, label).AddComponent<UILabel>();
		}

		string[] prefixes = { "OnePlayer", "TwoPlayer", "ThreePlayer", "FourPlayer" };
		for (int count = 1; count <= 4; count++) {
			GameObject panel = Child(startUp, prefixes[count - 1] + "Panel");
			GameObject pars = Child(panel, "ParNumbers");
			for (int p = 0; p < count; p++) {
				GameObject player = Child(panel, prefixes[p]);
				GameObject strokes = Child(player, "StrokeNumbers");
				for (int hole = 1; hole <= MiniGolfMundo.NUMBER_OF_LEVELS_PER_COURSE; hole++) {
					Child(strokes, "Stroke" + hole).AddComponent<UILabel>();
					if (p == 0) {
						Child(pars, "Par" + hole).AddComponent<UILabel>();
					}
				}
				Child(player, "TotalPar").AddComponent<UILabel>();
				Child(player, "TotalScore").AddComponent<UILabel>();
				GameObject types = Child(player, "ScoreTypes");
				foreach (string type in new[] { "HoleInOne", "Albatross", "Eagle", "Birdie", "Par", "Bogey", "DoubleBogey", "TripleBogey", "QuadrupleBogey" }) {
					Child(types, type);
				}
				Child(player, "Player").AddComponent<ScaleBackAndForth>();
				Child(player, "Coin").AddComponent<ScaleBackAndForth>();
			}
		}
		foreach (string button in new[] { "ScoreCardMenuButton", "ScoreCardNextButton", "ScoreCardReplayButton" }) {
			Child(Child(startUp, button), "Background").AddComponent<UISprite>();
		}
		return startUp;
	}
}
