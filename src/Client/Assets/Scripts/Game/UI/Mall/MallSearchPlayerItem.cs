/*
 * Renders one player row in a mall search list from a CFriendInf: avatar with stage, sex icon,
 * name, a level line with stage and VIP names, and cup count. The action button appears only for
 * other players who have a UID. Clicking it broadcasts that player through the SELECT_GIFT event,
 * so a listener can pick them as the gift target.
 */
using UnityEngine;
using protobuf;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MallSearchPlayerItem : ItemRender
{
    private Image _sex;
    private Text _name_txt;
    private Text _info_txt;
    private Text _cup_txt;
    private Button _fun_btn;
    private RoleHeadItem _avatar;

    /// <summary>
    /// 玩家数据 
    /// </summary>
    public CFriendInf data
    {
        get { return m_renderData as CFriendInf; }
    }

    public override void Awake()
    {
        _sex = transform.Find("ImgSex").GetComponent<Image>();
        _name_txt = transform.Find("TxtPlayer").GetComponent<Text>();
        _info_txt = transform.Find("TxtDec").GetComponent<Text>();
        _cup_txt = transform.Find("CupInfo/Text").GetComponent<Text>();
        _fun_btn = transform.Find("Button").GetComponent<Button>();
        _avatar = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("avatar").gameObject);

        UGUIClickHandler.Get(_fun_btn.gameObject).onPointerClick += OnFunBtnClick;
    }

    protected override void OnSetData(object data)
    {
        // Render data that is not a CFriendInf reads as null here, so the row keeps its previous
        // content.
        CFriendInf real_data = this.data;
        if (real_data == null)
        {
            return;
        }

        // 头像，阶级     
        _avatar.data = new CDRoleHead(real_data.nIcon, real_data.nSex, real_data.nStage);
        // 性别
        _sex.SetSprite(ResourceManager.LoadSexIcon(real_data.nSex, real_data.nGirlPrivil));
        _sex.SetNativeSize();
        // vip 玩家名字标红
        if (real_data.nVip > 0)
        {
            // A VIP level above zero wraps the name in a red color tag.
            _name_txt.text = MyUtil.FomatStringColor(real_data.nName, "'#FF0000'");
        }
        else
        {
            _name_txt.text = real_data.nName;
        }
        // Example: level 12 gives "LV.12 " followed by the stage name from the rank config. VIP
        // players then get the name of their VIP config row appended after a space.
        _info_txt.text = string.Format("LV.{0} {1}", real_data.nLevel, ConfigManager.GetConfig<Configtb_rank>().GetStageName(real_data.nStage));

        if (real_data.nVip > 0)
        {
            _info_txt.text += " " + ConfigManager.GetConfig<Configtb_vip>().GetLine(real_data.nVip).name;
        }
        _cup_txt.text = real_data.nCup.ToString();
        // Hidden on the local player's own row and on rows without a UID, so the player cannot
        // pick themselves.
        _fun_btn.gameObject.TrySetActive(!string.IsNullOrEmpty(real_data.nUID) && real_data.nUID != PlayerSystem.playerData.nUID);
    }

    /// <summary>
    /// 赠送
    /// </summary>
    private void OnFunBtnClick(GameObject target, PointerEventData evt)
    {
        // Rows without data or without a UID dispatch nothing.
        if (data == null || string.IsNullOrEmpty(data.nUID))
        {
            return;
        }

        // 选择赠送对象
        if (data != null)
        {
            GameDispatcher.Dispatch<CFriendInf>("SELECT_GIFT", data);
        }
    }
     

}
