using UnityEngine;

/// <summary>
/// Loops one music track, from Resources "Music/" and the Music's name, on a single AudioSource.
/// </summary>
public static class MusicEffect
{
	private static AudioSource m_source;

	public static void Play(Music music)
	{
		if (!m_source) {
			m_source = SoundEffect.NewSource("MusicEffect");
			m_source.loop = true;
		}
		AudioClip clip = Resources.Load("Music/" + music) as AudioClip;
		// The track already playing goes on from where it is.
		if (m_source.clip != clip) {
			m_source.clip = clip;
			m_source.Play();
		}
	}
}
