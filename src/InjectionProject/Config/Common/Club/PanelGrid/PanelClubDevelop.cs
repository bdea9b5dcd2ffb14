/*
 * Shows the club's three departments in a selectable grid, along with the chosen department's
 * level, effects, upgrade cost and countdown, and sends upgrade requests. OnShow reads the secret
 * department's level cap and asks the club model for level info. Rec_gang_lvl_info keeps the reply
 * in m_data and builds one VoDevelop per department for the grid. Picking an item runs
 * showViewInfo, which looks up config rows, fills the texts and sets the button's grey state.
 * Update counts the shared upgrade time down once a second and asks for fresh info when it reaches
 * zero; m_data holds a single upgrade type and time for all departments.
 */
using DG.Tweening;
using protobuf;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public partial class PanelClubDevelop : BasePanel
{
    private Text m_txtFund;
    private Text m_txtName;
    private Text m_txtInfo;
    private Text m_txtLevelUp;

    private GameObject m_btnLevelUp;

    private DataGrid m_gridDevelop;
    private GameObject m_itemDevelop;
    private GameObject m_btnEditName;
    /// <summary>
    /// Selected department, null until the player picks one. The click handler ignores clicks while
    /// it is null, and Rec_gang_lvl_up writes its upgrade fields directly.
    /// </summary>
    private VoDevelop m_selectVo;

    /// <summary>
    /// Last level-info reply, null before the first one arrives. Update counts its nLvlupTime down
    /// in place, and Rec_gang_lvl_up patches its upgrade fields.
    /// </summary>
    private rec_gang_lvl_info m_data;

    //展示的三个等级
    private Configtb_club_departmentLine m_cfg;
    private Configtb_club_departmentLine m_cfgNext;
    /// <summary>
    /// Row for the secret department at the club's own level. Its value is shown as the level cap
    /// for the finance and develop departments.
    /// </summary>
    private Configtb_club_departmentLine m_cfgSecret;

    /// <summary>
    /// Highest secret-department level from config. It is refreshed on each OnShow and shown as the
    /// secret department's cap.
    /// </summary>
    private int m_secretMaxLevel;
    /// <summary>
    /// Cost and requirement text built by showViewInfo. Update puts it in front of the countdown
    /// each second, so that line is rebuilt without redoing the cost lookups.
    /// </summary>
    private string m_strCost;
    public PanelClubDevelop()
    {
        //添加自己的UI路径
        SetPanelPrefabPath("UI/Club/PanelClubDevelop");
        AddPreLoadRes("UI/Club/PanelClubDevelop", EResType.UI);
        AddPreLoadRes("Atlas/Club", EResType.Atlas);
        SetPanelLoadNoMask(true);
    }
    //初始化
    public override void Init()
    {
        m_txtFund = m_tran.Find("frame/ClubDevelop/fund/Text").GetComponent<Text>();
        m_txtName = m_tran.Find("frame/ClubDevelop/TxtName").GetComponent<Text>();
        m_txtInfo = m_tran.Find("frame/ClubDevelop/Info/TxtInfo").GetComponent<Text>();
        m_txtLevelUp = m_tran.Find("frame/ClubDevelop/LevelUp/TxtInfo").GetComponent<Text>();

        m_gridDevelop = GameObjectHelper.GetComponent<DataGrid>(m_tran.Find("frame/ClubDevelop/Content").gameObject);
        m_itemDevelop = m_tran.Find("frame/ClubDevelop/Content/Item").gameObject;
        // The template item is hidden and given to the grid with ItemDevelop as its render type.
        m_itemDevelop.TrySetActive(false);
        m_gridDevelop.SetItemRender(m_itemDevelop, typeof(ItemDevelop));
        m_gridDevelop.onItemSelected = onItemSelected;
        m_btnLevelUp = m_tran.Find("frame/ClubDevelop/BtnLevelUp").gameObject;
       

    }
    //初始化监听器
    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_btnLevelUp).onPointerClick += onClickBtnLevelUpHandler;

    }
    private void onItemSelected(object render) 
    {
        VoDevelop vo = render as VoDevelop;
        // The match is by reference. After Rec_gang_lvl_info rebuilds the list, the same
        // department is a new object, so picking it again passes this check.
        if (vo == null || m_selectVo == vo)
        {
            return;
        }
        showViewInfo(render as VoDevelop);
        // Each render gets the selected type: the match shows its highlight and grows to scale 1,
        // and the rest shrink to 0.8. The cast expects every render to be an ItemDevelop.
        foreach (ItemRender item in m_gridDevelop.ItemRenders) 
        {
            (item as ItemDevelop).SetSelectEffect(vo.type);
        }
    }
    //更新
    public override void OnShow()
    {
        m_secretMaxLevel = ConfigManager.GetConfig<Configtb_club_department>().GetSecretMaxLevel();

        Singleton<ClubModel>.Instance.ReqGangLvlInfo();
        
    }
    private void Rec_gang_lvl_up(rec_gang_lvl_up data) 
    {
        // On success, the reply's type and time go into the cached info and the selected entry, so
        // the countdown starts before fresh info arrives. Then the button is greyed and new info
        // is requested.
        if (ProtoBufUtil.CheckNcode(data.nCode, true))
        {
            m_data.nLvlupTime = data.nTime;
            m_data.nLvlupType = data.nLvlType;
            m_selectVo.restTime = data.nTime;
            m_selectVo.status = 1;
            MyUtil.SetGoGrayShader(m_btnLevelUp, true);
            // The log id is offset by department type: type 1 logs 3918 and type 3 logs 3920.
            Driver.SendLogServer(3918 + (data.nLvlType - 1), "部门升级" + data.nLvlType);
            Singleton<ClubModel>.Instance.ReqGangLvlInfo();
        }
        
    }
    private void Rec_gang_lvl_info(rec_gang_lvl_info data) 
    {
        if (ProtoBufUtil.CheckNcode(data.nCode, false))
        {
            // Entries are built in the fixed order secret, finance, develop. Only the entry being
            // upgraded gets status 1 and the shared remaining time. The others keep restTime 0, so
            // their items show no countdown.
            m_data = data;
            List<VoDevelop> viewList = new List<VoDevelop>();
            VoDevelop vo = new VoDevelop();
            vo.type = DevelopType.secret;
            vo.status = data.nLvlupType == (int)vo.type ? 1 : 0;
            if (data.nLvlupType == (int)vo.type)
            {
                vo.restTime = data.nLvlupTime;
            }
            // The secret department's level is the club level itself.
            vo.level = data.nLvl;
            viewList.Add(vo);
            vo = new VoDevelop();
            vo.type = DevelopType.finance;
            vo.status = data.nLvlupType == (int)vo.type ? 1 : 0;
            vo.level = data.nFinanceLvl;
            if (data.nLvlupType == (int)vo.type)
            {
                vo.restTime = data.nLvlupTime;
            }
            viewList.Add(vo);
            vo = new VoDevelop();
            vo.type = DevelopType.develop;
            vo.status = data.nLvlupType == (int)vo.type ? 1 : 0;
            vo.level = data.nDevelopmentLvl;
            if (data.nLvlupType == (int)vo.type)
            {
                vo.restTime = data.nLvlupTime;
            }
            viewList.Add(vo);
            
            m_txtFund.text = data.nFund.ToString();
            m_gridDevelop.Data = viewList.ToArray();
        }
    }
    private void showViewInfo(VoDevelop vo) 
    {
        this.m_selectVo = vo;
        Configtb_club_department depart = ConfigManager.GetConfig<Configtb_club_department>();

        // Type 1 is the secret department. Its row at the club level supplies the cap shown for
        // the other two departments.
        m_cfgSecret = depart.GetDepartmentLine(1, this.m_data.nLvl);
        m_cfg = depart.GetDepartmentLine((int)vo.type, vo.level);
        m_cfgNext = depart.GetDepartmentLine((int)vo.type,  vo.level + 1);

        // If either row is missing, nothing is updated, and the texts and button keep their
        // previous state.
        if (m_cfg == null || m_cfgSecret == null) 
        {
            return;
        }
        string info = "";
        m_strCost = "";
        // Club level needed to raise the selected department by one step. For finance and develop,
        // 0 is treated as already at the top. The secret case never tests it, so its cost lines
        // are always built.
        int limitLevel = ConfigManager.GetConfig<Configtb_club_department>().GetSecretLimitLevel(m_selectVo.level +1);
        // Starts green and turns red when the requirement is not met.
        string color = "'#21A121'";
        switch (vo.type) 
        {
            case DevelopType.secret:
                m_txtName.text = "俱乐部" + m_cfg.level + "级";
                info = string.Format("当前等级:{0}(上限等级：{1})\n", m_selectVo.level,m_secretMaxLevel); 
                break;
            case DevelopType.develop:
                if (limitLevel == 0)
                {
                    m_strCost = "已经达到最高级";
                }
                else 
                {
                    // Red when the required club level is above the current one, e.g. needing 5
                    // while the club is at 4.
                    if (limitLevel > this.m_data.nLvl)
                    {
                        color = "'#FF0000'";
                    }
                    m_strCost = MyUtil.FomatStringColor(string.Format("需要俱乐部{0}级\n", limitLevel), color);
                }
                m_txtName.text = m_cfg.name + m_cfg.level + "级";
                info = string.Format("当前等级:{0}(上限等级：{1})\n", m_selectVo.level, m_cfgSecret.value);
                break;
            case DevelopType.finance:
                if (limitLevel == 0)
                {
                    m_strCost = "已经达到最高级";
                }
                else
                {
                    if (limitLevel > this.m_data.nLvl)
                    {
                        color = "'#FF0000'";
                    }
                    m_strCost = MyUtil.FomatStringColor(string.Format("需要俱乐部{0}级\n", limitLevel), color);
                }
                m_txtName.text = m_cfg.name + m_cfg.level + "级";
                info = string.Format("当前等级:{0}(上限等级：{1})\n", m_selectVo.level, m_cfgSecret.value);
                break;
        }
        info += string.Format("等级效果:{0}\n", MyUtil.FomatStringColor(m_cfg.describe_now, "'#21A121'"));
        info += string.Format("下级效果:{0}", MyUtil.FomatStringColor(m_cfg.describe_next,"#FFB128"));
        m_txtInfo.text = info;

        // Finance and develop at their top level get a short notice in place of the cost lines.
        if (vo.type != DevelopType.secret && limitLevel == 0)
        {
            m_strCost = "已最高级";
        }
        else 
        {
            m_strCost += string.Format("基金消耗：{0}\n",MyUtil.FomatStringColor("" + m_cfg.cost, "#FFB128"));
            // The requirement adds nFee times ClubDivideDay to the cost. For example, cost 1000,
            // fee 200 and 7 days require 2400. The text is red only when the fund is below this
            // sum, so an equal fund shows green.
            int needFund = m_cfg.cost + this.m_data.nFee * Configtb_system_param.ClubDivideDay;
            color = "'#21A121'";
            if (needFund > m_data.nFund)
            {
                color = "'#FF0000'";
            }
            m_strCost += "基金要求：" + MyUtil.FomatStringColor(string.Format("大于{0}可升级\n", needFund), color);
            // The finish time is shown only when the selected department is the one upgrading;
            // otherwise a not-upgraded label appears.
            m_txtLevelUp.text = m_strCost + string.Format("升级完成时间：{0}", m_data.nLvlupType == (int)m_selectVo.type ? MyUtil.FomatStringColor(TimeUtil.FormatTime(this.m_data.nLvlupTime, 3), "'#FF0000'") : "未升级");
        }

        // Level cap for the selected department: the secret maximum, or for the other two a cap
        // taken from the club level.
        int kk = 0;
        if (m_data != null)
        {
            if (this.m_selectVo.type == DevelopType.secret)
            {
                kk = depart.GetSecretMaxLevel();
            }
            else
            {
                kk = depart.GetOtherDepartMaxLevel(m_data.nLvl);
            }
        }
        // The button is greyed while any department is upgrading or the selected one has reached
        // its cap.
        if (this.m_data.nLvlupTime > 0 || this.m_selectVo.level == kk)
        {
            MyUtil.SetGoGrayShader(m_btnLevelUp, true);
        }
        else 
        {
            MyUtil.SetGoGrayShader(m_btnLevelUp, false);
        }
    }

    //关闭
    public override void OnHide()
    {
    }

    //调到这个界面的上个界面
    public override void OnBack()
    {


    }

    //销毁
    public override void OnDestroy()
    {
    }
    /// <summary>
    /// Seconds built up since the last countdown tick.
    /// </summary>
    float clickTime;
    public override void Update()
    {
        // Nothing runs until info has arrived and an upgrade is counting down.
        if (m_data == null || this.m_data.nLvlupTime == 0)
        {
            return;
        }
        this.clickTime += Time.deltaTime;
        // A tick happens once more than one second has built up. Resetting to 0 drops the time
        // beyond that second.
        if (this.clickTime > 1)
        {
            this.clickTime = 0;
            this.m_data.nLvlupTime -= 1;
            // Each item lowers its own restTime in UpdateView, so the grid countdowns run next to
            // m_data's.
            if (m_gridDevelop != null && m_gridDevelop.ItemRenders != null)
            {
                foreach (ItemDevelop item in this.m_gridDevelop.ItemRenders)
                {
                    item.UpdateView();
                }
            }
            // The detail line is rebuilt only when the selected department is the one upgrading.
            if (this.m_data.nLvlupType == (int)this.m_selectVo.type)
            {
                m_txtLevelUp.text = m_strCost + string.Format("升级完成时间：{0}", m_data.nLvlupType == (int)m_selectVo.type ? MyUtil.FomatStringColor(TimeUtil.FormatTime(this.m_data.nLvlupTime, 3), "'#FF0000'") : "未升级");
            }
            // When the shared time reaches zero, fresh info is requested through a delayed
            // TimerManager callback and the button is enabled again.
            if (this.m_data.nLvlupTime == 0)
            {
                TimerManager.SetTimeOut(1, delegate () 
                {
                    Singleton<ClubModel>.Instance.ReqGangLvlInfo();
                });
                MyUtil.SetGoGrayShader(this.m_btnLevelUp, false);
            }
        }
    }
    //升级所选部门，已有部门升级中时不可升级
    private void onClickBtnLevelUpHandler(GameObject target, PointerEventData eventData)
    {
        // Also ignores clicks before the first info reply or before any department is picked.
        if (m_selectVo == null || m_data == null || m_data.nLvlupTime > 0)
        {
            return;
        }
        requestLevelUp();
    }
    private void requestLevelUp()
    {
        Singleton<ClubModel>.Instance.ReqGangLvlUp((int)m_selectVo.type);
    }


    /// <summary>
    /// View data for one grid entry. Status 1 marks the department being upgraded, and restTime
    /// holds its remaining time, lowered in ItemDevelop.UpdateView.
    /// </summary>
    public class VoDevelop
    {
        public DevelopType type;
        public int level;
        public int status;
        public int restTime;
    }

    /// <summary>
    /// These numbers are passed as department ids to GetDepartmentLine and the upgrade request,
    /// compared with the server's nLvlupType, and added to sprite names.
    /// </summary>
    public enum DevelopType
    {
        secret = 1,//机密
        finance = 2,//财政
        develop = 3,//发展
    }
    /// <summary>
    /// Grid entry that shows a department's portrait, name image, level and countdown, and uses
    /// scale to mark selection.
    /// </summary>
    public class ItemDevelop : ItemRender
    {
        Image m_imgRole;
        Text m_txtStatus;
        Text m_txtLevel;
        VoDevelop tempData;
        private string m_statusStr;
        GameObject m_goSelect;
        private Image m_imgName;

        public override void Awake()
        {
            this.m_imgRole = this.transform.Find("Img").GetComponent<Image>();
            this.m_txtStatus = this.transform.Find("TxtStatus").GetComponent<Text>();
            this.m_txtLevel = this.transform.Find("TxtLevel").GetComponent<Text>();
            this.m_goSelect = this.transform.Find("Select").gameObject;
            this.m_imgName = this.transform.Find("ImgName").GetComponent<Image>();
        }

        protected override void OnSetData(object data)
        {
            this.tempData = data as VoDevelop;
            if (tempData == null)
            {
                return;
            }

            // Sprites are chosen by adding the department number to fixed prefixes, e.g. type 2
            // loads manager_2 and art_club_dep2.
            Configtb_club_departmentLine cline = ConfigManager.GetConfig<Configtb_club_department>().GetDepartmentLine((int)tempData.type, tempData.level);
            m_imgRole.SetSprite(ResourceManager.LoadSprite("Club", "manager_" + (int)tempData.type));
            m_imgRole.SetNativeSize();

            m_imgName.SetSprite(ResourceManager.LoadSprite("Club", "art_club_dep" + (int)tempData.type));
            m_imgName.SetNativeSize();

            m_txtLevel.text = cline.level + "级";
            UpdateView();
        }
        public void SetSelectEffect(DevelopType type) 
        {
            if (tempData == null) 
            {
                return;
            }
            if (this.tempData.type == type)
            {
                m_goSelect.TrySetActive(true);
                // Scale is reset and tweened only when the item is not already at its target, so
                // repeated calls with the same selection do not replay the animation. The selected
                // item jumps to 0.8 and eases up to 1 over 0.3 seconds.
                if (transform.localScale.x != 1.0f) 
                {
                    transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    var tweener = TweenScale.Begin(this.gameObject, 0.3f, new Vector3(1.0f, 1.0f,  1.0f));
                    tweener.method = UITweener.Method.EaseOut;
                }
            }
            else 
            {
                m_goSelect.TrySetActive(false);
                // Deselected items start from 1 and ease down to 0.8.
                if (transform.localScale.x != 0.8f)
                {
                    transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                    var tweener = TweenScale.Begin(this.gameObject,0.3f ,new Vector3(0.8f, 0.8f, 0.8f));
                    tweener.method = UITweener.Method.EaseIn;
                }
            }
        }
        /// <summary>
        /// Called from OnSetData and once a second from the panel's Update. Each call with a
        /// nonzero restTime lowers it first, so a received 60 is shown as 59.
        /// </summary>
        public void UpdateView() 
        {
            if (tempData.restTime != 0)
            {
                this.tempData.restTime--;
                // The upgrading label appears only with status 1; otherwise just the time is
                // shown.
                this.m_statusStr = tempData.status == 0 ? "":  MyUtil.FomatStringColor("(升级中)", "'#FF0000'");
                m_txtStatus.text = m_statusStr + MyUtil.FomatStringColor((TimeUtil.FormatTime(tempData.restTime, 3)), "'#FF0000'");
            }
            else 
            {
                m_txtStatus.text = "";
            }
        }
    }
   
}
