// The host's copy of what the Unity editor's golf scene ("MainScene") holds for the main menu and
// the credits: the objects that the game's scripts look up, with the fields set in the editor. It
// holds no game logic; the game's own classes do the work once the engine wakes them.
using System;
using UnityEngine;

public static class MainScene
{
	// The build, as chosen in the editor on the MiniGolfMundo object.
	public static Version version = Version.Paid;
	public static AndroidVersion androidversion = AndroidVersion.Gamecircle;

	/// <summary>
	/// Blank placeholder clips for each sound and music track, where the game loads them.
	/// </summary>
	public static void RegisterClips()
	{
		foreach (Sound sound in Enum.GetValues<Sound>()) {
			Resources.Register("Sounds/" + sound, () => new AudioClip { name = sound.ToString() });
		}
		foreach (Music music in Enum.GetValues<Music>()) {
			Resources.Register("Music/" + music, () => new AudioClip { name = music.ToString() });
		}
	}

	public static void Build()
	{
		MiniGolfMundo mundo = new GameObject("MiniGolfMundo").AddComponent<MiniGolfMundo>();
		mundo.version = version;
		mundo.androidversion = androidversion;

		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<hoMove>();
		camera.AddComponent<hoMove>();

		GameObject ui = new GameObject("UI");
		GameObject menuPanel = Child(ui, "MainMenuPanel");
		GameObject consolePanel = Child(ui, "MainMenuPanelConsole");
		for (int i = 1; i <= MiniGolfMundo.NUMBER_OF_COURSES; i++) {
			Child(menuPanel, "course" + i).AddComponent<UILabel>();
			Child(consolePanel, "course" + i).AddComponent<UILabel>();
			Child(menuPanel, "play" + i).AddComponent<GoToChooseLevel>().course = i;
		}
		Child(menuPanel, "credits").AddComponent<GoToCredits>();
		GoToMainMenu tableBack = Child(menuPanel, "tableBack").AddComponent<GoToMainMenu>();
		Child(menuPanel, "table").AddComponent<GoToTable>().GoToMenu = tableBack;

		GameObject creditsPanel = Child(ui, "CreditsPanel");
		BackToMainMenu back = Child(creditsPanel, "back").AddComponent<BackToMainMenu>();
		creditsPanel.AddComponent<CreditsManager>().mainMenuButton = back;

		new GameObject("web");
		MainSceneManager manager = new GameObject("MainSceneManager").AddComponent<MainSceneManager>();
		manager.menuAssets = new[] { menuPanel, consolePanel };
		manager.creditsAssets = new[] { creditsPanel };
		manager.NGUICamera = new GameObject("NGUICamera");
	}

	public static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}
}
