/*
 * Shows the end-of-hole score card once the game enters GameOver, and on consoles lets a pad
 * choose between its two buttons. onEnterState, subscribed while enabled, plays a result sound,
 * records achievements and raises showScoreCard. Update turns that flag into delayed calls to
 * SetScoreCard and ShowScoreCardMenu, which fill the panel for the current player mode and reveal
 * the buttons. getSoundEffect and getStrokeType both classify a stroke count by its difference
 * from par, read from the GameScript found in Start. Nothing in this class clears m_on or
 * m_doneIt, so the GameOver handling runs at most once per instance.
 */
using UnityEngine;
using System;

public class ScoreState : BaseMenuState
{
	/// <summary>
	/// Reference resolution: Start divides the live screen size by these, so a 1200x800 screen
	/// gives both ratios 1.0, and a 1920x1080 screen gives widthRatio 1.6 and heightRatio 1.35.
	/// </summary>
	private const float DEFAULT_SCREEN_HEIGHT		= 800.0f;
	private const float DEFAULT_SCREEN_WIDTH		= 1200.0f;
	
	public GUISkin scoreSkin;						// GUI Skins for specific User Interface elements
	public GUIText guiText0;						//guitexts for scoring; might not use //dont use if you card is a texture image; for text only
	public Texture2D replay;
	public Texture2D next;        
	public Texture2D mainMenu;            
    
    public AudioClip holeInOneAC;                    // Hole in one sound clip.
    public AudioClip[] strokeACs;                    // Array of non Hole in One sound clips.
    public AudioClip[] negStrokesAC;                // Array of -1 sound clips.

    public string[] courseNames = { "Course A", "Course B", "Course C", "Course D" };
    private GameScript m_gameScript;
	/// <summary>
	/// Set on the first handled GameOver; later GameOver notifications are ignored.
	/// </summary>
	private bool m_on = false;

    public GUIStyle totalParGS;
	public GUIStyle parGS;
	public GUIStyle scoreGS;					//Style out score guitext element given sizes and position
	public GUIStyle courseNameGS;
	public GUIStyle boxStyleEven;
	public GUIStyle boxStyleOdd;
			
	public bool displayCourse = false;			//for debug
		
    private int m_totalScore = -1;              // Total score for course.
    public string totalParSTR = "Total Par ";   // Total Par String.
    public string totalScoreSTR = "Total Score ";// Total Score String.

    private string holeInOneSTR = "HoleInOne";  // Sound Effect string.
    /// <summary>
    /// Names for par through four over par; getStrokeType returns these, and
    /// SetScoreCardPanelPerPlayer matches them against the names of child objects under ScoreTypes.
    /// </summary>
    private string[] strokeStrings = { "Par", "Bogey", "DoubleBogey", "TripleBogey", "QuadrupleBogey" };                // Sound Effect strings.
    /// <summary>
    /// Indexed by strokes over par, starting at par. With the default six entries, par to four over
    /// are playable, and five or more over falls through to the under-par branch and yields
    /// default(Sound).
    /// </summary>
    public Sound[] strokeSoundEffects = { Sound.par, Sound.boogey, Sound.doubleBoogey, Sound.tripleBoogey, Sound.quadrupleBoogey, Sound.bigTen };
    /// <summary>
    /// Indexed by strokes under par minus one: one under is birdie, two under eagle, three under
    /// albatross.
    /// </summary>
    public Sound[] negStrokeSoundEffects = { Sound.birdie, Sound.eagle, Sound.albatross };
    private string[] negStrokes = { "Birdie", "Eagle", "Albatross" };

    private float heightRatio;                      // Height ratio based off Panel.
    private float widthRatio;                       // Width ratio based off Panel.

    /// <summary>
    /// Keeps the result sound from playing more than once.
    /// </summary>
    private bool m_doneIt = false;

    private GameObject onePlayerPanel;
    private GameObject twoPlayerPanel;
    private GameObject threePlayerPanel;
    private GameObject fourPlayerPanel;

