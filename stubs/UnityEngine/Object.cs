// Stand-in for the Unity engine: objects, components and the scene graph, written from the
// game's calls. Destroy waits for the end of the frame; a destroyed object compares equal to null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (!Alive(a) || !Alive(b)) return !Alive(a) && !Alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && !Alive(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		/// <summary>A deep copy of a GameObject (or of a component's GameObject) placed in the open scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// An original that is neither a GameObject nor a Component, such as a Material, throws
			// InvalidCastException in this stub, while Unity clones it.
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			var map = new Dictionary<object, object>(ByReference.Instance);
			GameObject copy = GameObject.CopyTree(source, null, map);
			foreach (var pair in map)
				if (pair.Value is Component comp && !(comp is Transform)) Remap(comp, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			Engine.AddToScene(copy);
			return original is Component ? (Object)map[original] : copy;
		}

		static void Remap(Component comp, Dictionary<object, object> map)
		{
			for (Type t = comp.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(comp);
					if (v is Array array)
					{
						var arrayCopy = (Array)array.Clone();
						for (int i = 0; i < arrayCopy.Length; i++)
							if (arrayCopy.GetValue(i) is object e && map.TryGetValue(e, out object m)) arrayCopy.SetValue(m, i);
						f.SetValue(comp, arrayCopy);
					}
					else if (v != null && map.TryGetValue(v, out object mapped)) f.SetValue(comp, mapped);
				}
		}

		public static void Destroy(Object obj) { if (obj) Engine.destroyQueue.Add(obj); }

		class ByReference : IEqualityComparer<object>
		{
			public static readonly ByReference Instance = new ByReference();
			public new bool Equals(object a, object b) { return object.ReferenceEquals(a, b); }
			public int GetHashCode(object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isPrefab;
		bool active = true;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) : this(name, typeof(Transform)) { }
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			Attach(transform);
			Engine.AddToScene(this);
		}
		GameObject(string name, Transform t) { this.name = name; transform = t; Attach(t); }

		void Attach(Component c) { c.gameObject = this; components.Add(c); }

		public T GetComponent<T>() { return (T)(object)components.FirstOrDefault(c => c is T && !c.destroyed); }
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			Attach(c);
			if (c is MonoBehaviour b && !isPrefab) Engine.Register(b);
			return c;
		}

		internal bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only the flag changes in this stub: unlike Unity, no OnEnable or OnDisable runs on the
		/// object's behaviours.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		/// <summary>The first active object of the open scene with that name, or at that path of names.</summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
			IEnumerable<Transform> starts = name.StartsWith("/")
				? Engine.roots.Select(g => g.transform)
				: Engine.AllInScene().Select(g => g.transform);
			string[] path = name.StartsWith("/") ? parts.Skip(1).ToArray() : parts;
			foreach (Transform start in starts)
			{
				if (start.name != path[0] || !start.gameObject.activeInHierarchy) continue;
				Transform t = start;
				for (int i = 1; i < path.Length && t != null; i++) t = t.children.FirstOrDefault(ch => ch.name == path[i] && ch.gameObject.activeInHierarchy);
				if (t != null) return t.gameObject;
			}
			return null;
		}

		internal static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			Transform t = source.transform is RectTransform ? new RectTransform() : new Transform();
			var copy = new GameObject(source.name, t) { active = source.active, isPrefab = false };
			map[source] = copy;
			map[source.transform] = t;
			t.localPosition = source.transform.localPosition;
			t.localScale = source.transform.localScale;
			t.parent = parent;
			if (parent != null) parent.children.Add(t);
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				var cc = (Component)c.CloneShallow();
				cc.started = false;
				copy.Attach(cc);
				map[c] = cc;
				if (cc is MonoBehaviour b) Engine.Register(b);
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, t, map);
			return copy;
		}
	}

	public class Component : Object
	{
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		internal object CloneShallow() { return MemberwiseClone(); }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Transform parent { get; internal set; }
		public Transform root { get { return parent == null ? this : parent.root; } }

		/// <summary>
		/// World position here is the parent's position plus the local offset; Unity also applies
		/// the parent's rotation and scale, which this stub leaves out.
		/// </summary>
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			Vector3 world = position;
			if (parent != null) parent.children.Remove(this); else Engine.roots.Remove(gameObject);
			parent = newParent;
			if (newParent != null) newParent.children.Add(this); else Engine.roots.Add(gameObject);
			if (worldPositionStays) position = world;
		}

		public Transform FindChild(string childName) { return children.FirstOrDefault(c => c.name == childName); }

		public void SetAsLastSibling()
		{
			if (parent != null) { parent.children.Remove(this); parent.children.Add(this); }
			else if (Engine.roots.Remove(gameObject)) Engine.roots.Add(gameObject);
		}
	}

	/// <summary>
	/// Empty in this stub: none of Unity's RectTransform layout members, such as anchors, pivot or
	/// sizeDelta, exist.
	/// </summary>
	public class RectTransform : Transform { }

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}
}
