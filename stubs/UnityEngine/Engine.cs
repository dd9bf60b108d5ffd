// Stand-in for the Unity engine: the frame loop that the host (player/ and the tests) drives.
// A frame runs Start for new behaviours, Update and FixedUpdate, coroutines, destroys, then a
// pending scene load. Messages are found by name, and an exception in one is logged, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static string pendingScene;

		public static string Scene { get; private set; } = "";
		/// <summary>Called with the name of each scene as it opens.</summary>
		public static event Action<string> SceneOpened;

		public static void RegisterScene(string name, Action build) { builders[name] = build; }
		internal static bool HasScene(string name) { return !string.IsNullOrEmpty(name) && builders.ContainsKey(name); }

		internal static void AddToScene(GameObject g) { roots.Add(g); }
		internal static void Register(MonoBehaviour b) { behaviours.Add(b); }

		internal static IEnumerable<GameObject> AllInScene()
		{
			var stack = new Stack<Transform>(roots.Select(r => r.transform).Reverse());
			while (stack.Count > 0)
			{
				Transform t = stack.Pop();
				if (t.gameObject.destroyed) continue;
				yield return t.gameObject;
				for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
			}
		}

		/// <summary>Takes an object out of the scene: not found, not updated, copied by Instantiate.</summary>
		public static GameObject MakePrefab(GameObject g)
		{
			roots.Remove(g);
			foreach (Transform t in Tree(g.transform))
			{
				t.gameObject.isPrefab = true;
				behaviours.RemoveAll(b => b.gameObject == t.gameObject);
			}
			return g;
		}

		static IEnumerable<Transform> Tree(Transform t) { return new[] { t }.Concat(t.children.SelectMany(Tree)); }

		static bool Live(Component b)
		{
			return b && !b.gameObject.destroyed && !b.gameObject.isPrefab && b.gameObject.activeInHierarchy;
		}

		/// <summary>Opens a scene at once: the open scene's objects go and its builder runs.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject g in AllInScene().ToList()) Kill(g);
			roots.Clear();
			behaviours.Clear();
			routines.Clear();
			loads.Clear();
			destroyQueue.Clear();
			pendingScene = null;
			Scene = name;
			builders[name]();
			SceneOpened?.Invoke(name);
		}

		public static void RunFrame()
		{
			List<MonoBehaviour> fresh;
			while ((fresh = behaviours.Where(b => !b.started && Live(b)).ToList()).Count > 0)
				foreach (MonoBehaviour b in fresh)
				{
					b.started = true;
					Send(b, "Start");
				}
			foreach (MonoBehaviour b in behaviours.ToList()) if (b.started && Live(b)) Send(b, "Update");
			foreach (MonoBehaviour b in behaviours.ToList()) if (b.started && Live(b)) Send(b, "FixedUpdate");
			foreach (Routine r in routines.ToList()) if (r.frame != Time.frameCount && r.waitUntil <= Time.time) Step(r);
			foreach (AsyncOperation op in loads.ToList()) op.Advance();
			foreach (Object o in destroyQueue.ToList())
			{
				if (o is GameObject g) { Kill(g); (g.transform.parent?.children)?.Remove(g.transform); roots.Remove(g); }
				else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
			}
			destroyQueue.Clear();
			routines.RemoveAll(r => r.done || r.owner.destroyed || r.owner.gameObject.destroyed);
			behaviours.RemoveAll(b => b.destroyed || b.gameObject.destroyed);
			Input.EndFrame();
			Time.frameCount++;
			Time.time = Time.frameCount * Time.deltaTime;
			if (pendingScene != null) LoadScene(pendingScene);
		}

		public static void RunSeconds(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++) RunFrame();
		}

		static void Kill(GameObject g)
		{
			foreach (Transform t in Tree(g.transform))
			{
				t.gameObject.destroyed = true;
				foreach (Component c in t.gameObject.components) c.destroyed = true;
			}
		}

		static void Send(Component target, string message, params object[] args)
		{
			MethodInfo m = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Log(e.InnerException); }
		}

		static void Log(Exception e) { Debug.Log(e.GetType().Name + ": " + e.Message); }

		/// <summary>Host: the live behaviours of an object.</summary>
		public static IEnumerable<MonoBehaviour> Behaviours(GameObject g) { return g.components.OfType<MonoBehaviour>().Where(Live).ToList(); }

		/// <summary>A mouse click on the object: pointer to it, OnMouseDown, OnPointerClick, the button down for the next frame, OnMouseUp.</summary>
		public static void Click(GameObject g)
		{
			Point(g);
			foreach (MonoBehaviour b in Behaviours(g)) Send(b, "OnMouseDown");
			foreach (IPointerClickHandler h in Behaviours(g).OfType<IPointerClickHandler>())
			{
				try { h.OnPointerClick(new PointerEventData { clickCount = 1 }); }
				catch (Exception e) { Log(e); }
			}
			Input.mouseDown = true;
			foreach (MonoBehaviour b in Behaviours(g)) Send(b, "OnMouseUp");
		}

		/// <summary>Press on the object, drag for the given seconds with the frames running, release.</summary>
		public static void Hold(GameObject g, float seconds)
		{
			Point(g);
			foreach (MonoBehaviour b in Behaviours(g)) Send(b, "OnMouseDown");
			Input.mouseDown = true;
			for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
			{
				foreach (MonoBehaviour b in Behaviours(g)) Send(b, "OnMouseDrag");
				RunFrame();
			}
			foreach (MonoBehaviour b in Behaviours(g)) Send(b, "OnMouseUp");
		}

		public static void PressKey(KeyCode key) { Input.keyDown = key; }

		static void Point(GameObject g)
		{
			Camera cam = Camera.main;
			Input.mousePosition = cam != null ? cam.WorldToScreenPoint(g.transform.position) : g.transform.position;
		}

		/// <summary>The active objects of the open scene, depth first, with their paths.</summary>
		public static IEnumerable<(string path, GameObject obj)> Objects()
		{
			return AllInScene().Where(g => g.activeInHierarchy).Select(g => (Path(g.transform), g));
		}

		static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var r = new Routine { owner = owner, body = routine, frame = Time.frameCount };
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		static void Step(Routine r)
		{
			if (r.done) return;
			try { r.done = !r.body.MoveNext(); }
			catch (Exception e) { Log(e); r.done = true; }
			if (!r.done && r.body.Current is WaitForSeconds w) r.waitUntil = Time.time + w.seconds;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public bool done;
			public float waitUntil;
			public int frame;
		}
	}
}
