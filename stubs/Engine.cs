// Stand-in for the core of Unity's UnityEngine, which is not on these machines: objects and
// components, the lifecycle (Awake, OnEnable, Start, Update), SendMessage, Invoke, coroutines, time
// and scene loads, run frame by frame by the host. Only what src/ and the example call; it renders
// nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object obj) => (object)obj != null && !obj.destroyed;

		/// <summary>
		/// Acts at once and only on a GameObject, so a destroyed component stays attached in this
		/// stub. Unity instead waits until the end of the current frame and also removes components
		/// passed to it.
		/// </summary>
		public static void Destroy(Object obj) => (obj as GameObject)?.Remove();

		public static T FindObjectOfType<T>() where T : Object =>
			GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			scene.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
			Engine.Refresh();
		}

		public bool CompareTag(string tag) => this.tag == tag;

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			Engine.Refresh();
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>Calls the method of that name, public or not, on each component of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			// Unlike Unity, this stub does not check whether the object is active, so inactive
			// objects still get the message.
			foreach (var component in components.ToArray())
			{
				var method = Engine.Method(component, methodName, value != null);
				if (method == null) continue;
				received = true;
				Engine.Run(method, component, method.GetParameters().Length == 1 ? new[] { value } : null);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal void Remove()
		{
			destroyed = true;
			scene.Remove(this);
			transform.SetParent(null);
			for (int i = transform.childCount - 1; i >= 0; i--) transform.GetChild(i).gameObject.Remove();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// This is a world position that stands alone. Moving a parent leaves its children where
		/// they are, unlike Unity, where children follow their parent.
		/// </summary>
		public Vector3 position;
		public Vector3 eulerAngles;
		public Transform parent { get; private set; }
		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
			Engine.Refresh();
		}

		public void Rotate(Vector3 eulers) => eulerAngles = eulerAngles + eulers;
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, enabledSeen, started;

		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.invokes.Add(new Engine.Timed { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });

		/// <summary>Runs the routine to its first yield at once; the frames resume it.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			var running = new Engine.Routine { owner = this, steps = routine };
			Engine.routines.Add(running);
			running.Step();
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation
	{
		internal string scene;
		int steps;
		public float progress { get; private set; }
		public bool isDone { get; private set; }
		public bool allowSceneActivation = true;

		internal void Advance()
		{
			if (steps < 9) progress = ++steps / 10f;
			else if (allowSceneActivation)
			{
				progress = 1;
				isDone = true;
				Engine.pending = scene;
			}
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// A fixed 1/64 s scaled by timeScale, with 0.5 giving 1/128 s. Unity instead uses the
		/// measured length of the last frame.
		/// </summary>
		public static float deltaTime => Engine.frame * timeScale;
		public static float time { get; internal set; }
	}

	public static class Application
	{
		/// <summary>The stand-in's own: the scenes in build order, as the host sets them.</summary>
		public static string[] scenesInBuild = new string[0];
		/// <summary>The stand-in's own: the host's call that builds a scene's objects.</summary>
		public static Action<string> buildScene;
		public static int loadedLevel { get; private set; } = -1;

		public static void LoadLevel(string name)
		{
			if (Known(name)) Engine.pending = name;
		}

		public static void LoadLevel(int index) => LoadLevel(scenesInBuild[index]);

		public static AsyncOperation LoadLevelAsync(string name) => Known(name) ? Engine.loading = new AsyncOperation { scene = name } : null;

		static bool Known(string name)
		{
			if (Array.IndexOf(scenesInBuild, name) >= 0) return true;
			Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			return false;
		}

		/// <summary>
		/// The stand-in's own, for the host: runs frames of 1/64 s for this long, at least one, and one
		/// more after a frame that ends in a scene load, so that the new scene has started.
		/// </summary>
		public static void RunFrames(float seconds)
		{
			bool loaded = false;
			for (int i = Math.Max(1, (int)Math.Ceiling(seconds / Engine.frame)); i > 0; i--) loaded = Engine.Frame();
			while (loaded) loaded = Engine.Frame();
		}

		internal static void Load(string name)
		{
			loadedLevel = Array.IndexOf(scenesInBuild, name);
			buildScene(name);
		}
	}

	public static class Resources
	{
		public static T[] FindObjectsOfTypeAll<T>() where T : Object => GameObject.scene.OfType<T>().ToArray();
	}

	static class Engine
	{
		internal const float frame = 1f / 64;
		internal static readonly List<Timed> invokes = new List<Timed>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static AsyncOperation loading;
		internal static string pending;
		static bool building;
		static int frameCount;

		internal class Timed
		{
			public MonoBehaviour owner;
			public string method;
			public float due, repeat;
		}

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			float due;
			int frameStepped;

			public bool Ready() => frameStepped < frameCount && (steps.Current is AsyncOperation op ? op.isDone : Time.time >= due);

			public void Step()
			{
				frameStepped = frameCount;
				bool more;
				try { more = steps.MoveNext(); }
				catch (Exception e) { Debug.LogError(e); more = false; }
				if (!more) routines.Remove(this);
				else if (steps.Current is WaitForSeconds wait) due = Time.time + wait.seconds;
			}
		}

		internal static MethodInfo Method(object target, string name, bool withValue) =>
			target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(m => m.Name == name && m.GetParameters().Length <= (withValue ? 1 : 0))
				.OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();

		/// <summary>Runs a script's method; what it throws is logged, as Unity does, and the frame goes on.</summary>
		internal static object Run(MethodInfo method, object target, object[] args)
		{
			try { return method.Invoke(target, args); }
			catch (Exception e) { Debug.LogError((e as TargetInvocationException)?.InnerException ?? e); return null; }
		}

		static object Call(MonoBehaviour behaviour, string name)
		{
			var method = Method(behaviour, name, false);
			return method == null ? null : Run(method, behaviour, null);
		}

		static MonoBehaviour[] Behaviours() => GameObject.scene.ToArray().SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>().ToArray();

		/// <summary>Awake, then OnEnable, for each behaviour whose object has become active in the hierarchy.</summary>
		internal static void Refresh()
		{
			if (building) return;
			foreach (var behaviour in Behaviours())
			{
				// When an object goes inactive, only the flag is reset, so OnEnable runs again on
				// its next activation. Unity would also call OnDisable, which this stub never
				// calls.
				bool active = behaviour.gameObject.activeInHierarchy;
				if (active && !behaviour.enabledSeen)
				{
					behaviour.enabledSeen = true;
					if (!behaviour.awoken)
					{
						behaviour.awoken = true;
						Call(behaviour, "Awake");
					}
					Call(behaviour, "OnEnable");
				}
				else if (!active) behaviour.enabledSeen = false;
			}
		}

		/// <returns>Whether the frame ended in a scene load.</returns>
		internal static bool Frame()
		{
			frameCount++;
			Time.time += Time.deltaTime;
			foreach (var behaviour in Behaviours())
				if (behaviour.gameObject.activeInHierarchy && !behaviour.started)
				{
					behaviour.started = true;
					if (Call(behaviour, "Start") is IEnumerator routine) behaviour.StartCoroutine(routine);
				}
			foreach (var behaviour in Behaviours())
				if (behaviour.gameObject.activeInHierarchy && behaviour.started) Call(behaviour, "Update");
			foreach (var routine in routines.ToArray())
				if (routine.owner.gameObject.activeInHierarchy && routine.Ready()) routine.Step();
			foreach (var timed in invokes.ToArray())
			{
				if (!timed.owner.gameObject)
				{
					invokes.Remove(timed);
					continue;
				}
				if (timed.due > Time.time) continue;
				if (timed.repeat > 0) timed.due += timed.repeat;
				else invokes.Remove(timed);
				Call(timed.owner, timed.method);
			}
			loading?.Advance();
			if (pending == null) return false;
			Load();
			return true;
		}

		/// <summary>The old scene's objects, invokes and coroutines go; the host builds the new one.</summary>
		static void Load()
		{
			string name = pending;
			pending = null;
			loading = null;
			foreach (var g in GameObject.scene) g.destroyed = true;
			GameObject.scene.Clear();
			invokes.Clear();
			routines.Clear();
			building = true;
			try { Application.Load(name); }
			finally { building = false; }
			Refresh();
		}
	}
}
