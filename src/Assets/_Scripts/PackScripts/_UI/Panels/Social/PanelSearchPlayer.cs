/*
 * Searches for players either by name or, when the mode toggle is on, by the numeric ID shown on
 * profiles. Finishing an edit or switching the mode sends Req_find_friends, and Rec_find_friends
 * replaces the result list. Choosing a result opens that player's homepage by UID. A mode switch
 * within one second of the last search or switch is reversed with a tip. _last_opt_time is the
 * shared timestamp for that check.
 */
using System.Linq;
using protobuf;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 搜索玩家对话框
/// </summary>
public class PanelSearchPlayer : BasePanel
{
    private InputField _search_txt;
    private Toggle     _mode_chk;
    private DataGrid   _list_dg;
    private Text       _tip_txt;
    private Button     _close_btn;

    /// <summary>
    /// Holds the time of the last search request or accepted mode switch, and drives the one-second
    /// throttle in OnModeChkClick.
    /// </summary>
    private float _last_opt_time;

    public PanelSearchPlayer()
    {
        SetPanelPrefabPath("UI/Social/PanelSearchPlayer");
        AddPreLoadRes("Atlas/RoleIcon", EResType.Atlas);
        AddPreLoadRes("UI/Social/PanelSearchPlayer", EResType.UI);
    }

    public override void Init()
    {
        var tf = transform.Find("frame");

        _close_btn     = tf.Find("close_btn").GetComponent<Button>();
        _list_dg       = tf.Find("list/content").gameObject.AddComponent<DataGrid>();
        var item_ctrl  = tf.Find("list/Render").gameObject;
        item_ctrl.TrySetActive(false);
        _list_dg.SetItemRender(item_ctrl, typeof (PlayerSearchItem));
        _list_dg.autoSelectFirst = false;
        _tip_txt         = tf.Find("tip_txt").GetComponent<Text>();

        _search_txt      = tf.Find("search_txt").GetComponent<InputField>();
        _search_txt.gameObject.AddMissingComponent<InputFieldFix>();
        _mode_chk        = tf.Find("mode_chk").GetComponent<Toggle>();
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(_mode_chk.gameObject).onPointerClick += OnModeChkClick;
        UGUIClickHandler.Get(_close_btn.gameObject).onPointerClick += (target, eventData) => { HidePanel(); };
        // A search runs when editing ends, not on each keystroke.
        _search_txt.gameObject.GetComponent<InputFieldFix>().onEndEdit += OnSearchKeyChanged;
        _list_dg.onItemSelected                                        =  OnPlayerSelected;
    }

    public override void OnShow()
    {
        _mode_chk.isOn = false;
        _tip_txt.gameObject.TrySetActive(false);
    }

    public override void OnHide()
    {
        _mode_chk.isOn = false;
        _search_txt.text = "";
        // Results are cleared on hide, so a reopened panel starts empty.
        _list_dg.Data    = new object[]{};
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

    /// <summary>
    /// 玩家列表项选中
    /// </summary>
    private void OnPlayerSelected(object render_data)
    {
        var fri_inf = render_data as CFriendInf;
        if (fri_inf == null) return;

        // Passes 0 as the player id, so only the UID from the search result identifies the player.
        UIManager.PopPanel<PanelPersonalHomePage>(new object[] { new KeyValue<ulong, string>(0, fri_inf.nUID) }, true, null, LayerType.POP, 0.75f);
    }

    /// <summary>
    /// 更改搜索模式
    /// </summary>
    private void OnModeChkClick(UnityEngine.GameObject target, PointerEventData evt)
    {
        if (UnityEngine.Time.time - _last_opt_time < 1f)
        {
            // Reverses the toggle state and returns without clearing the list or searching.
            _mode_chk.isOn = !_mode_chk.isOn;
            TipsManager.Instance.showTips("喂喂喂，慢点来啊！");
            return;
        }

        _last_opt_time = UnityEngine.Time.time;
        // Clears the old results, then reruns the current text under the new mode.
        _list_dg.Data = new object[]{};
        OnSearchKeyChanged(_search_txt.text);
    }

    /// <summary>
    /// 搜索值变化
    /// </summary>
    private void OnSearchKeyChanged(string value)
    {
        if (_mode_chk.isOn)
        {
            ulong found_id = 0;
            // If parsing fails, found_id stays 0. That case and an input of "0" both produce the
            // format tip.
            ulong.TryParse(value, out found_id);
            if (found_id > 0)
            {
                _last_opt_time = UnityEngine.Time.time;
                // The typed ID is the encoded form, so it is decoded before sending, with no name.
                Singleton<SocialModel>.Instance.Req_find_friends(PlayerSystem.DecodeID(found_id), null);
            }
            else
            {
                TipsManager.Instance.showTips("输入ID格式错误！");
            }
        }
        else
        {
            _last_opt_time = UnityEngine.Time.time;
            // Name mode sends id 0 and the trimmed text. An empty string is still sent.
            Singleton<SocialModel>.Instance.Req_find_friends(0, value.Trim());
        }
    }

    private void Rec_find_friends(rec_find_friends rmo)
    {
        _list_dg.ResetScrollPosition();
        _list_dg.Data = rmo.nFriendInf.ToArray();

        // The "no results" tip appears only when the reply lists zero players.
        _tip_txt.gameObject.TrySetActive(rmo.nFriendInf.Count == 0);
    }
}
