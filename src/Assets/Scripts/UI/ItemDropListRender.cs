/*
 * Renders one drop-down menu entry: it shows an ItemDropInfo label and up to two buttons captioned
 * from the subtype split on '|'. Awake attaches the same click handler to both optional buttons. A
 * click hides the drop list and dispatches "droplist_opt_fire" with the data, passing 2 for the
 * second button and 1 otherwise.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ItemDropListRender : ItemRender
{
    private ItemDropInfo m_data;
    private Text m_text;
    private Transform m_btn_1;
    private Transform m_btn_2;

    public override void Awake()
    {
        m_text = transform.Find("Text").GetComponent<Text>();
        m_btn_1 = transform.Find("btn_1");
        m_btn_2 = transform.Find("btn_2");
        if (m_btn_1 != null) UGUIClickHandler.Get(m_btn_1).onPointerClick += OnFunBtnClick;
        if (m_btn_2 != null) UGUIClickHandler.Get(m_btn_2).onPointerClick += OnFunBtnClick;
    }

    protected override void OnSetData(object data)
    {
        m_data = data as ItemDropInfo;
        // Data that is not an ItemDropInfo leaves the previous text and buttons unchanged.
        if (m_data == null) return;
        m_text.text = m_data.label;

        // Example: "A|B" shows both buttons captioned A and B, "A" shows only the first, and an
        // empty or null subtype hides both.
        string[] tmpStrs = !string.IsNullOrEmpty(m_data.subtype) ? m_data.subtype.Split(new char[] { '|' }) : null;
        if (m_btn_1 != null)
        {
            m_btn_1.gameObject.TrySetActive(tmpStrs != null && tmpStrs.Length > 0);
            if (m_btn_1.gameObject.activeSelf) m_btn_1.Find("Text").GetComponent<Text>().text = tmpStrs[0];
        }
        if (m_btn_2 != null)
        {
            m_btn_2.gameObject.TrySetActive(tmpStrs != null && tmpStrs.Length > 1);
            if (m_btn_2.gameObject.activeSelf) m_btn_2.Find("Text").GetComponent<Text>().text = tmpStrs[1];
        }
    }

    private void OnFunBtnClick(GameObject target, PointerEventData evt)
    {
        if (m_data == null) return;
        UIManager.HideDropList();
        GameDispatcher.Dispatch<ItemDropInfo, int>("droplist_opt_fire", m_data, m_btn_2 != null && target == m_btn_2.gameObject ? 2 : 1);
    }
}
