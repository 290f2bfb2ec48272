using UnityEngine;

/// <summary>
/// Main-menu button; on console builds it reacts to the Select button instead of a mouse click.
/// </summary>
public class GoToMainMenu : MonoBehaviour
{
	public bool doScript = true;
	private bool wasClicked;

	private void OnMouseDown() {
		wasClicked = true;
	}

	// Console builds get no mouse release, so the Select check runs every frame.
	private void Update() {
		if (MiniGolfMundo.instance.IsConsoleGame())
			OnMouseUp();
	}

	//Go to main menu
	private void  OnMouseUp() 
	{
		// Touch and mouse builds need a press and then a release on this object.
		if (wasClicked && doScript && ! MiniGolfMundo.instance.IsConsoleGame()) {
			wasClicked = false;
			SoundEffect.Play(Sound.click);
			MiniGolfMundo.SetCurrentState( MiniGolfMundoState.MainMenu );
			TransitionManager.Instance.LoadScene( MiniGolfMundo.golfScene, true );
		} else if (doScript && MiniGolfMundo.instance.IsConsoleGame() && Input.GetButtonDown("Select")) {
			MiniGolfMundo.SetCurrentState( MiniGolfMundoState.MainMenu );
			TransitionManager.Instance.LoadScene( MiniGolfMundo.golfScene, true );
		}
	}
}
