/*
 * Tests the main menu flow from World.Start. This covers the course chosen from PlayerPrefs or the
 * Whispersync data, credits navigation, course and hole choice, hole building and its failure
 * path, the table view and the store web page. Tests act through World.Click, SendMessage or a
 * hand-built PlayMaker action, then read GameObject.Find results, the MiniGolfMundo state, the
 * pending level and the log. World.Reset with a version and store setting picks the build being
 * simulated.
 */
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

/// <summary>
/// The main menu, the credits, the course and hole choice, the table view and the web page.
/// </summary>
public class MenuTests
{
	public MenuTests()
	{
		World.Reset();
	}

	[Fact]
	public void StartSelectsTheSavedCourseAndKeepsThisPlatformsMenu()
	{
		// The saved value is zero-based: 2 selects course 3, and only the course3 label shows.
		PlayerPrefs.SetInt("SelectedCourse", 2);
		World.Start();

		Assert.Equal(MiniGolfMundoState.MainMenu, MiniGolfMundo.GetCurrentState());
		Assert.Equal(3, MiniGolfMundo.GetSelectedCourse());
		Assert.NotNull(GameObject.Find("UI/MainMenuPanel/course3"));
		Assert.Null(GameObject.Find("UI/MainMenuPanel/course1"));
		Assert.Null(GameObject.Find("UI/MainMenuPanelConsole"));
		Assert.Null(GameObject.Find("UI/CreditsPanel"));
		Assert.Null(GameObject.Find("web"));
		// The camera carries two hoMove components; the first is disabled, and the second is the
		// one GoToTable moves.
		hoMove[] moves = Camera.main.GetComponents<hoMove>();
		Assert.False(moves[0].enabled);
		Assert.Same(moves[1], GoToTable.move);
		Assert.Contains("AudioSource: loop menumusic", World.log.ToString());
	}

	[Fact]
	public void FreeVersionRemovesThePaidCoursesLabels()
	{
		World.Reset(Version.Free);
		// In the free version the paid "SelectedCourse" is ignored, and "SelectedCourseFree" 1
		// selects course 2; the labels for courses 3 and 4 are removed.
		PlayerPrefs.SetInt("SelectedCourse", 3);
		PlayerPrefs.SetInt("SelectedCourseFree", 1);
		World.Start();

		Assert.Equal(2, MiniGolfMundo.GetSelectedCourse());
		GameObject panel = GameObject.Find("UI/MainMenuPanel");
		Assert.Null(panel.transform.Find("course3"));
		Assert.Null(panel.transform.Find("course4"));
		Assert.False(panel.transform.Find("course1").gameObject.activeInHierarchy);
		Assert.True(panel.transform.Find("course2").gameObject.activeInHierarchy);
	}

	[Fact]
	public void GameCircleBuildStartsTheServiceAndReadsTheCourseFromWhispersync()
	{
		World.Reset(Version.Paid, AndroidVersion.Facebook);
		Application.platform = RuntimePlatform.Android;
		// The Whispersync number is written before start, yet the first start still selects course
		// 1 while the service becomes ready.
		using (AGSGameDataMap data = AGSWhispersyncClient.GetGameData()) {
			data.GetLatestNumber("selectedCourseSync").Set(3);
		}
		World.Start();
		Assert.Equal(1, MiniGolfMundo.GetSelectedCourse());
		Assert.True(AGSClient.IsServiceReady());

		MiniGolfMundo first = MiniGolfMundo.instance;
		// After reloading MainScene, the synced 3 gives course 4, and the same single
		// MiniGolfMundo survives the reload.
		Application.LoadLevel("MainScene");
		World.Frames(1);
		Assert.Equal(4, MiniGolfMundo.GetSelectedCourse());
		Assert.Same(first, MiniGolfMundo.instance);
		Assert.Single(Engine.objects, g => g.GetComponent<MiniGolfMundo>() != null);
	}

