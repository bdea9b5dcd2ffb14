/*
 * Renders one activity entry in a list. OnSetData looks up the activities config by the entry's
 * nID to pick an icon from the "Hall" atlas, and shows the raw id as text only when GmManager is
 * enabled. A click checks with EventModel that the activity can still be joined. It then opens the
 * first-recharge or mystery-shop panel according to the config's number field, with
 * PanelHallBattle as the parent.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using protobuf;

public class ActivityItem : ItemRender
{
    private Image _avatar;
    private Text _name_txt;

    /// <summary>
    /// Returns null when the render data is not a CActivityInf.
    /// </summary>
    public CActivityInf data { get { return m_renderData as CActivityInf; } }

    public override void Awake()
    {
        _avatar = transform.Find("Image").GetComponent<Image>();
        _name_txt = transform.Find("Text").GetComponent<Text>();

        UGUIClickHandler.Get(gameObject).onPointerClick += OnActiveItemClick;
    }

    protected override void OnSetData(object data)
    {
        CActivityInf inf = this.data;
        if (inf == null)
        {
            return;
        }

        TDActivitiesLine td = ConfigManager.GetConfig<Configtb_activities>().GetLine((int)inf.nID);
        if (td != null)
        {
            // SetNativeSize runs after the sprite is set so the image takes that sprite's pixel
            // size.
            _avatar.SetSprite(ResourceManager.LoadSprite("Hall", td.icon));
            _avatar.SetNativeSize();
        }
        else
        {
            // With no config line the icon is cleared instead of keeping a sprite from reused
            // data.
            _avatar.SetSprite(null, "");
        }

        _name_txt.gameObject.TrySetActive(GmManager.enabled);
        _name_txt.text = inf.nID.ToString();
    }

    private void OnActiveItemClick(GameObject target, PointerEventData evt)
    {
        // A missing entry and an activity that can no longer be joined both show the same "ended"
        // tip.
        if (data == null || !Singleton<EventModel>.Instance.CanJoin((int)data.nID))
        {
            TipsManager.Instance.showTips("活动已经结束了！");
            return;
        }

        TDActivitiesLine config = ConfigManager.GetConfig<Configtb_activities>().GetLine((int)data.nID);
        // number 2 opens first recharge and 1 opens the mystery shop. Any other value only shows a
        // tip. The config id is the panel parameter.
        if (config.number == 2)
        {
            UIManager.PopPanel<PanelFirstRecharge>(new object[] { config.id }, true, UIManager.GetPanel<PanelHallBattle>());
        }
        else if (config.number == 1)
        {
            UIManager.PopPanel<PanelMysteryShop>(new object[] { config.id }, true, UIManager.GetPanel<PanelHallBattle>());
        }
        else
        {
            TipsManager.Instance.showTips("没有这个活动哇！");
        }
    }
}
