/*
 * Shows a small tip while a UI object is held down. Pressing converts the pointer's screen
 * position to world space through the UI camera and shows the data returned by miniTipsDataFunc.
 * Releasing hides the tip by passing null.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MiniTipsManager : MonoBehaviour {
    public delegate MiniTipsData MiniTipsMsg(GameObject go);

    public MiniTipsManager.MiniTipsMsg miniTipsDataFunc;

    public void initEvent() {
        UGUIUpDownHandler.Get(gameObject).onPointerDown += onPointerDownHandler;
        UGUIUpDownHandler.Get(gameObject).onPointerUp += onPointerUpHandler;
    }

    void onPointerDownHandler(GameObject target,PointerEventData eventData) {
        if (miniTipsDataFunc != null) {
            var pos = UIManager.m_uiCamera.ScreenToWorldPoint(new Vector3(eventData.position.x, eventData.position.y, 0));
            UIManager.ShowMiniTipPanel(miniTipsDataFunc(target), pos);
        }
    }

    void onPointerUpHandler(GameObject target, PointerEventData eventData) {
        UIManager.ShowMiniTipPanel(null, new Vector2());
    }

    /// <summary>
    /// Handlers are wired only when this call adds the component. A MiniTipsManager attached any
    /// other way gets no pointer events.
    /// </summary>
    public static MiniTipsManager get(GameObject go) {
        var t = go.GetComponent<MiniTipsManager>();
        if (t == null) {
            t = go.AddComponent<MiniTipsManager>();
            t.initEvent();
        }
        return t;
    }
}
