using UnityEngine;

/// <summary>
/// Spins the object around its local X axis at speed degrees per second.
/// </summary>
public class FishRouletteScript : MonoBehaviour {
	public float speed = 300;

	// Update is called once per frame
	void Update () {
		transform.Rotate(Vector3.right * Time.deltaTime * speed);
	}
}
