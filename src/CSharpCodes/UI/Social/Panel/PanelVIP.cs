/*
 * Shows the VIP panel: progress toward the next VIP level, a privilege page that can be paged one
 * level at a time, and a grid of gift rewards for the paged level. OnShow reads the player's nVip
 * and nVipExp, fills the bar and summary texts from the tb_vip config rows for the current and
 * next level, then calls SetData to open the page. The mainplayer_info_change event reruns OnShow.
 * SetData keeps the paged level in _curVIP, which the next and previous buttons step by one. It
 * fills the description through GetTxt and the gift grid, whose cells are VIPItem renders.
 * PlayerSearchItem is a separate list cell for player search results with a follow button.
 */
using protobuf;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// VIP
public class PanelVIP : BasePanel
{
    /// <summary>
    /// Root of the progress bar; OnInfoChange also treats a null value here as the sign that the
    /// panel is not ready to refresh.
    /// </summary>
    private GameObject _barGo;

    private Button _close_btn;
    private Button _confirm_btn;

    private Image _barImg;
    private Text _title2;
    private Text _title1;

    private Text _desc1;
    private Text _desc2;
    private Text _desc3;
    private Text _desc4;

    /// <summary>
    /// BG3 holds the current/next level summary; BG4 holds the single message used at the top level
    /// and for non-VIP players.
    /// </summary>
    private GameObject _BG3Go;
    private GameObject _BG4Go;
  

    private Text _barTxt;
    private Text _barCurtxt;
    private Text _barNexttxt;

    private IconText _descTxt;
    private Button _nextBtn;
    private Button _preBtn;
    private DataGrid _items;

    /// <summary>
    /// Level shown on the privilege page, which can differ from the player's own level; only
    /// SetData changes it, and only after finding that level's config line.
    /// </summary>
    private int _curVIP;

    public PanelVIP()
        : base()
    {
        SetPanelPrefabPath("UI/Social/PanelVIP");

        AddPreLoadRes("UI/Social/PanelVIP", EResType.UI);
        AddPreLoadRes("Atlas/Center", EResType.Atlas);
    }

    public override void Init()
    {
        Transform frame1 = this.transform.Find("frame");
        this._barGo = frame1.Find("one/bar").gameObject;    
        this._title1 = frame1.Find("two/Title1/title1_txt").GetComponent<Text>();
        this._title2 = frame1.Find("two/Title2/title2_txt").GetComponent<Text>();
        this._desc1 = frame1.Find("one/BG3/desc1").GetComponent<Text>();
        this._desc2 = frame1.Find("one/BG3/desc2").GetComponent<Text>();
        this._desc3 = frame1.Find("one/BG3/desc3").GetComponent<Text>();
        this._desc4 = frame1.Find("one/BG4/desc4").GetComponent<Text>();
        this._BG3Go = frame1.Find("one/BG3").gameObject;
        this._BG4Go = frame1.Find("one/BG4").gameObject;
        this._close_btn = frame1.Find("close_btn").GetComponent<Button>();
        this._confirm_btn = frame1.Find("one/confirm_btn").GetComponent<Button>();

        this._barImg = frame1.Find("one/bar/Image").GetComponent<Image>();
        this._barTxt = frame1.Find("one/bar/Text").GetComponent<Text>();

        _barCurtxt = frame1.Find("one/bar/cur").GetComponent<Text>();
        _barNexttxt = frame1.Find("one/bar/next").GetComponent<Text>();

        this._descTxt = GameObjectHelper.GetComponent<IconText>(frame1.Find("two/desc/desc_txt").gameObject);
        this._nextBtn = frame1.Find("two/next_btn").GetComponent<Button>();
        this._preBtn = frame1.Find("two/pre_btn").GetComponent<Button>();

        // The Render child is a hidden template that the DataGrid uses to build each gift cell
        // with a VIPItem render.
        GameObject iP = frame1.Find("three/list/content/Render").gameObject;
        ExtendFuncHelper.TrySetActive(iP.gameObject, false);
        this._items = GameObjectHelper.GetComponent<DataGrid>(frame1.Find("three/list/content").gameObject);
        this._items.autoSelectFirst = false;
        this._items.SetItemRender(iP, typeof(VIPItem));
        this._items.useLoopItems = true;
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(this._close_btn.gameObject).onPointerClick += this.OnClickHandler;
        UGUIClickHandler.Get(this._confirm_btn.gameObject).onPointerClick += this.OnClickHandler;

        UGUIClickHandler.Get(this._nextBtn.gameObject).onPointerClick += this.OnClickHandler;
        UGUIClickHandler.Get(this._preBtn.gameObject).onPointerClick += this.OnClickHandler;

        AddEventListener("mainplayer_info_change", OnInfoChange);
    }

