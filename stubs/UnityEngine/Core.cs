// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform, Behaviour and
// MonoBehaviour, with the hierarchy, the life cycle (Awake, OnEnable, Start, Update, OnDisable, OnDestroy),
// coroutines, Invoke and Instantiate as a deep copy. Nothing is drawn. Frames are run by EngineLoop.Tick().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None = 0, DontSave = 52, HideAndDontSave = 61 }

	public class Object
	{
		internal bool m_destroyed;
		public string name { get; set; } = "";
		public HideFlags hideFlags { get; set; }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.m_destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = !a, bn = !b;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object u ? this == u : (o == null && !this); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		public int GetInstanceID() { return GetHashCode(); }

		public static void Destroy(Object o, float delay = 0f)
		{
			if (!o) return;
			if (delay > 0f) { EngineLoop.Later(delay, () => Destroy(o)); return; }
			EngineLoop.DestroyAtEndOfFrame(o);
		}
		public static void DestroyImmediate(Object o, bool allowAssets = false) { EngineLoop.DestroyNow(o); }
		public static void DestroyObject(Object o) { Destroy(o); }
		public static void DontDestroyOnLoad(Object o) { }

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original, (Transform)null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Instantiate(original); }
		public static Object Instantiate(Object original, Transform parent = null)
		{
			if (original is GameObject go) return GameObject.Clone(go, parent);
			if (original is Component c) { GameObject g = GameObject.Clone(c.gameObject, parent); return g.GetComponent(c.GetType()); }
			Object copy = (Object)original.MemberwiseClone();
			copy.m_destroyed = false;
			copy.name = original.name + "(Clone)";
			return copy;
		}
		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type t)
		{
			foreach (GameObject g in GameObject.s_all.ToArray())
			{
				if (!g.activeInHierarchy) continue;
				Component c = g.GetComponent(t);
				if (c) return c;
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> s_all = new List<GameObject>();
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_activeSelf = true;
		internal bool m_asset;	// the root of a prefab read from a bundle: its tree is never active
		public int layer { get; set; }
		public string tag { get; set; } = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			s_all.Add(this);
			Transform t = new Transform();
			t.m_go = this;
			m_components.Add(t);
			foreach (Type c in components) AddComponent(c);
		}
		internal GameObject(string name, bool rect)
		{
			this.name = name;
			s_all.Add(this);
			Transform t = rect ? new RectTransform() : new Transform();
			t.m_go = this;
			m_components.Add(t);
		}

		public Transform transform { get { return (Transform)m_components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_activeSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transform; t != null; t = t.m_parent)
					if (!t.m_go.m_activeSelf || t.m_go.m_destroyed || t.m_go.m_asset) return false;
				return true;
			}
		}
		public bool isStatic { get; set; }

		public void SetActive(bool value)
		{
			if (m_activeSelf == value) return;
			bool was = activeInHierarchy;
			m_activeSelf = value;
			bool now = activeInHierarchy;
			if (was != now) transform.HierarchyActiveChanged(now);
		}

		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type))
			{
				if (type == typeof(RectTransform) && !(transform is RectTransform)) ReplaceTransform(new RectTransform());
				return transform;
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_go = this;
			c.name = name;
			m_components.Add(c);
			foreach (RequireComponent r in type.GetCustomAttributes<RequireComponent>(true))
				if (r.m_Type0 != null && GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			c.OnAdded();
			if (activeInHierarchy && c is Behaviour b) b.Awaken();
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		void ReplaceTransform(Transform nt)
		{
			Transform old = transform;
			nt.m_go = this;
			nt.CopyFrom(old);
			nt.m_parent = old.m_parent;
			foreach (Transform c in old.m_children) c.m_parent = nt;
			nt.m_children.AddRange(old.m_children);
			if (old.m_parent != null) old.m_parent.m_children[old.m_parent.m_children.IndexOf(old)] = nt;
			m_components[0] = nt;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components) if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() { foreach (Component c in m_components) if (!c.m_destroyed && c is T t) return t; return default(T); }
		public Component GetComponent(string type) { foreach (Component c in m_components) if (!c.m_destroyed && c.GetType().Name == type) return c; return null; }
		public T[] GetComponents<T>() { return m_components.Where(c => !c.m_destroyed).OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return transform.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return transform.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return transform.GetComponentInParent<T>(); }

		public static GameObject Find(string path)
		{
			string[] parts = path.Trim('/').Split('/');
			foreach (GameObject g in s_all)
			{
				if (g.transform.m_parent != null || g.name != parts[0] || !g.activeInHierarchy) continue;
				if (parts.Length == 1) return g;
				Transform t = g.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			if (parts.Length == 1)
				foreach (GameObject g in s_all) if (g.name == path && g.activeInHierarchy) return g;
			return null;
		}

		public void SendMessage(string method, object value = null)
		{
			foreach (Component c in m_components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}

		// Instantiate: a deep copy of the hierarchy; references to objects inside the copied tree point at their copies,
		// runtime listeners of events are not copied (as in Unity).
		internal static GameObject Clone(GameObject src, Transform parent)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(src, map);
			root.name = src.name + "(Clone)";
			foreach (Object copy in map.Values)
				if (copy is Component c && !(c is Transform)) RemapFields(c, map);
			if (parent != null) root.transform.SetParent(parent, false);
			if (root.activeInHierarchy) root.transform.HierarchyActiveChanged(true);
			return root;
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name, src.transform is RectTransform);
			g.m_activeSelf = src.m_activeSelf;
			g.layer = src.layer;
			g.tag = src.tag;
			g.transform.CopyFrom(src.transform);
			map[src] = g;
			map[src.transform] = g.transform;
			foreach (Component c in src.m_components)
			{
				if (c is Transform || c.m_destroyed) continue;
				Component copy = (Component)c.ShallowCopy();
				copy.m_go = g;
				copy.ResetRuntimeState();
				g.m_components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.m_children)
			{
				if (child.m_go.m_destroyed) continue;
				GameObject cg = CloneTree(child.m_go, map);
				cg.transform.m_parent = g.transform;
				g.transform.m_children.Add(cg.transform);
			}
			return g;
		}

		static void RemapFields(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != null && t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object n)) f.SetValue(c, n);
					else if (v is Events.UnityEventBase e) f.SetValue(c, e.CopyEmpty());
					else if (v is IList list && !(v is Array) && f.FieldType.IsGenericType && typeof(Object).IsAssignableFrom(f.FieldType.GetGenericArguments()[0]))
					{
						IList nl = (IList)Activator.CreateInstance(f.FieldType);
						foreach (object item in list) nl.Add(item is Object io && map.TryGetValue(io, out Object ni) ? ni : item);
						f.SetValue(c, nl);
					}
				}
			}
		}
	}

	public class Component : Object
	{
		internal GameObject m_go;
		public GameObject gameObject { get { return m_go; } }
		public Transform transform { get { return m_go != null ? m_go.transform : null; } }
		public new string name { get { return m_go != null ? m_go.name : base.name; } set { if (m_go != null) m_go.name = value; else base.name = value; } }
		public string tag { get { return m_go.tag; } set { m_go.tag = value; } }

		internal virtual void OnAdded() { }
		internal virtual void ResetRuntimeState() { }

		public Component GetComponent(Type t) { return m_go.GetComponent(t); }
		public T GetComponent<T>() { return m_go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return m_go.GetComponents<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return m_go.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_go.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return m_go.GetComponentInParent<T>(); }
		public void SendMessage(string method, object value = null) { m_go.SendMessage(method, value); }
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;
		internal bool m_awoken, m_started, m_onEnabled;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				if (!m_awoken || m_go == null || !m_go.activeInHierarchy) return;
				if (value) EnableNow(); else DisableNow();
			}
		}
		public bool isActiveAndEnabled { get { return m_enabled && m_go != null && m_go.activeInHierarchy; } }

		internal override void ResetRuntimeState() { m_awoken = m_started = m_onEnabled = false; }

		internal void Awaken()
		{
			if (m_awoken || m_destroyed) return;
			m_awoken = true;
			EngineLoop.Call(this, "Awake");
			if (m_enabled && !m_destroyed && m_go.activeInHierarchy) EnableNow();
		}
		internal void EnableNow()
		{
			if (m_onEnabled) return;
			m_onEnabled = true;
			EngineLoop.Register(this);
			EngineLoop.Call(this, "OnEnable");
		}
		internal void DisableNow()
		{
			if (!m_onEnabled) return;
			m_onEnabled = false;
			if (this is MonoBehaviour mb) mb.StopAllCoroutines();
			EngineLoop.Call(this, "OnDisable");
		}
		internal void RunStart()
		{
			if (m_started) return;
			m_started = true;
			EngineLoop.Call(this, "Start");
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> m_coroutines = new List<Coroutine>();
		internal readonly List<KeyValuePair<string, Coroutine>> m_invokes = new List<KeyValuePair<string, Coroutine>>();
		public bool useGUILayout { get; set; } = true;

		internal override void ResetRuntimeState()
		{
			base.ResetRuntimeState();
			typeof(MonoBehaviour).GetField("m_coroutines", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this, new List<Coroutine>());
			typeof(MonoBehaviour).GetField("m_invokes", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this, new List<KeyValuePair<string, Coroutine>>());
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) return null;
			Coroutine co = new Coroutine(this, routine);
			m_coroutines.Add(co);
			co.Step();
			return co;
		}
		public Coroutine StartCoroutine(string method)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}
		public void StopCoroutine(Coroutine co) { if (co != null) { co.m_done = true; m_coroutines.Remove(co); } }
		public void StopCoroutine(IEnumerator routine) { foreach (Coroutine c in m_coroutines.ToArray()) if (c.m_root == routine) StopCoroutine(c); }
		public void StopAllCoroutines() { foreach (Coroutine c in m_coroutines.ToArray()) c.m_done = true; m_coroutines.Clear(); }

		public void Invoke(string method, float time) { InvokeRepeating(method, time, -1f); }
		public void InvokeRepeating(string method, float time, float repeatRate)
		{
			m_invokes.Add(new KeyValuePair<string, Coroutine>(method, StartCoroutine(InvokeRoutine(method, time, repeatRate))));
		}
		IEnumerator InvokeRoutine(string method, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			do
			{
				m.Invoke(this, null);
				if (repeatRate < 0f) break;
				yield return new WaitForSeconds(repeatRate);
			} while (true);
			m_invokes.RemoveAll(p => p.Key == method && p.Value.m_done);
		}
		public bool IsInvoking(string method) { return m_invokes.Any(p => p.Key == method && !p.Value.m_done); }
		public bool IsInvoking() { return m_invokes.Any(p => !p.Value.m_done); }
		public void CancelInvoke() { foreach (var p in m_invokes) StopCoroutine(p.Value); m_invokes.Clear(); }
		public void CancelInvoke(string method) { foreach (var p in m_invokes.Where(p => p.Key == method).ToArray()) { StopCoroutine(p.Value); m_invokes.Remove(p); } }

	}

	public class YieldInstruction { internal virtual bool KeepWaiting { get { return false; } } }
	public class CustomYieldInstruction : YieldInstruction, IEnumerator
	{
		public virtual bool keepWaiting { get { return false; } }
		internal override bool KeepWaiting { get { return keepWaiting; } }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}
	public sealed class WaitForSeconds : YieldInstruction
	{
		readonly float m_until;
		public WaitForSeconds(float seconds) { m_until = Time.time + seconds; }
		internal override bool KeepWaiting { get { return Time.time < m_until; } }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	/// A running coroutine: the enumerator stack is stepped once a frame, waiting on what it yields.
	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour m_owner;
		internal readonly IEnumerator m_root;
		readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		object m_wait;
		internal bool m_done;
		internal int m_lastFrame = -1;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { m_owner = owner; m_root = routine; m_stack.Push(routine); }
		internal override bool KeepWaiting { get { return !m_done; } }

		internal void Step()
		{
			if (m_done || m_lastFrame == Time.frameCount) return;
			m_lastFrame = Time.frameCount;
			while (!m_done)
			{
				if (m_wait is YieldInstruction y && y.KeepWaiting) return;
				if (m_wait is AsyncOperation op && !op.isDone) return;
				if (m_wait is WWW w && !w.isDone) return;
				m_wait = null;
				IEnumerator top = m_stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); Finish(); return; }
				if (!more)
				{
					m_stack.Pop();
					if (m_stack.Count == 0) { Finish(); return; }
					continue;
				}
				object cur = top.Current;
				if (cur is IEnumerator nested && !(cur is CustomYieldInstruction)) { m_stack.Push(nested); continue; }
				m_wait = cur;
				return;
			}
		}
		void Finish() { m_done = true; m_owner.m_coroutines.Remove(this); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type t) { m_Type0 = t; }
	}
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
	public sealed class HideInInspector : Attribute { }
}
