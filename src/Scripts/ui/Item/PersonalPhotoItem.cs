/*
 * Shows one uploaded picture with its review status. The RoleHeadItem on this same object gets the
 * picture's nURL as its icon, with sex and stage both zero.
 */
using UnityEngine;
using UnityEngine.UI;
using protobuf;

public class PersonalPhotoItem : ItemRender
{
    private RoleHeadItem _avatar;
    private Text _status_txt;

    public CPictureInf data
    {
        get { return m_renderData as CPictureInf; }
    }

    public override void Awake()
    {
        _avatar = GameObjectHelper.GetComponent<RoleHeadItem>(this.gameObject);
        _status_txt = transform.Find("Text").GetComponent<Text>();
    }

    protected override void OnSetData(object data)
    {
        CPictureInf item = this.data;
        if (item == null) return;

        _avatar.data = new CDRoleHead(item.nURL, 0, 0);
        // nPass 1 shows no text, -1 shows a "not passed" label, and any other value shows an
        // "under review" label.
        _status_txt.text = item.nPass == 1 ? "" : item.nPass == -1 ? "不通过" : "审核中";
    }
}
