/*
 * Returns to the main menu with course and hole reset to 0, but only after a press and release on
 * this object, and only once canGoBackToMenu has been set.
 */
using UnityEngine;

public class BackToMainMenu : MonoBehaviour
{
	public bool canGoBackToMenu;
	private bool wasClicked;

	private void OnMouseDown()
	{
		wasClicked = true;
	}

	//Go back to main menu
	private void  OnMouseUp() 
	{
		if (wasClicked && canGoBackToMenu) {
			wasClicked = false;
			canGoBackToMenu = false;
			MiniGolfMundo.SetCurrentState(MiniGolfMundoState.MainMenu);
			MiniGolfMundo.SetSelectedCourse(0);
			MiniGolfMundo.SetSelectedHole(0);
			TransitionManager.Instance.LoadScene(MiniGolfMundo.golfScene,true);
		}
	}
}
