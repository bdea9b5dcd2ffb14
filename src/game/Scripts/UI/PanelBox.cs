/*
 * Shows one reward box, picked by the box type passed as the first show parameter, in one of three
 * layouts: a waiting grade list, a prized state with a claim button, or a countdown with box art
 * and an optional paid skip. OnShow looks the box up and records its state; Update ticks once per
 * second to refresh the countdown or rebuild the view when the state has changed. The click
 * handlers send fetch or rush requests through BoxModel, or open other panels, and close this one.
 */
using DG.Tweening;
using protobuf;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelBox : BasePanel
{
    private Button _close_btn;
    private Text countDownText;
    private Image countDownIcon;
    private GameObject slot_bl;
    private GameObject btn_skip;
    private GameObject btn_reward;
    private GameObject btn_coinAdd;
    private Text title_small;
    private Image left_image;
    private Image right_image;
    private Image box_img;
    private Text box_name_txt;
    private Image bg2;
    private Image boxIcon;
    private Image moneyImage;
    private Text countText;
    /// <summary>
    /// State seen at the last full redraw; Update compares it with the live nSta so the view is
    /// rebuilt only on a change.
    /// </summary>
    private int _last_state;
    /// <summary>
    /// Box being shown; null when no type was passed or the lookup fails, which turns Update,
    /// UpdateView and the click handlers into no-ops.
    /// </summary>
    private CDBoxData _data;
    /// <summary>
    /// Seconds gathered since Update's last once-per-second tick.
    /// </summary>
    private float _delta_time;
    private DataGrid _grade_dg;
    private IconText titleText_tl;
    private GameObject titleText_br;

    public PanelBox()
    {
        SetPanelPrefabPath("UI/Box/PanelBox");
        SetTextureMask(true);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        AddPreLoadRes("UI/Box/PanelBox", EResType.UI);
        AddPreLoadRes("Atlas/Panel", EResType.Atlas);
    }

    public override void Init()
    {
        Transform tf = transform.Find("frame");
        this._close_btn = tf.Find("close_btn").GetComponent<Button>();
        this.countDownText = tf.Find("CountDownText").GetComponent<Text>();
        this.countDownIcon = tf.Find("CountDownText/Hourglass").GetComponent<Image>();
        this.slot_bl = tf.Find("Slot_BL").gameObject;
        this.btn_reward = tf.Find("btn_reward").gameObject;
        this.btn_skip = tf.Find("btn_skip").gameObject;
        this.btn_coinAdd = tf.Find("Slot_BL/BtnAdd").gameObject;
        this.boxIcon = tf.Find("BoxIcon").GetComponent<Image>();
        this.title_small = tf.Find("SmallTitleText").GetComponent<Text>();
        this.left_image = tf.Find("Slot_Left/Context").GetComponent<Image>();
        this.right_image = tf.Find("Slot_Right/Context").GetComponent<Image>();
        this.box_img = tf.Find("Slot_Box/box_img").GetComponent<Image>();
        this.bg2 = tf.Find("BG2").GetComponent<Image>();
        this.box_name_txt = tf.Find("Slot_Box/box_name_txt").GetComponent<Text>();
        this.moneyImage = tf.Find("Slot_BL/MoneyImage").gameObject.GetComponent<Image>();
        this.countText = tf.Find("Slot_BL/CountText").gameObject.GetComponent<Text>();
        // The Render child is the grid's row template: it is hidden, handed to the DataGrid to be
        // drawn as GradeBoxListItem rows, and autoSelectFirst false leaves no row selected.
        GameObject render = tf.Find("gradeBox_list/content/Render").gameObject;
        this._grade_dg = GameObjectHelper.GetComponent<DataGrid>(tf.Find("gradeBox_list/content").gameObject);
        ExtendFuncHelper.TrySetActive(render, false);
        this._grade_dg.SetItemRender(render, typeof(GradeBoxListItem));
        this._grade_dg.autoSelectFirst = false;
        this.titleText_tl = GameObjectHelper.GetComponent<IconText>(tf.Find("TitleText_tl").gameObject);
        this.titleText_br = tf.Find("TitleText_br").gameObject;
    }

    public override void InitEvent()
    {
        // The close button just hides the panel; the other three buttons go to handlers that check
        // _data themselves.
        UGUIClickHandler.Get(this._close_btn.gameObject).onPointerClick += delegate (GameObject target, UnityEngine.EventSystems.PointerEventData eventData) {
            HidePanel(false);
        };
        UGUIClickHandler.Get(btn_reward.gameObject).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnBtnRewardClick);
        UGUIClickHandler.Get(btn_skip.gameObject).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnBtnSkipClick);
        UGUIClickHandler.Get(btn_coinAdd.gameObject).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.onClickBtnCoinAddHandler);
    }

    public override void OnShow()
    {
        // Cleared first so a show without parameters does not keep the previous box.
        this._data = null;
        if (HasParams())
        {
            this._data = m_params.Length > 0 ? BoxModel.Instance.GetDataByType((EBoxType)m_params[0]) : null;
        }
        // Without data the state falls back to STATE_WAIT; UpdateView then returns at once.
        this._last_state = this._data != null ? this._data.data.nSta : CDBoxData.STATE_WAIT;
        UpdateView();
    }

    public override void OnHide() { }

    public override void OnBack() { }

    public override void OnDestroy() { }

    public override void Update()
    {
        if (this._data == null)
        {
            return;
        }
        // Frame times add up until a full second has passed; the counter is then reset to zero,
        // dropping any fraction above one second.
        this._delta_time += Time.deltaTime;
        if (this._delta_time < 1.0f)
        {
            return;
        }
        this._delta_time = 0.0f;
        // While cd_stamp is positive only the countdown text is refreshed, clamped at zero, and
        // the hourglass is snapped to zero and tweened to -180 degrees over half a second; a state
        // change is only acted on when cd_stamp is zero or less.
        if (this._data.cd_stamp > 0)
        {
            this.countDownText.text = "等待时间：" + TimeUtil.FormatTime(Mathf.Max(this._data.cd_stamp - TimeUtil.GetNowTimeStamp(), 0), 3, false, 4);
            this.countDownIcon.transform.localEulerAngles = Vector3.zero;
            this.countDownIcon.transform.DOLocalRotate(new Vector3(0, 0, -180), 0.5f);
        }
        else
        {
            if (this._last_state != this._data.data.nSta)
            {
                this._last_state = this._data.data.nSta;
                UpdateView();
            }
        }
    }

    private void UpdateView()
    {
        if (this._data == null)
        {
            return;
        }
        // Flower and medal boxes show their currency icon and the player's matching count in the
        // bottom-left slot; any other type hides that slot.
        if (this._data.type == EBoxType.FLOWER)
        {
            title_small.text = "（玫瑰兑换）";
            boxIcon.SetSprite(ResourceManager.LoadSprite(IconAtlas.Panel, "tit_box_rose"), string.Empty);
            slot_bl.TrySetActive(true);
            moneyImage.SetSprite(ResourceManager.LoadSprite(IconAtlas.Common, "icon_flower"), string.Empty);
            moneyImage.SetNativeSize();
            countText.text = PlayerSystem.playerData.nFlower.ToString();
        }
        else if (this._data.type == EBoxType.MEDAL)
        {
            title_small.text = "（勋章兑换）";
            boxIcon.SetSprite(ResourceManager.LoadSprite(IconAtlas.Panel, "tit_box_medal"), string.Empty);
            slot_bl.TrySetActive(true);
            moneyImage.SetSprite(ResourceManager.LoadSprite(IconAtlas.Common, "icon_medal"), string.Empty);
            moneyImage.SetNativeSize();
            countText.text = PlayerSystem.playerData.nMedal.ToString();
        }
        else
        {
            title_small.text = "（每4个小时获得一个）";
            boxIcon.SetSprite(ResourceManager.LoadSprite(IconAtlas.Panel, "tit_box_time"), string.Empty);
            slot_bl.TrySetActive(false);
        }
        // STATE_WAIT shows the grade list, STATE_PRIZED shows the claim button, and every other
        // state shows the countdown, the box art and the reward range.
        if (this._data.data.nSta == CDBoxData.STATE_WAIT)
        {
            this.btn_skip.gameObject.TrySetActive(false);
            this.btn_reward.gameObject.TrySetActive(false);
            this.countDownText.gameObject.TrySetActive(false);
            this.titleText_tl.gameObject.TrySetActive(false);
            this.left_image.transform.parent.gameObject.TrySetActive(false);
            this.right_image.transform.parent.gameObject.TrySetActive(false);
            this.box_img.transform.parent.gameObject.TrySetActive(false);
            this._grade_dg.gameObject.TrySetActive(true);
            this.titleText_br.TrySetActive(true);
            // Grades come from the box config for this box's nType and are handed to the grid as
            // an array.
            List<BoxLine> gradeList = ConfigManager.GetConfig<Configtb_box>().GetBoxListByType(this._data.data.nType);
            this._grade_dg.Data = gradeList.ToArray();
            bg2.SetSprite(ResourceManager.LoadSprite(IconAtlas.Common, "TR_bg_p_n"), "");
        }
        else if (this._data.data.nSta == CDBoxData.STATE_PRIZED)
        {
            this._grade_dg.gameObject.TrySetActive(false);
            this.btn_skip.gameObject.TrySetActive(false);
            this.btn_reward.gameObject.TrySetActive(true);
            this.titleText_br.TrySetActive(false);
            this.countDownText.gameObject.TrySetActive(false);
            bg2.SetSprite(ResourceManager.LoadSprite(IconAtlas.Common, "TR_bg_p_n"), "");
        }
        else
        {
            this._grade_dg.gameObject.TrySetActive(false);
            // Skip is offered only for medal and flower boxes. Its cost is the remaining hours
            // rounded up times costArr[1]: with 5400 s left, ceil(1.5) = 2, so a costArr[1] of 10
            // shows 20.
            if (this._data.type == EBoxType.MEDAL || this._data.type == EBoxType.FLOWER)
            {
                this.btn_skip.gameObject.TrySetActive(true);
                List<int> costArr = Configtb_system_param.BoxSkipCost;
                int cost = Mathf.CeilToInt((this._data.cd_stamp - TimeUtil.GetNowTimeStamp()) / 3600.0f) * costArr[1];
                this.btn_skip.transform.Find("Text").GetComponent<Text>().text = string.Format("{0} 跳过等待", cost);
            }
            else
            {
                this.btn_skip.gameObject.TrySetActive(false);
            }
            this.btn_reward.gameObject.TrySetActive(false);
            this.countDownText.gameObject.TrySetActive(true);
            this.left_image.transform.parent.gameObject.TrySetActive(true);
            this.right_image.transform.parent.gameObject.TrySetActive(true);
            this.box_img.transform.parent.gameObject.TrySetActive(true);
            this.titleText_tl.gameObject.TrySetActive(true);
            this.titleText_br.TrySetActive(false);
            // The range gives a money type as key and the low and high amounts as value and
            // value2; a key of 0 or less clears the line, otherwise key 3 with 10 and 50 reads as
            // "10-50" followed by a literal {@@,icon} tag, the doubled braces escaping to single
            // ones for IconText.
            KeyValue<int, int, int> money__mall = this._data.line.GetRewardRange(EnumMallMoneyType.none);
            if (money__mall.key > 0)
            {
                this.titleText_tl.text = string.Format("可随机获得：{1}-{2} {{@@,{0}}}", ExtendFuncHelper.ToIconName((EnumMallMoneyType)money__mall.key), money__mall.value, money__mall.value2);
            }
            else
            {
                this.titleText_tl.text = "";
            }
            // Filled here as well so the text is correct at once, not only after Update's first
            // one-second tick.
            this.countDownText.text = "等待时间：" + TimeUtil.FormatTime(Mathf.Max(this._data.cd_stamp - TimeUtil.GetNowTimeStamp(), 0), 3, false, 4);
            bg2.SetSprite(ResourceManager.LoadSprite(IconAtlas.Common, "List_r_bg_n"), "");
        }
        // The config line's icon field is comma-separated: the first entry fills the left slot,
        // the second the right, and a missing line or empty field hides both. This runs after the
        // state branch, so it overrides the slot visibility set there, STATE_WAIT included.
        string iconStr = string.Empty;
        BoxLine temp_line = ConfigManager.GetConfig<Configtb_box>().GetLine(this._data.data.nID);
        if (temp_line != null)
        {
            iconStr = temp_line.icon;
        }
        string[] icons = !string.IsNullOrEmpty(iconStr) ? iconStr.Split(',') : null;
        if (icons != null && icons.Length > 0)
        {
            this.left_image.transform.parent.gameObject.TrySetActive(true);
            this.left_image.SetSprite(ResourceManager.LoadSprite(IconAtlas.Icon, icons[0]), "");
        }
        else
        {
            this.left_image.transform.parent.gameObject.TrySetActive(false);
        }
        this.left_image.SetNativeSize();
        if (icons != null && icons.Length > 1)
        {
            this.right_image.transform.parent.gameObject.TrySetActive(true);
            this.right_image.SetSprite(ResourceManager.LoadSprite(IconAtlas.Icon, icons[1]), "");
        }
        else
        {
            this.right_image.transform.parent.gameObject.TrySetActive(false);
        }
        this.right_image.SetNativeSize();
        // Box art and name come from the same config line; without it only the name is cleared and
        // the earlier sprite stays.
        if (temp_line != null)
        {
            this.box_img.SetSprite(ResourceManager.LoadSprite(IconAtlas.Hall, temp_line.box_icon), "");
            this.box_name_txt.text = temp_line.name;
        }
        else
        {
            this.box_name_txt.text = "";
        }
    }

    private void onClickBtnCoinAddHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        // The panel hides before the type check, so it closes even without data; flower boxes then
        // offer the share panel and medal boxes the team-mode area picker.
        HidePanel(false);
        if (this._data == null)
        {
            return;
        }
        if (this._data.type == EBoxType.FLOWER)
        {
            string tip = "分享游戏可获得\n好友可以互赠鲜花哟！\n快叫身边的朋友加入游戏吧！";
            UIManager.ShowTipPanel(tip, () =>
            {
                UIManager.PopPanel<PanelShare>(null, true);
            }, null, false, true, "去分享", "知道了");
        }
        else if (this._data.type == EBoxType.MEDAL)
        {
            string tip = "参加团队模式，团队积分可兑换";
            UIManager.ShowTipPanel(tip, () =>
            {
                // The level is checked when the confirm is pressed, not before the tip opens;
                // below TeamLimitLevel only a tip appears and no panel opens.
                if (PlayerSystem.playerData.nLevel < Configtb_system_param.TeamLimitLevel)
                {
                    TipsManager.Instance.showTips(string.Format("玩家达到{0}级后才可参加团队战", Configtb_system_param.TeamLimitLevel));
                    return;
                }
                UIManager.PopPanel<PanelSelectArea>(new object[] { EnumGameMode.team }, true);
            }, () =>
            {
            }, true, true, "立即开始", "我知道了");
        }
    }

    private void OnBtnSkipClick(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (this._data == null)
        {
            return;
        }
        // A rush is offered only in STATE_UNLOCK, with the cost worked out from the current time
        // in the same way as the skip label, so it can be lower than the label if time has passed.
        if (this._data.data.nSta == CDBoxData.STATE_UNLOCK)
        {
            var costArr = Configtb_system_param.BoxSkipCost;
            var cost = Mathf.CeilToInt((this._data.cd_stamp - TimeUtil.GetNowTimeStamp()) / 3600.0f) * costArr[1];
            UIManager.ShowTipPanel(string.Format("是否花费{0}{{@@,icon_diamond}}跳过等待时间？", cost), () =>
            {
                // The request and the close run only once the player confirms; cancelling leaves
                // the panel open.
                BoxModel.Instance.ReqFetchBox(EnumBoxHandle.RUSH, this._data.data.nType, -1);
                HidePanel(false);
            }, null, true, true,"跳过等待","我再想想");
        }
        else
        {
            TipsManager.Instance.showTips("等等，好像哪里不对？！");
        }
    }

    private void OnBtnRewardClick(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (this._data == null)
        {
            return;
        }
        // Only a prized box sends a FETCH request; in every case the panel closes afterwards.
        if (this._data.data.nSta == CDBoxData.STATE_PRIZED)
        {
            BoxModel.Instance.ReqFetchBox(EnumBoxHandle.FETCH, this._data.data.nType, -1);
        }
        else
        {
            TipsManager.Instance.showTips("宝箱还不能领取呢！");
        }
        HidePanel(false);
    }

    /// <summary>
    /// Only hides the panel, and only when a box is loaded.
    /// </summary>
    private void onClickBtnExchangeHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (this._data == null)
        {
            return;
        }
        this.HidePanel(false);
    }

    /// <summary>
    /// Re-reads the box of the same type from BoxModel, resets _last_state from it and redraws; if
    /// that lookup returns null the state falls back to STATE_WAIT and UpdateView does nothing.
    /// </summary>
    private void Rec_get_time_box_inf(rec_get_time_box_inf rmo)
    {
        if (this._data == null)
        {
            return;
        }
        this._data = BoxModel.Instance.GetDataByType(this._data.type);
        this._last_state = this._data != null ? this._data.data.nSta : CDBoxData.STATE_WAIT;
        UpdateView();
    }
}
