/*
 * Lets the player edit nickname and sex in a popup. OnShow fills the fields from
 * PlayerSystem.playerData and, before the first edit, shows the free-edit reward.
 * OnConfirmBtnClick validates the input, then asks to confirm a free first edit, offers bean
 * exchange when beans are short, or sends straight away. Each send goes through Req_mlodify_info
 * with the cached name, sex and icon. Rec_modify_inf takes the rec_modify_inf result, writes those
 * cached values into playerData and dispatches "mainplayer_info_change".
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using protobuf;

public class PanelPersonalEdit : BasePanel
{
    private Toggle _sex_tog_0;
    private Toggle _sex_tog_1;
    private Image _avatar_img;
    private InputField _name_txt;
    private Text _tips_txt;
    private Button _random_btn;
    private Button _confirn_btn;
    private Button _close_btn;

    /// <summary>
    /// Name and sex are cached only just before a request is sent, so Rec_modify_inf writes exactly
    /// the values that were sent.
    /// </summary>
    private string _cache_name;
    private int _cache_sex;
    /// <summary>
    /// Read from playerData in OnShow and sent back unchanged; nothing on this panel alters it.
    /// </summary>
    private ulong _cache_icon;

    public PanelPersonalEdit()
    {
        SetTextureMask(true);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        SetPanelPrefabPath("UI/Social/PanelPersonalEdit");
        AddPreLoadRes("Atlas/RoleIcon", EResType.Atlas);
        AddPreLoadRes("UI/Social/PanelPersonalEdit", EResType.UI);
    }

    public override void Init()
    {
        Transform root = transform.Find("frame");
        _avatar_img = root.Find("avatar").GetComponent<Image>();
        // BtnMan stands for sex 1 and BtnWoman for sex 0, the codes used in OnShow,
        // OnRandomBtnClick and OnConfirmBtnClick.
        _sex_tog_1 = root.Find("TabBtn/BtnMan").GetComponent<Toggle>();
        _sex_tog_0 = root.Find("TabBtn/BtnWoman").GetComponent<Toggle>();
        _tips_txt = root.Find("tips_txt").GetComponent<Text>();
        _name_txt = root.Find("InputField").GetComponent<InputField>();
        _name_txt.gameObject.AddComponent<InputFieldFix>();
        _random_btn = root.Find("BtnRandom").GetComponent<Button>();
        _confirn_btn = root.Find("BtnConfirm").GetComponent<Button>();
        _close_btn = root.Find("BtnClose").GetComponent<Button>();
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(_close_btn.gameObject).onPointerClick += delegate (GameObject target, PointerEventData evt)
        {
            this.HidePanel();
        };

        UGUIClickHandler.Get(_random_btn.gameObject).onPointerClick += OnRandomBtnClick;

        UGUIClickHandler.Get(_confirn_btn.gameObject).onPointerClick += OnConfirmBtnClick;

        _name_txt.onValueChanged.AddListener(OnNameTextChanged);

        _sex_tog_0.onValueChanged.AddListener(OnSexChanged);
        _sex_tog_1.onValueChanged.AddListener(OnSexChanged);
    }

    public override void OnShow()
    {
        _cache_icon = PlayerSystem.playerData.nIcon;
        _sex_tog_0.isOn = PlayerSystem.playerData.nSex == 0;
        _sex_tog_1.isOn = PlayerSystem.playerData.nSex == 1;
        _name_txt.text = PlayerSystem.playerData.nNick;
        _avatar_img.SetSprite(ResourceManager.LoadRoleIcon(PlayerSystem.playerData.nIcon, (int)PlayerSystem.playerData.nSex));
        _avatar_img.SetNativeSize();

        // nFirstModify false means no edit has been made yet. packet[0] picks the unit (3 roses, 7
        // diamonds, any other value beans) and packet[1] is the amount; for example, {3, 10} shows
        // a reward of 10 roses.
        if (!PlayerSystem.playerData.nFirstModify)  //修改首次免费
        {
            var packet = Configtb_system_param.FirstEditInfoReward;
            string unit = "个金豆";
            if (packet[0] == 3)
            {
                unit = "朵玫瑰";
            }
            else if (packet[0] == 7)
            {
                unit = "个钻石";
            }
            _tips_txt.text = string.Format("首次编辑免费，并可获得{0}{1}奖励！", packet[1], unit);
        }
        _tips_txt.gameObject.TrySetActive(!PlayerSystem.playerData.nFirstModify);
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

    private void OnSexChanged(bool value)
    {
        if (_sex_tog_1.isOn)
        {
        }

        else if (_sex_tog_0.isOn)
        {

        }
    }

    private void OnNameTextChanged(string value)
    {
        // Runs on every change, including text set by OnShow or the random button, so the field
        // always holds at most what CutString keeps for a limit of 16.
        _name_txt.text = MyUtil.CutString(value, 16);
    }

    private void OnRandomBtnClick(GameObject target, PointerEventData evt)
    {
        // Asks for a name of sex 0 when the woman toggle is on and sex 1 otherwise.
        _name_txt.text = ConfigManager.GetConfig<Configtb_role_name>().GenRandomName(_sex_tog_0.isOn ? 0 : 1);
    }

    private void OnConfirmBtnClick(GameObject target, PointerEventData evt)
    {
        // Null text counts as empty. An empty name falls back to the current nickname, so a change
        // to sex alone can still be sent.
        string name = (_name_txt.text ?? "").Trim();
        if (string.IsNullOrEmpty(name))
        {
            name = _name_txt.text = PlayerSystem.playerData.nNick;
        }
        else
        {
            // The filter masks sensitive words with "*", so any difference means the name had one;
            // the field then shows the masked text and nothing is sent.
            string filtered = WordFiterManager.Fiter(name, "*");
            if (filtered != name)
            {
                _name_txt.text = filtered;
                TipsManager.Instance.showTips("昵称里面存在敏感字");
                return;
            }
            // The name is already trimmed, so this rejects only inner spaces.
            if (name.IndexOf(' ') != -1)
            {
                TipsManager.Instance.showTips("昵称中不能含有空格");
                return;
            }
            // A case-insensitive check against one more blocked substring.
            if (name.ToLowerInvariant().IndexOf("bbs3x7") != -1)
            {
                TipsManager.Instance.showTips("昵称里面存在敏感字");
                return;
            }
        }

        // 3 means no toggle is on; in that case the player is prompted to pick a sex and nothing
        // is sent.
        int sex = 3;
        if (_sex_tog_0.isOn)
        {
            sex = 0;
        }
        else if (_sex_tog_1.isOn)
        {
            sex = 1;
        }

        if (sex == 3)
        {
            TipsManager.Instance.showTips("请先选择性别");
            return;
        }

        // Rejected when neither name nor sex differs from playerData; the icon is not compared.
        if (name == PlayerSystem.playerData.nNick && sex == PlayerSystem.playerData.nSex)
        {
            TipsManager.Instance.showTips("当前信息未修改，请先编辑信息");
            return;
        }

        // A free first edit asks for confirmation first, showing the new name with a boy or girl
        // icon. Cache and request happen only when the player accepts; the doubled braces produce
        // literal braces around the icon markup.
        if (!PlayerSystem.playerData.nFirstModify)  //修改首次免费
        {
            var text = string.Format("首次编辑角色信息免费，是否确定将个人信息修改为：{{@@,{1}}}{0}？", name, sex == 1 ? "icon_s_boy" : "icon_s_girl");
            UIManager.ShowTipPanel(text, () =>
            {
                _cache_name = name;
                _cache_sex = sex;
                PlayerSystem.Req_mlodify_info(_cache_name, _cache_sex, _cache_icon);
            });
            return;
        }

        // With fewer beans than EditInfoCost nothing is sent. The dialog's exchange button opens
        // PanelBuyBean only when recharge_open is set in the server config.
        if (PlayerSystem.playerData.nBeans < Configtb_system_param.EditInfoCost)  //金豆不足
        {
            UIManager.ShowTipPanel(string.Format("修改个人信息需要花费{{@@,icon_bean}}{0}。当前金豆不足，是否前往兑换金豆？", Configtb_system_param.EditInfoCost), ()=>
            {
                if(!GlobalConfig.serverValue.recharge_open)
                {
                    TipsManager.Instance.showTips("你所使用的版本不支持购买钻石功能！");
                    return;
                }
               
                UIManager.PopPanel<PanelBuyBean>();
            },null, true ,true, "兑换金豆","知道了");
            return;
        }


        // Enough beans: cache and send at once; no beans are deducted on this panel.
        _cache_name = name;
        _cache_sex = sex;

        PlayerSystem.Req_mlodify_info(_cache_name, _cache_sex, _cache_icon);
    }

    //---------------DATA---------------
    private void Rec_modify_inf(rec_modify_inf rmo)
    {
        // On a failed code the panel stays open and playerData is left unchanged.
        if (!ProtoBufUtil.CheckNcode(rmo.nCode, true))
            return;

        this.HidePanel();
        TipsManager.Instance.showTips("修改成功！");
        // Reads nFirstModify before it is set to true below; moving that assignment above this
        // check would skip the reward.
        if (!PlayerSystem.playerData.nFirstModify)  //修改首次免费
        {
            var packet = Configtb_system_param.FirstEditInfoReward;
            UIManager.ShowGetItemPanel(((EnumMallMoneyType)packet[0]).ToEnumMoney(), packet[1]);
        }
        PlayerSystem.playerData.nNick = _cache_name ?? PlayerSystem.playerData.nNick;
        // Reads the old nSex before it is overwritten below. The prompt appears only on a switch
        // to sex 0 from another value while nGirlPrivil is below 1.
        if(PlayerSystem.playerData.nSex != 0 && _cache_sex == 0 && PlayerSystem.playerData.nGirlPrivil < 1)
        {
            UIManager.ShowTipPanel("您已选择女性，是否进行妹子认证，\n福利大大的哟！", () =>
            {
                UIManager.PopPanel<PanelGirlAuthentication>();
            }
            , null
            , true, false, "前往", null);
        }
        PlayerSystem.playerData.nSex = (uint)_cache_sex;
        PlayerSystem.playerData.nFirstModify = true;
        // Dispatched after every playerData update so listeners see the new values.
        GameDispatcher.Dispatch("mainplayer_info_change");
    
       // Runs whenever the saved sex is 0, including when it was already 0 before this edit.
       if(_cache_sex == 0)   //修改性别女
       {
            Driver.SendLogServer(3938, "编辑性别选择女性");
       }
    }
}
