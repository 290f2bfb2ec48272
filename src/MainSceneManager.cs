/*
 * Sets up the golf scene on each load according to MiniGolfMundo's shared state. It first resets
 * the input flags and optionally forces a test hole. For MainMenu, Credits or BeforeGame, it plays
 * the matching music and destroys the scene objects that belong to the other screens. The main
 * menu restores the last selected course from GameCircle Whispersync on Android when the service
 * is ready, or from PlayerPrefs otherwise.
 */
using UnityEngine;

public class MainSceneManager : MonoBehaviour
{
	public GameObject[] menuAssets;
	public GameObject[] creditsAssets;
	public GameObject NGUICamera;
	
	private void Awake()
	{
        MiniGolfMundo.canSelectCourse = true;
        MiniGolfMundo.canPlayGame = true;
        MiniGolfMundo.isChargingBall = false;
		Screen.lockCursor = false;
		Screen.showCursor = true;
		
		// The test-hole override runs only once, because the static didTestHole stays true on
		// later loads; testHoleInfo.x gives the course and .y the hole.
		if (MiniGolfMundo.instance.testHole && ! MiniGolfMundo.didTestHole) {
			MiniGolfMundo.SetSelectedCourse((int)MiniGolfMundo.instance.testHoleInfo.x);
			MiniGolfMundo.SetSelectedHole((int)MiniGolfMundo.instance.testHoleInfo.y);
			EnableCourseLabels( MiniGolfMundo.GetSelectedCourse() );
			MiniGolfMundo.SetMode(0);
			MiniGolfMundo.SetCurrentState( MiniGolfMundoState.BeforeGame );
			MiniGolfMundo.didTestHole = true;
		}
		
		switch (MiniGolfMundo.GetCurrentState()) {
		case MiniGolfMundoState.MainMenu:
			MusicEffect.Play(Music.menumusic);
			DestroyWebButton();
			DestroyCreditAssets();
			DestroyUIPanels( menuAssets );
			// The stored course is zero-based and is shifted by one when selected; e.g. a stored 0
			// selects course 1. Paid and free versions keep separate keys.
			int courseID = 0;
			if (AGSClient.IsServiceReady() && Application.platform == RuntimePlatform.Android) {
				using (AGSGameDataMap gameDataMap = AGSWhispersyncClient.GetGameData()) {
					if (MiniGolfMundo.instance.version == Version.Paid) {
						using (AGSSyncableNumber courseNum = gameDataMap.GetLatestNumber( "selectedCourseSync" )) {
							courseID = courseNum.AsInt();
						}
					} else {
						using (AGSSyncableNumber courseNum = gameDataMap.GetLatestNumber( "selectedCourseFreeSync" )) {
							courseID = courseNum.AsInt();
						}
					}
				}
			} else {
				courseID = PlayerPrefs.GetInt( (MiniGolfMundo.instance.version == Version.Paid) ? "SelectedCourse" : "SelectedCourseFree", 0);
			}
			MiniGolfMundo.SetSelectedCourse(courseID + 1);
			EnableCourseLabels(courseID + 1);
			
			Debug.Log( "Selected course: " + (courseID + 1) );
			
			// The main camera must carry at least two hoMove components: the first is disabled and
			// the second is handed to GoToTable.move.
			hoMove[] hoMoveComponents = GameObject.FindGameObjectWithTag("MainCamera").GetComponents<hoMove>();
			hoMoveComponents[0].enabled = false;
			GoToTable.move = hoMoveComponents[1];
			
			Debug.Log("Main Menu");
			// The back button can only quit from the menu once EnableExitGame sets canExitGame,
			// half a second after this point.
			Invoke("EnableExitGame", 0.5f);
			break;
		case MiniGolfMundoState.Credits:
			MusicEffect.Play(Music.menumusic);
			DestroyMenuAssets();
			DestroyUIPanels(creditsAssets);
			Debug.Log("Credits");
			break;
		case MiniGolfMundoState.BeforeGame:
			// If the hole prefab or its Ball marker cannot be loaded, the state is reset and the
			// scene reloads as the main menu.
			if ( ! MiniGolfMundo.InstantiateGolfHole() ) {
				MiniGolfMundo.GoBackToMainMenu(true);
			} else {
				MusicEffect.Play(Music.gamemusic);
				DestroyMenuAssets();
				DestroyCreditAssets();
				NGUICamera.SetActive(false);
				Debug.Log("Game - Player " + ( (int)MiniGolfMundo.currentPlayer + 1 ));
			}
			break;
		default:
			break;
		}
	}

	private void DestroyMenuAssets()
	{
		foreach(GameObject menuAsset in menuAssets) {
			Destroy(menuAsset);
		}
	}
	private void DestroyCreditAssets()
	{
		foreach(GameObject creditAsset in creditsAssets) {
			Destroy(creditAsset);
		}
	}
	/// <summary>
	/// Keeps only the selected course's label active under the menu panel, using the Console panel
	/// on console builds. In the free version, labels above NUMBER_OF_COURSES_FREE are destroyed
	/// first; e.g. with 4 and 2, course4 and course3 go.
	/// </summary>
	private void EnableCourseLabels(int selectedCourse)
	{
		string isConsole = MiniGolfMundo.instance.IsConsoleGame() ? "Console" : string.Empty;
		int nCourses = (MiniGolfMundo.instance.version == Version.Paid) ? MiniGolfMundo.NUMBER_OF_COURSES : MiniGolfMundo.NUMBER_OF_COURSES_FREE;
		if ( MiniGolfMundo.instance.version == Version.Free ) {
			for (int k = MiniGolfMundo.NUMBER_OF_COURSES; k > MiniGolfMundo.NUMBER_OF_COURSES_FREE; k--) {
				Destroy(GameObject.Find("UI/MainMenuPanel" + isConsole + "/course" + k));
			}
		}
		for (int i = 1; i <= nCourses; i++) {
			if(i == selectedCourse) continue;
			GameObject.Find("UI/MainMenuPanel" + isConsole + "/course" + i).SetActive(false);
		}

	}

    private void EnableExitGame() {
        MiniGolfMundo.canExitGame = true;
    }

	private void DestroyWebButton()
	{
		GameObject webButton = GameObject.Find("web");
		if (webButton)
		{
			if (MiniGolfMundo.instance.androidversion == AndroidVersion.Gamecircle || MiniGolfMundo.instance.androidversion == AndroidVersion.Amazon || MiniGolfMundo.instance.androidversion == AndroidVersion.Discovery)
			{
				Destroy (webButton);
			}
		}
	}

	/// <summary>
	/// Only objects whose name contains Panel are affected: a Console panel is destroyed on
	/// non-console builds, and any other panel on console builds.
	/// </summary>
	private void DestroyUIPanels( GameObject[] items )
	{
		bool isConsole = MiniGolfMundo.instance.IsConsoleGame();
		foreach( GameObject item in items ) {
			if ( item.name.Contains("Panel") ) {
				bool doDestroy = ( item.name.Contains("Console") ) ? !isConsole : isConsole;
				if ( doDestroy ) {
					Destroy( item );
				}
			}
		}
	}
}
