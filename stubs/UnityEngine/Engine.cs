// Stand-in for the Unity engine's core (UnityEngine): objects, components, the frame loop and the
// messages it sends. Nothing is rendered: each change a player would see or hear is one log line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>
	/// The engine's frame: 0.02 s of unscaled time, scaled time advancing by 0.02 * timeScale.
	/// </summary>
	public static class EngineLoop
	{
		public const float FrameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		internal static readonly List<Object> destroys = new List<Object>();
		static readonly List<Action> nextFrame = new List<Action>();
		internal static bool muted;

		internal static void Print(string line)
		{
			if (!muted)
				Console.WriteLine(line);
		}

		internal static void Later(Action action) => nextFrame.Add(action);

		/// <summary>Sets the field, writing the line only when the value changes.</summary>
		internal static void Change<T>(ref T field, T value, string line)
		{
			if (!EqualityComparer<T>.Default.Equals(field, value))
				Print(line);
			field = value;
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
				Frame();
		}

		public static void Frame()
		{
			var actions = nextFrame.ToList();
			nextFrame.Clear();
			actions.ForEach(a => a());
			foreach (var c in Live())
				Awake(c);
			foreach (var b in Live().OfType<MonoBehaviour>().Where(b => b.enabled && !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			if (Time.timeScale > 0)
			{
				Time.deltaTime = FrameTime;
				Each("FixedUpdate");
			}
			Time.deltaTime = FrameTime * Time.timeScale;
			Each("Update");
			Time.time += Time.deltaTime;
			foreach (var i in invokes.Where(i => i.due <= Time.time + 0.001f).OrderBy(i => i.due).ToList())
			{
				invokes.Remove(i);
				if (i.owner)
					Call(i.owner, i.method);
			}
			foreach (var c in coroutines.ToList())
				if (!c.owner || !c.routine.MoveNext())
					coroutines.Remove(c);
			foreach (var o in destroys.ToList())
				o.Remove();
			destroys.Clear();
			SceneManager.LoadPending();
		}

		/// <summary>The components of active objects, taken before any of them runs.</summary>
		static List<Component> Live() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList();

		static void Each(string message)
		{
			foreach (var b in Live().OfType<MonoBehaviour>().Where(b => b.enabled && b.started && !b.destroyed))
				Call(b, message);
		}

		internal static void Awake(Component c)
		{
			if (!c.awake)
			{
				c.awake = true;
				Call(c, "Awake");
			}
		}

		/// <summary>Calls a method by name, private ones too; false when the target has none.</summary>
		internal static bool Call(object target, string method, params object[] args)
		{
			for (var type = target.GetType(); type != null; type = type.BaseType)
			{
				var m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
				if (m != null)
				{
					m.Invoke(target, args);
					return true;
				}
			}
			return false;
		}
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object o)
		{
			if (o is GameObject g)
				EngineLoop.Print(g.name + " removed");
			EngineLoop.destroys.Add(o);
		}

		internal virtual void Remove() => destroyed = true;

		/// <summary>
		/// Clones the object and its components with their field values. The original stands for a
		/// prefab, outside the scene, so the clone is placed in the scene active and is awake at once.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var source = original as GameObject;
			var clone = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (var c in source.components.Skip(1))
			{
				var copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				copy.awake = copy.started = false;
				clone.components.Add(copy);
			}
			EngineLoop.Print(clone.name + " spawned");
			clone.components.ForEach(EngineLoop.Awake);
			return clone as T;
		}

		/// <summary>The scene's components of that type, on inactive objects too.</summary>
		public static T[] FindObjectsOfType<T>() => EngineLoop.objects.SelectMany(o => o.components).OfType<T>().ToArray();
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			EngineLoop.objects.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeSelf => active;
		internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) => EngineLoop.Change(ref active, value, name + (value ? " shown" : " hidden"));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public bool CompareTag(string tag) => this.tag == tag;
		public static GameObject FindWithTag(string tag) => EngineLoop.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);

		/// <summary>Calls the method on every component that has it, private ones too.</summary>
		public void SendMessage(string method, params object[] args)
		{
			if (activeInHierarchy)
				foreach (var c in components.ToList().Where(c => !(c is Behaviour b) || b.enabled))
					EngineLoop.Call(c, method, args);
		}

		internal override void Remove()
		{
			base.Remove();
			EngineLoop.objects.Remove(this);
			components.ForEach(c => c.destroyed = true);
		}
	}

	public class Component : Object
	{
		internal bool awake, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public bool CompareTag(string tag) => gameObject.CompareTag(tag);

		internal override void Remove()
		{
			base.Remove();
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => on;
			set => EngineLoop.Change(ref on, value, gameObject.name + " " + GetType().Name + (value ? " enabled" : " disabled"));
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls the method after that much scaled time, on an inactive object too.</summary>
		public void Invoke(string methodName, float time) => EngineLoop.invokes.Add((this, methodName, Time.time + time));

		/// <summary>Runs to the first yield now, then a step each frame.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				EngineLoop.coroutines.Add((this, routine));
		}

		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public Vector3 localEulerAngles { set => rotation = Quaternion.Euler(value.x, value.y, value.z); }

		public void Translate(float x, float y, float z) => localPosition += rotation * new Vector3(x, y, z);
	}
}
