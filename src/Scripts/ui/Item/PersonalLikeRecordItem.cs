/*
 * Shows one like-record entry as an avatar. The CCenerIcon's icon ID, sex and stage go to the
 * RoleHeadItem under "avatar", and data of any other type leaves the avatar unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class PersonalLikeRecordItem : ItemRender
{
    private RoleHeadItem _avatar;
    private protobuf.CCenerIcon _record;

    public override void Awake()
    {
        _avatar = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("avatar").gameObject);
    }

    protected override void OnSetData(object data)
    {
        _record = data as protobuf.CCenerIcon;
        if (_record == null) return;

        _avatar.data = new CDRoleHead(_record.nIconID, _record.nSex, _record.nStage);
    }
}
