// Stand-in for the game engine's object model (UnityEngine): objects, game objects, components and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>A destroyed object compares equal to null and tests false, as the engine's objects do.</summary>
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static implicit operator bool(Object o) => Alive(o);
		public static bool operator ==(Object a, Object b) => Alive(a) && Alive(b) ? ReferenceEquals(a, b) : Alive(a) == Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>Takes effect at the end of the frame in which the delay runs out.</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj) Host.ScheduleDestroy(obj, Time.time + t);
		}

		/// <summary>Copies a game object with its children and components.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here, and passing a component fails this cast. Unity
			// instead copies the component's object and returns the matching component.
			GameObject copy = Host.Clone((GameObject)original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Activate(copy);
			return copy;
		}

		internal Object MemberwiseCopy() => (Object)MemberwiseClone();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public int layer;
		public bool isStatic;
		public Transform transform { get; internal set; }
		public GameObject gameObject => this;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.Register(this);
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value) return;
			List<GameObject> before = Host.Tree(this).Where(g => g.activeInHierarchy).ToList();
			active = value;
			Host.ActivityChanged(this, before);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Host.Added(c);
			return c;
		}

		Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
			Host.Tree(this).Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components.Where(c => !c.destroyed).OfType<T>()).ToArray();

		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
		public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

		/// <summary>Called when the component's object becomes active in the hierarchy.</summary>
		internal virtual void Activated() { }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour mb && mb.awakened && gameObject.activeInHierarchy)
					Host.Send(mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awakened, started;

		public static void print(object message) => Debug.Log(message);

		public void Invoke(string methodName, float time) => Host.invokes.Add(new Host.Invocation(this, methodName, Time.time + time, 0));

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Host.invokes.Add(new Host.Invocation(this, methodName, Time.time + time, repeatRate));

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine, owner = this };
			Host.Step(c);
			return c;
		}

		public Coroutine StartCoroutine(string methodName) =>
			StartCoroutine((IEnumerator)Host.Find(GetType(), methodName, 0).Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null));
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal Coroutine waiter;
		internal bool done, endOfFrame;
		internal int frame;
	}

	public sealed class WaitForEndOfFrame { }

	public class ScriptableObject : Object { }

	public struct AnimatorStateInfo { }

	public class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
}
