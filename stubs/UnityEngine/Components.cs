// Stand-in for the Unity engine (not rebuilt): the built-in components and assets that the game
// names. Nothing is drawn and no physics is simulated: the host sets a Rigidbody's velocity, clicks
// a GUI button by its texture, and the audio device only logs each clip that it starts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
	}

	public class Renderer : Behaviour
	{
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;

		public void AddForce(Vector3 force)
		{
			velocity = velocity + force;
		}
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string clipName]
		{
			get {
				if (!states.ContainsKey(clipName)) {
					states[clipName] = new AnimationState();
				}
				return states[clipName];
			}
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The first enabled camera tagged "MainCamera".
		/// </summary>
		public static Camera main
		{
			get { return Engine.objects.Where(g => g.tag == "MainCamera").SelectMany(g => g.GetComponents<Camera>()).FirstOrDefault(c => c.live); }
		}

		public static Camera mainCamera
		{
			get { return main; }
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public void Play()
		{
			if (clip) {
				Debug.Log("AudioSource: " + (loop ? "loop " : "play ") + clip.name);
			}
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			if (oneShot) {
				Debug.Log("AudioSource: play " + oneShot.name);
			}
		}
	}

	public class Font : Object
	{
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class GUIStyle
	{
	}

	public class GUISkin : Object
	{
		public Font font;
	}

	public class GUIText : Behaviour
	{
	}

	public static class GUI
	{
		public static GUISkin skin;
		internal static Texture clicked;

		/// <summary>
		/// True once, in the OnGUI after the host clicked this texture.
		/// </summary>
		public static bool Button(Rect position, Texture image)
		{
			if (clicked is null || !ReferenceEquals(clicked, image)) {
				return false;
			}
			clicked = null;
			return true;
		}

		public static void Click(Texture image)
		{
			clicked = image;
		}
	}
}
