/// <summary>
/// Lists four game modes, one for each player count from one to four.
/// </summary>
public enum MiniGolfMundoMode
{
	OnePlayer,

	TwoPlayers,

	ThreePlayers,

	FourPlayers
}
