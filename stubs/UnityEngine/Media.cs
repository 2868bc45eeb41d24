// Stand-in for the Unity engine: sound, animation, sprites, materials and lights. Nothing is played or drawn; one-shot sounds are printed.
namespace UnityEngine
{
	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class Texture2D : Object { }

	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1, volume = 1;
		public bool loop, playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { Debug.Log("PlayOneShot " + (clip == null ? "null" : clip.name)); }
	}

	public class Animation : Behaviour
	{
		string playing;

		/// <summary>
		/// Play accepts any name and returns true, unlike Unity, which returns false when no clip
		/// of that name exists.
		/// </summary>
		public bool Play(string animation) { playing = animation; return true; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public class Material : Object
	{
		public Color color = Color.white;

		public override string ToString() { return color.ToString(); }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}
}
