/// <summary>
/// Lists menu and play phases, from menus through aiming and hits to game over, plus None.
/// </summary>
public enum MiniGolfMundoState
{
	MainMenu,
	Credits,
	LevelSelect,
	BeforeGame,
	AimBall,
	BallHit,
	LevelHit,
	WaterHit,
	GameOver,
	None
}
