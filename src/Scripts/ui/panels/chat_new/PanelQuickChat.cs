/*
 * Shows a popup list of canned chat phrases at a caller-supplied position and reports the tapped
 * phrase to the one handler stored in ItemSelected. The list combines config rows whose language
 * equals the player's nVoice with the player's custom entries from ChatModel, and the frame height
 * is sized to the item count. The extra button closes the popup and opens the custom phrase
 * editor, and tapping outside closes it.
 */
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The list height is capped at _MAX_H pixels, and longer lists scroll.
/// </summary>
public class PanelQuickChat : BasePanel
{
    #region 变量
    /// <summary>
    /// 最大高度
    /// </summary>
    private const int _MAX_H = 515;

    private RectTransform _frame;
    private RectTransform _item_list;
    private RectTransform _fun_btn_trans;
    private DataGrid _list_dg;
    private Button _fun_btn;

    private List<TDChat> _data = new List<TDChat>();
    private Vector3 _pos;
    public Action<TDChat> ItemSelected;
    #endregion

    #region 接口
    public PanelQuickChat() 
    {
        SetPanelPrefabPath("UI/Chat/PanelQuickChat");
        AddPreLoadRes("UI/Chat/PanelQuickChat", EResType.UI);
        SetPanelLoadNoMask(true);
    }

    public override void Init()
    {
        _frame = transform.Find("Frame") as RectTransform;
        _item_list = transform.Find("Frame/ItemList") as RectTransform;
        _fun_btn_trans = transform.Find("Frame/fun_btn") as RectTransform;
        _fun_btn = transform.Find("Frame/fun_btn").GetComponent<Button>();
        _list_dg = GameObjectHelper.GetComponent<DataGrid>(transform.Find("Frame/ItemList/content").gameObject);
        var item = transform.Find("Frame/ItemList/content/Render");
        item.gameObject.TrySetActive(false);
        _list_dg.SetItemRender(item.gameObject, typeof(QuickChatItem));
        _list_dg.autoSelectFirst = false;
        _list_dg.onItemSelected = OnItemClick;
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(transform.Find("touch_area")).onPointerClick += (GameObject target, PointerEventData eventData) =>
        {
            HidePanel();
        };
        
        UGUIClickHandler.Get(_fun_btn.gameObject).onPointerClick += OnFunBtnClic;
    }

    public override void OnShow()
    {
        SetupData();
        _pos = Vector3.zero;
        if (HasParams())
        {
            // The first parameter is the world position used for the frame's bottom-left corner,
            // and it defaults to the origin.
            _pos = m_params.Length > 0 ? (Vector3)m_params[0] : Vector3.zero;
        }
        _list_dg.Data = _data.ToArray();
        UpdateStyle();
        _frame.position = _pos;
    }

    public override void OnHide()
    {
    }

    public override void OnBack()
    {
    }

    public override void OnDestroy()
    {
    }

    public override void Update()
    {
    }
    #endregion

    #region 逻辑处理
    private void SetupData()
    {
        // The list is rebuilt on every show, so edits to custom phrases appear the next time it
        // opens.
        _data.Clear();
        var d = ConfigManager.GetConfig<Configtb_chat>().m_dataArr;
        int lang = PlayerSystem.playerData.nVoice;
        for(int i = 0, imax = d.Length; i < imax; ++i) 
        {
            if(d[i].language == lang)
            {
                _data.Add(d[i]);
            }
        }
        var custom = Singleton<ChatModel>.Instance.custom_data;
        _data.AddRange(custom);
    }

    private void UpdateStyle() 
    {
        float h = 0;
        if(_data != null && _data.Count > 0) 
        {
            // Each row takes 65 pixels less a trailing 5, so 3 items give 190 and a frame of 275,
            // while 9 items give 580, which is capped to 515 with a frame of 600.
            h = Mathf.Min(65 * _data.Count - 5, _MAX_H);
        }
        _item_list.sizeDelta = new Vector2(_item_list.sizeDelta.x, h);
        _frame.sizeDelta = new Vector2(_frame.sizeDelta.x, 85 + h);

        // A zero pivot anchors everything bottom-left, so the frame grows upward from _pos with
        // the button at (10,15) and the list above it at (10,80).
        _frame.pivot = Vector2.zero;
        _fun_btn_trans.pivot = Vector2.zero;
        _fun_btn_trans.localPosition = (Vector2)new Vector2(10, 15);
        _item_list.pivot = Vector2.zero;
        _item_list.localPosition = (Vector2)new Vector2(10, 80);
    }

    private void OnFunBtnClic(GameObject target, PointerEventData evt) { 
        Driver.SendLogServer(3701, "设置自定义快捷消息");
        HidePanel();
        UIManager.PopPanel<PanelCustomChat>(null, true, null, LayerType.POP, 0.75f);
    }

    private void OnItemClick(object render_data)
    {
        // The panel hides even when no handler is set.
        HidePanel();
        if(null == ItemSelected)
        {
            return;
        }
        Action<TDChat> item = ItemSelected;
        // The handler is cleared before it is invoked, so each handler receives at most one
        // selection and the callback may install a new one.
        ItemSelected = null;
        item(render_data as TDChat);
    }
    #endregion
}
