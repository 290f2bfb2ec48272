/*
 * A press and release over this object selects its hole number, sets BeforeGame and reloads the
 * golf scene to start play.
 */
using UnityEngine;

public class GoToHole : MonoBehaviour
{
	public int level;
	private bool wasClicked;
	
	private void OnMouseDown()
	{
		wasClicked = true;
	}
	
	private void OnMouseUp()
	{
		if (wasClicked) {
			wasClicked = false;
			MiniGolfMundo.SetCurrentState(MiniGolfMundoState.BeforeGame);
			MiniGolfMundo.SetSelectedHole(level);
			TransitionManager.Instance.LoadScene(MiniGolfMundo.golfScene, true);
		}
	}
}
