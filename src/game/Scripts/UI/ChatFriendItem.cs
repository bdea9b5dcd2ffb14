/*
 * Fills one row of a friend list from a relations record: Awake looks up the child widgets once
 * and hides the selection toggle, then each data assignment draws the head, the sex icon and the
 * name.
 */
using protobuf;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 聊天好友
/// </summary>
public class ChatFriendItem : ItemRender
{
    private RectTransform _face;
    private RoleHeadItem _avatar;
    private Image _sex;
    private Text _name_txt;
    private Toggle _select_tog;

    public CRelationsListInf data
    {
        get { return m_renderData as CRelationsListInf; }
    }

    public override void Awake()
    {
        this._face = transform.Find("face") as RectTransform;
        this._avatar = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("face/avatar").gameObject);
        this._sex = transform.Find("face/sex").GetComponent<Image>();
        this._name_txt = transform.Find("face/name_txt").GetComponent<Text>();
        this._select_tog = transform.Find("face/Toggle").GetComponent<Toggle>();
        this._select_tog.gameObject.TrySetActive(false);
    }

    protected override void OnSetData(object data)
    {
        // Render data that is not a CRelationsListInf reads as null here, so the row keeps
        // whatever it showed before.
        var cData = this.data;
        if (cData == null)
        {
            return;
        }
        this._avatar.data = new CDRoleHead(cData.nIcon, cData.nSex, cData.nStage);
        this._sex.SetSprite(ResourceManager.LoadSexIcon(cData.nSex, cData.nGirlPrivil), "");
        this._sex.SetNativeSize();
        // A positive nVip draws the name in red; zero or below keeps plain text.
        if (cData.nVip > 0)
        {
            this._name_txt.text = MyUtil.FomatStringColor(cData.nName, "'#FF0000'");
        }
        else
        {
            this._name_txt.text = cData.nName;
        }
    }
}
