/*
 * Shows a pop-up panel that holds a fan-shaped ring menu at a given position. The static
 * ShowRingList calls store all their arguments in static fields through SetPanel, then ask
 * UIManager to pop the panel. OnShow runs on the panel instance and reads those fields back to
 * place the ring, build its items, start the opening animation and apply the label or image style.
 * Because the arguments travel through statics, SetPanel must run before PopPanel. Only one ring
 * panel is tracked at a time, through panelRingList, which OnDestroy clears.
 */
using System.Collections.Generic;
using UnityEngine;
using RingListItemInfo = RingList.RingListItemInfo;

public class PanelRingList : BasePanel
{
    private static PanelRingList panelRingList = null;

    /// <summary>
    /// Returns null and shows nothing when the item list is null or empty; otherwise it returns
    /// what UIManager.PopPanel gives back. param goes to the style converter after the items are
    /// built, so with the Label type and a null param the labels come from each item's Label.
    /// </summary>
    public static PanelRingList ShowRingList(
        Vector3                     rectPosition,
        List<RingListItemInfo>      ringListItemInfo,
        RingListConverter.RingListType   type         = RingListConverter.RingListType.Label,
        string[]                    param            = null,
        RingList.RingListOptions    options          = null,
        System.Action               onStart          = null,
        System.Action               onComplete       = null
        )
    {
        if (ringListItemInfo == null || ringListItemInfo.Count == 0)
        {
            return null;
        }
       
        if (panelRingList == null)
        {
            // SetPanel has to come first, because PopPanel leads to OnShow, which reads only the
            // static fields set here.
            SetPanel(rectPosition, ringListItemInfo, type, param, options, onStart, onComplete);
            panelRingList = UIManager.PopPanel<PanelRingList>();
        }
        else
        {
            SetPanel(rectPosition, ringListItemInfo, type, param, options, onStart, onComplete);
            panelRingList = UIManager.PopPanel<PanelRingList>();
        }

        return panelRingList;
    }

    /// <summary>
    /// 显示菜单环列表，数组方式添加选项。
    /// </summary>
    public static PanelRingList ShowRingList(
        Vector3                     rectPosition,
        RingList.RingListItemInfo[] ringListItemInfo,
        RingListConverter.RingListType   type            = RingListConverter.RingListType.Label,
        string[]                    param            = null,
        RingList.RingListOptions    options          = null,
        System.Action               onStart          = null,
        System.Action               onComplete       = null
        )
    {
        // Converts the array to a list and forwards all arguments to the list overload, so the
        // same null and empty checks apply.
        return ShowRingList(rectPosition, DataHelper.ToList(ringListItemInfo), type, param, options, onStart, onComplete);
    }

    /// <summary>
    /// 立即隐藏当前的菜单环界面。
    /// </summary>
    public static void HideRingList()
    {
        // Hides the panel at once, with no collapse animation, and does nothing when no panel is
        // tracked. RingList also calls this when its collapse animation ends.
        if (panelRingList != null)
        {
            panelRingList.HidePanel();
        }
    }

    public void ChangeRingListStyle(RingListConverter.RingListType type, string[] param)
    {
        if (m_ringlist == null)
        {
            return;
        }
        m_converter.ConvertTo(ref m_ringlist, type, param);
    }

    private GameObject          m_mask;
    private RingList            m_ringlist;
    private RingListConverter   m_converter;
    private GameObject          m_itenBtn;

    /// <summary>
    /// Arguments of the latest ShowRingList call, shared by every instance: SetPanel writes them
    /// and OnShow reads them.
    /// </summary>
    private static RingListConverter.RingListType m_type;
    private static string[]                       m_param;
    private static Vector3                        m_rectPosition;
    private static List<RingListItemInfo>         m_itemInfo;
    private static RingList.RingListOptions       m_options;
    private static System.Action                  m_onStart       = null;
    private static System.Action                  m_onComplete    = null;

    private static void SetPanel(
        Vector3                     rectPosition,
        List<RingListItemInfo>      ringListItemInfo,
        RingListConverter.RingListType type,
        string[]                    param,
        RingList.RingListOptions    options,
        System.Action onStart = null,
        System.Action onComplete = null
        )
    {
        m_rectPosition  = rectPosition;
        m_itemInfo      = ringListItemInfo;
        m_options       = options;
        m_type          = type;
        m_param         = param;
        m_onStart       = onStart;
        m_onComplete    = onComplete;
    }
    

    //---------------- BasePanel ----------------

    public PanelRingList()
    {
        SetPanelPrefabPath("UI/Tips/PanelRingList");
        AddPreLoadRes("UI/Tips/PanelRingList", EResType.UI);
        AddPreLoadRes("Atlas/Social", EResType.Atlas);
        SetPanelLoadNoMask(true);
    }

    public override void Init()
    {
        m_mask      = m_tran.Find("frame/mask").gameObject;
        m_ringlist  = m_tran.Find("frame/content").GetComponent<RingList>();
        m_itenBtn   = m_tran.Find("frame/content/ItemBtn").gameObject;
        m_converter = new RingListConverter();
    }

    public override void InitEvent()
    {
        // A click on the mask or on the ring's own area starts the collapse and runs the stored
        // onComplete once it ends. Item buttons collapse the ring without that callback, as wired
        // in RingList.SetChildrenFunc.
        UGUIClickHandler.Get(m_mask, "back").onPointerClick += delegate(GameObject go, UnityEngine.EventSystems.PointerEventData data)
        {
            m_ringlist.HideRingList(m_onComplete);
        };
        UGUIClickHandler.Get(m_ringlist.gameObject, "back").onPointerClick += delegate(GameObject go, UnityEngine.EventSystems.PointerEventData data)
        {
            m_ringlist.HideRingList(m_onComplete);
        };
    }

    public override void OnShow()
    {
        // Sets the world position, so rectPosition is taken in world space.
        m_ringlist.GetComponent<RectTransform>().position = m_rectPosition;

        // Items are built before ShowRingList because ShowRingList returns at once when the ring
        // has no children. The style is applied last because the converter walks the buttons that
        // SetChildren left.
        m_ringlist.SetChildren(m_itemInfo);
        m_ringlist.ShowRingList(m_options, m_onStart);
        ChangeRingListStyle(m_type, m_param);
    }   

    public override void OnHide()
    {
    }

    public override void OnBack()
    {
    }

    public override void OnDestroy()
    {
        // Clears the static reference so HideRingList does nothing once this panel is gone.
        panelRingList = null;
    }

    public override void Update()
    {
    }
}
