/*
 * Switches the state to Credits and reloads the golf scene after a press and release over this
 * object.
 */
using UnityEngine;

public class GoToCredits : MonoBehaviour
{
	private bool wasClicked;
	
	private void OnMouseDown()
	{
		wasClicked = true;
	}
	
	//Go to main menu to credits page
	private void OnClick() 
	{
		MiniGolfMundo.SetCurrentState(MiniGolfMundoState.Credits);
		TransitionManager.Instance.LoadScene (MiniGolfMundo.golfScene, true);
	}
	
	private void OnMouseUp()
	{
		if (wasClicked) {
			wasClicked = false;
			OnClick ();
		}
	}
}
