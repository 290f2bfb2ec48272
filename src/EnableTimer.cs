/*
 * Repeatedly hides this object and makes its collider inactive, then restores it. After an initial
 * waitTime, it stays on for disableTime, goes off, stays off for enableTime, then comes back on.
 * The timers only advance while the game is not paused. On a GolfFlag-tagged object, Start also
 * adds a second EnableTimer to the object named flag and copies these timings to it.
 */
using UnityEngine;

public class EnableTimer : MonoBehaviour
{
	public float enableTime = 1.0f;
	public float disableTime = 2.0f;
	public float waitTime;
	public bool changeTrigger = true;
	private float waitTimer = 0.0f;
	private float enableTimer = 0.0f;
	private float disableTimer = 0.0f;
	private bool enableStatus = true;
	private GameObject flag;

	void Start ()
	{
		if (gameObject.tag == "GolfFlag") {
			flag = GameObject.Find ("flag");
			flag.AddComponent (typeof(EnableTimer));
			EnableTimer flagScript = flag.GetComponent<EnableTimer> ();
			flagScript.SetValues (waitTime, enableTime, disableTime);
		}
	}

	// Update is called once per frame
	void Update ()
	{

		if (!MiniGolfMundo.IsPaused ()) {
			if (waitTimer < waitTime) {
				waitTimer += Time.deltaTime;
				return;
			}
		
			if (disableTimer < disableTime) {
				disableTimer += Time.deltaTime;
			} else {
	
				// EnableObject(false) resets enableTimer, so the off phase counts from zero.
				// EnableObject(true) resets disableTimer, which restarts the on phase.
				if (enableStatus) {
					EnableObject (false);
				}
		
				if (enableTimer < enableTime) {
					enableTimer += Time.deltaTime;
				} else if (! enableStatus) {
					EnableObject (true);
				}
			}

		}
	}

	private void EnableObject (bool enable)
	{
		if (gameObject.renderer) {
			gameObject.renderer.enabled = enable;
		}
		if (gameObject.collider) {
			gameObject.collider.enabled = enable;
			// With changeTrigger set, the collider's trigger flag is always the inverse of its
			// enabled state.
			if (changeTrigger) {
				gameObject.collider.isTrigger = !enable;
			}
		}
		enableStatus = enable;
		if (enableStatus) {
			disableTimer = 0.0f;
		} else {
			enableTimer = 0.0f;
		}
	}

	public void SetValues (float _waitTime, float _enableTime, float _disableTime)
	{
		waitTime = _waitTime;
		enableTime = _enableTime;
		disableTime = _disableTime;
	}
}
