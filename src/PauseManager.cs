using UnityEngine;

/// <summary>
/// Lives on the scene object "PauseManager". While the pause menu is up, InitState's start button
/// is not drawn.
/// </summary>
public class PauseManager : MonoBehaviour
{
	public bool showInitStateGUI = true;

	/// <summary>
	/// Shows (true) or hides (false) the pause menu, the scene's PauseState.
	/// </summary>
	public static void IsShow(bool show)
	{
		GameObject manager = GameObject.Find("PauseManager");
		if (manager) {
			manager.GetComponent<PauseManager>().showInitStateGUI = !show;
		}
		PauseState pauseState = (PauseState)FindObjectOfType(typeof(PauseState));
		if (pauseState) {
			if (!show) {
				pauseState.disable(-1);
			}
			pauseState.enabled = show;
		}
	}
}
