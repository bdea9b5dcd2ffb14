/*
 * Lists the records other players left on the player's bank, in the reverse of the server's order.
 * OnShow sends req_get_guest_inf, and the response fills a DataGrid. Each row, a
 * FactoryRecordRender, turns one CFactoryGuestInf into a single rich-text line shown through an
 * IconText component. An empty list shows the none tip.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using protobuf;
using System.Linq;
using UnityEngine.EventSystems;

public class PanelFactoryRecord : BasePanel
{
    private GameObject m_btnClose;
    private GameObject m_item;
    private GameObject m_content;
    private DataGrid m_dataGrid;
    private GameObject m_tipNone;
    /// <summary>
    /// Builds each line from the guest's highlighted name plus a message chosen by nMsgType. In the
    /// format strings, doubled braces come out as single braces, which yields the {@@@,icon_...}
    /// markers handed to IconText.
    /// </summary>
    public class FactoryRecordRender : ItemRender
    {
        Image _role_icon;
        IconText _desc_txt;
        public override void Awake()
        {
            Transform trans = transform;
            _role_icon = trans.Find("RoleIcon/ImgRoleIcon").GetComponent<Image>();
            // IconText is added at runtime onto the Text child, not looked up, so each Awake call
            // attaches a new component.
            _desc_txt = trans.Find("Text").gameObject.AddComponent<IconText>();
        }

        protected override void OnSetData(object data)
        {
            CFactoryGuestInf info = data as CFactoryGuestInf;

            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("<color='#FFFEA5'>【{0}】</color>", info.nName));
            // destroy fills in nVal1 and nVal2, and steal fills in nVal1. clean and pollute always
            // print 1. Any type not listed leaves just the name.
            switch ((EnumFactoryRecordType)info.nMsgType)
            {
                case EnumFactoryRecordType.clean:
                    {
                        sb.Append(string.Format("接受您的请求；帮你清理了{0}坨{{@@@,icon_dirty}}", 1));
                        break;
                    }
                case EnumFactoryRecordType.defense:
                    {
                        sb.Append(string.Format("意图打砸您的银行，警卫顽强抵抗，没有造成损失！", info.nVal1));
                        break;
                    }
                case EnumFactoryRecordType.destroy:
                    {
                        sb.Append(string.Format("打砸了您的银行；抢走{{@@@,icon_coin}}{0},并造成{1}%破坏", info.nVal1, info.nVal2));
                        break;
                    }
                case EnumFactoryRecordType.pollute:
                    {
                        sb.Append(string.Format("污染了您的银行；在比赛中给你丢了{0}坨{{@@@,icon_dirty}}", 1));
                        break;
                    }
                case EnumFactoryRecordType.steal:
                    {
                        sb.Append(string.Format("潜入您的银行；偷取了{{@@@,icon_bean}}{0}", info.nVal1));
                        break;
                    }
                case EnumFactoryRecordType.defSteal:
                    {
                        sb.Append(string.Format("意图偷取您的金豆，被警卫发现，没有造成损失！", info.nVal1));
                        break;
                    }

            }
            _desc_txt.text = sb.ToString();
        }
    }

    public PanelFactoryRecord()
    {
        SetPanelPrefabPath("UI/Factory/PanelFactoryRecord");

        AddPreLoadRes("UI/Factory/PanelFactoryRecord", EResType.UI);

        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);

        SetPanelLoadNoMask(true);

        SetTextureMask(true);
    }

    public override void Init()
    {
        m_btnClose = m_tran.Find("frame/btnClose").gameObject;
        m_item = m_tran.Find("frame/Content/DataGrid/NewItem").gameObject;
        m_item.TrySetActive(false);
        m_content = m_tran.Find("frame/Content/DataGrid").gameObject;
        m_dataGrid = m_content.GetComponent<DataGrid>();
        m_dataGrid.SetItemRender(m_item, typeof(FactoryRecordRender));
        m_tipNone = m_tran.Find("frame/TipNone").gameObject;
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
        NetLayer.Send(new req_get_guest_inf());
    }

    /// <summary>
    /// The none tip is set from the count before anything else. The list is then reversed in place,
    /// so the server's last entry becomes the grid's first row.
    /// </summary>
    void Rec_get_guest_inf(rec_get_guest_inf data)
    {
        if (ProtoBufUtil.CheckNcode(data.nCode))
        {
            m_tipNone.TrySetActive(data.nGuestInf.Count == 0);
            data.nGuestInf.Reverse();
            m_dataGrid.Data = data.nGuestInf.ToArray();
        }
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