    private void OnClickHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (target == this._close_btn.gameObject)
        {
            this.HidePanel();
        }
        else if (target == this._confirm_btn.gameObject)
        {
            UIManager.PopPanel<PanelRecharge>(null, true, null, LayerType.POP, 0.75f);
        }
        else if (target == this._nextBtn.gameObject)
        {
            // SetData returns early when the target level has no config line, so stepping past
            // either end leaves _curVIP unchanged.
            this.SetData(_curVIP + 1);
        }
        else if (target == this._preBtn.gameObject)
        {
            this.SetData(_curVIP - 1);
        }
    }

    public override void OnShow()
    {
        int vip = 0;
        vip = PlayerSystem.playerData.nVip;

        Configtb_vipLine curLine = ConfigManager.GetConfig<Configtb_vip>().GetLine(vip);
        // A null nextLine means there is no higher level in the config, which selects the
        // top-level layout below.
        Configtb_vipLine nextLine = ConfigManager.GetConfig<Configtb_vip>().GetLine(vip + 1);

        string descTxt;
        if (vip > 0)
        {
            if (nextLine == null)
            {
                ExtendFuncHelper.TrySetActive(_barGo, false);
                ExtendFuncHelper.TrySetActive(_BG3Go, false);
                ExtendFuncHelper.TrySetActive(_BG4Go, true);
                descTxt = "已达贵族最高等\n级,没有人比您更尊贵啦";
                _desc1.text = curLine.name;
                _desc2.text = "最高贵族";
                _desc3.text = "0";
                _desc4.text = descTxt;
            }
            else
            {
                ExtendFuncHelper.TrySetActive(_barGo, true);
                ExtendFuncHelper.TrySetActive(_BG3Go, true);
                ExtendFuncHelper.TrySetActive(_BG4Go, false);
                // The required amount and the current experience are both multiplied by 10 for
                // display; with nVipExp 30 and nextLine.RMB 100, the gap shown is 1000 - 300 =
                // 700.
                descTxt = string.Format("您现在是{0},离{1}仅有{2}钻石的距离", curLine.name, nextLine.name, nextLine.RMB * 10 - PlayerSystem.playerData.nVipExp * 10);
                _barTxt.text = string.Format("{0}/{1}", PlayerSystem.playerData.nVipExp * 10, nextLine.RMB * 10);
                // The fill uses the unscaled values, since the ×10 factor cancels: 30 / 100 gives
                // 0.3, matching the "300/1000" text.
                _barImg.fillAmount = (float)PlayerSystem.playerData.nVipExp / (float)nextLine.RMB;

                _barCurtxt.text = curLine.name;
                _barNexttxt.text = nextLine.name;
                _desc1.text = curLine.name;
                _desc2.text = nextLine.name;
                _desc3.text = (nextLine.RMB * 10 - PlayerSystem.playerData.nVipExp * 10).ToString();
            }
            // The privilege page first opens on the player's own level.
            SetData(vip);
        }
        else
        {
            ExtendFuncHelper.TrySetActive(_BG3Go, false);
            ExtendFuncHelper.TrySetActive(_BG4Go, true);
            descTxt = string.Format("您现在还不是贵\n族,离{0}仅有\n{1}钻石的距离", nextLine.name, nextLine.RMB * 10 - PlayerSystem.playerData.nVipExp * 10);
            _barTxt.text = string.Format("{0}/{1}", PlayerSystem.playerData.nVipExp * 10, nextLine.RMB * 10);
            _barImg.fillAmount = (float)PlayerSystem.playerData.nVipExp / (float)nextLine.RMB;
            _barCurtxt.text = "非贵族";
            _barNexttxt.text = nextLine.name;

            _desc1.text = "非贵族";
            _desc2.text = "贵族1";
            _desc3.text = (nextLine.RMB * 10 - PlayerSystem.playerData.nVipExp * 10).ToString();
            _desc4.text = descTxt;
            // Players without VIP are shown level 1's privileges and gifts.
            SetData(1);
        }
        Driver.SendLogServer(3957, "打开贵族界面");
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

    private void OnInfoChange()
    {
        // OnInfoChange can fire before Init has looked the bar up, or after the object is
        // destroyed, which Unity's null comparison also reports as null; in both cases there is
        // nothing to refresh.
        if (_barGo == null)
            return;
        this.OnShow();
    }

    private void SetData(int vip)
    {
        Configtb_vipLine preLine = ConfigManager.GetConfig<Configtb_vip>().GetLine(vip - 1);
        Configtb_vipLine curLine = ConfigManager.GetConfig<Configtb_vip>().GetLine(vip);
        // The neighbouring rows are only used to decide whether the previous and next buttons are
        // visible.
        Configtb_vipLine nextLine = ConfigManager.GetConfig<Configtb_vip>().GetLine(vip + 1);
        if (curLine == null)
            return;

        this._curVIP = vip;

        if (preLine == null)
        {
            ExtendFuncHelper.TrySetActive(this._preBtn.gameObject, false);
        }
        else
        {
            ExtendFuncHelper.TrySetActive(this._preBtn.gameObject, true);
        }

        if (nextLine == null)
        {
            ExtendFuncHelper.TrySetActive(this._nextBtn.gameObject, false);
        }
        else
        {
            ExtendFuncHelper.TrySetActive(this._nextBtn.gameObject, true);
        }

        string descText = "";
        // Each privilege entry becomes one line of text, joined in config order.
        KeyValue<int, int>[] privilegeData = curLine.GetPrivilegeData();
        for (int i = 0; i < privilegeData.Length; i++)
        {
            descText += this.GetTxt(privilegeData[i]);
        }
        this._descTxt.text = descText;

        this._title1.text = string.Format("{0}特权", curLine.name);
        this._title2.text = string.Format("{0}特权礼包", curLine.name);

        // Assigning Data rebuilds the grid cells; each element reaches VIPItem.OnSetData.
        this._items.Data = curLine.GetGiftData().ToArray();

    }

    private string GetTxt(KeyValue<int, int> value)
    {
        string text = "";
        // Keys outside 1–7 leave the text empty, so such an entry adds a blank line.
        switch (value.key)
        {
            case 1:
                // The stored value is divided by 1000 for display; for example, 8000 shows as 8
                // and 850 shows as 0.85.
                text = string.Format("{{@@,icon_vip_s,Center}}商城部分商品尊享{0}折优惠", (value.value / 1000f));
                break;
            case 2:
                text = string.Format("{{@@,icon_vip_s,Center}}每日可免费强制驱逐{0}次", value.value);
                break;
            case 3:
                text = string.Format("{{@@,icon_vip_s,Center}}每日可领取{0}个记牌器", value.value);
                break;
            case 4:
                text = string.Format("{{@@,icon_vip_s,Center}}可获得团队积分的场数额外增加{0}场", value.value);
                break;
            case 5:
                text = string.Format("{{@@,icon_vip_s,Center}}可获得俱乐部活跃的场数额外增加{0}场", value.value);
                break;
            case 6:
                text = string.Format("{{@@,icon_vip_s,Center}}可获得俱乐部基金的场数额外增加{0}场", value.value);
                break;
            case 7:
                text = string.Format("{{@@,icon_vip_s,Center}}排位赛免服务费场数额外增加{0}场", value.value);
                break;
        }
        // Every entry ends in a newline, so the joined description has one privilege per line.
        return text + "\n";
    }
}

