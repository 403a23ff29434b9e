// Stand-in for the Unity engine's player loop. It keeps the objects, sends their messages by name
// (Awake, OnEnable, Start, Update, OnGUI, OnDisable, OnLevelWasLoaded, OnMouseDown, OnTriggerEnter),
// runs coroutines on a fixed time step, loads scenes through the builders that the host registers
// and takes the touches that the host gives each frame. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>What each scene holds: the host registers one builder a scene name.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		/// <summary>Mouse axes for Input.GetAxis, set by the host.</summary>
		public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
		/// <summary>Set by Application.Quit: the host's loop ends.</summary>
		public static bool QuitRequested;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static Touch[] touches = new Touch[0];
		internal static int frameCount;
		internal static string pendingScene;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int wakeFrame;
			public float wakeTime;
		}

		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Object> doomed = new List<Object>();
		static List<GameObject> building;

		/// <summary>Clears every object and the clock, then builds the first scene (no OnLevelWasLoaded, as in Unity).</summary>
		public static void Start(string scene)
		{
			foreach (GameObject go in objects.ToArray())
				DestroyNow(go);
			routines.Clear();
			doomed.Clear();
			Physics.Clear();
			Axes.Clear();
			frameCount = 0;
			touches = new Touch[0];
			pendingScene = null;
			QuitRequested = false;
			Load(scene, false);
		}

		/// <summary>Runs one frame with the touches given for it.</summary>
		public static void Frame(params Touch[] frameTouches)
		{
			touches = frameTouches;
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (!b.started && Live(b)) {
					b.started = true;
					Send(b, "Start", null);
				}
			Physics.Step();
			foreach (Touch t in touches)
				if (t.phase == TouchPhase.Began && Camera.main) {
					Collider hit = Physics.Nearest(Camera.main.ScreenPointToRay(t.position), true);
					if (hit)
						hit.gameObject.SendMessage("OnMouseDown");
				}
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (b.started && Live(b))
					Send(b, "Update", null);
			foreach (Animator a in Live<Animator>())
				a.Advance();
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && r.wakeFrame <= frameCount && r.wakeTime <= Time.time && !r.owner.destroyed)
					if (!Step(r))
						routines.Remove(r);
			GUI.boxes.Clear();
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (b.started && Live(b))
					Send(b, "OnGUI", null);
			foreach (Object o in doomed.ToArray())
				DestroyNow(o);
			doomed.Clear();
			if (pendingScene != null)
				Load(pendingScene, true);
			frameCount++;
			touches = new Touch[0];
		}

		/// <summary>Runs the frames of the given game time, with no touches.</summary>
		public static void Run(float seconds)
		{
			for (int n = Mathf.RoundToInt(seconds / Time.deltaTime); n > 0 && !QuitRequested; n--)
				Frame();
		}

		internal static bool Live(Component c)
		{
			return !c.destroyed && c.awoken && c.gameObject.active && (!(c is Behaviour b) || b.isEnabled);
		}

		internal static List<T> Live<T>() where T : Component
		{
			var list = new List<T>();
			foreach (GameObject go in objects.ToArray())
				if (go.active)
					foreach (Component c in go.components.ToArray())
						if (c is T t && Live(c))
							list.Add(t);
			return list;
		}

		static void Load(string scene, bool notify)
		{
			pendingScene = null;
			foreach (GameObject go in objects.ToArray())
				if (!go.kept)
					DestroyNow(go);
			// The lines are drawn in the scene and go with it.
			Vectrosity.VectorLine.drawnLines.Clear();
			Application.loadedLevelName = scene;
			Console.WriteLine("scene: " + scene);
			building = new List<GameObject>();
			Action build;
			if (Scenes.TryGetValue(scene, out build))
				build();
			List<GameObject> made = building;
			building = null;
			foreach (GameObject go in made)
				if (go.active)
					foreach (Component c in go.components.ToArray())
						Wake(c);
			if (notify)
				foreach (GameObject go in objects.ToArray())
					if (go.active && !go.destroyed)
						go.SendMessage("OnLevelWasLoaded");
		}

		internal static void Add(GameObject go)
		{
			objects.Add(go);
			if (building != null)
				building.Add(go);
		}

		internal static void Added(Component c)
		{
			// Inside a scene build the objects wake together once the scene is whole.
			if (building == null && c.gameObject.active)
				Wake(c);
		}

		static void Wake(Component c)
		{
			if (c.awoken || c.destroyed)
				return;
			c.awoken = true;
			Send(c, "Awake", null);
			if (c is Behaviour b && b.isEnabled && c.gameObject.active && !c.destroyed)
				Send(c, "OnEnable", null);
		}

		internal static void Activated(GameObject go, bool active)
		{
			foreach (Component c in go.components.ToArray()) {
				if (active)
					if (!c.awoken)
						Wake(c);
					else if (c is Behaviour b && b.isEnabled)
						Send(c, "OnEnable", null);
				if (!active && c.awoken && c is Behaviour d && d.isEnabled)
					Send(c, "OnDisable", null);
			}
			if (!active)
				routines.RemoveAll(r => r.owner.gameObject == go);
		}

		internal static void Destroy(Object obj)
		{
			if (!ReferenceEquals(obj, null) && !doomed.Contains(obj))
				doomed.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			Component[] parts = go != null ? go.components.ToArray() : new[] { (Component)obj };
			foreach (Component c in parts) {
				if (c.awoken && c.gameObject.active && c is Behaviour b && b.isEnabled)
					Send(c, "OnDisable", null);
				c.destroyed = true;
				routines.RemoveAll(r => r.owner == c);
			}
			obj.destroyed = true;
			if (go != null)
				objects.Remove(go);
			else
				parts[0].gameObject.components.Remove(parts[0]);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			var r = new Routine { owner = owner, steps = steps };
			if (Step(r))
				routines.Add(r);
			return new Coroutine();
		}

		/// <summary>Runs a routine to its next yield and says when it wakes again.</summary>
		static bool Step(Routine r)
		{
			try {
				if (!r.steps.MoveNext())
					return false;
			} catch (Exception e) {
				Report(r.owner, e);
				return false;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.wakeFrame = frameCount + 1;
			r.wakeTime = wait != null ? Time.time + wait.seconds : 0;
			return true;
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>The script's own method of that name, private or public, the one with fewest parameters.</summary>
		internal static MethodInfo Find(Type type, string name)
		{
			MethodInfo found;
			if (!methods.TryGetValue((type, name), out found)) {
				for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name).OrderBy(m => m.GetParameters().Length).FirstOrDefault();
				methods[(type, name)] = found;
			}
			return found;
		}

		internal static void Send(GameObject go, string message, object argument)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					Send(c, message, argument);
		}

		/// <summary>Calls the message if the script has it; an exception is printed and the frame goes on, as in Unity.</summary>
		internal static void Send(Component c, string message, object argument)
		{
			MethodInfo m = c is MonoBehaviour ? Find(c.GetType(), message) : null;
			if (m == null)
				return;
			try {
				object result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { argument });
				if (result is IEnumerator steps)
					StartCoroutine((MonoBehaviour)c, steps);
			} catch (TargetInvocationException e) {
				Report(c, e.InnerException);
			}
		}

		static void Report(Component c, Exception e)
		{
			Console.WriteLine("exception in " + c.GetType().Name + ": " + e.GetType().Name + ": " + e.Message);
		}

		internal static Object Instantiate(Object original, Vector3 position)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var clone = new GameObject(source.name + "(Clone)", false) { tag = source.tag, active = source.active };
			var map = new Dictionary<Object, Object> { { source, clone } };
			foreach (Component c in source.components) {
				Component copy = CopyOf(c);
				copy.gameObject = clone;
				clone.components.Add(copy);
				map[c] = copy;
			}
			foreach (Component copy in clone.components)
				for (Type t = copy.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(copy) is Object o && map.ContainsKey(o))
							f.SetValue(copy, map[o]);
			clone.transform.position = position;
			if (building == null && clone.active)
				foreach (Component c in clone.components.ToArray())
					Wake(c);
			return map[original];
		}

		/// <summary>
		/// The engine's own components are copied whole. A script gets a new instance and, as Unity's
		/// serializer does, only its public fields of types that Unity serializes; anything else (a
		/// StringBuilder, say) is the clone's own.
		/// </summary>
		static Component CopyOf(Component c)
		{
			if (!(c is MonoBehaviour)) {
				Component copy = c.Copy();
				copy.awoken = false;
				return copy;
			}
			var script = (MonoBehaviour)Activator.CreateInstance(c.GetType());
			script.isEnabled = ((MonoBehaviour)c).isEnabled;
			for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && Serialized(f.FieldType))
						f.SetValue(script, f.GetValue(c));
			return script;
		}

		static bool Serialized(Type t)
		{
			if (t.IsArray)
				return Serialized(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return Serialized(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| (t.IsValueType && t.Namespace == "UnityEngine")
				|| (t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly);
		}
	}
}
