using UnityEngine;

/// <summary>
/// Once Run is called, the object's scale pulses around its size at that moment.
/// </summary>
public class ScaleBackAndForth : MonoBehaviour
{
	public float amount = 0.2f;
	public float pulsesPerSecond = 1.0f;

	private bool m_running;
	private float m_time;
	private Vector3 m_scale;

	public void Run()
	{
		m_running = true;
		m_time = 0.0f;
		m_scale = transform.localScale;
	}

	void Update()
	{
		if (m_running) {
			m_time += Time.deltaTime;
			transform.localScale = m_scale * (1 + amount * Mathf.Sin(m_time * pulsesPerSecond * 2 * Mathf.PI));
		}
	}
}
