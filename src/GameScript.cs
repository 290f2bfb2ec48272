using UnityEngine;

/// <summary>
/// Runs one hole, on the "Game"-tagged object of the StartUp prefab: counts the strokes and ends
/// the hole when the ball drops in, or when it comes to rest at the stroke limit.
/// </summary>
public class GameScript : MonoBehaviour
{
	public int maxNomStrokes;
	public bool m_failedToGetInHole;
	private int m_nomStrokes;

	void OnEnable()
	{
		GameManager.onEnterState += onEnterState;
	}

	void OnDisable()
	{
		GameManager.onEnterState -= onEnterState;
	}

	void Start()
	{
		// The hole's info is set once the hole is built, after this object's Awake.
		maxNomStrokes = MiniGolfMundo.holeInfo.maxStrokes;
		GameManager.enterState(MiniGolfMundoState.BeforeGame);
	}

	public int getPar()
	{
		return MiniGolfMundo.holeInfo.par;
	}

	public int getNomStrokes()
	{
		return m_nomStrokes;
	}

	/// <summary>
	/// Subscribed after PlayState, which stores each state before this ends the hole.
	/// </summary>
	public void onEnterState(MiniGolfMundoState state)
	{
		if (state == MiniGolfMundoState.BallHit) {
			m_nomStrokes++;
		} else if (state == MiniGolfMundoState.AimBall && m_nomStrokes >= maxNomStrokes) {
			m_failedToGetInHole = true;
			EndHole();
		} else if (state == MiniGolfMundoState.LevelHit) {
			EndHole();
		}
	}

	/// <summary>
	/// Records strokes and par, saves the hole's stars (3 at or under par, 2 one over, 1 above
	/// that, 0 when failed; a better saved result stays) and the hole-in-one mark, then GameOver.
	/// </summary>
	private void EndHole()
	{
		int course = MiniGolfMundo.GetSelectedCourse();
		int hole = MiniGolfMundo.GetSelectedHole();
		int par = getPar();
		MiniGolfMundo.SetNumberStrokesOfPlayer(MiniGolfMundo.currentPlayer, hole - 1, m_nomStrokes);
		MiniGolfMundo.SetCoursePars(hole - 1, par);

		int stars = m_failedToGetInHole ? 0 : (m_nomStrokes <= par ? 3 : (m_nomStrokes == par + 1 ? 2 : 1));
		string strokesKey = "Hole-Strokes-" + course + "-" + hole;
		if (stars > PlayerPrefs.GetInt(strokesKey, 0)) {
			PlayerPrefs.SetInt(strokesKey, stars);
		}
		if (m_nomStrokes == 1 && !m_failedToGetInHole) {
			PlayerPrefs.SetInt("Hole-HoleInOne-" + course + "-" + hole, 1);
		}

		GameManager.enterState(MiniGolfMundoState.GameOver);
	}
}
