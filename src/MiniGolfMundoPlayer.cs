/// <summary>
/// Names four player slots, whose underlying values run zero to three in declared order.
/// </summary>
public enum MiniGolfMundoPlayer
{
	PlayerOne,
	PlayerTwo,
	PlayerThree,
	PlayerFour
}
