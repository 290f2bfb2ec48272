using UnityEngine;

/// <summary>
/// Plays each sound effect once, from Resources "Sounds/" and the Sound's name.
/// </summary>
public static class SoundEffect
{
	private static AudioSource m_source;

	public static void Play(Sound sound)
	{
		if (sound == Sound.none) return;
		if (!m_source) {
			m_source = NewSource("SoundEffect");
		}
		m_source.PlayOneShot(Resources.Load("Sounds/" + sound) as AudioClip);
	}

	/// <summary>
	/// An AudioSource on an object of its own that outlives scene loads.
	/// </summary>
	public static AudioSource NewSource(string name)
	{
		GameObject go = new GameObject(name);
		Object.DontDestroyOnLoad(go);
		return go.AddComponent(typeof(AudioSource)) as AudioSource;
	}
}
