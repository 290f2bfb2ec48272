using UnityEngine;

public class MenuStartup : MonoBehaviour {
	
	public GameObject practiceGO;
	public GameObject mainGO;
	
	// Use this for initialization
	void Start () {
		// Restores normal time so a scale left by an earlier scene cannot freeze this menu.
		Time.timeScale = 1f;
	}
	
}
