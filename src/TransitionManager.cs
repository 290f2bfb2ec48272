using UnityEngine;

/// <summary>
/// Loads scenes for every menu and action. One instance, made on first use, outlives scene loads.
/// </summary>
public class TransitionManager : MonoBehaviour
{
	private static TransitionManager m_instance;

	public static TransitionManager Instance
	{
		get {
			// A destroyed instance tests false, so a new one is made in its place.
			if (!m_instance) {
				GameObject go = new GameObject("TransitionManager");
				DontDestroyOnLoad(go);
				m_instance = go.AddComponent(typeof(TransitionManager)) as TransitionManager;
			}
			return m_instance;
		}
	}

	/// <summary>
	/// No fade is drawn here: fade only asks for one.
	/// </summary>
	public void LoadScene(string scene, bool fade)
	{
		Application.LoadLevel(scene);
	}
}