	[Fact]
	public void MenuStartupRestoresTheTimeScale()
	{
		// A zero time scale should be back to 1 after MenuStartup's first frame.
		Time.timeScale = 0;
		new GameObject("Startup").AddComponent<MenuStartup>();
		World.Frames(1);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CreditsOpenAndGoBackOnlyOnceAllowed()
	{
		World.Start();
		World.Click(GameObject.Find("UI/MainMenuPanel/credits"));
		World.Frames(1);
		Assert.Equal(MiniGolfMundoState.Credits, MiniGolfMundo.GetCurrentState());
		Assert.Null(GameObject.Find("UI/MainMenuPanel"));

		GameObject back = GameObject.Find("UI/CreditsPanel/back");
		// Back is ignored until the CreditsPanel receives CanGoToMenu; after that, the same click
		// returns to the main menu.
		World.Click(back);
		World.Frames(1);
		Assert.Equal(MiniGolfMundoState.Credits, MiniGolfMundo.GetCurrentState());

		GameObject.Find("UI/CreditsPanel").SendMessage("CanGoToMenu");
		World.Click(back);
		World.Frames(1);
		Assert.Equal(MiniGolfMundoState.MainMenu, MiniGolfMundo.GetCurrentState());
		Assert.NotNull(GameObject.Find("UI/MainMenuPanel"));
	}

	[Fact]
	public void ChoosingACourseShowsItsSavedStars()
	{
		// Course 2, hole 1 saved with 2 stars and a hole in one: Star2 shows, Star3 gives way to
		// NoStar3, and hole 2 shows nothing.
		PlayerPrefs.SetInt("Hole-Strokes-2-1", 2);
		PlayerPrefs.SetInt("Hole-HoleInOne-2-1", 1);
		World.Start();
		World.Click(GameObject.Find("UI/MainMenuPanel/play2"));
		World.Frames(1);

		Assert.Equal(MiniGolfMundoState.LevelSelect, MiniGolfMundo.GetCurrentState());
		Assert.Equal(2, MiniGolfMundo.GetSelectedCourse());
		Assert.NotNull(GameObject.Find("GolfCourses/1/Star2"));
		Assert.Null(GameObject.Find("GolfCourses/1/Star3"));
		Assert.NotNull(GameObject.Find("GolfCourses/1/NoStar3"));
		Assert.NotNull(GameObject.Find("GolfCourses/1/HoleInOne"));
		Assert.Null(GameObject.Find("GolfCourses/2/Star1"));
		Assert.Null(GameObject.Find("GolfCourses/2/HoleInOne"));
	}

	[Fact]
	public void ChoosingAHoleBuildsItWithTheBallAtItsMarker()
	{
		World.Start();
		World.Click(GameObject.Find("UI/MainMenuPanel/play1"));
		World.Frames(1);
		// Picking hole 3 of course 1 builds it with the ball at (1, 0, 4), removes the menu and
		// NGUI camera, and loops the game music.
		World.Click(GameObject.Find("GolfCourses/play3"));
		World.Frames(1);

		Assert.Equal(MiniGolfMundoState.BeforeGame, MiniGolfMundo.GetCurrentState());
		Assert.Equal(3, MiniGolfMundo.GetSelectedHole());
		Assert.Equal(new Vector3(1, 0, 4), MiniGolfMundo.ball.transform.position);
		Assert.NotNull(GameObject.FindWithTag("Game"));
		Assert.Null(GameObject.Find("NGUICamera"));
		Assert.Null(GameObject.Find("UI/MainMenuPanel"));
		Assert.Contains("AudioSource: loop gamemusic", World.log.ToString());
	}

	[Theory]
	[InlineData(1, 9)]
	[InlineData(3, 1)]
	public void AHoleThatCannotBeBuiltSendsThePlayerBackToTheMenu(int course, int hole)
	{
		// Both rows should fall back to MainMenu after a frame, with no Game object built.
		World.ToHole(course, hole);
		World.Frames(1);
		Assert.Equal(MiniGolfMundoState.MainMenu, MiniGolfMundo.GetCurrentState());
		Assert.Null(GameObject.FindWithTag("Game"));
		Assert.NotNull(GameObject.Find("UI/MainMenuPanel"));
	}

	[Fact]
	public void TheTablesHundredAndTwelfthClickOpensTheTableView()
	{
		World.Start();
		GameObject table = GameObject.Find("UI/MainMenuPanel/table");
		GameObject tableBack = GameObject.Find("UI/MainMenuPanel/tableBack");
		// After 111 table clicks, tableBack neither starts the move nor requests a level; the
		// 112th click starts the move, and tableBack then requests MainScene.
		for (int i = 0; i < 111; i++) {
			World.Click(table);
		}
		World.Click(tableBack);
		World.Frames(1);
		Assert.False(GoToTable.move.moving);
		Assert.Null(Engine.pendingLevel);

		World.Click(table);
		Assert.True(GoToTable.move.moving);
		World.Click(tableBack);
		Assert.Equal("MainScene", Engine.pendingLevel);
	}

	[Fact]
	public void GoToTableActionStartsTheMoveOnItsSeventySecondEntry()
	{
		World.Start();
		GoToTableAction action = new GoToTableAction();
		// 71 entries leave the action unfinished; the 72nd finishes it and starts the camera's
		// second hoMove.
		for (int i = 0; i < 71; i++) {
			action.OnEnter();
		}
		Assert.False(action.Finished);
		action.OnEnter();
		Assert.True(action.Finished);
		Assert.True(Camera.main.GetComponents<hoMove>()[1].moving);
	}

	[Theory]
	[InlineData(AndroidVersion.Amazon, "products/kindlefireapps")]
	[InlineData(AndroidVersion.Nook, "products/nookapps")]
	[InlineData(AndroidVersion.Toys, "lanmeza.example/\n")]
	[InlineData(AndroidVersion.Gamecircle, "products/androidapps")]
	public void WebPageMatchesTheStore(AndroidVersion store, string page)
	{
		World.Reset(Version.Paid, store);
		World.Start();
		new GoToWebAction().OnEnter();
		// Carriage returns are stripped so that the expected page fragment matches the log
		// whatever the line endings are.
		Assert.Contains(page, World.log.ToString().Replace("\r", ""));
	}
}
