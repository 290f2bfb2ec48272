/*
 * Once CanGoToMenu runs, this script highlights the back sprite and lets the Select button return
 * to the main menu with a scene reload.
 */
using UnityEngine;

public class ConsoleGoBackToMenu : MonoBehaviour
{
	public UISprite goBack;
	private bool enableInput = false;

	// Update is called once per frame
	void Update()
	{
		if (enableInput && Input.GetButtonDown("Select")) {
			MiniGolfMundo.GoBackToMainMenu(true);
		}
	}

	void CanGoToMenu() {
		goBack.spriteName = "backSelected";
		enableInput = true;
		Debug.Log("lol");
	}
}
