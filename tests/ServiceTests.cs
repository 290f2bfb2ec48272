/*
 * Tests achievements, which are kept as counts in the ES2 save file and reported to GameCircle,
 * along with the pause and the back button. Each test starts from World.Reset, which also points
 * ES2 at a fresh temporary folder.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Achievements through the save file and GameCircle; the pause and the back button.
/// </summary>
public class ServiceTests
{
	public ServiceTests()
	{
		World.Reset();
	}

	/// <summary>
	/// Returns null when nothing has been saved, so a test can assert that an achievement was never
	/// earned.
	/// </summary>
	private static string Saved(string achievement)
	{
		string path = "otherData.txt?tag=" + achievement;
		return ES2.Exists(path) ? ES2.Load<string>(path) : null;
	}

	[Fact]
	public void APerfectCourseEndsWithItsHoleInOneAchievements()
	{
		AGSClient.Init(false, true, true);
		World.ToHole(1, 18);
		// Holes 1 to 17 are stored as one stroke each. Holing hole 18 in one stroke then completes
		// a course of eighteen holes in one.
		for (int hole = 0; hole < 17; hole++) {
			MiniGolfMundo.SetNumberStrokesOfPlayer(MiniGolfMundoPlayer.PlayerOne, hole, 1);
		}
		World.Play(1, true);
		World.Frames(11);

		Assert.Equal("1", Saved("Lucky"));
		Assert.Equal(1, AGSAchievementsClient.progress["Lucky"]);
		Assert.Equal(100, AGSAchievementsClient.progress["Windmill"]);
		Assert.Equal(100, AGSAchievementsClient.progress["WoodlandFalls"]);
		Assert.Equal("1", Saved("Perfect"));
		Assert.Null(Saved("Castle"));

		// The engine reset does not touch the ES2 folder. SetAchievement adds to the saved count,
		// going from 1 to 2, and reports the new count.
		Engine.Reset();
		Achievements.SetAchievement("Lucky", 1);
		Assert.Equal("2", Saved("Lucky"));
		Assert.Equal(2, AGSAchievementsClient.progress["Lucky"]);
	}

	[Fact]
	public void TheLastPlayerOfAPartyEarnsThePartySize()
	{
		AGSClient.Init(false, true, true);
		World.Start();
		MiniGolfMundo.SetMode(1);
		MiniGolfMundo.currentPlayer = MiniGolfMundoPlayer.PlayerTwo;
		World.ToHole(2, 18);
		// PlayerTwo plays the last turn of a two-player party on hole 2-18. That gives Journeyman
		// and TwoPlayers, but not Lucky, since the hole took 3 strokes.
		World.Play(3, true);

		Assert.Equal("1", Saved("Journeyman"));
		Assert.Equal("1", Saved("TwoPlayers"));
		Assert.Null(Saved("Lucky"));
	}

	[Fact]
	public void AchievementsStopAtTheirTotalAndReportOnlyWhenTheServiceIsReady()
	{
		Achievements.SetAchievement("Perfect", 1);
		// Before Init, the count is saved but nothing is reported.
		Assert.Empty(AGSAchievementsClient.progress);
		AGSClient.Init(false, true, true);
		Achievements.SetAchievement("Perfect", 1);
		Achievements.SetAchievement("Unknown", 1);
		// The count stays at 1 after a second award. Nothing is reported once it is at its total,
		// and an unknown name is not saved at all.
		Assert.Equal("1", Saved("Perfect"));
		Assert.Null(Saved("Unknown"));
		Assert.Empty(AGSAchievementsClient.progress);
	}

	[Fact]
	public void PauseStopsTimeAndTheBallAndShowsThePauseMenu()
	{
		World.ToHole(1, 1);
		PauseManager pauseManager = GameObject.Find("PauseManager").GetComponent<PauseManager>();
		Assert.Null(GameObject.Find("PauseMenu"));

		MiniGolfMundo.Pause(true);
		Assert.Equal(0, Time.timeScale);
		Assert.True(MiniGolfMundo.ball.rigidbody.isKinematic);
		Assert.NotNull(GameObject.Find("PauseMenu"));
		Assert.False(pauseManager.showInitStateGUI);
		GUI.Click(World.playButton);
		World.Frames(1);
		// Clicking the start button while paused leaves the state at BeforeGame.
		Assert.Equal(MiniGolfMundoState.BeforeGame, MiniGolfMundo.GetCurrentState());

		MiniGolfMundo.Pause(false);
		Assert.Equal(1, Time.timeScale);
		Assert.False(MiniGolfMundo.ball.rigidbody.isKinematic);
		Assert.Null(GameObject.Find("PauseMenu"));
		Assert.True(pauseManager.showInitStateGUI);
	}

	[Fact]
	public void TheBackButtonUnpausesThenLeavesTheHole()
	{
		World.ToHole(1, 1);
		MiniGolfMundo.Pause(true);
		Input.SetButton("BackButton", true);
		World.Frames(1);
		// The first press only unpauses.
		Assert.False(MiniGolfMundo.IsPaused());

		// Releasing and pressing again makes a new press, which leaves the hole for the main menu.
		Input.SetButton("BackButton", false);
		Input.SetButton("BackButton", true);
		World.Frames(2);
		Assert.Equal(MiniGolfMundoState.MainMenu, MiniGolfMundo.GetCurrentState());
		Assert.NotNull(GameObject.Find("UI/MainMenuPanel"));
	}

	[Fact]
	public void TheBackButtonLeavesTheCreditsAndQuitsTheMenuOnlyOnceAllowed()
	{
		World.Start();
		MiniGolfMundo.SetCurrentState(MiniGolfMundoState.Credits);
		Input.SetButton("BackButton", true);
		World.Frames(2);
		Assert.Equal(MiniGolfMundoState.MainMenu, MiniGolfMundo.GetCurrentState());

		Input.SetButton("BackButton", false);
		Input.SetButton("BackButton", true);
		World.Frames(1);
		// A press straight after returning from the credits does not quit. A fresh press after
		// five more frames does, and it is seen through the console log that World captures.
		Assert.DoesNotContain("Application: quit", World.log.ToString());
		World.Frames(5);
		Input.SetButton("BackButton", false);
		Input.SetButton("BackButton", true);
		World.Frames(1);
		Assert.Contains("Application: quit", World.log.ToString());
	}
}
