/*
 * Shows a popup with the role avatar for the CShopInf passed as the first panel parameter, and
 * closes when its background is clicked.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using protobuf;
public class PanelMallAvatar : BasePanel
{

    GameObject m_btnClose;
    GameObject m_btnBuy;
    Image m_imgAvatar;


    public PanelMallAvatar()
    {
        SetPanelPrefabPath("UI/Mall/PanelMallAvatar");
        AddPreLoadRes("UI/Mall/PanelMallAvatar", EResType.UI);
        AddPreLoadRes("Atlas/RoleAvatar", EResType.Atlas);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
    }

    public override void Init()
    {
        m_imgAvatar = m_tran.Find("frame/Img").GetComponent<Image>();
        // The background image acts as the close button.
        m_btnClose = m_tran.Find("frame/BG").gameObject;
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_btnClose).onPointerClick += onClickBtnCloseHandler;
    }

    private void onClickBtnCloseHandler(GameObject target, PointerEventData eventData)
    {
        HidePanel();
    }

    public override void OnShow()
    {
        // Without parameters the panel closes at once.
        if (m_params.Length == 0)
        {
            HidePanel();
            return;
        }
        CShopInf data = m_params[0] as CShopInf;
        // A parameter of the wrong type, or an item with no config line, leaves the panel open
        // with its previous image.
        if (data == null)
        {
            return;
        }
        Configtb_itemLine lineItem = ConfigManager.GetConfig<Configtb_item>().GetLine(data.nItemID);
        if (lineItem == null)
        {
            return;
        }
        // The item's value field is cast to uint and used as the avatar id.
        ExtendFuncHelper.SetSprite(m_imgAvatar, ResourceManager.LoadRoleAvatar((uint)lineItem.value), "");
        m_imgAvatar.SetNativeSize();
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



}
