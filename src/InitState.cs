/*
 * Drives the pre-shot screen shown in the BeforeGame state. A scene object named InitMenu is
 * looked up and hidden in Awake. When the game enters BeforeGame, the menu is filled with the
 * current player, the hole number, the par and the stroke count. When it enters any other state,
 * the menu is destroyed. OnGUI draws a play button scaled to the screen. Clicking that button, or
 * pressing Select on console, moves the game into the AimBall state.
 */
using UnityEngine;


public class InitState : BaseMenuState 
{
    #region public variables
    //
    public GUISkin guiSkin0;
	public string startSTR = "Start";
	public string holeSTR  = "Hole: ";
    #endregion

    #region private variables
    #region variable declarations
    //
    private const float DEFAULT_SCREEN_HEIGHT = 800f;
    /// <summary>
    /// Reference resolution: the ratios below divide the real screen size by these values, so a
    /// 1200x800 screen gives ratios of 1.
    /// </summary>
    private const float DEFAULT_SCREEN_WIDTH = 1200f;

    private bool m_on;

    public bool wantAboutThisHole;
    public GUIStyle aboutDescGS;
    public GUIStyle holeNomGS;
    private GameScript      m_gameScript;
    private PlayState m_playState;

    public Texture2D playButton;
    public Texture2D playButtonSelected;
    private PauseManager pauseManager;

    private float heightRatio; //Used to scale depending on device.
    private float widthRatio;

    private GameObject initMenu;
    #endregion
    #endregion

    #region MonoBehaviour functions
    void Awake() {
        // GameObject.Find only returns active objects, so the lookup has to happen before the menu
        // is deactivated.
        initMenu = GameObject.Find("InitMenu");
        initMenu.SetActive(false);
    }

    // Use this for initialization
	void Start () 
    {
        m_playState =  (PlayState)FindObjectOfType(typeof(PlayState));
        m_gameScript = (GameScript)FindObjectOfType(typeof(GameScript));
        pauseManager = GameObject.Find("PauseManager").GetComponent<PauseManager>();

        //Set up the ratio
        heightRatio = Screen.height / DEFAULT_SCREEN_HEIGHT;
        widthRatio = Screen.width / DEFAULT_SCREEN_WIDTH;
    
		// Calls the base-class OnEnable from Start, because this class's OnEnable override only
		// subscribes to state changes.
		base.OnEnable();
	}
    #endregion

    #region enable functions
    public override void OnEnable()
    {
        GameManager.onEnterState += onEnterState;	
	}
    
    public void OnDisable()
    {	
		GameManager.onEnterState -= onEnterState;	
	}	
	
    public override void onDone( float dir, int id)
    {
	}
    #endregion

    #region onEnterState
    public void onEnterState(MiniGolfMundoState state) {
	    
	    if (state == MiniGolfMundoState.BeforeGame) {
            m_on = true;
            // Leaving BeforeGame destroys the menu instead of deactivating it, so the object is
            // gone after the first hide.
            ShowInitMenu();
	    } else {
            m_on = false;
            HideInitMenu();
        }
	}
    #endregion

    #region OnGUI
    public void OnGUI() {
		// Draws nothing unless this state is active, the game is not paused and the PauseManager
		// allows the init GUI.
		if (m_on == false || MiniGolfMundo.IsPaused() || !pauseManager.showInitStateGUI) return;
        GUI.skin = guiSkin0;

        if (MiniGolfMundo.IsGameOn()) {
            //set up buttons based upon whether using the console or not
            if (MiniGolfMundo.instance.IsConsoleGame()) {
                // The button is drawn at half the texture size scaled by the screen ratios,
                // centred horizontally at 85% of the height. For example, a 256-pixel-wide texture
                // on a 1200-wide screen is drawn 128 wide at x = 600 - 64 = 536. On console, the
                // button's return value is not checked, so it only shows the texture.
                GUI.Button(new Rect(Screen.width * 0.5f - playButtonSelected.width * widthRatio / 4,
                                    Screen.height * 0.85f - playButtonSelected.height * heightRatio / 4,
                                    (playButtonSelected.width / 2) * widthRatio,
                                    (playButtonSelected.height / 2) * heightRatio), playButtonSelected);
                if (Input.GetButtonDown("Select"))
                {
                    // Leaving the state goes through disable(-1) first and then
                    // GameManager.enterState(AimBall), which in turn fires onEnterState and hides
                    // the menu.
                    disable(-1);
	    			GameManager.enterState(MiniGolfMundoState.AimBall);
                }
            } else {
                if (GUI.Button(new Rect(Screen.width * 0.5f - playButton.width * widthRatio / 4, 
	    	  			        	    Screen.height * 0.85f - playButton.height * heightRatio / 4, 
	    	  			        	    (playButton.width / 2) * widthRatio,
	    	  			        	    (playButton.height / 2) * heightRatio), playButton)) 
                {
                    disable(-1);
	    			GameManager.enterState(MiniGolfMundoState.AimBall);
                }
            }
	  	}
	}
    #endregion

    #region Methods
    private void ShowInitMenu() {
        GameObject game = GameObject.FindWithTag("Game");
        if (game) {
            m_gameScript = game.GetComponent<GameScript>();
            initMenu.SetActive(true);
            string baseStr = "Player";

            //Show only the current player.
            GameObject playersGO = initMenu.transform.Find("Players").gameObject;
            // Expects children Player1Icon/Label through Player4Icon/Label under Players, because
            // a missing child makes .gameObject fail. Only the pair for currentPlayer + 1
            // survives; for example, currentPlayer 1 keeps Player2Icon and Player2Label.
            for (int i = 1; i <= 4; i++) {
                GameObject iconGO = playersGO.transform.Find(baseStr + (i).ToString() + "Icon").gameObject;
                GameObject labelGO = playersGO.transform.Find(baseStr + (i).ToString() + "Label").gameObject;
                if (i != (int) MiniGolfMundo.currentPlayer + 1) {
                    Destroy(iconGO);
                    Destroy(labelGO);
                }
            }

            //Show the hole number.
            UILabel holeNumberLabel = initMenu.transform.Find("HoleNumber").GetComponent<UILabel>();
            holeNumberLabel.text = MiniGolfMundo.GetSelectedHole().ToString();

            //Show the par number.
            UILabel parNumberLabel = initMenu.transform.Find("ParNumber").GetComponent<UILabel>();
            parNumberLabel.text = m_gameScript.getPar().ToString();

            //Show the stroke number.
            UILabel strokesNumberLabel = initMenu.transform.Find("StrokesNumber").GetComponent<UILabel>();
            // The Strokes label shows the game's maximum stroke count, maxNomStrokes.
            strokesNumberLabel.text = m_gameScript.maxNomStrokes.ToString();

        } else {
            HideInitMenu();
        }
    }

    private void HideInitMenu() {
        if (initMenu) {
            Destroy(initMenu);
        }
    }
    #endregion

}
