/*
 * Tests how turns, holes and courses move on and how totals, winners and the score card come out.
 * Each test drives the game's static state and the simulated engine frame by frame through World,
 * then reads the state back through MiniGolfMundo getters, labels, sprites and object scales.
 */
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

/// <summary>
/// Turns, holes and courses: the next hole, a replay, the way back to the menu, and the rules for
/// totals and winners that the score card rests on.
/// </summary>
public class RoundTests
{
	public RoundTests()
	{
		// xUnit builds a new instance for each test, so every test starts from statics put back by
		// World.Reset.
		World.Reset();
	}

	[Fact]
	public void NextHoleGoesToTheNextPlayerThenTheNextHoleThenTheMenu()
	{
		// After SetMode(1), each hole takes two turns. The trace is hole 17 with PlayerOne, then
		// PlayerTwo on 17, then PlayerOne on 18, then PlayerTwo on 18, then the main menu.
		World.Start();
		MiniGolfMundo.SetMode(1);
		MiniGolfMundo.SetSelectedCourse(1);
		MiniGolfMundo.SetSelectedHole(17);

		new NextHoleAction().OnEnter();
		// The move to PlayerTwo is checked only after a frame has run.
		World.Frames(1);
		Assert.Equal(MiniGolfMundoPlayer.PlayerTwo, MiniGolfMundo.currentPlayer);
		Assert.Equal(17, MiniGolfMundo.GetSelectedHole());
		Assert.Equal(MiniGolfMundoState.BeforeGame, MiniGolfMundo.GetCurrentState());

		NextHoleAction next = new NextHoleAction();
		next.OnEnter();
		// Finished is already true on return from OnEnter, before any frame runs.
		Assert.True(next.Finished);
		World.Frames(1);
		Assert.Equal(MiniGolfMundoPlayer.PlayerOne, MiniGolfMundo.currentPlayer);
		Assert.Equal(18, MiniGolfMundo.GetSelectedHole());
		Assert.NotNull(GameObject.FindWithTag("Game"));

		// Two actions move PlayerTwo onto hole 18 and then past the last hole. The course number
		// stays at 1.
		new NextHoleAction().OnEnter();
		new NextHoleAction().OnEnter();
		World.Frames(1);
		Assert.Equal(MiniGolfMundoState.MainMenu, MiniGolfMundo.GetCurrentState());
		Assert.Equal(1, MiniGolfMundo.GetSelectedCourse());
		Assert.NotNull(GameObject.Find("UI/MainMenuPanel"));
	}

	[Fact]
	public void ReplayStartsTheCourseAgainFromHoleOne()
	{
		World.ToHole(1, 5);
		World.Play(2, true);
		// The replay is started with PlayerTwo current, so the test also checks that the turn goes
		// back to PlayerOne.
		MiniGolfMundo.currentPlayer = MiniGolfMundoPlayer.PlayerTwo;
		new ReplayHoleAction().OnEnter();
		World.Frames(1);
		Assert.Equal(1, MiniGolfMundo.GetSelectedHole());
		Assert.Equal(MiniGolfMundoPlayer.PlayerOne, MiniGolfMundo.currentPlayer);
		// Index 4 holds hole 5's par. The value -1 marks it as unrecorded again, and -1 as a
		// player total means no hole is counted.
		Assert.Equal(-1, MiniGolfMundo.GetCoursePars()[4]);
		Assert.Equal(-1, MiniGolfMundo.GetNumberStrokesOfPlayer(MiniGolfMundoPlayer.PlayerOne));
		Assert.Equal("1", World.Label("InitMenu/HoleNumber").text);
	}