    private GameObject scoreCardMenuButton;
    private GameObject scoreCardNextButton;
    private GameObject scoreCardReplayButton;

    /// <summary>
    /// Raised by onEnterState and consumed by the next Update, which schedules the card;
    /// didShowScoreCard then stays true and turns on console navigation.
    /// </summary>
    private bool showScoreCard = false;
    private bool didShowScoreCard = false;
    private float showScoreCardTime = 1.0f;
    /// <summary>
    /// 0 selects the menu button and 1 the replay or next button; Start leaves it at -1 until
    /// ShowScoreCardMenu sets it to 1.
    /// </summary>
    private int selectedIndex = 0;
    private float enableInputTimer = 0.0f;
    private float enableInputTime = 0.25f;
    /// <summary>
    /// Starts false, so console input waits enableInputTime after the card is triggered, and again
    /// after each direction press.
    /// </summary>
    private bool enableInput = false;

    /// <summary>
    /// Panels and buttons are looked up by exact name and hidden. If one is missing, Find returns
    /// null and the SetActive call on it throws, so scene object names must match these strings.
    /// </summary>
    void Start()
    {
        // The sound, stroke-type and achievement methods all read m_gameScript, so a Game-tagged
        // object carrying a GameScript must exist before GameOver.
        GameObject g = GameObject.FindWithTag("Game");
		if(g)
		{
            m_gameScript = g.GetComponent<GameScript>();
		}

        heightRatio = Screen.height / DEFAULT_SCREEN_HEIGHT;
        widthRatio = Screen.width / DEFAULT_SCREEN_WIDTH;

        onePlayerPanel = GameObject.Find("OnePlayerPanel");
        twoPlayerPanel = GameObject.Find("TwoPlayerPanel");
        threePlayerPanel = GameObject.Find("ThreePlayerPanel");
        fourPlayerPanel = GameObject.Find("FourPlayerPanel");

        onePlayerPanel.SetActive(false);
        twoPlayerPanel.SetActive(false);
        threePlayerPanel.SetActive(false);
        fourPlayerPanel.SetActive(false);

        scoreCardMenuButton = GameObject.Find("ScoreCardMenuButton");
        scoreCardNextButton = GameObject.Find("ScoreCardNextButton");
        scoreCardReplayButton = GameObject.Find("ScoreCardReplayButton");

        scoreCardMenuButton.SetActive(false);
        scoreCardNextButton.SetActive(false);
        scoreCardReplayButton.SetActive(false);

        selectedIndex = -1;

        didShowScoreCard = false;
    }

    /// <summary>
    /// Only subscribes; base.OnEnable is called later, from onEnterState, once GameOver is seen.
    /// </summary>
    override public void OnEnable()
    {
        GameManager.onEnterState += onEnterState;
    }

    /// <summary>
    /// Unsubscribes so a disabled or destroyed score state stops receiving state changes.
    /// </summary>
    public void OnDisable()
    {
        GameManager.onEnterState -= onEnterState;
    }

    /// <summary>
    /// Reacts only to the first GameOver. The sound plays at once, while the card itself is built
    /// later from Update.
    /// </summary>
    public void onEnterState(MiniGolfMundoState state)
    {
        if (state == MiniGolfMundoState.GameOver && m_on == false)
        {
            if (m_doneIt == false)
            {
                SoundEffect.Play(this.getSoundEffect());
                m_doneIt = true;
            }

            showScoreCard = true;

            SetEndGameAchievements();

            m_on = true;
            base.OnEnable();
        }
    }

