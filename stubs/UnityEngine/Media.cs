// Stand-in for the Unity engine (not Unity itself): data holders for rendering, sound, animation and GUI.
// Nothing is drawn or heard: each keeps what the code sets, for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }
	public class Coroutine : YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
		public float GetFloat(string propertyName) { float v; floats.TryGetValue(propertyName, out v); return v; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class Sprite : Object { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer
	{
		readonly Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public Vector3 GetPosition(int index) { return positions[index]; }
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Animator : Behaviour
	{
		// the state playing
		public string state { get; private set; }
		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { state = stateName; }
	}

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	// made by the host with a name and a length in seconds
	public class AudioClip : Object
	{
		public float length { get; private set; }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	// plays until its clip's length has passed or Stop
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		float startedAt;
		bool playing;

		public void Play() { playing = clip != null; startedAt = Time.time; }
		public void Stop() { playing = false; }
		public bool isPlaying { get { return playing && clip != null && Time.time - startedAt < clip.length; } }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public static Texture2D whiteTexture { get; } = new Texture2D();
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static void DrawTexture(Rect position, Texture image) { }
		public static string TextArea(Rect position, string text) { return text; }
	}
}
