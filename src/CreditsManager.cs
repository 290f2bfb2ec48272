/*
 * CanGoToMenu arms the linked BackToMainMenu button so that its release returns to the menu.
 */
using UnityEngine;

public class CreditsManager : MonoBehaviour {
	public BackToMainMenu mainMenuButton;

	void CanGoToMenu() {
		mainMenuButton.canGoBackToMenu = true;
	}
}
