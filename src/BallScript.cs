using UnityEngine;

/// <summary>
/// The ball, tagged "Player". In AimBall a press on the ball (holding Select on console) charges
/// the shot and the release hits it where the main camera looks; a hit ball at rest gives AimBall
/// again, and a ball in the "Hole" trigger gives LevelHit.
/// </summary>
public class BallScript : MonoBehaviour
{
	public float powerPerSecond = 10.0f;
	public float maxPower = 20.0f;
	private float m_power;

	public Vector3 getPos()
	{
		return transform.position;
	}

	void OnMouseDown()
	{
		if (MiniGolfMundo.IsCurrentState(MiniGolfMundoState.AimBall) && !MiniGolfMundo.IsPaused()) {
			MiniGolfMundo.isChargingBall = true;
			m_power = 0.0f;
		}
	}

	void OnMouseUp()
	{
		if (MiniGolfMundo.isChargingBall) {
			Hit();
		}
	}

	void Update()
	{
		if (MiniGolfMundo.instance.IsConsoleGame()) {
			if (Input.GetButtonDown("Select")) {
				OnMouseDown();
			} else if (!Input.GetButton("Select")) {
				OnMouseUp();
			}
		}

		if (MiniGolfMundo.isChargingBall) {
			// The longer the press, the harder the hit, up to maxPower.
			m_power = Mathf.Min(m_power + Time.deltaTime * powerPerSecond, maxPower);
		} else if (MiniGolfMundo.IsCurrentState(MiniGolfMundoState.BallHit) && gameObject.rigidbody.velocity == Vector3.zero) {
			GameManager.enterState(MiniGolfMundoState.AimBall);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Hole") {
			GameManager.enterState(MiniGolfMundoState.LevelHit);
		}
	}

	private void Hit()
	{
		MiniGolfMundo.isChargingBall = false;
		// Along the ground only: the camera's tilt is dropped.
		Vector3 direction = Camera.main.transform.forward;
		direction.y = 0.0f;
		gameObject.rigidbody.AddForce(direction.normalized * m_power);
		GameManager.enterState(MiniGolfMundoState.BallHit);
	}
}
