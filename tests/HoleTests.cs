/*
 * Plays single holes through World.ToHole and World.Play, then reads the hole's labels, the
 * camera, the ball's velocity, the MiniGolfMundo state, the saved PlayerPrefs and the logged
 * sounds. PlayerPrefs keys have the form "Hole-Strokes-course-hole", and the stars test shows that
 * this key holds stars, not strokes. The theories trace the strokes and the holed flag through to
 * stars, sounds and score types.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// A hole from its start screen to the score card.
/// </summary>
public class HoleTests
{
	public HoleTests()
	{
		World.Reset();
	}

	[Fact]
	public void BeforeTheHoleShowsTheTurnAndCirclesTheBall()
	{
		// With mode 1 and PlayerTwo to move, hole 4's start screen should show hole 4, par 3 and
		// strokes 5, and only Player2's icon.
		World.Start();
		MiniGolfMundo.SetMode(1);
		MiniGolfMundo.currentPlayer = MiniGolfMundoPlayer.PlayerTwo;
		World.ToHole(1, 4);

		Assert.Equal("4", World.Label("InitMenu/HoleNumber").text);
		Assert.Equal("3", World.Label("InitMenu/ParNumber").text);
		Assert.Equal("5", World.Label("InitMenu/StrokesNumber").text);
		Assert.Null(GameObject.Find("InitMenu/Players/Player1Icon"));
		Assert.NotNull(GameObject.Find("InitMenu/Players/Player2Icon"));
		Vector3 ball = MiniGolfMundo.ball.transform.position;
		Assert.Equal(ball + new Vector3(2, 2, 2), Camera.main.transform.position);

		// One 8.9 s frame, then a zero-length one, should move the camera from the +z side of the
		// ball to the -z side, at the same x offset and height.
		World.Frames(1, 8.9f);
		World.Frames(1, 0);
		AssertNear(ball + new Vector3(2, 2, -2), Camera.main.transform.position);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TheStartButtonOrSelectOnConsoleEntersAimBall(bool console)
	{
		// The console case uses the Discovery store setting and Select; the other uses the
		// Gamecircle setting and a click on the play button. Both should reach AimBall after one
		// frame with InitMenu gone.
		World.Reset(Version.Paid, console ? AndroidVersion.Discovery : AndroidVersion.Gamecircle);
		World.ToHole(1, 1);
		if (console) {
			Input.SetButton("Select", true);
		} else {
			GUI.Click(World.playButton);
		}
		World.Frames(1);
		Assert.Equal(MiniGolfMundoState.AimBall, MiniGolfMundo.GetCurrentState());
		Assert.Null(GameObject.Find("InitMenu"));
	}

	[Fact]
	public void PlayingTheHoleCountsStrokesAndRecordsTheResult()
	{
		World.ToHole(1, 1);
		GUI.Click(World.playButton);
		World.Frames(1);
		GameObject ball = MiniGolfMundo.ball;
		// Pressing and holding the ball for three frames charges the shot, and releasing it makes
		// the stroke.
		ball.SendMessage("OnMouseDown");
		World.Frames(3);
		Assert.True(MiniGolfMundo.isChargingBall);
		ball.SendMessage("OnMouseUp");

		Assert.Equal(MiniGolfMundoState.BallHit, MiniGolfMundo.GetCurrentState());
		GameScript game = GameObject.FindWithTag("Game").GetComponent<GameScript>();
		Assert.Equal(1, game.getNomStrokes());
		Vector3 look = Camera.main.transform.forward;
		look.y = 0;
		// The shot goes along the camera's forward direction flattened to the ground plane, at
		// speed 3.
		AssertNear(look.normalized * 3, ball.rigidbody.velocity);

		World.Frames(1);
		Assert.Equal(MiniGolfMundoState.BallHit, MiniGolfMundo.GetCurrentState());
		// The state stays BallHit while the ball moves; once its velocity is zeroed, the next
		// frame returns to AimBall.
		ball.rigidbody.velocity = Vector3.zero;
		World.Frames(1);
		Assert.Equal(MiniGolfMundoState.AimBall, MiniGolfMundo.GetCurrentState());

		ball.SendMessage("OnMouseDown");
		World.Frames(1);
		ball.SendMessage("OnMouseUp");
		// Dropping the ball into the Hole trigger ends the hole after 2 strokes on par 3, saving 3
		// stars and no hole in one.
		ball.SendMessage("OnTriggerEnter", GameObject.FindWithTag("Hole").collider);
		Assert.Equal(MiniGolfMundoState.GameOver, MiniGolfMundo.GetCurrentState());
		Assert.Equal(2, MiniGolfMundo.GetStrokesOfPlayer(MiniGolfMundoPlayer.PlayerOne)[0]);
		Assert.Equal(3, MiniGolfMundo.GetCoursePars()[0]);
		Assert.Equal(3, PlayerPrefs.GetInt("Hole-Strokes-1-1"));
		Assert.Equal(0, PlayerPrefs.GetInt("Hole-HoleInOne-1-1"));
	}

	/// <summary>
	/// Rows trace strokes to saved stars: 1 stroke gives 3 stars and a hole in one, 3 gives 3, 4
	/// gives 2 and 5 gives 1, while not holing gives 0 and sets m_failedToGetInHole.
	/// </summary>
	[Theory]
	[InlineData(1, true, 3, 1)]
	[InlineData(3, true, 3, 0)]
	[InlineData(4, true, 2, 0)]
	[InlineData(5, true, 1, 0)]
	[InlineData(5, false, 0, 0)]
	public void TheHolesStarsFollowTheStrokesAgainstPar(int strokes, bool holed, int stars, int holeInOne)
	{
		World.ToHole(1, 2);
		World.Play(strokes, holed);
		Assert.Equal(MiniGolfMundoState.GameOver, MiniGolfMundo.GetCurrentState());
		Assert.Equal(!holed, GameObject.FindWithTag("Game").GetComponent<GameScript>().m_failedToGetInHole);
		Assert.Equal(stars, PlayerPrefs.GetInt("Hole-Strokes-1-2"));
		Assert.Equal(holeInOne, PlayerPrefs.GetInt("Hole-HoleInOne-1-2"));
	}

	/// <summary>
	/// A saved 3 stars stays after a 5-stroke round that would only earn 1 star.
	/// </summary>
	[Fact]
	public void AWorseResultKeepsTheSavedStars()
	{
		PlayerPrefs.SetInt("Hole-Strokes-1-2", 3);
		World.ToHole(1, 2);
		World.Play(5, true);
		Assert.Equal(3, PlayerPrefs.GetInt("Hole-Strokes-1-2"));
	}

	/// <summary>
	/// The birdie sound is logged as soon as the hole ends, but the score card only appears after
	/// 11 more frames.
	/// </summary>
	[Fact]
	public void TheScoreCardShowsTheResultAfterASecond()
	{
		World.ToHole(1, 1);
		World.Play(2, true);
		Assert.Contains("AudioSource: play birdie", World.log.ToString());
		Assert.Null(GameObject.Find("OnePlayerPanel"));

		World.Frames(11);
		Assert.Equal("3", World.Label("OnePlayerPanel/ParNumbers/Par1").text);
		// "-" marks the unplayed hole 2, and only the Menu and Next buttons show.
		Assert.Equal("-", World.Label("OnePlayerPanel/ParNumbers/Par2").text);
		Assert.Equal("2", World.Label("OnePlayerPanel/OnePlayer/StrokeNumbers/Stroke1").text);
		Assert.Equal("3", World.Label("OnePlayerPanel/OnePlayer/TotalPar").text);
		Assert.Equal("2", World.Label("OnePlayerPanel/OnePlayer/TotalScore").text);
		Assert.NotNull(GameObject.Find("OnePlayerPanel/OnePlayer/ScoreTypes/Birdie"));
		Assert.Null(GameObject.Find("OnePlayerPanel/OnePlayer/ScoreTypes/Par"));
		Assert.NotNull(GameObject.Find("ScoreCardMenuButton"));
		Assert.NotNull(GameObject.Find("ScoreCardNextButton"));
		Assert.Null(GameObject.Find("ScoreCardReplayButton"));
	}

	[Theory]
	[InlineData(1, true, "holeInOne", "HoleInOne")]
	[InlineData(3, true, "par", "Par")]
	[InlineData(5, true, "doubleBoogey", "DoubleBogey")]
	[InlineData(5, false, "bigTen", null)]
	public void TheResultPicksTheSoundAndScoreType(int strokes, bool holed, string sound, string scoreType)
	{
		World.ToHole(1, 1);
		World.Play(strokes, holed);
		World.Frames(11);
		Assert.Contains("AudioSource: play " + sound + "\n", World.log.ToString().Replace("\r", ""));
		Transform types = GameObject.Find("OnePlayerPanel/OnePlayer/ScoreTypes").transform;
		// Exactly the child named scoreType is active; when scoreType is null (ball not holed),
		// every child is inactive.
		for (int i = 0; i < types.childCount; i++) {
			GameObject type = types.GetChild(i).gameObject;
			Assert.Equal(type.name == scoreType, type.activeInHierarchy);
		}
	}

	/// <summary>
	/// getStrokeType returns "" for -1 and 8, which lie outside the named results, while 2 gives
	/// Birdie and 7 gives QuadrupleBogey.
	/// </summary>
	[Theory]
	[InlineData(-1, "")]
	[InlineData(2, "Birdie")]
	[InlineData(7, "QuadrupleBogey")]
	[InlineData(8, "")]
	public void TheScoreTypeIsEmptyForAnUnplayedHoleOrOutsideTheTables(int strokes, string scoreType)
	{
		World.ToHole(1, 1);
		Assert.Equal(scoreType, GameObject.FindWithTag("Game").GetComponent<ScoreState>().getStrokeType(strokes));
	}

	/// <summary>
	/// Compares each component to three decimal places.
	/// </summary>
	private static void AssertNear(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}
}
