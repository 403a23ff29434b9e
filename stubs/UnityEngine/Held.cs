// Stand-in for the Unity engine's rendering, GUI, animation and audio components. Nothing is drawn or
// heard: each only holds the values that the scripts give it. A sound that starts prints a line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAlignment { Left, Center }

	public class Texture : Object { }
	public sealed class Texture2D : Texture { }
	public sealed class Material : Object { }
	public sealed class AudioClip : Object { }

	/// <summary>A screen-space picture: its place is transform.position in viewport units plus pixelInset.</summary>
	public sealed class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;

		/// <summary>The rectangle on the screen, in pixels.</summary>
		public Rect screenRect {
			get {
				Vector3 p = transform.position, s = transform.localScale;
				return new Rect(p.x * Screen.width - s.x * Screen.width / 2 + pixelInset.x, p.y * Screen.height - s.y * Screen.height / 2 + pixelInset.y,
					s.x * Screen.width + pixelInset.width, s.y * Screen.height + pixelInset.height);
			}
		}

		public bool HitTest(Vector3 screenPosition) { return screenRect.Contains(screenPosition); }
	}

	public sealed class GUIText : Behaviour
	{
		public Color color = Color.white;
		public int fontSize;
		public Vector2 pixelOffset;
	}

	public class Renderer : Component
	{
		public int sortingOrder;

		/// <summary>The box of the DynamicText on the object, where there is one.</summary>
		public Bounds bounds {
			get {
				DynamicText text = GetComponent<DynamicText>();
				return text ? text.bounds : new Bounds(transform.position, Vector3.zero);
			}
		}
	}

	public sealed class MeshRenderer : Renderer { }

	public sealed class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public sealed class TextMesh : Component { }

	public sealed class GUIStyle
	{
		public int fontSize;
	}

	public sealed class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle box = new GUIStyle();
	}

	public static class GUI
	{
		/// <summary>What was boxed in the last OnGUI pass.</summary>
		public static readonly List<KeyValuePair<Rect, string>> boxes = new List<KeyValuePair<Rect, string>>();

		public static void Box(Rect position, string text, GUIStyle style) { boxes.Add(new KeyValuePair<Rect, string>(position, text)); }
	}

	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
	}

	public sealed class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	/// <summary>Plays one looping clip of the given length, sending its events as the clip time passes them.</summary>
	public sealed class Animator : Behaviour
	{
		public float speed = 1;
		public float length = 1;
		public List<AnimationEvent> events = new List<AnimationEvent>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		float clipTime;

		public void SetBool(string name, bool value) { bools[name] = value; }

		public bool GetBool(string name)
		{
			bool value;
			return bools.TryGetValue(name, out value) && value;
		}

		internal void Advance()
		{
			float from = clipTime;
			clipTime += Time.deltaTime * speed;
			foreach (AnimationEvent e in events.ToArray())
				if (from < e.time && e.time <= clipTime)
					gameObject.SendMessage(e.functionName);
			if (clipTime >= length)
				clipTime -= length;
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		public float volume = 1;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("sound: " + (clip ? clip.name : "(no clip)"));
		}

		public void Stop() { isPlaying = false; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			if (clip)
				Console.WriteLine("sound: " + clip.name);
		}
	}
}
