// Stand-in for Unity's UnityEngine.Events and UnityEngine.EventSystems: events with listeners, the event system,
// pointer event data and the handler interfaces. A host delivers a pointer click with ExecuteEvents.Click, which
// sends down, up and click to the first object up the hierarchy that handles each, as Unity's input module does.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	public abstract class UnityEventBase
	{
		internal UnityEventBase CopyEmpty() { return (UnityEventBase)Activator.CreateInstance(GetType()); }
	}
	public class UnityEvent : UnityEventBase
	{
		readonly List<UnityAction> m_calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { m_calls.Add(call); }
		public void RemoveListener(UnityAction call) { m_calls.Remove(call); }
		public void RemoveAllListeners() { m_calls.Clear(); }
		public void Invoke() { foreach (UnityAction c in m_calls.ToArray()) c(); }
	}
	public class UnityEvent<T0> : UnityEventBase
	{
		readonly List<UnityAction<T0>> m_calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { m_calls.Add(call); }
		public void RemoveListener(UnityAction<T0> call) { m_calls.Remove(call); }
		public void RemoveAllListeners() { m_calls.Clear(); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> c in m_calls.ToArray()) c(arg0); }
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

	public class UIBehaviour : MonoBehaviour { }

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) { }
		public bool used { get; private set; }
		public void Use() { used = true; }
	}

	public class PointerEventData : BaseEventData
	{
		public enum InputButton { Left, Right, Middle }
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
		public Vector2 position { get; set; }
		public Vector2 pressPosition { get; set; }
		public Vector2 delta { get; set; }
		public int pointerId { get; set; }
		public int clickCount { get; set; }
		public InputButton button { get; set; }
		public GameObject pointerPress { get; set; }
		public GameObject pointerEnter { get; set; }
		public GameObject rawPointerPress { get; set; }
	}

	[RequireComponent(typeof(EventSystem))]
	public class BaseInputModule : UIBehaviour { }
	public class StandaloneInputModule : BaseInputModule { }
	public class TouchInputModule : BaseInputModule { }

	public class EventSystem : UIBehaviour
	{
		public static EventSystem current { get; set; }
		public bool sendNavigationEvents { get; set; } = true;
		public GameObject currentSelectedGameObject { get; private set; }
		public void SetSelectedGameObject(GameObject go) { currentSelectedGameObject = go; }
		void OnEnable() { if (current == null) current = this; }
		void OnDisable() { if (current == this) current = null; }
	}

	public static class ExecuteEvents
	{
		/// The first object from go up to the root with an active, enabled handler of type T.
		public static GameObject GetEventHandler<T>(GameObject go) where T : IEventSystemHandler
		{
			for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
				if (t.gameObject.activeInHierarchy && Handlers<T>(t.gameObject).Any()) return t.gameObject;
			return null;
		}
		static IEnumerable<T> Handlers<T>(GameObject go)
		{
			return go.GetComponents<Component>().Where(c => !(c is Behaviour b) || b.isActiveAndEnabled).OfType<T>();
		}
		public static GameObject ExecuteHierarchy<T>(GameObject go, BaseEventData data, Action<T, BaseEventData> f) where T : IEventSystemHandler
		{
			GameObject h = GetEventHandler<T>(go);
			// as Unity's event system: a handler's exception is logged, and the other handlers still run
			if (h != null) foreach (T c in Handlers<T>(h).ToArray()) try { f(c, data); } catch (Exception e) { Debug.LogException(e); }
			return h;
		}

		/// A tap on go: pointer down, up and click, as the input module sends them. False when go is not active.
		public static bool Click(GameObject go)
		{
			if (go == null || !go.activeInHierarchy) return false;
			if (EventSystem.current != null && !EventSystem.current.isActiveAndEnabled) return false;
			Vector2 pos = go.transform.position;
			PointerEventData data = new PointerEventData(EventSystem.current) { position = pos, pressPosition = pos, clickCount = 1, rawPointerPress = go };
			data.pointerPress = ExecuteHierarchy<IPointerDownHandler>(go, data, (h, d) => h.OnPointerDown((PointerEventData)d));
			GameObject clickTarget = GetEventHandler<IPointerClickHandler>(go);
			ExecuteHierarchy<IPointerUpHandler>(go, data, (h, d) => h.OnPointerUp((PointerEventData)d));
			if (clickTarget != null) { data.pointerPress = clickTarget; ExecuteHierarchy<IPointerClickHandler>(clickTarget, data, (h, d) => h.OnPointerClick((PointerEventData)d)); }
			return true;
		}
	}
}