	[Fact]
	public void GoingBackToTheMenuClearsTheRound()
	{
		World.ToHole(1, 5);
		World.Play(2, true);
		MiniGolfMundo.GoBackToMainMenu(true);
		World.Frames(1);
		Assert.Equal(MiniGolfMundoState.MainMenu, MiniGolfMundo.GetCurrentState());
		Assert.Equal(0, MiniGolfMundo.GetSelectedHole());
		// Leaving clears the hole to 0 and the recorded pars, as well as the state.
		Assert.Equal(-1, MiniGolfMundo.GetCoursePars()[4]);
		Assert.False(MiniGolfMundo.canExitGame);
		Assert.NotNull(GameObject.Find("UI/MainMenuPanel"));
	}

	[Theory]
	[InlineData(MiniGolfMundoMode.OnePlayer, new[] { 0 })]
	[InlineData(MiniGolfMundoMode.TwoPlayers, new[] { 1, 0 })]
	[InlineData(MiniGolfMundoMode.ThreePlayers, new[] { 1, 2, 0 })]
	[InlineData(MiniGolfMundoMode.FourPlayers, new[] { 1, 2, 3, 0 })]
	public void TurnsGoRoundThePlayersAndTheLastOneEndsTheRound(MiniGolfMundoMode mode, int[] order)
	{
		MiniGolfMundo.currentMode = mode;
		// The loop relies on the reset leaving PlayerOne current. SetNextPlayer returns true only
		// on the call that wraps back to player 0, matching IsLastPlayer just before it. With four
		// players that is 0→1→2→3→0, true on the fourth call.
		for (int turn = 0; turn < order.Length; turn++) {
			bool last = turn == order.Length - 1;
			Assert.Equal(last, MiniGolfMundo.IsLastPlayer());
			Assert.Equal(last, MiniGolfMundo.SetNextPlayer());
			Assert.Equal((MiniGolfMundoPlayer)order[turn], MiniGolfMundo.currentPlayer);
		}
	}

	[Fact]
	public void TotalsSkipUnplayedHolesAndWinnersIncludeTiesButNotUnplayedPlayers()
	{
		MiniGolfMundo.SetSelectedHole(3);
		MiniGolfMundo.SetNumberStrokesOfPlayer(MiniGolfMundoPlayer.PlayerOne, 0, 3);
		MiniGolfMundo.SetNumberStrokesOfPlayer(MiniGolfMundoPlayer.PlayerOne, 2, 4);
		MiniGolfMundo.SetNumberStrokesOfPlayer(MiniGolfMundoPlayer.PlayerTwo, 1, 7);
		MiniGolfMundo.SetNumberStrokesOfPlayer(MiniGolfMundoPlayer.PlayerThree, 2, 8);

		// The total is 3 + 4 = 7, with the unset index 1 skipped.
		Assert.Equal(7, MiniGolfMundo.GetNumberStrokesOfPlayer(MiniGolfMundoPlayer.PlayerOne));
		// With a second argument the result is 4, the count stored at index 2.
		Assert.Equal(4, MiniGolfMundo.GetNumberStrokesOfPlayer(MiniGolfMundoPlayer.PlayerOne, 1));
		// PlayerFour has no holes, so the total is -1.
		Assert.Equal(-1, MiniGolfMundo.GetNumberStrokesOfPlayer(MiniGolfMundoPlayer.PlayerFour));
		Assert.True(MiniGolfMundo.IsWinner(MiniGolfMundoPlayer.PlayerOne));
		// PlayerOne and PlayerTwo tie on 7 and both win. PlayerThree's 8 loses. PlayerFour's -1
		// would be lowest but is not counted.
		Assert.True(MiniGolfMundo.IsWinner(MiniGolfMundoPlayer.PlayerTwo));
		Assert.False(MiniGolfMundo.IsWinner(MiniGolfMundoPlayer.PlayerThree));
	}

	[Fact]
	public void TheFirstParRecordedForAHoleIsKept()
	{
		MiniGolfMundo.SetCoursePars(2, 4);
		// The second par for the same hole is ignored.
		MiniGolfMundo.SetCoursePars(2, 5);
		Assert.Equal(4, MiniGolfMundo.GetCoursePars()[2]);
	}

