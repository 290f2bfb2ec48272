/*
 * Tracks whether play is in progress: the AimBall, BallHit, WaterHit or LevelHit states.
 * onEnterState first records the new state in MiniGolfMundo. The m_on flag makes sure
 * base.OnEnable is called once on entering play, and disable(-1) once on leaving it.
 */
using UnityEngine;

public class PlayState : BaseMenuState {

	#region variables
	public string       holeSTR = "Hole: ";
		    
    private GameScript      m_gameScript;
		
	public GUISkin guiSkin0;

	bool m_on;

	public GUIStyle holeNomGS;
	public GUIStyle parGS;
	
	private string m_state;
    
    public bool displayCourseName;

    private PauseState m_pauseState;

    #endregion
    
    #region MonoBehaviour functions

    
	// Use this for initialization
	public void Start () {
        m_pauseState = (PauseState)FindObjectOfType(typeof(PauseState));
        
        GameObject game = GameObject.FindWithTag("Game"); 
        if (game) {
            m_gameScript = game.GetComponent<GameScript>();      
        }
	}
    #endregion
    
    #region enable functions
    /// <summary>
    /// Subscribes only and does not call the base OnEnable; that call is made from onEnterState
    /// when play begins.
    /// </summary>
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
        // Stores the state in MiniGolfMundo before checking it, because the checks below read it
        // back from MiniGolfMundo.
        MiniGolfMundo.SetCurrentState(state);
		if(MiniGolfMundo.IsCurrentState(MiniGolfMundoState.AimBall)   
		   || MiniGolfMundo.IsCurrentState(MiniGolfMundoState.BallHit) 
		   || MiniGolfMundo.IsCurrentState(MiniGolfMundoState.WaterHit)
		   || MiniGolfMundo.IsCurrentState(MiniGolfMundoState.LevelHit)
		   ) {
		
			// The m_on latch means moving between two play states, such as AimBall to BallHit,
			// does not call base.OnEnable again.
			if (m_on == false) {
                m_on = true;
                base.OnEnable();
			}
		} else {
			if (m_on == true) {
				disable(-1);
				m_on = false;
			}
		}
	}
    #endregion
    
}
