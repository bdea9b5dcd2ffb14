// Stand-in for Unity's player loop: the host (stubs/Player or a test) calls EngineLoop.Tick() once a frame.
// A frame runs Start for new behaviours, Update, coroutines, LateUpdate, one OnGUI pass, then destroys what was destroyed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		static readonly List<Behaviour> s_behaviours = new List<Behaviour>();
		static readonly List<Object> s_toDestroy = new List<Object>();
		static readonly List<KeyValuePair<float, Action>> s_later = new List<KeyValuePair<float, Action>>();
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		/// Seconds of game time that one Tick advances.
		public static float FrameTime = 1f / 30f;
		/// Raised once a frame after the behaviours' Update (the DOTween stand-in advances its tweens here).
		public static event Action AfterUpdate;

		internal static void Register(Behaviour b) { if (!s_behaviours.Contains(b)) s_behaviours.Add(b); }

		internal static MethodInfo Method(Type type, string name)
		{
			if (!s_methods.TryGetValue(type, out var map)) s_methods[type] = map = new Dictionary<string, MethodInfo>();
			if (!map.TryGetValue(name, out MethodInfo m))
			{
				for (Type t = type; t != null && m == null && t != typeof(Behaviour); t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				map[name] = m;
			}
			return m;
		}

		internal static void Call(Behaviour b, string name)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) return;
			try
			{
				object r = m.Invoke(b, null);
				if (r is System.Collections.IEnumerator e && b is MonoBehaviour mb && name == "Start") mb.StartCoroutine(e);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
		}

		/// Runs one frame.
		public static void Tick()
		{
			Time.Advance(FrameTime);
			foreach (Behaviour b in s_behaviours.ToArray())
				if (b.isActiveAndEnabled && !b.m_destroyed && !b.m_started) b.RunStart();
			foreach (Behaviour b in s_behaviours.ToArray())
				if (b.isActiveAndEnabled && !b.m_destroyed && b.m_started) Call(b, "Update");
			AfterUpdate?.Invoke();
			foreach (Behaviour b in s_behaviours.ToArray())
			{
				if (!(b is MonoBehaviour mb) || !b.isActiveAndEnabled || b.m_destroyed) continue;
				foreach (Coroutine c in mb.m_coroutines.ToArray()) c.Step();
			}
			foreach (Behaviour b in s_behaviours.ToArray())
				if (b.isActiveAndEnabled && !b.m_destroyed && b.m_started) Call(b, "LateUpdate");
			GUI.BeginPass();
			foreach (Behaviour b in s_behaviours.ToArray())
				if (b is MonoBehaviour && b.isActiveAndEnabled && !b.m_destroyed && b.m_started) Call(b, "OnGUI");
			GUI.EndPass();
			foreach (var l in s_later.Where(l => l.Key <= Time.time).ToArray()) { s_later.Remove(l); l.Value(); }
			foreach (Object o in s_toDestroy.ToArray()) DestroyNow(o);
			s_toDestroy.Clear();
			s_behaviours.RemoveAll(b => b.m_destroyed);
		}

		/// The objects at the top of the hierarchy (what a host looks at).
		public static GameObject[] Roots() { return GameObject.s_all.Where(g => g.transform.m_parent == null && !g.m_asset).ToArray(); }

		internal static void Later(float delay, Action a) { s_later.Add(new KeyValuePair<float, Action>(Time.time + delay, a)); }
		internal static void DestroyAtEndOfFrame(Object o) { if (!s_toDestroy.Contains(o)) s_toDestroy.Add(o); }

		internal static void DestroyNow(Object o)
		{
			if (!o) return;
			if (o is GameObject g)
			{
				foreach (Transform c in g.transform.m_children.ToArray()) DestroyNow(c.gameObject);
				foreach (Component c in g.m_components.ToArray().Reverse()) if (!(c is Transform)) DestroyNow(c);
				if (g.transform.m_parent != null) g.transform.m_parent.m_children.Remove(g.transform);
				g.transform.m_parent = null;
				g.m_destroyed = true;
				g.transform.m_destroyed = true;
				GameObject.s_all.Remove(g);
			}
			else if (o is Transform t) DestroyNow(t.gameObject);
			else if (o is Component c)
			{
				if (c is Behaviour b)
				{
					if (b.isActiveAndEnabled) b.DisableNow();
					if (b.m_awoken) Call(b, "OnDestroy");
				}
				c.m_destroyed = true;
				c.gameObject.m_components.Remove(c);
			}
			else o.m_destroyed = true;
		}
	}
}