	[Fact]
	public void TheCardPulsesTheNextPlayerMidRound()
	{
		World.Start();
		MiniGolfMundo.SetMode(1);
		World.ToHole(1, 1);
		World.Play(3, true);
		World.Frames(13);

		// PlayerTwo has not played yet, so the total shows "0" and the hole's cell shows "-".
		Assert.Equal("3", World.Label("TwoPlayerPanel/OnePlayer/TotalScore").text);
		Assert.Equal("0", World.Label("TwoPlayerPanel/TwoPlayer/TotalScore").text);
		Assert.Equal("-", World.Label("TwoPlayerPanel/TwoPlayer/StrokeNumbers/Stroke1").text);
		// The OnePlayer row's Player icon is scaled away from 1, while TwoPlayer's stays at 1. No
		// Coin appears before the round's last turn.
		Assert.NotEqual(new Vector3(1, 1, 1), GameObject.Find("TwoPlayerPanel/OnePlayer/Player").transform.localScale);
		Assert.Equal(new Vector3(1, 1, 1), GameObject.Find("TwoPlayerPanel/TwoPlayer/Player").transform.localScale);
		Assert.Null(GameObject.Find("TwoPlayerPanel/OnePlayer/Coin"));
	}

	[Fact]
	public void AfterTheLastTurnTheCardPulsesTheWinnersAndOffersReplay()
	{
		World.Start();
		MiniGolfMundo.SetMode(1);
		MiniGolfMundo.currentPlayer = MiniGolfMundoPlayer.PlayerTwo;
		// PlayerOne's 4 strokes on hole 18 (index 17) are set before PlayerTwo takes 3 there, so
		// PlayerTwo alone wins.
		MiniGolfMundo.SetNumberStrokesOfPlayer(MiniGolfMundoPlayer.PlayerOne, 17, 4);
		World.ToHole(1, 18);
		World.Play(3, true);
		World.Frames(13);

		Assert.NotNull(GameObject.Find("TwoPlayerPanel/TwoPlayer/Coin"));
		Assert.Null(GameObject.Find("TwoPlayerPanel/OnePlayer/Coin"));
		// The winner's Coin is scaled away from 1. The card offers Replay and has no Next button.
		Assert.NotEqual(new Vector3(1, 1, 1), GameObject.Find("TwoPlayerPanel/TwoPlayer/Coin").transform.localScale);
		Assert.NotNull(GameObject.Find("ScoreCardReplayButton"));
		Assert.Null(GameObject.Find("ScoreCardNextButton"));
	}

	[Theory]
	[InlineData(0f, MiniGolfMundoState.BeforeGame, 2)]
	[InlineData(1f, MiniGolfMundoState.MainMenu, 0)]
	public void OnConsoleTheStickMovesTheCardsSelectionAndSelectActsOnIt(float stick, MiniGolfMundoState state, int hole)
	{
		// The Discovery Android version turns on the stick and Select input path.
		World.Reset(Version.Paid, AndroidVersion.Discovery);
		World.ToHole(1, 1);
		Input.SetButton("Select", true);
		World.Frames(1);
		Input.SetButton("Select", false);
		World.Play(2, true);
		World.Frames(11);
		UISprite next = GameObject.Find("ScoreCardNextButton/Background").GetComponent<UISprite>();
		// When the score card opens, Next is the selected button.
		Assert.Equal("nextSelected", next.spriteName);

		Input.SetAxis("Horizontal", stick);
		World.Frames(3);
		Input.SetAxis("Horizontal", 0);
		// A stick at 1 moves the selection off Next, so Select then leads to the main menu with
		// hole 0. At 0, Select takes Next to hole 2 in BeforeGame.
		Assert.Equal(stick > 0 ? "next" : "nextSelected", next.spriteName);
		World.Frames(3);
		Input.SetButton("Select", true);
		World.Frames(2);
		Assert.Equal(state, MiniGolfMundo.GetCurrentState());
		Assert.Equal(hole, MiniGolfMundo.GetSelectedHole());
	}
}
