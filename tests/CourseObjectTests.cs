/*
 * Tests single course components, each added to new GameObjects after World.Reset. They are driven
 * by World.Frames with a frame count and an optional per-frame time step, or by SendMessage for
 * trigger and mouse callbacks. Each fact checks one visible result: the blink of a renderer and
 * collider, the scene gravity, a rotation, an animation clip's speed, where a flag lands, or the
 * chosen GUI font.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The holes' moving and blinking objects, the flag and the GUI font.
/// </summary>
public class CourseObjectTests
{
	public CourseObjectTests()
	{
		World.Reset();
	}

	[Fact]
	public void EnableTimerBlinksTheObstacleAndGivesTheFlagItsTiming()
	{
		GameObject flag = new GameObject("flag");
		GameObject obstacle = new GameObject("obstacle") { tag = "GolfFlag" };
		Renderer renderer = obstacle.AddComponent<Renderer>();
		Collider collider = obstacle.AddComponent<BoxCollider>();
		// The obstacle, not the flag, carries the timer; the flag object is only found again
		// through its own EnableTimer after the first frame.
		EnableTimer timer = obstacle.AddComponent<EnableTimer>();
		timer.SetValues(0.5f, 1.0f, 2.0f);

		World.Frames(1);
		Assert.Equal(2.0f, flag.GetComponent<EnableTimer>().disableTime);
		// Traced with 0.5 s frames after SetValues(0.5, 1.0, 2.0): four frames leave the renderer
		// on, two more turn it off and make the collider a trigger.
		World.Frames(4, 0.5f);
		Assert.True(renderer.enabled);
		World.Frames(2, 0.5f);
		Assert.False(renderer.enabled);
		Assert.True(collider.isTrigger);
		MiniGolfMundo.Pause(true);
		// The time scale is put back to 1, so only MiniGolfMundo's pause can hold the blink; four
		// paused frames keep it off, and three frames after unpausing it is back on and solid.
		Time.timeScale = 1;
		World.Frames(4, 0.5f);
		Assert.False(renderer.enabled);
		MiniGolfMundo.Pause(false);
		World.Frames(3, 0.5f);
		Assert.True(renderer.enabled);
		Assert.False(collider.isTrigger);
	}

	[Fact]
	public void GravityTriggerSetsGravityWhileThePlayerIsInside()
	{
		GameObject zone = new GameObject("zone");
		zone.AddComponent<GravityTrigger>().platformGravity = new Vector3(0, -3, 0);
		Collider ball = new GameObject("ball") { tag = "Player" }.AddComponent<BoxCollider>();
		Collider other = new GameObject("crate").AddComponent<BoxCollider>();

		// An exit by an object not tagged Player, such as the crate, must not reset gravity; only
		// the ball's exit brings it back to zero.
		zone.SendMessage("OnTriggerEnter", ball);
		zone.SendMessage("OnTriggerExit", other);
		Assert.Equal(new Vector3(0, -3, 0), Physics.gravity);
		zone.SendMessage("OnTriggerExit", ball);
		Assert.Equal(Vector3.zero, Physics.gravity);
	}

	[Fact]
	public void FishRouletteSpinsAtItsSpeed()
	{
		FishRouletteScript fish = new GameObject("fish").AddComponent<FishRouletteScript>();
		fish.speed = 30;
		// Two frames of 0.5 s at speed 30 give 30 × 0.5 × 2 = 30 degrees about x.
		World.Frames(2, 0.5f);
		Assert.Equal(30, fish.transform.rotation.eulerAngles.x, 3);
	}

	[Fact]
	public void CastleAndCrocodileSpeedUpTheirClips()
	{
		Animation castle = new GameObject("castle").AddComponent<Animation>();
		castle.gameObject.AddComponent<CastleScript>();
		Animation croc = new GameObject("croc").AddComponent<Animation>();
		croc.gameObject.AddComponent<CrocodileScript>();
		// A CastleScript with no Animation on its object is added too, so the frame must also run
		// with it present.
		new GameObject("bare").AddComponent<CastleScript>();
		World.Frames(1);
		Assert.Equal(2, castle["door"].speed);
		Assert.Equal(5, croc["bite"].speed);
	}

	[Fact]
	public void FlagCreatorStandsTheFlagUprightOnItsMarker()
	{
		GameObject marker = new GameObject("marker") { tag = "GolfFlag" };
		marker.transform.position = new Vector3(3, 1, 2);
		marker.transform.rotation = Quaternion.Euler(20, 45, 10);
		Resources.Register("Test/Flag", () => new GameObject("Flag"));
		GameObject creator = new GameObject("creator");
		// The creator stays inactive while flagPrefab is set, so its setup runs on activation with
		// the prefab already in place.
		creator.SetActive(false);
		creator.AddComponent<FlagCreator>().flagPrefab = (GameObject)Resources.Load("Test/Flag");
		creator.SetActive(true);

		// The flag is expected as the marker's first child at its position, with the marker's 20
		// and 10 degree tilts dropped and only the 45 degree yaw kept.
		Transform flag = marker.transform.GetChild(0);
		Assert.Equal(new Vector3(3, 1, 2), flag.position);
		Vector3 angles = flag.rotation.eulerAngles;
		Assert.Equal(0, angles.x, 3);
		Assert.Equal(45, angles.y, 3);
		Assert.Equal(0, angles.z, 3);
	}

	[Fact]
	public void ChangeGUISkinPicksTheWidestFontThatFitsThenRemovesItself()
	{
		Screen.width = 1024;
		Font small = new Font(), medium = new Font(), large = new Font();
		GUISkin skin = new GUISkin();
		ChangeGUISkin changer = new GameObject("skin").AddComponent<ChangeGUISkin>();
		changer.guiSkin0 = skin;
		// Widths are listed out of order. At 1024 the widest that does not exceed the screen is
		// 800, so medium should be chosen, and the component should have destroyed itself (Unity's
		// == null).
		changer.fonts = new[] { new FontEx { font = large, width = 1280 }, new FontEx { font = small, width = 480 }, new FontEx { font = medium, width = 800 } };
		World.Frames(1);
		Assert.Same(medium, skin.font);
		Assert.True(changer == null);

		// At 320 no width fits, so getFontEx returns null. Screen.width is static, so it is set
		// again before the test ends.
		Screen.width = 320;
		Assert.Null(FontEx.getFontEx(changer.fonts));
		Screen.width = 1200;
	}
}