public class VIPItem : ItemRender
{
    private Image _icon;
    private Text _name;
    private GameObject _bg;

    public SelectHead data
    {
        get { return m_renderData as SelectHead; }
    }

    public override void Awake()
    {
        _icon = transform.Find ("icon").GetComponent<Image> ();
        _name = transform.Find ("name").GetComponent<Text> ();
        _bg = transform.Find("bg").gameObject;
    }

	protected override void OnSetData(object data)
    {
        // Each cell expects a List<int>; any other data leaves the cell as it was.
        List<int> reward = data as List<int>;
        if (reward == null)
            return;
        // reward[0] selects the currency type; when GetMoneyName knows it, reward[2] is the count
        // shown after "*".
        MoneyName money = GameConst.GetMoneyName(reward[0]);
        if (money != null) //金币或钻石
        {
            ExtendFuncHelper.TrySetActive(_bg, true);
            ExtendFuncHelper.SetSprite(_icon, ResourceManager.LoadIcon(money.icon));
            _icon.SetNativeSize();
            if (_icon.rectTransform.sizeDelta.y > 75)
            {
                // Tall icons are shrunk to a height of 75; for example, a native height of 150
                // gives a scale of 75 / 150 = 0.5.
                _icon.rectTransform.localScale = 75f / _icon.rectTransform.sizeDelta.y * Vector2.one;
            }
            else
            {
                _icon.rectTransform.localScale = Vector2.one;
            }
            // Currency icons sit slightly lower (−5) than item icons (+10), and only currency
            // shows the bg object.
            _icon.rectTransform.anchoredPosition = new Vector2(0, -5f);
            _name.text = money.name + "*" + reward[2];
        }
        else
        {
            ExtendFuncHelper.TrySetActive(_bg, false);
            // 道具类奖励
            Configtb_itemLine item = ConfigManager.GetConfig<Configtb_item>().GetLine(reward[1]);
            if (item != null)
            {
                // The scale is reset because this cell may earlier have shown a shrunken currency
                // icon; the loop cells reuse render objects.
                _icon.rectTransform.localScale = Vector2.one;
                ExtendFuncHelper.SetSprite(_icon, ResourceManager.LoadIcon(item.Icon));
                _icon.SetNativeSize();
                _icon.rectTransform.anchoredPosition = new Vector2(0, 10f);

                _name.text = item.DispName + " (" + TimeUtil.FormatTime(reward[3], 4, true) + ")";


            }
        }
    }
}

