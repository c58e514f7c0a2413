// Stand-in for the Unity engine's object model: Object, GameObject, Component, MonoBehaviour,
// Transform and RectTransform, with the lifecycle messages called by name as the engine calls them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed;
			bool bNull = b is null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object other) { return other is Object o ? this == o : (other == null && destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		internal virtual void DestroyNow() { destroyed = true; }

		public static void Destroy(Object o)
		{
			if (o is null || o.destroyed || StandIn.toDestroy.Contains(o)) return;
			StandIn.toDestroy.Add(o);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o is Component c ? c.gameObject : o as GameObject;
			// The whole root of a child object is kept here, unlike Unity, which applies
			// DontDestroyOnLoad only to root objects and warns for any other.
			if (go != null) go.transform.root.gameObject.bDontDestroy = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here, and passing a component throws an
			// InvalidCastException. Unity instead clones the component's object and returns the
			// copied component.
			GameObject clone = Cloner.Clone((GameObject)original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in StandIn.AllObjects(false))
				foreach (Component c in go.components)
					if (c is T t) return t;
			return null;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool bDontDestroy;
		bool bActive = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponentInternal(new Transform());
			StandIn.roots.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return bActive; } }
		public bool activeInHierarchy { get { return bActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		internal IEnumerable<GameObject> Subtree()
		{
			yield return this;
			foreach (Transform child in transform.children.ToArray())
				foreach (GameObject go in child.gameObject.Subtree())
					yield return go;
		}

		public void SetActive(bool value)
		{
			if (bActive == value) return;
			List<GameObject> before = Subtree().Where(g => g.activeInHierarchy).ToList();
			bActive = value;
			Lifecycle.Changed(Subtree().ToList(), before);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			if (c is Transform t)
			{
				// A RectTransform takes the place of the plain Transform, keeping parent and children.
				Transform old = transform;
				t.parentTransform = old.parentTransform;
				t.children = old.children;
				foreach (Transform child in t.children) child.parentTransform = t;
				if (old.parent != null) old.parent.children[old.parent.children.IndexOf(old)] = t;
				t.position = old.position; t.rotation = old.rotation; t.localScale = old.localScale;
				t.gameObject = this;
				components[0] = t;
				return t;
			}
			Serialization.FillDefaults(c);
			AddComponentInternal(c);
			if (activeInHierarchy) Lifecycle.Activate(new List<Component> { c });
			return c;
		}

		void AddComponentInternal(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			return null;
		}

		public T GetComponentInChildren<T>(bool includeInactive = false) where T : class
		{
			return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
		{
			return Subtree().Where(g => includeInactive || g.activeInHierarchy)
				.SelectMany(g => g.components).Where(c => !c.destroyed).OfType<T>().ToArray();
		}

		public static GameObject Find(string name)
		{
			// Only the exact name is matched, unlike Unity's GameObject.Find, which also takes a
			// slash-separated path through the hierarchy.
			return StandIn.AllObjects(false).FirstOrDefault(g => g.name == name);
		}

		internal override void DestroyNow()
		{
			if (destroyed) return;
			List<GameObject> all = Subtree().ToList();
			foreach (GameObject go in all)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour m && m.enabled) m.Message("OnDisable");
			foreach (GameObject go in all)
				foreach (Component c in go.components)
					if (c is MonoBehaviour m && m.bAwake) m.Message("OnDestroy");
			if (transform.parent != null) transform.parent.children.Remove(transform);
			StandIn.roots.Remove(this);
			foreach (GameObject go in all)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			StandIn.invokes.RemoveAll(i => i.target.destroyed);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) where T : class { return gameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class { return gameObject.GetComponentsInChildren<T>(includeInactive); }

		internal override void DestroyNow()
		{
			if (destroyed) return;
			// A destroyed MonoBehaviour gets only OnDisable here, unlike Unity, which also sends
			// OnDestroy to a script that had awoken.
			if (this is MonoBehaviour m && gameObject.activeInHierarchy && m.enabled) m.Message("OnDisable");
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		bool bEnabled = true;

		public bool enabled
		{
			get { return bEnabled; }
			set
			{
				if (bEnabled == value) return;
				bEnabled = value;
				if (this is MonoBehaviour m && gameObject != null && gameObject.activeInHierarchy && m.bAwake)
					m.Message(value ? "OnEnable" : "OnDisable");
			}
		}

		public bool isActiveAndEnabled { get { return bEnabled && !destroyed && gameObject.activeInHierarchy; } }
	}

	public class Coroutine
	{
		internal CoroutineRun run;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool bAwake;
		internal bool bStarted;

		public static void print(object message) { StandIn.Log(message == null ? "Null" : message.ToString()); }

		internal object Message(string method, object arg = null)
		{
			MethodInfo mi = Messages.Find(GetType(), method);
			if (mi == null) return null;
			try
			{
				object result = mi.Invoke(this, mi.GetParameters().Length == 0 ? null : new[] { arg });
				if (result is IEnumerator routine) StartCoroutine(routine);
				return result;
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		internal void CallStart()
		{
			bStarted = true;
			Message("Start");
		}

		public void Invoke(string method, float delay)
		{
			StandIn.invokes.Add(new Invocation { target = this, method = method, time = Time.time + delay });
		}

		public void CancelInvoke(string method)
		{
			StandIn.invokes.RemoveAll(i => i.target == this && i.method == method);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			CoroutineRun run = new CoroutineRun { owner = this, startFrame = StandIn.frame };
			run.stack.Push(routine);
			run.Step();
			if (!run.bDone) StandIn.coroutines.Add(run);
			return new Coroutine { run = run };
		}

		public Coroutine StartCoroutine(string method)
		{
			// If Messages.Find gives null for the name, this throws a NullReferenceException,
			// unlike Unity, which logs an error and starts nothing.
			return StartCoroutine((IEnumerator)Messages.Find(GetType(), method).Invoke(this, null));
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		/// <summary>
		/// worldPositionStays is ignored and position is left unchanged. Unity instead keeps the
		/// world position by default, or the local one when the flag is false.
		/// </summary>
		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			List<GameObject> before = gameObject.Subtree().Where(g => g.activeInHierarchy).ToList();
			if (parentTransform != null) parentTransform.children.Remove(this);
			else StandIn.roots.Remove(gameObject);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
			else StandIn.roots.Add(gameObject);
			Lifecycle.Changed(gameObject.Subtree().ToList(), before);
		}

		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }

		/// <summary>
		/// Only eulerAngles changes here, not rotation, and the remainder keeps its sign. So
		/// rotating by -30 from 0 gives -30, where Unity reports 330.
		/// </summary>
		public void Rotate(float x, float y, float z) { eulerAngles = new Vector3((eulerAngles.x + x) % 360f, (eulerAngles.y + y) % 360f, (eulerAngles.z + z) % 360f); }
		public void Rotate(Vector3 angles) { Rotate(angles.x, angles.y, angles.z); }
	}

	public class RectTransform : Transform
	{
		public enum Axis { Horizontal }

		public Vector2 anchoredPosition;
		public Vector2 sizeDelta = new Vector2(100, 100);
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax = new Vector2(0.5f, 0.5f);

		Vector2 ParentSize
		{
			get
			{
				RectTransform p = parent as RectTransform;
				return p == null ? new Vector2(Screen.width, Screen.height) : new Vector2(p.rect.width, p.rect.height);
			}
		}

		/// <summary>Anchors that stretch take the parent's size, plus the size delta.</summary>
		public Rect rect
		{
			get
			{
				Vector2 ps = ParentSize;
				float w = ps.x * (anchorMax.x - anchorMin.x) + sizeDelta.x;
				float h = ps.y * (anchorMax.y - anchorMin.y) + sizeDelta.y;
				return new Rect(-w / 2, -h / 2, w, h);
			}
		}

		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			// The axis argument is ignored and only the width is set, unlike Unity, which can also
			// size vertically.
			sizeDelta = new Vector2(size - ParentSize.x * (anchorMax.x - anchorMin.x), sizeDelta.y);
			StandIn.SendMessage(gameObject, "OnRectTransformDimensionsChange");
		}
	}

	/// <summary>Awake, OnEnable and OnDisable as objects become active or inactive in the hierarchy.</summary>
	internal static class Lifecycle
	{
		public static void Changed(List<GameObject> subtree, List<GameObject> before)
		{
			List<GameObject> nowActive = subtree.Where(g => g.activeInHierarchy && !before.Contains(g)).ToList();
			List<GameObject> nowInactive = before.Where(g => !g.activeInHierarchy).ToList();
			// What was seen stops being seen before any OnDisable, so a parent's script still hears it.
			foreach (GameObject go in nowInactive)
				if (StandIn.seen.Remove(go)) StandIn.SendMessage(go, "OnBecameInvisible");
			foreach (GameObject go in nowInactive)
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour m && m.enabled && m.bAwake) m.Message("OnDisable");
			Activate(nowActive.SelectMany(g => g.components).ToList());
		}

		/// <summary>All Awakes first, then the OnEnables; visibility waits for the frame's render, as the engine's does.</summary>
		public static void Activate(List<Component> list)
		{
			List<MonoBehaviour> behaviours = list.OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour m in behaviours)
			{
				if (m.bAwake || m.destroyed) continue;
				m.bAwake = true;
				Serialization.FillDefaults(m);
				m.Message("Awake");
			}
			foreach (MonoBehaviour m in behaviours)
				if (m.enabled && !m.destroyed && m.gameObject.activeInHierarchy) m.Message("OnEnable");
		}

		internal static bool Visible(GameObject go)
		{
			return go.components.Any(c => c is Renderer || c is UI.Image);
		}
	}
}
