// Stand-in for the game engine's host part (UnityEngine): the world of objects, scene loading and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs frames as the engine would: Awake and OnEnable on activation, Start before the first Update,
	/// the physics step, Update, Invoke, coroutines, OnGUI and the deferred destroys, then a scene load.
	/// The start and the tests build a scene with Load and drive it with Frame or Run.
	/// </summary>
	public static class Host
	{
		internal sealed class Invocation
		{
			internal readonly MonoBehaviour target;
			internal readonly string method;
			internal float due;
			internal readonly float repeat;
			internal Invocation(MonoBehaviour target, string method, float due, float repeat) { this.target = target; this.method = method; this.due = due; this.repeat = repeat; }
		}

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), nextKeys = new HashSet<KeyCode>();
		internal static readonly HashSet<int> buttons = new HashSet<int>(), nextButtons = new HashSet<int>();
		static bool building;
		static int frame;
		internal static string activeScene = "", sceneToLoad;

		/// <summary>What Debug.Log and print wrote, and what the stand-ins report doing.</summary>
		public static readonly List<string> Logs = new List<string>();
		/// <summary>The labels drawn by OnGUI in the last frame.</summary>
		public static readonly List<string> Labels = new List<string>();
		public static bool QuitRequested;
		public static string OpenedURL, RequestedScene;
		/// <summary>Prints log lines to the console as well.</summary>
		public static bool Echo = true;

		/// <summary>A clean world: no objects, no saved settings, time and services as at launch.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects) MarkDestroyed(g);
			objects.Clear(); destroys.Clear(); coroutines.Clear(); invokes.Clear();
			keys.Clear(); nextKeys.Clear(); buttons.Clear(); nextButtons.Clear();
			Logs.Clear(); Labels.Clear();
			PlayerPrefs.DeleteAll();
			Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1;
			QualitySettings.level = 0;
			AudioListener.volume = 1;
			RenderSettings.skybox = null;
			Application.targetFrameRate = -1;
			QuitRequested = false; OpenedURL = RequestedScene = sceneToLoad = null; activeScene = "";
			building = false;
			Physics.contacts.Clear();
		}

		/// <summary>
		/// Builds a scene as the engine loads one: the objects and fields are set first, then every
		/// component on an active object gets Awake and OnEnable.
		/// </summary>
		public static void Load(string sceneName, Action build)
		{
			activeScene = sceneName;
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (GameObject g in objects.ToList()) if (g && g.activeInHierarchy) Wake(g);
		}

		public static void Press(KeyCode key) => nextKeys.Add(key);
		public static void PressMouse(int button) => nextButtons.Add(button);

		public static void Run(float seconds, float deltaTime = 1 / 30f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += deltaTime) Frame(deltaTime);
		}

		public static void Frame(float deltaTime = 1 / 30f)
		{
			frame++;
			Swap(keys, nextKeys); Swap(buttons, nextButtons);
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;

			List<MonoBehaviour> live = Behaviours();
			foreach (MonoBehaviour b in live)
				if (!b.started && Runs(b)) { b.started = true; Send(b, "Start"); }
			// Physics advances once per frame and FixedUpdate is never sent, unlike Unity, which
			// calls FixedUpdate on its fixed timestep.
			Physics.Step();
			foreach (MonoBehaviour b in live) if (b.started && Runs(b)) Send(b, "Update");
			RunInvokes();
			foreach (Coroutine c in coroutines.Where(c => !c.endOfFrame && c.frame < frame).ToList()) { coroutines.Remove(c); Step(c); }
			foreach (GameObject g in objects.ToList().Where(g => g && g.activeInHierarchy))
			{
				foreach (AI.NavMeshAgent agent in g.components.OfType<AI.NavMeshAgent>().ToList()) agent.Move(Time.deltaTime);
				foreach (Animation anim in g.components.OfType<Animation>().ToList()) anim.Advance(Time.deltaTime);
			}
			Labels.Clear();
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Runs(b)) Send(b, "OnGUI");
			foreach (Coroutine c in coroutines.Where(c => c.endOfFrame).ToList()) { coroutines.Remove(c); Step(c); }
			foreach (var d in destroys.Where(d => d.due <= Time.time).ToList()) { destroys.Remove(d); DestroyNow(d.obj); }
			if (sceneToLoad != null)
			{
				// Only the current root objects are destroyed and the scene name changes. No
				// objects of the requested scene are built, unlike Unity's SceneManager.LoadScene.
				foreach (GameObject g in objects.ToList()) if (g && g.transform.parent == null) DestroyNow(g);
				activeScene = sceneToLoad;
				sceneToLoad = null;
			}
			keys.Clear(); buttons.Clear();
		}

		static void Swap<T>(HashSet<T> now, HashSet<T> next) { now.Clear(); now.UnionWith(next); next.Clear(); }

		static bool Runs(MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

		static List<MonoBehaviour> Behaviours() => All<MonoBehaviour>().ToList();

		static void RunInvokes()
		{
			while (true)
			{
				Invocation next = invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).FirstOrDefault();
				if (next == null) return;
				if (next.repeat > 0) next.due += next.repeat; else invokes.Remove(next);
				if (!next.target) { invokes.Remove(next); continue; }
				MethodInfo m = Find(next.target.GetType(), next.method, 0);
				if (m == null) Debug.LogError("Trying to Invoke method: " + next.target.GetType().Name + "." + next.method + " couldn't be called.");
				else m.Invoke(next.target, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}

		/// <summary>Finds a method by name as the engine does, private ones and those of base classes too.</summary>
		internal static MethodInfo Find(Type type, string name, int parameters)
		{
			if (methods.TryGetValue((type, name, parameters), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
			return methods[(type, name, parameters)] = found;
		}

		/// <summary>Sends an engine message; a method that takes one argument gets it.</summary>
		internal static void Send(MonoBehaviour b, string message, object argument = null)
		{
			MethodInfo m = Find(b.GetType(), message, 0);
			if (m != null) m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
			else if (argument != null && (m = Find(b.GetType(), message, 1)) != null)
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, new[] { argument }, null);
		}

		internal static void Step(Coroutine c)
		{
			if (c.done) return;
			if (!c.owner || !c.owner.gameObject.activeInHierarchy || !c.routine.MoveNext())
			{
				c.done = true;
				Coroutine waiter = c.waiter;
				if (waiter != null && c.owner) Step(waiter);
				return;
			}
			if (c.routine.Current is Coroutine child)
			{
				if (child.done) Step(c); else child.waiter = c;
				return;
			}
			// Any other yielded value resumes on the next frame. In Unity a WaitForSeconds would
			// wait out its seconds instead.
			c.endOfFrame = c.routine.Current is WaitForEndOfFrame;
			c.frame = frame;
			coroutines.Add(c);
		}

		internal static void Register(GameObject g) => objects.Add(g);

		internal static IEnumerable<T> All<T>() => objects.ToList().SelectMany(g => g.components.OfType<T>());

		internal static IEnumerable<GameObject> Tree(GameObject root) =>
			new[] { root }.Concat(root.transform.children.ToList().SelectMany(t => Tree(t.gameObject)));

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour b && !building && c.gameObject.activeInHierarchy) Wake(b);
		}

		static void Wake(GameObject g)
		{
			foreach (Component c in g.components.ToList())
			{
				if (c is MonoBehaviour b) Wake(b);
				c.Activated();
			}
		}

		static void Wake(MonoBehaviour b)
		{
			if (b.awakened || !b) return;
			b.awakened = true;
			Send(b, "Awake");
			if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
		}

		internal static void ActivityChanged(GameObject root, List<GameObject> before)
		{
			if (building) return;
			foreach (GameObject g in Tree(root).ToList())
			{
				bool was = before.Contains(g), now = g.activeInHierarchy;
				if (now && !was)
					foreach (Component c in g.components.ToList())
					{
						if (c is MonoBehaviour b)
						{
							if (!b.awakened) Wake(b);
							else if (b.enabled) Send(b, "OnEnable");
						}
						c.Activated();
					}
				else if (was && !now)
					foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
						if (b.awakened && b.enabled) Send(b, "OnDisable");
			}
		}

		internal static void Activate(GameObject copy)
		{
			if (!building && copy.activeInHierarchy) foreach (GameObject g in Tree(copy).Where(g => g.activeInHierarchy).ToList()) Wake(g);
		}

		internal static void ScheduleDestroy(Object obj, float due) => destroys.Add((obj, due));

		static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject g)
			{
				// Behaviours of a destroyed object get OnDisable but never OnDestroy, which Unity
				// sends. A component destroyed on its own gets neither.
				foreach (GameObject child in Tree(g).ToList())
				{
					if (child.activeInHierarchy)
						foreach (MonoBehaviour b in child.components.OfType<MonoBehaviour>()) if (b.awakened && b.enabled) Send(b, "OnDisable");
					MarkDestroyed(child);
					objects.Remove(child);
				}
				g.transform.parent?.children.Remove(g.transform);
			}
			else if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void MarkDestroyed(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
		}

		/// <summary>Copies a game object, its children and components; references inside the copy point at the copy.</summary>
		internal static GameObject Clone(GameObject original, Transform parent)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(original, parent, map);
			foreach (Component c in map.Values.OfType<Component>())
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					{
						object v = f.GetValue(c);
						if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
						else if (v is Object[] array)
						{
							Array mappedArray = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
							for (int i = 0; i < array.Length; i++)
								mappedArray.SetValue(array[i] != null && map.TryGetValue(array[i], out Object m) ? m : array[i], i);
							f.SetValue(c, mappedArray);
						}
					}
			return copy;
		}

		static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			bool wasBuilding = building;
			building = true;
			GameObject copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag, layer = original.layer };
			map[original] = copy;
			map[original.transform] = copy.transform;
			if (parent != null) copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				// Fields are copied shallowly, so a list or a non-engine array is shared with the
				// original. Only engine objects and arrays of them are remapped afterwards,
				// whereas Unity's Instantiate copies serialized fields.
				Component k = (Component)c.MemberwiseCopy();
				if (k is MonoBehaviour b) { b.awakened = false; b.started = false; }
				copy.Attach(k);
				map[c] = k;
			}
			foreach (Transform child in original.transform.children) CloneTree(child.gameObject, copy.transform, map);
			if (!original.activeSelf) copy.SetActive(false);
			building = wasBuilding;
			return copy;
		}
	}
}
