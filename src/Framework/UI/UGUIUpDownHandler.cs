using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// UGUI按下/抬起事件
/// </summary>
public class UGUIUpDownHandler : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public UGUIClickHandler.PointerEvetCallBackFunc onPointerDown;
	public UGUIClickHandler.PointerEvetCallBackFunc onPointerUp;

	public static UGUIUpDownHandler Get(GameObject go)
	{
		UGUIUpDownHandler handler = go.GetComponent<UGUIUpDownHandler>();
		if (handler == null)
		{
			handler = go.AddComponent<UGUIUpDownHandler>();
		}
		return handler;
	}

	public static UGUIUpDownHandler Get(Transform tran)
	{
		return Get(tran.gameObject);
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		if (onPointerDown != null)
		{
			onPointerDown(gameObject, eventData);
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		if (onPointerUp != null)
		{
			onPointerUp(gameObject, eventData);
		}
	}
}