    /// <summary>
    /// Sets nothing unless the achievement service is ready. Course and player-count achievements
    /// need the last hole; the player-count one also needs multiplayer and the last player. The
    /// one-stroke achievements key on the current GameScript stroke count.
    /// </summary>
    private void SetEndGameAchievements()
    {
        if (AGSClient.IsServiceReady())
        {
            bool currentLevelIsLastLevelOfCurrentCourse = MiniGolfMundo.GetSelectedHole() == MiniGolfMundo.NUMBER_OF_LEVELS_PER_COURSE;
            int currentCourse = MiniGolfMundo.GetSelectedCourse();
            int currentHole = MiniGolfMundo.GetSelectedHole();

            if (currentLevelIsLastLevelOfCurrentCourse)
            {
                string achievementName = string.Empty;

                // Courses 1 to 4 map to names; any other course number leaves the name empty, so
                // nothing is set.
                switch (currentCourse)
                {
                    case 1:
                        achievementName = "WoodlandFalls";
                        break;
                    case 2:
                        achievementName = "Journeyman";
                        break;
                    case 3:
                        achievementName = "SpringWaters";
                        break;
                    case 4:
                        achievementName = "Meadowland";
                        break;
                    default:
                        achievementName = string.Empty;
                        break;
                }

                if (achievementName != string.Empty)
                {
                    Achievements.SetAchievement(achievementName, 1.0f);
                }

                // Set each player achievement
                if (MiniGolfMundo.currentMode != MiniGolfMundoMode.OnePlayer && MiniGolfMundo.IsLastPlayer())
                {
                    achievementName = string.Empty;

                    switch (MiniGolfMundo.currentMode)
                    {
                        case MiniGolfMundoMode.TwoPlayers:
                            achievementName = "TwoPlayers";
                            break;
                        case MiniGolfMundoMode.ThreePlayers:
                            achievementName = "ThreePlayers";
                            break;
                        case MiniGolfMundoMode.FourPlayers:
                            achievementName = "FourPlayers";
                            break;
                        default:
                            achievementName = string.Empty;
                            break;
                    }

                    if (achievementName != string.Empty)
                    {
                        Achievements.SetAchievement(achievementName, 1.0f);
                    }
                }
            }

            // One stroke on the hole just finished always gives Lucky. The course and hole pairs
            // below are all distinct, so at most one of them adds a further achievement.
            if (m_gameScript.getNomStrokes() == 1)
            {
                Achievements.SetAchievement("Lucky", 1.0f);

                if (currentCourse == 3 && currentHole == 4)
                {
                    Achievements.SetAchievement("Bounce", 1.0f);
                }

                if (currentCourse == 1 && currentHole == 18)
                {
                    Achievements.SetAchievement("Windmill", 1.0f);
                }

                if (currentCourse == 2 && currentHole == 18)
                {
                    Achievements.SetAchievement("Castle", 1.0f);
                }

                if (currentCourse == 3 && currentHole == 18)
                {
                    Achievements.SetAchievement("Croc", 1.0f);
                }

                if (currentCourse == 4 && currentHole == 18)
                {
                    Achievements.SetAchievement("FinalHole", 1.0f);
                }
            }
        }
    }

    override public void onDone(float dir, int id){}				//called by base class onDone, used to specify events after a gui element is shown
    
    /// <summary>
    /// Swaps the skin on each GUI pass while in GameOver and draws nothing itself.
    /// </summary>
    public void OnGUI()
    {
        if (MiniGolfMundo.IsCurrentState(MiniGolfMundoState.GameOver))
        {
            GUI.skin = scoreSkin;
        }
    }

    /// <summary>
    /// Checks run in order: hole in one, then failed putt, then over-par index, then under-par.
    /// Example: par 4 in 2 strokes gives index -2, which the under-par branch turns into 1, eagle.
    /// When no branch matches, such as five over par with the default arrays, default(Sound) is
    /// returned.
    /// </summary>
    public Sound getSoundEffect()
    {
        int nomStrokes = m_gameScript.getNomStrokes();
        int par = m_gameScript.getPar();
        int index = nomStrokes - par;

        Sound sound = default(Sound);

        if (nomStrokes == 1)
        {
            sound = Sound.holeInOne;
        }
        else if (m_gameScript.m_failedToGetInHole)
        {
            // A failed putt always uses the last entry, bigTen (unable to putt) in the default array.
            sound = this.strokeSoundEffects[this.strokeSoundEffects.Length - 1];
        }
        else if (index > -1 && index < this.strokeSoundEffects.Length - 1)
        {
            // For example, par 3 with 5 strokes gives index 2, which is doubleBoogey. The last
            // entry is kept for a failed putt.
            sound = this.strokeSoundEffects[index];
        }
        else
        {
            // Maps -1, -2 and -3 to 0, 1 and 2; a positive index becomes negative and fails the
            // range check.
            index = (index * -1) - 1;
            if (index > -1 && index < this.negStrokeSoundEffects.Length)
            {
                sound = this.negStrokeSoundEffects[index];
            }
        }

        return sound;
    }

