using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// UGUI拖动事件
/// </summary>
public class UGUIDragHandler : MonoBehaviour, IDragHandler, IEndDragHandler
{
	public UGUIClickHandler.PointerEvetCallBackFunc onDrag;
	public UGUIClickHandler.PointerEvetCallBackFunc onEndDrag;

	public static UGUIDragHandler Get(GameObject go)
	{
		UGUIDragHandler handler = go.GetComponent<UGUIDragHandler>();
		if (handler == null)
		{
			handler = go.AddComponent<UGUIDragHandler>();
		}
		return handler;
	}

	public static UGUIDragHandler Get(Transform tran)
	{
		return Get(tran.gameObject);
	}

	public void OnDrag(PointerEventData eventData)
	{
		if (onDrag != null)
		{
			onDrag(gameObject, eventData);
		}
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		if (onEndDrag != null)
		{
			onEndDrag(gameObject, eventData);
		}
	}
}
