/*
 * Renders one quick-chat entry as a list row, with a slide-out menu only for entries whose id is
 * 100 or more. OnSetData puts the row back in its closed state, and the option button opens the
 * menu. The reset and delete buttons both hide PanelQuickChat first. Reset then opens
 * PanelCustomChat with the entry; delete clears the entry through ChatModel and raises
 * "chat_custom_updated".
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using DG.Tweening;

public class QuickChatItem : ItemRender
{
    #region UIComponent

    private Image _main;
    private Text _label_txt;
    private Button _opt_btn;
    private Button _reset_btn;
    private Button _del_btn;

    #endregion

    #region override ItemRender

    public TDChat data
    {
        get
        {
            return m_renderData as TDChat;
        }
    }

    public override void Awake()
    {
        _main = transform.Find("Main").GetComponent<Image>();
        _label_txt = transform.Find("Main/Text").GetComponent<Text>();
        _opt_btn = transform.Find("Main/Button").GetComponent<Button>();
        _reset_btn = transform.Find("reset_btn").GetComponent<Button>();
        _del_btn = transform.Find("del_btn").GetComponent<Button>();

        UGUIClickHandler.Get(_opt_btn.gameObject).onPointerClick += OnOptBtnClick;
        UGUIClickHandler.Get(_del_btn.gameObject).onPointerClick += OnDelBtnClick;
        UGUIClickHandler.Get(_reset_btn.gameObject).onPointerClick += OnResetBtnClick;
    }

    /// <summary>
    /// Rows are reused, so each call first undoes any slide-out left from the previous entry: strip
    /// back at zero, background off, side buttons hidden.
    /// </summary>
    protected override void OnSetData(object data)
    {
        _main.transform.localPosition = Vector3.zero;
        _main.enabled = false;
        _reset_btn.gameObject.TrySetActive(false);
        _del_btn.gameObject.TrySetActive(false);

        TDChat tdata = this.data;

        if (tdata == null)
        {
            _label_txt.text = "-";
            _opt_btn.gameObject.TrySetActive(false);
        }
        else
        {
            // The right offset leaves 50 units for the option button when it shows and 5 when it
            // doesn't, so the text never runs under the button.
            _opt_btn.gameObject.TrySetActive(tdata.id >= 100);
            if (_opt_btn.gameObject.activeSelf)
            {
                _label_txt.rectTransform.offsetMax = new Vector2(-50, -5);
            }
            else
            {
                _label_txt.rectTransform.offsetMax = new Vector2(-5, -5);
            }
            _label_txt.text = tdata.content;
        }
    }

    #endregion

    #region Notification Handler

    private void OnOptBtnClick(GameObject target, PointerEventData evt)
    {
        if (data == null || data.id < 100)
        {
            return;
        }

        _main.enabled = true;

        // A duration of zero or more also shows the reset button, so the strip slides 160 to
        // uncover two buttons instead of 80 for delete alone.
        bool singlet = data.duration >= 0;

        _reset_btn.gameObject.TrySetActive(singlet);

        if (_reset_btn.gameObject.activeSelf)
        {
            // A duration above zero picks the first label; exactly zero picks the second.
            _reset_btn.transform.Find("Text").GetComponent<Text>().text = data.duration > 0 ? "重录" : "编辑";
        }

        _del_btn.gameObject.TrySetActive(true);

        _main.transform.DOLocalMoveX(singlet ? -160 : -80, 0.25f);
    }

    private void OnResetBtnClick(GameObject target, PointerEventData evt)
    {
        if (data == null || data.id < 100)
        {
            return;
        }

        UIManager.HidePanel<PanelQuickChat>();

        UIManager.PopPanel<PanelCustomChat>(new System.Object[] { data }, true);
    }

    private void OnDelBtnClick(GameObject target, PointerEventData evt)
    {
        if (data == null || data.id < 100)
        {
            return;
        }

        UIManager.HidePanel<PanelQuickChat>();

        // The entry is dropped by saving null content with zero duration under its id; the
        // dispatched event lets listeners refresh their lists.
        Singleton<ChatModel>.Instance.SaveCustomChat(null, 0, data.id);
        GameDispatcher.Dispatch("chat_custom_updated");
    }

    #endregion
}