    /// <summary>
    /// Returns the name of a child under ScoreTypes. It returns empty for an unplayed hole (-1) or
    /// a failed putt, and here the failed check precedes the hole-in-one check. Par comes from the
    /// GameScript. Example: par 3 in 7 strokes gives index 4, QuadrupleBogey; 8 strokes gives 5,
    /// which maps to -6 and returns empty.
    /// </summary>
    public string getStrokeType(int nomStrokes)
    {
        string stroketype = string.Empty;
        int par = m_gameScript.getPar();
        int index = nomStrokes - par;

        if (nomStrokes == -1)
        {
            return string.Empty;
        }

        if (m_gameScript.m_failedToGetInHole)
        {
            return string.Empty;
        }

        if (nomStrokes == 1)
        {
            stroketype = holeInOneSTR;
        }
        else if (index > -1 && index < strokeStrings.Length)
        {
            stroketype = strokeStrings[index];
        }
        else
        {
            index = (index * -1) - 1;
            if (index > -1 && index < this.negStrokes.Length)
            {
                stroketype = negStrokes[index];
            }
        }

        return stroketype;
    }

    /// <summary>
    /// Runs through Invoke from Update, showScoreCardTime seconds after GameOver. Each mode
    /// activates its own panel and fills one block per player, using prefixes that must match the
    /// child object names in that panel. An unknown mode fills nothing.
    /// </summary>
    private void SetScoreCard()
    {
        switch (MiniGolfMundo.currentMode)
        {
            case MiniGolfMundoMode.OnePlayer:
                SetScoreCardPanelParInfo(onePlayerPanel);
                SetScoreCardPanelPerPlayer(onePlayerPanel, MiniGolfMundoPlayer.PlayerOne, "OnePlayer");
                break;
            case MiniGolfMundoMode.TwoPlayers:
                SetScoreCardPanelParInfo(twoPlayerPanel);
                SetScoreCardPanelPerPlayer(twoPlayerPanel, MiniGolfMundoPlayer.PlayerOne, "OnePlayer");
                SetScoreCardPanelPerPlayer(twoPlayerPanel, MiniGolfMundoPlayer.PlayerTwo, "TwoPlayer");
                break;
            case MiniGolfMundoMode.ThreePlayers:
                SetScoreCardPanelParInfo(threePlayerPanel);
                SetScoreCardPanelPerPlayer(threePlayerPanel, MiniGolfMundoPlayer.PlayerOne, "OnePlayer");
                SetScoreCardPanelPerPlayer(threePlayerPanel, MiniGolfMundoPlayer.PlayerTwo, "TwoPlayer");
                SetScoreCardPanelPerPlayer(threePlayerPanel, MiniGolfMundoPlayer.PlayerThree, "ThreePlayer");
                break;
            case MiniGolfMundoMode.FourPlayers:
                SetScoreCardPanelParInfo(fourPlayerPanel);
                SetScoreCardPanelPerPlayer(fourPlayerPanel, MiniGolfMundoPlayer.PlayerOne, "OnePlayer");
                SetScoreCardPanelPerPlayer(fourPlayerPanel, MiniGolfMundoPlayer.PlayerTwo, "TwoPlayer");
                SetScoreCardPanelPerPlayer(fourPlayerPanel, MiniGolfMundoPlayer.PlayerThree, "ThreePlayer");
                SetScoreCardPanelPerPlayer(fourPlayerPanel, MiniGolfMundoPlayer.PlayerFour, "FourPlayer");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Expects GetCoursePars to hold at least NUMBER_OF_LEVELS_PER_COURSE entries, and the panel to
    /// have ParNumbers/Par1 through ParN. Label i shows coursePars[i - 1], with -1 shown as a dash.
    /// </summary>
    private void SetScoreCardPanelParInfo(GameObject panel)
    {
        panel.SetActive(true);
        int[] coursePars = MiniGolfMundo.GetCoursePars();
        GameObject parNumbers = panel.transform.Find("ParNumbers").gameObject;

        for (int i = 1; i <= MiniGolfMundo.NUMBER_OF_LEVELS_PER_COURSE; ++i)
        {
            GameObject parNumber = parNumbers.transform.Find("Par" + i).gameObject;
            UILabel parNumberLabel = parNumber.GetComponent<UILabel>();

            if (coursePars[i - 1] == -1)
            {
                parNumberLabel.text = "-";
            }
            else
            {
                parNumberLabel.text = coursePars[i - 1].ToString();
            }
        }
    }

    /// <summary>
    /// Fills one player's block: total par, total strokes, strokes per hole, the score-type badge
    /// for the selected hole, and coin and avatar animations. It runs once per player on each card,
    /// so the Perfect check can fire for any player shown.
    /// </summary>
    private void SetScoreCardPanelPerPlayer(GameObject panel, MiniGolfMundoPlayer player, string playerPrefix)
    {
        int[] scoresOfPlayer = MiniGolfMundo.GetStrokesOfPlayer(player);
        int totalScoreOfPlayer = MiniGolfMundo.GetNumberStrokesOfPlayer(player, 0);
        int[] coursePars = MiniGolfMundo.GetCoursePars();

        bool isLastHoleOfCourse = MiniGolfMundo.GetSelectedHole() == MiniGolfMundo.NUMBER_OF_LEVELS_PER_COURSE;

        int totalPar = 0;

        // Total par covers only holes this player has a score for. Example: pars 2, 3, 4 with
        // scores 3, 2, -1 give totalPar 5.
        for(int i = 0; i < MiniGolfMundo.NUMBER_OF_LEVELS_PER_COURSE; ++i)
        {
            if (scoresOfPlayer[i] != -1)
            {
                totalPar += coursePars[i];
            }
        }

        // Set total par and total score
        UILabel totalParLabel = panel.transform.Find(playerPrefix + "/TotalPar").GetComponent<UILabel>();
        totalParLabel.text = totalPar.ToString();

        UILabel totalScoreLabel = panel.transform.Find(playerPrefix + "/TotalScore").GetComponent<UILabel>();
        // A total of -1 is shown as 0.
        totalScoreLabel.text = (totalScoreOfPlayer == -1 ? "0" : totalScoreOfPlayer.ToString());
        
        // Set strokes per hole
        GameObject strokeNumbers = panel.transform.Find(playerPrefix + "/StrokeNumbers").gameObject;

        for (int i = 1; i <= MiniGolfMundo.NUMBER_OF_LEVELS_PER_COURSE; ++i)
        {
            GameObject strokeNumber = strokeNumbers.transform.Find("Stroke" + i).gameObject;
            UILabel strokeNumberLabel = strokeNumber.GetComponent<UILabel>();

            if (scoresOfPlayer[i - 1] == -1)
            {
                strokeNumberLabel.text = "-";
            }
            else
            {
                strokeNumberLabel.text = scoresOfPlayer[i - 1].ToString();
            }
        }

        // Set score type
        Transform scoreTypes = panel.transform.Find(playerPrefix + "/ScoreTypes");
        // The badge uses the selected hole's score, but getStrokeType compares it with the
        // GameScript's par.
        string scoreType = getStrokeType(scoresOfPlayer[MiniGolfMundo.GetSelectedHole() - 1]);

        // Every child whose name differs from the stroke type is hidden, so at most the matching
        // badge stays visible; an empty type hides every child with a non-empty name.
        for (int i = 0; i < scoreTypes.childCount; ++i)
        {
            GameObject scoreTypeGO = scoreTypes.GetChild(i).gameObject;

            if(scoreTypeGO.name != scoreType)
            {
                scoreTypeGO.SetActive(false);
            }
        }

        // Animate the coin and player
        if (MiniGolfMundo.currentMode != MiniGolfMundoMode.OnePlayer &&
            !(isLastHoleOfCourse && MiniGolfMundo.IsLastPlayer()) &&
            MiniGolfMundo.currentPlayer == player)
        {
            panel.transform.Find(playerPrefix + "/Player").GetComponent<ScaleBackAndForth>().Run();
        }

        // The coin shows only for winners at course end after the last player and is hidden in
        // every other multiplayer case. In one-player mode the coin is left as the panel has it.
        if (MiniGolfMundo.currentMode != MiniGolfMundoMode.OnePlayer)
        {
            if (isLastHoleOfCourse &&
                MiniGolfMundo.IsLastPlayer())
            {
                if (MiniGolfMundo.IsWinner(player))
                {
                    panel.transform.Find(playerPrefix + "/Coin").GetComponent<ScaleBackAndForth>().Run();
                    panel.transform.Find(playerPrefix + "/Player").GetComponent<ScaleBackAndForth>().Run();
                }
                else
                {
                    panel.transform.Find(playerPrefix + "/Coin").gameObject.SetActive(false);
                }
            }
            else
            {
                panel.transform.Find(playerPrefix + "/Coin").gameObject.SetActive(false);
            }
        }

        // Perfect needs the last hole of course 1 and a total stroke count equal to
        // NUMBER_OF_LEVELS_PER_COURSE.
        if (isLastHoleOfCourse && MiniGolfMundo.GetSelectedCourse() == 1 && totalScoreOfPlayer == MiniGolfMundo.NUMBER_OF_LEVELS_PER_COURSE)
        {
            Achievements.SetAchievement("Perfect", 1.0f);
        }
    }

    /// <summary>
    /// Invoked together with SetScoreCard after the same delay. Shows menu plus replay when the
    /// course is over for the last player, otherwise menu plus next. It preselects index 1, so the
    /// replay or next button starts highlighted on consoles.
    /// </summary>
    private void ShowScoreCardMenu()
    {
        bool currentLevelIsLastLevelOfCurrentCourse = MiniGolfMundo.GetSelectedHole() == MiniGolfMundo.NUMBER_OF_LEVELS_PER_COURSE;

        selectedIndex = 1;

        if (currentLevelIsLastLevelOfCurrentCourse && MiniGolfMundo.IsLastPlayer())
        {
            scoreCardMenuButton.SetActive(true);
            scoreCardReplayButton.SetActive(true);

            if(MiniGolfMundo.instance.IsConsoleGame())
            {
                scoreCardReplayButton.transform.Find("Background").GetComponent<UISprite>().spriteName = "replay 1Selected";                
            }
        }
        else
        {
            scoreCardMenuButton.SetActive(true);
            scoreCardNextButton.SetActive(true);

            if (MiniGolfMundo.instance.IsConsoleGame())
            {
                scoreCardNextButton.transform.Find("Background").GetComponent<UISprite>().spriteName = "nextSelected";
            }
        }
    }

    /// <summary>
    /// The flag is cleared on the same frame it is seen, so the two Invoke calls are scheduled
    /// once. Console navigation runs even before the delayed buttons appear, and ShowScoreCardMenu
    /// then resets selectedIndex to 1.
    /// </summary>
    void Update()
    {
        if (showScoreCard)
        {
            Invoke("SetScoreCard", showScoreCardTime);
            Invoke("ShowScoreCardMenu", showScoreCardTime);

            didShowScoreCard = true;
            showScoreCard = false;
        }

        if(didShowScoreCard && MiniGolfMundo.instance.IsConsoleGame())
        {
            bool currentLevelIsLastLevelOfCurrentCourse = MiniGolfMundo.GetSelectedHole() == MiniGolfMundo.NUMBER_OF_LEVELS_PER_COURSE;
            bool didSelectButton = false;

            if (enableInput)
            {
                // With two buttons, either direction toggles selectedIndex between 0 and 1. Right
                // maps 1 to 0, and 0 to 1 through the -1 wrap; left maps 0 to 1, and 1 to 0
                // through the 2 wrap.
                if (Input.GetAxisRaw("Horizontal") > 0f)
                {
                    selectedIndex = (selectedIndex - 1 == -1 ) ? 1 : selectedIndex - 1;
                    enableInput = false;
                    didSelectButton = true;
                }
                else if (Input.GetAxisRaw("Horizontal") < 0f)
                {
                    selectedIndex = (selectedIndex + 1 == 2 ) ? 0 : selectedIndex + 1;
                    enableInput = false;
                    didSelectButton = true;
                }

                // Index 0 highlights the menu sprite and index 1 the replay or next sprite,
                // matching whichever pair ShowScoreCardMenu showed.
                if (didSelectButton)
                {
                    if (currentLevelIsLastLevelOfCurrentCourse && MiniGolfMundo.IsLastPlayer())
                    {
                        scoreCardMenuButton.transform.Find("Background").GetComponent<UISprite>().spriteName = "menu" + ((selectedIndex == 0) ? "Selected" : string.Empty);
                        scoreCardReplayButton.transform.Find("Background").GetComponent<UISprite>().spriteName = "replay 1" + ((selectedIndex == 0) ? string.Empty : "Selected");
                    }
                    else
                    {
                        scoreCardMenuButton.transform.Find("Background").GetComponent<UISprite>().spriteName = "menu" + ((selectedIndex == 0) ? "Selected" : string.Empty);
                        scoreCardNextButton.transform.Find("Background").GetComponent<UISprite>().spriteName = "next" + ((selectedIndex == 0) ? string.Empty : "Selected");
                    }
                }

                // Select is read in the same frame as a direction press, before the cooldown takes
                // effect.
                if(Input.GetButtonDown("Select"))
                {
                    switch (selectedIndex)
                    {
                        case 0:
                            MiniGolfMundo.GoBackToMainMenu(true);
                            break;
                        case 1:
                            // Index 1 means replay when the course is over for the last player,
                            // otherwise next.
                            if (currentLevelIsLastLevelOfCurrentCourse && MiniGolfMundo.IsLastPlayer())
                            {
                                MiniGolfMundo.ResetCourse();
                            }
                            else
                            {
                                // If player isn't last, then the next level is the same level
                                if(MiniGolfMundo.SetNextPlayer())
                                {
                                    // Otherwise if the next playre is the first player, go to the next course of load main menu if current course was last course
                                    if (MiniGolfMundo.GetSelectedHole() < MiniGolfMundo.NUMBER_OF_LEVELS_PER_COURSE)
                                    {
                                        // The hole number grows by one only while it is below
                                        // NUMBER_OF_LEVELS_PER_COURSE.
                                        MiniGolfMundo.SetSelectedHole(MiniGolfMundo.GetSelectedHole() + 1);
                                        MiniGolfMundo.SetCurrentState(MiniGolfMundoState.BeforeGame);
                                    }
                                    else
                                    {
                                        MiniGolfMundo.SetCurrentState(MiniGolfMundoState.MainMenu);
                                    }
                                }
                                else
                                {
                                    MiniGolfMundo.SetCurrentState(MiniGolfMundoState.BeforeGame);
                                }

                                // Every next path reloads golfScene, including the one that sets
                                // the MainMenu state.
                                TransitionManager.Instance.LoadScene(MiniGolfMundo.golfScene, true);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                // Cooldown: once accumulated frame time reaches enableInputTime (0.25 s), input is
                // re-enabled and the timer restarts at zero. Holding a direction therefore repeats
                // about four times a second.
                enableInputTimer += Time.deltaTime;

                if (enableInputTimer >= enableInputTime)
                {
                    enableInput = true;
                    enableInputTimer = 0.0f;
                }
            }
        }
    }
}
