/*
 * Runs the console main menu's PlayMaker actions by hand. Each test builds one action, calls
 * OnEnter, then drives OnUpdate frame by frame with the Horizontal or Vertical axis and the Select
 * button set through the test Input. The constructor resets the World to the free version with the
 * Discovery store setting and starts it. It then finds the console menu panel and adds the
 * UISprite, UILabel and PlayMakerFSM components that the actions read and change. Assertions check
 * sprite names, active flags, saved PlayerPrefs and the MiniGolfMundo state.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

/// <summary>
/// The console main menu's PlayMaker actions, played as their FSM states would play them.
/// </summary>
public class ConsoleMenuTests
{
	/// <summary>
	/// Each arrow gets a Background child with a UISprite (see Arrow), and the spriteName of that
	/// sprite shows whether the arrow is lit.
	/// </summary>
	private readonly GameObject modeNext;
	private readonly GameObject modeBack;
	private readonly GameObject courseNext;
	private readonly GameObject courseBack;
	private readonly UISprite credits;
	/// <summary>
	/// Index i comes from the panel child "mode"+i for modes and "label"+i for courses.
	/// </summary>
	private readonly UISprite[] modes = new UISprite[4];
	private readonly UILabel[] courses = new UILabel[4];
	/// <summary>
	/// Passed to the actions as their FSM; the mode test expects Select to disable it.
	/// </summary>
	private readonly PlayMakerFSM fsm;

	public ConsoleMenuTests()
	{
		// The free version is chosen here, so the course test only has two courses to wrap over.
		World.Reset(Version.Free, AndroidVersion.Discovery);
		World.Start();
		GameObject menu = GameObject.Find("UI/MainMenuPanelConsole");
		modeNext = Arrow(menu, "modeNext");
		modeBack = Arrow(menu, "modeBack");
		courseNext = Arrow(menu, "courseNext");
		courseBack = Arrow(menu, "courseBack");
		credits = MainScene.Child(menu, "creditsButton").AddComponent<UISprite>();
		for (int i = 0; i < 4; i++) {
			modes[i] = MainScene.Child(menu, "mode" + i).AddComponent<UISprite>();
			courses[i] = MainScene.Child(menu, "label" + i).AddComponent<UILabel>();
		}
		fsm = menu.AddComponent<PlayMakerFSM>();
	}

	/// <summary>
	/// Returns the arrow itself, not its Background child; Sprite later looks the child up again by
	/// name.
	/// </summary>
	private static GameObject Arrow(GameObject menu, string name)
	{
		GameObject arrow = MainScene.Child(menu, name);
		MainScene.Child(arrow, "Background").AddComponent<UISprite>();
		return arrow;
	}

	private static string Sprite(GameObject arrow)
	{
		return arrow.transform.Find("Background").GetComponent<UISprite>().spriteName;
	}

	/// <summary>
	/// The stick is set once and stays held for every frame, so frames = 2 gives two OnUpdate calls
	/// with the same axis value, each after its own World frame.
	/// </summary>
	private void Update(FsmStateAction action, float stick, int frames)
	{
		Input.SetAxis("Horizontal", stick);
		for (int i = 0; i < frames; i++) {
			World.Frames(1);
			action.OnUpdate();
		}
	}

	/// <summary>
	/// MiniGolfMundo.SetMode(2) should light the sprite at index 2 under the name "3Selected", show
	/// the mode arrows, hide the course arrows and finish the action in OnEnter.
	/// </summary>
	[Fact]
	public void SetUpHighlightsTheCurrentModeAndShowsTheModeArrows()
	{
		MiniGolfMundo.SetMode(2);
		ConsoleMainMenuSetUpAction setUp = new ConsoleMainMenuSetUpAction { modeNext = modeNext, modeBack = modeBack, courseNext = courseNext, courseBack = courseBack, modeOptions = modes };
		setUp.OnEnter();
		Assert.Equal("3Selected", modes[2].spriteName);
		Assert.True(modeNext.activeInHierarchy);
		Assert.False(courseBack.activeInHierarchy);
		Assert.True(setUp.Finished);
	}

	/// <summary>
	/// With the stick held down for two frames, no event is sent yet.
	/// </summary>
	[Fact]
	public void TheStickSendsDownAndUpOnlyAfterAWait()
	{
		ConsoleMainMenuInput input = new ConsoleMainMenuInput();
		input.OnEnter();
		Input.SetAxis("Vertical", -1);
		for (int i = 0; i < 2; i++) {
			World.Frames(1);
			input.OnUpdate();
		}
		Assert.Empty(input.Fsm.events);
		// This third OnUpdate does not advance a frame; it is expected to send DOWN, and flipping
		// the stick then sends UP on the very next call.
		input.OnUpdate();
		Input.SetAxis("Vertical", 1);
		input.OnUpdate();
		Assert.Equal(new[] { "DOWN", "UP" }, input.Fsm.events);
	}

	[Fact]
	public void TheModeCyclesBackwardsWithTheArrowLitForAMomentAndSelectStartsHoleOne()
	{
		ConsoleModeAction action = new ConsoleModeAction { FSM = fsm, modeNext = modeNext, modeBack = modeBack, courseNext = courseNext, courseBack = courseBack, credits = credits, modeOptions = modes };
		action.OnEnter();
		// One frame with the stick left moves from the first mode back to FourPlayers (index 3),
		// so the mode wraps around. The old sprite drops its "Selected" name and input is blocked
		// through the static ConsoleMainMenuInput.canGetInput.
		Update(action, -1, 1);
		Assert.Equal(MiniGolfMundoMode.FourPlayers, MiniGolfMundo.currentMode);
		Assert.Equal("4Selected", modes[3].spriteName);
		Assert.Equal("1", modes[0].spriteName);
		Assert.Equal("backSelected", Sprite(modeBack));
		Assert.False(ConsoleMainMenuInput.canGetInput);

		// Releasing the stick for one frame turns the back arrow's sprite from "backSelected" to
		// plain "back".
		Update(action, 0, 1);
		Assert.Equal("back", Sprite(modeBack));
		// One frame with the stick right wraps forward from FourPlayers to OnePlayer.
		Update(action, 1, 1);
		Assert.Equal(MiniGolfMundoMode.OnePlayer, MiniGolfMundo.currentMode);

		Update(action, 0, 1);
		// Select is expected to disable the FSM, set BeforeGame on hole 1 and request MainScene.
		Input.SetButton("Select", true);
		action.OnUpdate();
		Assert.False(fsm.enabled);
		Assert.Equal(MiniGolfMundoState.BeforeGame, MiniGolfMundo.GetCurrentState());
		Assert.Equal(1, MiniGolfMundo.GetSelectedHole());
		Assert.Equal("MainScene", Engine.pendingLevel);
	}

	[Fact]
	public void TheFreeVersionsCourseWrapsOverItsTwoCoursesAndIsSaved()
	{
		ConsoleCourseAction action = new ConsoleCourseAction { FSM = fsm, modeNext = modeNext, modeBack = modeBack, courseNext = courseNext, courseBack = courseBack, credits = credits, courses = courses };
		action.OnEnter();
		Assert.True(courseNext.activeInHierarchy);
		Assert.Equal(1, MiniGolfMundo.GetSelectedCourse());

		// Moving right to course 2 saves 1 under "SelectedCourseFree", so the saved value is one
		// less than GetSelectedCourse. The old label is hidden at once, and the new label only
		// shows after the next frame.
		Update(action, 1, 1);
		Assert.Equal(2, MiniGolfMundo.GetSelectedCourse());
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedCourseFree"));
		Assert.Equal("nextSelected", Sprite(courseNext));
		Assert.False(courses[0].gameObject.activeInHierarchy);
		Update(action, 0, 1);
		Assert.True(courses[1].gameObject.activeInHierarchy);
		Assert.Equal("next", Sprite(courseNext));

		// Two held frames from course 2 end on course 1 (saved as 0), after wrapping past the
		// second and last course.
		Update(action, 1, 2);
		Assert.Equal(1, MiniGolfMundo.GetSelectedCourse());
		Assert.Equal(0, PlayerPrefs.GetInt("SelectedCourseFree", -1));

		// Course 0 lies below the first course; two frames with the stick left are expected to
		// land on course 2 and show its label.
		MiniGolfMundo.SetSelectedCourse(0);
		Update(action, -1, 2);
		Assert.Equal(2, MiniGolfMundo.GetSelectedCourse());
		Assert.True(courses[1].gameObject.activeInHierarchy);
	}

	/// <summary>
	/// OnEnter lights "creditosSelected". Select finishes the action, and one frame later the state
	/// is Credits with the console panel gone.
	/// </summary>
	[Fact]
	public void SelectOnTheCreditsOpensThem()
	{
		ConsoleCreditsAction action = new ConsoleCreditsAction { FSM = fsm, modeNext = modeNext, modeBack = modeBack, courseNext = courseNext, courseBack = courseBack, credits = credits };
		action.OnEnter();
		Assert.Equal("creditosSelected", credits.spriteName);
		Input.SetButton("Select", true);
		action.OnUpdate();
		Assert.True(action.Finished);
		World.Frames(1);
		Assert.Equal(MiniGolfMundoState.Credits, MiniGolfMundo.GetCurrentState());
		Assert.Null(GameObject.Find("UI/MainMenuPanelConsole"));
	}

	/// <summary>
	/// With Enable false, OnEnter turns off every listed events component, FSM and button collider,
	/// then finishes.
	/// </summary>
	[Fact]
	public void EnableNGUIEventsSwitchesTheEventsFSMsAndColliders()
	{
		GameObject button = new GameObject("button");
		EnableNGUIEvents action = new EnableNGUIEvents {
			NGUIEvents = new[] { button.AddComponent<NGuiEventsToPlaymakerFsmEvents>() },
			FSMs = new[] { fsm },
			buttonColliders = new[] { button.AddComponent<BoxCollider>() },
			Enable = false
		};
		action.OnEnter();
		Assert.False(action.NGUIEvents[0].enabled);
		Assert.False(fsm.enabled);
		Assert.False(action.buttonColliders[0].enabled);
		Assert.True(action.Finished);
	}

	/// <summary>
	/// With no Select pressed, a frame requests no level; with Select held, the next frame requests
	/// MainScene.
	/// </summary>
	[Fact]
	public void GoToMainMenuTakesSelect()
	{
		new GameObject("tableBack").AddComponent<GoToMainMenu>();
		World.Frames(1);
		Assert.Null(Engine.pendingLevel);
		Input.SetButton("Select", true);
		World.Frames(1);
		Assert.Equal("MainScene", Engine.pendingLevel);
	}

	/// <summary>
	/// In the Credits state, Select held over two frames changes nothing until the object gets the
	/// CanGoToMenu message, which lights the "backSelected" sprite.
	/// </summary>
	[Fact]
	public void ConsoleGoBackToMenuTakesSelectOnlyOnceAllowed()
	{
		GameObject back = new GameObject("back");
		ConsoleGoBackToMenu goBack = back.AddComponent<ConsoleGoBackToMenu>();
		goBack.goBack = back.AddComponent<UISprite>();
		MiniGolfMundo.SetCurrentState(MiniGolfMundoState.Credits);
		Input.SetButton("Select", true);
		World.Frames(2);
		Assert.Equal(MiniGolfMundoState.Credits, MiniGolfMundo.GetCurrentState());

		back.SendMessage("CanGoToMenu");
		Assert.Equal("backSelected", goBack.goBack.spriteName);
		// Releasing and pressing again gives a fresh Select press, and one frame then returns to
		// MainMenu.
		Input.SetButton("Select", false);
		Input.SetButton("Select", true);
		World.Frames(1);
		Assert.Equal(MiniGolfMundoState.MainMenu, MiniGolfMundo.GetCurrentState());
	}
}
