/*
 * Renders one suggested friend with avatar, sex icon, name and level, plus a button that sends
 * Req_follow with 1. The selected flag on CDFriendSuggest records that the request was sent, so
 * the button stays hidden when the list re-renders the same entry.
 */
using UnityEngine;
using UnityEngine.UI;
using protobuf;
using UnityEngine.EventSystems;

public class FriendSuggestItem : ItemRender
{
    private RoleHeadItem _avatar;
    private Image _sex;
    private Text _name_txt;
    private Text _lvl_txt;
    private Button _opt_btn;

    public CDFriendSuggest data { get { return m_renderData as CDFriendSuggest; } }

    /// <summary>
    /// 控件初始化
    /// </summary>
	public override void Awake()
	{
        _avatar = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("avatar").gameObject);
        _sex = transform.Find("ImgSex").GetComponent<Image>();
        _name_txt = transform.Find("TxtPlayer").GetComponent<Text>();
        _lvl_txt = transform.Find("TxtLevel").GetComponent<Text>();
		_opt_btn = transform.Find ("Button").GetComponent<Button> ();

		UGUIClickHandler.Get(_opt_btn.gameObject).onPointerClick += this.OnOptBtnClick;
	}

    protected override void OnSetData(object data)
    {
        CDFriendSuggest model = this.data;
        if(null == model)
        {
            // With no data the button is hidden so an empty row cannot send a request.
            ExtendFuncHelper.TrySetActive(_opt_btn.gameObject, false);
            return;
        }

        // The button shows only for entries not yet requested.
        ExtendFuncHelper.TrySetActive(_opt_btn.gameObject, !model.selected);

        _name_txt.text = model.data.nName;
        _lvl_txt.text = "LV." + model.data.nLevel;

        _avatar.data = new CDRoleHead(model.data.nIcon, model.data.nSex, model.data.nStage);

        ExtendFuncHelper.SetSprite(_sex, ResourceManager.LoadSexIcon(model.data.nSex, model.data.nGirlPrivil));
        _sex.SetNativeSize();
    }

    private void OnOptBtnClick(GameObject target, PointerEventData evt)
    {
        // The button is hidden before the guard, so a click always removes it. Setting selected
        // then stops a second click or a re-render from sending again.
        ExtendFuncHelper.TrySetActive(_opt_btn.gameObject, false);

        if(null == data || data.selected)
        {
            return;
        }

        data.selected = true;
        SocialModel.Instance.Req_follow(data.data.nUID, 1);
    }
}

//数据
public class CDFriendSuggest
{
    /// <summary>
    /// The server profile, wrapped together with the client-side selected flag.
    /// </summary>
    public CFriendsInf data;
    public bool selected;
}
