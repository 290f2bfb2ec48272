/*
 * Orbits the main camera around the ball while the game is in its BeforeGame or GameOver state.
 * Each frame it rotates a fixed offset about the world up axis by a growing angle. Start takes
 * that offset and the starting angle from the current hole's info.
 */
using UnityEngine;
using System.Collections.Generic;

public class InitCamera : MonoBehaviour {
    private float         m_angle;
    public bool            m_on;
    public float         spinSpeed = 10;
    public Vector3 cameraOffset = new Vector3(2, 2, 2);
    private bool          m_cleared;
    public Dictionary<string, RendererEx> m_renderers  = new Dictionary<string, RendererEx>();
    public Dictionary<string, RendererEx> m_renderers2 = new Dictionary<string, RendererEx>();
    public float alphaColor                            = 0.3f;
	
	public void OnEnable() {		
		GameManager.onEnterState += onEnterState;	
	}
	public void OnDisable() {	
		GameManager.onEnterState -= onEnterState;	
	}	
	
	/// <summary>
	/// Reads the current state from MiniGolfMundo and ignores the passed state, so the result
	/// depends on MiniGolfMundo already holding the new state when this handler runs.
	/// </summary>
	public void onEnterState(MiniGolfMundoState state) {
        if (MiniGolfMundo.GetCurrentState() == MiniGolfMundoState.BeforeGame || MiniGolfMundo.GetCurrentState() == MiniGolfMundoState.GameOver) {
            m_on = true;
	    } else {
            m_on = false;
        }
        if (MiniGolfMundo.GetCurrentState() == MiniGolfMundoState.GameOver) {
            // On GameOver the orbit offset is reset to (2,2,2), replacing the hole-specific offset
            // set in Start.
            cameraOffset = new Vector3(2, 2, 2);
        }
	}
	
	public void Start ()
    {
		cameraOffset = MiniGolfMundo.holeInfo.initCameraOffset;
		m_angle      = MiniGolfMundo.holeInfo.initCameraAngle;
	}
	
	public void Update ()
    {
		if (m_on == true) {
            BallScript bs = MiniGolfMundo.ball.GetComponent<BallScript>();
            Camera     mc = Camera.mainCamera;
			if (bs != null && mc != null) {
				Vector3 origin = bs.getPos();
				// The offset is rotated m_angle degrees about world up: with offset (2,2,2) and
				// angle 90 the camera sits at ball + (2,2,-2).
				mc.transform.position = origin + (Quaternion.AngleAxis(m_angle, Vector3.up) * cameraOffset);
				mc.transform.LookAt(origin);
            }
			
			m_angle += (Time.deltaTime * spinSpeed);
			// Keeps the angle within (0, 360] by subtracting one full turn.
			if (m_angle > 360) {
				m_angle -= 360;
            }
        }
    }
}