public class PlayerSearchItem : ItemRender
{
    private Image _sex;
    private Text _name_txt;
    private Text _info_txt;
    private Text _cup_txt;
    private Button _fun_btn;
    private RoleHeadItem _avatar;
    public CFriendInf data
    {
        get { return m_renderData as CFriendInf; }
    }
    public override void Awake()
    {
        this._sex = transform.Find("ImgSex").GetComponent<Image>();
        this._name_txt = transform.Find("TxtPlayer").GetComponent<Text>();
        this._info_txt = transform.Find("TxtDec").GetComponent<Text>();
        this._cup_txt = transform.Find("CupInfo/Text").GetComponent<Text>();
        this._fun_btn = transform.Find("Button").GetComponent<Button>();
        this._avatar = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("avatar").gameObject);

        UGUIClickHandler.Get(this._fun_btn.gameObject).onPointerClick += this.OnFunBtnClick;
    }

    protected override void OnSetData(object data)
    {
        // The argument is not used; the friend entry is read through the data property instead.
        CFriendInf friendInf = this.data;
        if (friendInf == null)
            return;

        CDRoleHead cdorinf = new CDRoleHead(friendInf.nIcon, friendInf.nSex, friendInf.nStage);
        _avatar.data = cdorinf;

        ExtendFuncHelper.SetSprite(this._sex, ResourceManager.LoadSexIcon(friendInf.nSex, friendInf.nGirlPrivil));
        this._sex.SetNativeSize();

        if (friendInf.nVip > 0)
        {
            // Names of VIP players are wrapped in a red colour tag.
            this._name_txt.text = MyUtil.FomatStringColor(friendInf.nName, "'#FF0000'");
        }
        else
        {
            this._name_txt.text = friendInf.nName;
        }

        this._info_txt.text = string.Format("LV.{0} {1}", friendInf.nLevel, ConfigManager.GetConfig<Configtb_rank>().GetStageName(friendInf.nStage));
        if (friendInf.nVip > 0)
        {

            // For VIP players, the name of their VIP level from tb_vip is appended after the level
            // and stage text.
            this._info_txt.text = this._info_txt.text + " " + ConfigManager.GetConfig<Configtb_vip>().GetLine(friendInf.nVip).name;
        }
        this._cup_txt.text = friendInf.nCup.ToString();
        // The follow button appears only when the entry has a UID that is not the local player's
        // own.
        ExtendFuncHelper.TrySetActive(this._fun_btn.gameObject, !string.IsNullOrEmpty(friendInf.nUID) && friendInf.nUID != PlayerSystem.playerData.nUID);
    }

    private void OnFunBtnClick(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        if (this.data == null || string.IsNullOrEmpty(this.data.nUID))
            return;
        if (this.data != null)
        {
            // The button is hidden before the request is sent, so further clicks cannot resend it
            // until the cell's data is set again.
            ExtendFuncHelper.TrySetActive(this._fun_btn.gameObject, false);
            Singleton<SocialModel>.Instance.Req_follow(this.data.nUID, 1);
        }
    }
}
