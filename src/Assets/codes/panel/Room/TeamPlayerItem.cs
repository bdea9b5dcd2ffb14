/*
 * Renders one member slot of a team room. With no data it shows an empty placeholder. Otherwise it
 * shows the member's head, sex and item icons, leader badge, name and level. The ready mark is
 * shown only by ShowReady, and it is hidden again when the slot is emptied or a different player
 * takes it.
 */
using UnityEngine;
using UnityEngine.UI;

using protobuf;

/// <summary>
/// 队伍中的个人
/// </summary>
public class TeamPlayerItem : ItemRender
{
    private GameObject _canvas;
    private GameObject _none;
    private Image _mark;//自身标识
    private RoleHeadItem _avatar;//头像
    private Image _sex;
    private Image _item;//装备
    private Image _leader;
    private GameObject _ready_mark;//准备
    private Text _name_txt;
    private Text _lvl_txt;
    /// <summary>
    /// Player ID last rendered, so that refreshing the same player keeps the ready mark while a new
    /// player starts unready.
    /// </summary>
    private ulong _last_player_id;

    /// <summary>
    /// The base renderer's data cast to CTeamerInf; null when the slot is empty or holds another
    /// type.
    /// </summary>
    public CTeamerInf data { get { return m_renderData as CTeamerInf; } }

    public override void Awake()
    {
        _none = transform.Find("Image").gameObject;
        _canvas = transform.Find("canvas").gameObject;
        _mark = transform.Find("canvas/mark").GetComponent<Image>();
        _avatar = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("canvas/avatar").gameObject);
        _sex = transform.Find("canvas/sex").GetComponent<Image>();
        _item = transform.Find("canvas/item").GetComponent<Image>();
        _leader = transform.Find("canvas/leader").GetComponent<Image>();
        _ready_mark = transform.Find("canvas/ready_mark").gameObject;
        _name_txt = transform.Find("canvas/name_txt").GetComponent<Text>();
        _lvl_txt = transform.Find("canvas/lvl_txt").GetComponent<Text>();
    }

    protected override void OnSetData(object data)
    {
        CTeamerInf _data = this.data;
        if (_data == null)
        {
            // Reset to 0 so whichever player arrives next counts as a change.
            _last_player_id = 0;
            _none.gameObject.TrySetActive(true);
            _canvas.TrySetActive(false);
            _ready_mark.gameObject.TrySetActive(false);
            return;
        }

        if (_last_player_id != _data.nPlayerID) _ready_mark.gameObject.TrySetActive(false);
        _last_player_id = _data.nPlayerID;
        _none.gameObject.TrySetActive(false);
        _canvas.TrySetActive(true);
        // The mark frame shows only on the local player's own slot.
        _mark.gameObject.TrySetActive(_data.nPlayerID == PlayerSystem.PlayerID);
        if (_data.nSex == 0 && _data.nPlayerID == PlayerSystem.PlayerID && _data.nGirlPrivil > 0)//女头像需要vip或特权才能看到，特殊处理女头像标记
        {
            _mark.SetSprite(ResourceManager.LoadSprite("Common", "privilege_girl_box"));
        }
        else
        {
            _mark.SetSprite(ResourceManager.LoadSprite("Common", "delect_List_n"));
        }
        _avatar.data = new CDRoleHead(_data.nIcon, (int)_data.nSex, _data.nStage);
        _sex.SetSprite(ResourceManager.LoadSexIcon(_data.nSex, _data.nGirlPrivil));
        _sex.SetNativeSize();
        _item.SetSprite(ResourceManager.LoadDiceIcon((int)_data.nTool));
        _item.SetNativeSize();
        _leader.gameObject.TrySetActive(_data.nLeader);
        if (_data.nVip > 0)
        {
            // Names are cut to 10 with an ellipsis; VIP members get the cut name colored red.
            _name_txt.text = MyUtil.FomatStringColor(MyUtil.CutString(_data.nName, 10, true, "…"), "'#FF0000'");
        }
        else
        {
            _name_txt.text = MyUtil.CutString(_data.nName, 10, true, "…");
        }
        _lvl_txt.text = "LV." + _data.nLevel;
    }

    public void ShowReady()
    {
        // Unity reports a destroyed component as null, so a late call after the slot is destroyed
        // does nothing.
        if (this == null) return;
        _ready_mark.gameObject.TrySetActive(true);
    }
}
