// Stand-in for the Unity engine's input, screen, clock, camera and application services: touches and
// axes come from the host (Host.Frame, Host.Axes); the clock moves a fixed step a frame; the camera is
// orthographic and looks along +z.
using System;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static int touchCount { get { return Host.touches.Length; } }
		public static Touch[] touches { get { return (Touch[])Host.touches.Clone(); } }
		public static Touch GetTouch(int index) { return Host.touches[index]; }

		public static float GetAxis(string axisName)
		{
			float value;
			return Host.Axes.TryGetValue(axisName, out value) ? value : 0;
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 768;
		public static float dpi { get { return 160; } }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get { return Host.frameCount * deltaTime; } }
		public static float realtimeSinceStartup { get { return time; } }
		public static int frameCount { get { return Host.frameCount; } }
	}

	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main {
			get {
				foreach (Camera c in Host.Live<Camera>())
					if (c.gameObject.tag == "MainCamera")
						return c;
				return null;
			}
		}

		/// <summary>Viewport (0..1, 0..1, distance in front of the camera) to world.</summary>
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (2 * v.x - 1) * orthographicSize * aspect, p.y + (2 * v.y - 1) * orthographicSize, p.z + v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 p = transform.position;
			return new Vector3(((w.x - p.x) / (orthographicSize * aspect) + 1) / 2 * Screen.width,
				((w.y - p.y) / orthographicSize + 1) / 2 * Screen.height, w.z - p.z);
		}

		public Ray ScreenPointToRay(Vector3 s)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, 0)), Vector3.forward);
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>The scene loads at the end of this frame.</summary>
		public static void LoadLevel(string name) { Host.pendingScene = name; }

		public static void OpenURL(string url) { Console.WriteLine("open: " + url); }

		public static void Quit()
		{
			Console.WriteLine("quit");
			Host.QuitRequested = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("log: " + message); }
	}

	public static class Resources
	{
		/// <summary>No art or audio ships: a blank placeholder asset named by its path.</summary>
		public static T Load<T>(string path) where T : Object, new() { return new T { name = path }; }

		/// <summary>The only assets that the scripts load by path alone are sounds.</summary>
		public static Object Load(string path) { return Load<AudioClip>(path); }
	}
}
