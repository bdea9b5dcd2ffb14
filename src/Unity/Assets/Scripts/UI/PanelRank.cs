/*
 * Shows a leaderboard panel with one tab per rank type: a grid of ranked entries plus a fixed row
 * describing the local player or their club. Choosing a tab sets the static RankType, then either
 * shows a reply cached in m_dataDic or sends a request and waits for Rec_get_rank_inf to store and
 * show the reply. showRanKData fills the grid and the own-row header, and each ItemRank row reads
 * the same static RankType to pick its icon and name source, so RankType must be set before the
 * grid data is assigned. OnHide empties the cache, so each opening of the panel fetches fresh
 * data.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using DG.Tweening;
using protobuf;

public class PanelRank : BasePanel
{
	/// <summary>
	/// Static, so it is shared by every panel instance and read directly by the nested ItemRank
	/// renderer; its value also survives hiding the panel, although OnShow always overwrites it.
	/// </summary>
	public static EnumRankType RankType = EnumRankType.cup;
    private GameObject m_btnClose;
    private Image m_imgRank;
    private Text m_txtRank;
    private Text m_txtCup;
    private Image m_imgIcon;
    private GameObject m_content;
    private DataGrid m_dataGrid;
    private GameObject m_item;
    private Text m_txtTipsNo;
    private Text m_txtName;
    private Image m_imgRoleIcon;
    private Image m_imgSex;
    private Text m_txtLevel;
    private Transform m_tabBtnContain;
    /// <summary>
    /// Rank replies keyed by rank type as an int; filled only by Rec_get_rank_inf and cleared in
    /// OnHide.
    /// </summary>
    private Dictionary<int, rec_get_rank_inf> m_dataDic = new Dictionary<int, rec_get_rank_inf>();
    /// <summary>
    /// Tab toggles keyed by the integer parsed from each tab object's name, which must match an
    /// EnumRankType value for the tab to be checked by selectRankType.
    /// </summary>
    private Dictionary<int, Toggle> m_tabTogDic = new Dictionary<int, Toggle>();
	private Text m_txtTipsReward;

    /// <summary>
    /// Registers the prefab path, preloads the same prefab as a UI resource, and picks the scale
    /// open animation and texture mask before the panel is built.
    /// </summary>
    public PanelRank()
    {
        SetPanelPrefabPath("UI/Rank/PanelRank");

        AddPreLoadRes("UI/Rank/PanelRank", EResType.UI);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        SetTextureMask(true);
    }
    /// <summary>
    /// Resolves every widget by its path under the prefab; a renamed child makes Find return null
    /// and the following GetComponent call throw.
    /// </summary>
    public override void Init()
    {
        m_btnClose = m_tran.Find("frame/btnClose").gameObject;
        m_imgRank = m_tran.Find("frame/Item/ImgRank").GetComponent<Image>();
        m_txtRank = m_tran.Find("frame/Item/TxtRank").GetComponent<Text>();
        m_txtCup = m_tran.Find("frame/Item/TxtCup").GetComponent<Text>();
        m_imgIcon = m_tran.Find("frame/Item/ImgCup").GetComponent<Image>();
        m_txtName = m_tran.Find("frame/Item/TxtPlayer").GetComponent<Text>();
        m_imgSex = m_tran.Find("frame/Item/ImgSex").GetComponent<Image>();
        m_txtLevel = m_tran.Find("frame/Item/TxtLevel").GetComponent<Text>();
        m_content = m_tran.Find("frame/Content/DataGrid").gameObject;
        m_item = m_content.transform.Find("Item").gameObject;
        // The template row is hidden because the grid only uses it as a render source for ItemRank
        // clones.
        ExtendFuncHelper.TrySetActive(m_item, false);
        m_dataGrid = GameObjectHelper.GetComponent<DataGrid>(m_content);
        m_dataGrid.SetItemRender(m_item, typeof(ItemRank));
        m_dataGrid.useLoopItems = true;
        // Disabled so opening a list does not fire OnItemClick for the first row on its own.
        m_dataGrid.autoSelectFirst = false;
        m_txtTipsNo = m_tran.Find("frame/TxtTipsNo").GetComponent<Text>();
        m_tabBtnContain = m_tran.Find("frame/TabBtn");
		m_txtTipsReward = m_tran.Find("frame/TxtTipsReward").GetComponent<Text>();
    }
    public override void InitEvent()
    {
        m_dataGrid.onItemSelected = OnItemClick;
        UGUIClickHandler.Get(m_btnClose).onPointerClick += onClickBtnCloseHandler;
        // Each child of the tab container is a tab whose name is parsed with int.Parse; a
        // non-numeric name throws, and two tabs with the same name make Dictionary.Add throw.
        int count = m_tabBtnContain.childCount;
        // Cleared so a second InitEvent call does not hit duplicate keys in the loop below.
        m_tabTogDic.Clear();
        for (int i = 0; i < count; i++)
        {
            GameObject tog = m_tabBtnContain.GetChild(i).gameObject;
            UGUIClickHandler.Get(tog).onPointerClick += onClickTabBtnHandler;
            m_tabTogDic.Add(int.Parse(tog.name), tog.GetComponent<Toggle>());
        }
    }

    /// <summary>
    /// Tab clicks are not forced, so clicking the already selected tab does nothing.
    /// </summary>
    private void onClickTabBtnHandler(GameObject target, PointerEventData eventData)
    {
        int type = int.Parse(target.name);
        selectRankType((EnumRankType)type);
    }

    /// <summary>
    /// The guard skips a repeated selection unless isForce is set, which OnShow uses so a panel
    /// reopened on the same type still loads data. RankType is assigned before any display call
    /// because showRanKData and every ItemRank read it. With a cached reply the view updates at
    /// once; otherwise only a request is sent and the grid keeps its current data until the
    /// matching reply arrives.
    /// </summary>
    private void selectRankType(EnumRankType type,bool isForce=false)
    {
        if (RankType != type || isForce)
        {
            // A type with no tab is still selectable; only the toggle update is skipped.
            if (m_tabTogDic.ContainsKey((int)type))
            {
                m_tabTogDic[(int)type].isOn = true;
            }
            RankType = type;
            if (m_dataDic.ContainsKey((int)type))
            {
                showRanKData(m_dataDic[(int)type]);
            }
            else
            {
                req_get_rank_inf data = new req_get_rank_inf();
                data.nRankType = (int)type;
                NetLayer.Send(data);
            }
        }
    }

    /// <summary>
    /// Club rank types open the club popup with nPlayerID as the only parameter, since for those
    /// lists that field holds the club id; every other type opens the personal home page with the
    /// nPlayerID and nUID pair. Data that is not a CRankInf is ignored.
    /// </summary>
    private void OnItemClick(object render_data)
    {
        CRankInf inf = render_data as CRankInf;
        if (inf != null)
        {
			if (RankType == EnumRankType.clubActive || RankType == EnumRankType.clubPoint)
			{
                UIManager.PopPanel<PanelClubInfoMini>(new object[] {inf.nPlayerID}, true,null, LayerType.POP,0.75f);
                
			}
			else
			{
                UIManager.PopPanel<PanelPersonalHomePage>(new object[] { new KeyValue<ulong,string>(inf.nPlayerID,inf.nUID)}, true,null, LayerType.POP,0.75f);
			}
        }
    }

    private void onClickBtnCloseHandler(GameObject target, PointerEventData eventData)
    {
        HidePanel();
    }

    /// <summary>
    /// The first parameter, when given, chooses the starting rank type; without parameters the
    /// stage list opens. The forced selection runs before the name, level and sex widgets are
    /// filled, so on a cache hit showRanKData's level text is replaced by the plain "LV." text set
    /// here.
    /// </summary>
    public override void OnShow()
    {
        EnumRankType type = EnumRankType.stage;
        if (m_params != null && m_params.Length > 0)
        {
            type = (EnumRankType)m_params[0];
        }
        selectRankType(type,true);
        ExtendFuncHelper.TrySetActive(m_txtTipsNo.gameObject, false);
        // A VIP player's nickname is wrapped by FomatStringColor with a red color argument; this
        // same rule repeats in showRanKData and ItemRank.
        if (PlayerSystem.playerData.nVip > 0)
        {
            m_txtName.text = MyUtil.FomatStringColor(PlayerSystem.playerData.nNick, "'#FF0000'");
        }
        else
        {
            m_txtName.text = PlayerSystem.playerData.nNick;
        }
        m_txtLevel.text = "LV." + PlayerSystem.playerData.nLevel;
        ExtendFuncHelper.SetSprite (m_imgSex, ResourceManager.LoadSexIcon (PlayerSystem.playerData.nSex,PlayerSystem.playerData.nGirlPrivil),"");
		m_imgSex.SetNativeSize ();
    }

    /// <summary>
    /// Replies for a rank type other than the one on screen are dropped without being cached, so
    /// switching tabs while a request is pending discards the older reply. A matching reply
    /// replaces any earlier entry for that type and is shown at once.
    /// </summary>
    private void Rec_get_rank_inf(rec_get_rank_inf data)
    {
        if ((int)RankType == data.nRankType)
        {
            if (m_dataDic.ContainsKey(data.nRankType))
            {
                m_dataDic[data.nRankType] = data;
            }
            else
            {
                m_dataDic.Add(data.nRankType, data);
            }
            showRanKData(data);
        }
    }

    /// <summary>
    /// Rebuilds the grid from the reply and then resets the own-row header to the unranked text
    /// before searching the list for the player's own entry, so a player absent from the list keeps
    /// that text.
    /// </summary>
    private void showRanKData(rec_get_rank_inf data)
    {
        m_dataGrid.Data = data.nRankInf.ToArray();
        // An empty list shows the no-data label; the two point-based rank types get a different
        // message from the others.
        if (m_dataGrid.Data.Length == 0)
        {
            ExtendFuncHelper.TrySetActive(m_txtTipsNo.gameObject, true);
            if (RankType == EnumRankType.teamPoint || RankType == EnumRankType.clubPoint)
            {
                m_txtTipsNo.text = "每小时刷新一次，5点重置";
            }
            else
            {
                m_txtTipsNo.text = "暂无数据";
            }
        }
        else
        {
            ExtendFuncHelper.TrySetActive(m_txtTipsNo.gameObject, false);
        }
        ExtendFuncHelper.TrySetActive(m_imgRank.gameObject, false);
        ExtendFuncHelper.TrySetActive(m_txtRank.gameObject, true);
        m_txtRank.text = "未上榜";
        // Level text is the player level plus the stage name from the rank table, with the VIP
        // line's name appended when nVip is above zero.
        m_txtLevel.text = string.Format("LV.{0} {1}", PlayerSystem.playerData.nLevel, ConfigManager.GetConfig<Configtb_rank>().GetStageName(PlayerSystem.playerData.nStage)); 
        if (PlayerSystem.playerData.nVip > 0)
        {
            m_txtLevel.text += " " + ConfigManager.GetConfig<Configtb_vip>().GetLine(PlayerSystem.playerData.nVip).name;
        }
        // Each case picks the currency icon and the own value: bean, cup and coin read the value
        // from local player data, while charm, teamPoint, clubActive, clubPoint and stage use
        // nRankSelfVal from the reply. Only the two team and club point types and clubActive set
        // reward tip text; the rest clear it so text from a previous tab does not stay behind.
        switch (RankType)
        {
            case EnumRankType.bean:
                ExtendFuncHelper.SetSprite(m_imgIcon,ResourceManager.LoadMoneyIcon(EnumMoney.bean));
                // Beans go through FomatStringNum, unlike the other values, which are plain
                // integer-to-string conversions.
                m_txtCup.text = MyUtil.FomatStringNum(PlayerSystem.playerData.nBeans);
                if (PlayerSystem.playerData.nVip > 0)
                {
                    m_txtName.text = MyUtil.FomatStringColor(PlayerSystem.playerData.nNick, "'#FF0000'");
                }
                else
                {
                    m_txtName.text = PlayerSystem.playerData.nNick;
                }
                ExtendFuncHelper.TrySetActive(m_imgSex.gameObject, true);
				m_txtTipsReward.text = "";
                break;
            case EnumRankType.cup:
                ExtendFuncHelper.SetSprite(m_imgIcon,ResourceManager.LoadMoneyIcon(EnumMoney.cup));
                m_txtCup.text = PlayerSystem.playerData.nCup + "";
                if (PlayerSystem.playerData.nVip > 0)
                {
                    m_txtName.text = MyUtil.FomatStringColor(PlayerSystem.playerData.nNick, "'#FF0000'");
                }
                else
                {
                    m_txtName.text = PlayerSystem.playerData.nNick;
                }
                ExtendFuncHelper.TrySetActive(m_imgSex.gameObject, true);
				m_txtTipsReward.text = "";
                break;
            case EnumRankType.coin:
                ExtendFuncHelper.SetSprite(m_imgIcon,ResourceManager.LoadMoneyIcon(EnumMoney.coin));
                m_txtCup.text = PlayerSystem.playerData.nGold + "";
                if (PlayerSystem.playerData.nVip > 0)
                {
                    m_txtName.text = MyUtil.FomatStringColor(PlayerSystem.playerData.nNick, "'#FF0000'");
                }
                else
                {
                    m_txtName.text = PlayerSystem.playerData.nNick;
                }
				ExtendFuncHelper.TrySetActive (m_imgSex.gameObject, true);
				m_txtTipsReward.text = "";
                break;
            case EnumRankType.charm:
                ExtendFuncHelper.SetSprite(m_imgIcon,ResourceManager.LoadMoneyIcon(EnumMoney.charm));
                m_txtCup.text = data.nRankSelfVal + "";
                if (PlayerSystem.playerData.nVip > 0)
                {
                    m_txtName.text = MyUtil.FomatStringColor(PlayerSystem.playerData.nNick, "'#FF0000'");
                }
                else
                {
                    m_txtName.text = PlayerSystem.playerData.nNick;
                }
				ExtendFuncHelper.TrySetActive (m_imgSex.gameObject, true);
				m_txtTipsReward.text = "";
                break;
            case EnumRankType.teamPoint:
                ExtendFuncHelper.SetSprite(m_imgIcon,ResourceManager.LoadMoneyIcon(EnumMoney.teamScore));
                m_txtCup.text = data.nRankSelfVal + "";
                if (PlayerSystem.playerData.nVip > 0)
                {
                    m_txtName.text = MyUtil.FomatStringColor(PlayerSystem.playerData.nNick, "'#FF0000'");
                }
                else
                {
                    m_txtName.text = PlayerSystem.playerData.nNick;
                }
                ExtendFuncHelper.TrySetActive(m_imgSex.gameObject, true);
				m_txtTipsReward.text = "团队模式个人积分奖励每天5点邮件发放";
                break;
            case EnumRankType.clubActive:
                ExtendFuncHelper.SetSprite(m_imgIcon,ResourceManager.LoadMoneyIcon(EnumMoney.clubActive));
                m_txtCup.text = data.nRankSelfVal + "";
                // A ClubId of 0 is treated as having no club, and then a fixed label replaces the
                // club name.
                if (ClubModel.ClubId == 0)
                {
                    m_txtName.text = "未加入俱乐部";
                }
                else
                {
                    m_txtName.text = ClubModel.ClubName;
                }
                ExtendFuncHelper.TrySetActive(m_imgSex.gameObject, false);
				// For club types the level text from above is replaced by the club level from the
				// reply.
				m_txtLevel.text = "LV." + data.nRankSelfLevel;
				m_txtTipsReward.text = "俱乐部活跃度奖励每周一5点邮件发放";
                break;
            case EnumRankType.clubPoint:
                // Unlike the other cases, this one passes an extra empty string argument to
                // SetSprite and reuses the team score icon.
                ExtendFuncHelper.TrySetActive(m_imgSex.gameObject, false);
                ExtendFuncHelper.SetSprite(m_imgIcon, ResourceManager.LoadMoneyIcon(EnumMoney.teamScore),"");
                m_txtCup.text = data.nRankSelfVal + "";
                if (ClubModel.ClubId == 0)
                {
                    m_txtName.text = "未加入俱乐部";
                }
                else
                {
                    m_txtName.text = ClubModel.ClubName;
                }
				m_txtLevel.text = "LV." + data.nRankSelfLevel;
				m_txtTipsReward.text = "俱乐部积分奖励每天5点邮件发放";
                break;
			case EnumRankType.stage:
				ExtendFuncHelper.SetSprite(m_imgIcon,ResourceManager.LoadMoneyIcon(EnumMoney.stagePoint));
				m_txtCup.text = data.nRankSelfVal + "";
				if (PlayerSystem.playerData.nVip > 0)
				{
					m_txtName.text = MyUtil.FomatStringColor(PlayerSystem.playerData.nNick, "'#FF0000'");
				}
				else
				{
					m_txtName.text = PlayerSystem.playerData.nNick;
				}
				ExtendFuncHelper.TrySetActive(m_imgSex.gameObject, true);
				m_txtTipsReward.text = "";
				break;
        }
        m_imgIcon.SetNativeSize();
        // Finds the first row that is the player's own entry, by player id for teamPoint, bean,
        // charm and stage, or by club id for the two club types; for cup and coin no row is
        // matched here, so the unranked text stays.
        foreach (var value in data.nRankInf)
        {
            if ((value.nPlayerID == PlayerSystem.PlayerID && (RankType == EnumRankType.teamPoint || RankType == EnumRankType.bean || RankType == EnumRankType.charm ||
                                                              RankType == EnumRankType.stage)) ||
                (value.nPlayerID == ClubModel.ClubId &&(RankType == EnumRankType.clubActive || RankType == EnumRankType.clubPoint)))
            {
                // Ranks under 10 use a sprite: 1 to 3 load "rank_ON" plus the rank, 4 to 9 load
                // "NO_rank" plus the rank, for example rank 2 gives "rank_ON2" and rank 7 gives
                // "NO_rank7". Rank 15 instead shows the text "15".
                if (value.nRank < 10)
                {
                    ExtendFuncHelper.TrySetActive(m_imgRank.gameObject, true);
                    ExtendFuncHelper.TrySetActive(m_txtRank.gameObject, false);
                    if (value.nRank <= 3)
                    {
                        ExtendFuncHelper.SetSprite(m_imgRank,ResourceManager.LoadSprite("Common", "rank_ON" + value.nRank));
                    }
                    else
                    {
                        ExtendFuncHelper.SetSprite(m_imgRank,ResourceManager.LoadSprite("Common", "NO_rank" + value.nRank));
                    }
                    m_imgRank.SetNativeSize();

                }
                else
                {
                    ExtendFuncHelper.TrySetActive(m_imgRank.gameObject, false);
                    m_txtRank.text = value.nRank + "";
                    ExtendFuncHelper.TrySetActive(m_txtRank.gameObject, true);
                }
                // Stops at the first match, so a duplicate id later in the list cannot overwrite
                // the header.
                break;
            }
        }
    }

    /// <summary>
    /// Clearing the cache here means the next opening requests data again, and emptying the grid
    /// stops old rows from showing before the new reply arrives.
    /// </summary>
    public override void OnHide()
    {
        m_dataDic.Clear();
        m_dataGrid.Data = new object[0];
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

    /// <summary>
    /// Row renderer for the grid; the type of the row comes from the outer static RankType, not
    /// from the row data. Every branch sets both on and off states of the widgets it touches, so a
    /// render never depends on what earlier data left in the row.
    /// </summary>
    public class ItemRank : ItemRender
    {
        private Image m_imgRank;
        private Text m_txtPlayerName;
        private Text m_txtCup;
        private Image m_imgIcon;
        private Image m_imgSex;
        private Text m_txtLevel;
        private RoleHeadItem m_roleHead;
        private Image m_imgBg;
        private Text m_txtRank;
        private GameObject m_goSelect;
        private Color temp = new Color(207f/255f, 221f/255f, 1.0f);
        /// <summary>
        /// Caches child widgets by name once; the row prefab must contain all the listed children.
        /// </summary>
        public override void Awake()
        {
            Transform tran = transform;
            m_imgRank = tran.Find("ImgRank").GetComponent<Image>();
            m_roleHead = GameObjectHelper.GetComponent<RoleHeadItem>(tran.Find("avatar").gameObject);
            m_imgSex = tran.Find("ImgSex").GetComponent<Image>();
            m_txtCup = tran.Find("TxtCup").GetComponent<Text>();
            m_txtLevel = tran.Find("TxtLevel").GetComponent<Text>();
            m_txtPlayerName = tran.Find("TxtPlayer").GetComponent<Text>();
            m_imgBg = tran.Find("BG").GetComponent<Image>();
            m_txtRank = tran.Find("TxtRank").GetComponent<Text>();
            m_imgIcon = tran.Find("ImgCup").GetComponent<Image>();
            m_goSelect = tran.Find("BgSelect").gameObject;
        }

        /// <summary>
        /// Ignores data that is not a CRankInf, leaving the row as it was.
        /// </summary>
        protected override void OnSetData(object data)
        {
            CRankInf inf = data as CRankInf;
            if (inf == null)
            {
                return;
            }
            // Same threshold as the panel header: under 10 a sprite (rank_ON for 1 to 3, NO_rank
            // for 4 to 9), otherwise the number as text, e.g. rank 12 shows "12".
            if (inf.nRank < 10)
            {
                if (inf.nRank <= 3)
                {
                    ExtendFuncHelper.SetSprite(m_imgRank,ResourceManager.LoadSprite("Common", "rank_ON" + inf.nRank));
                }
                else
                {
                    ExtendFuncHelper.SetSprite(m_imgRank,ResourceManager.LoadSprite("Common", "NO_rank" + inf.nRank));
                }
                m_imgRank.SetNativeSize();
                ExtendFuncHelper.TrySetActive(m_imgRank.gameObject, true);
                ExtendFuncHelper.TrySetActive(m_txtRank.gameObject, false);
            }
            else
            {
                ExtendFuncHelper.TrySetActive(m_imgRank.gameObject, false);
                m_txtRank.text = inf.nRank + "";
                ExtendFuncHelper.TrySetActive(m_txtRank.gameObject, true);
            }
            m_imgRank.SetNativeSize();
            if (inf.nVip > 0)
            {
                m_txtPlayerName.text = MyUtil.FomatStringColor(inf.nName, "'#FF0000'");
            }
            else
            {
                m_txtPlayerName.text = inf.nName;
            }
            m_txtLevel.text = string.Format("LV.{0} {1}", inf.nLevel, ConfigManager.GetConfig<Configtb_rank>().GetStageName(inf.nStage));
            if (inf.nVip > 0)
            {
                m_txtLevel.text += " " + ConfigManager.GetConfig<Configtb_vip>().GetLine(inf.nVip).name;
            }
            // Cleared only by the two club cases, which also replace the name with nUID; that flag
            // then hides the sex icon and resets the avatar.
            bool isPlayer = true;
            switch (RankType)
            {
                case EnumRankType.bean:
                    ExtendFuncHelper.SetSprite(m_imgIcon,ResourceManager.LoadMoneyIcon(EnumMoney.bean));
                    m_txtCup.text = MyUtil.FomatStringNum(inf.nVal);
                    break;
                case EnumRankType.cup:
                    ExtendFuncHelper.SetSprite(m_imgIcon,ResourceManager.LoadMoneyIcon(EnumMoney.cup));
                    m_txtCup.text = inf.nVal + "";
                    break;
                case EnumRankType.coin:
                    ExtendFuncHelper.SetSprite(m_imgIcon,ResourceManager.LoadMoneyIcon(EnumMoney.coin));
                    m_txtCup.text = inf.nVal + "";
                    break;
                case EnumRankType.teamPoint:
                    ExtendFuncHelper.SetSprite(m_imgIcon,ResourceManager.LoadMoneyIcon(EnumMoney.teamScore));
                    m_txtCup.text = inf.nVal + "";
                    break;
                case EnumRankType.charm:
                    ExtendFuncHelper.SetSprite(m_imgIcon,ResourceManager.LoadMoneyIcon(EnumMoney.charm));
                    m_txtCup.text = inf.nVal + "";
                    break;
                case EnumRankType.clubActive:
                    isPlayer = false;
                    m_txtPlayerName.text = inf.nUID;
                    ExtendFuncHelper.SetSprite(m_imgIcon,ResourceManager.LoadMoneyIcon(EnumMoney.clubActive));
                    m_txtCup.text = inf.nVal + "";
                    break;
                case EnumRankType.clubPoint:
                    isPlayer = false;
                    m_txtPlayerName.text = inf.nUID;
                    ExtendFuncHelper.SetSprite(m_imgIcon,ResourceManager.LoadMoneyIcon(EnumMoney.teamScore));
                    m_txtCup.text = inf.nVal + "";
                    break;
                case EnumRankType.stage:
                    ExtendFuncHelper.SetSprite(m_imgIcon,ResourceManager.LoadMoneyIcon(EnumMoney.stagePoint));
                    m_txtCup.text = inf.nVal + "";
                    break;
            }
            m_imgIcon.SetNativeSize();
            if (isPlayer)
            {
                ExtendFuncHelper.SetSprite(m_imgSex, ResourceManager.LoadSexIcon(inf.nSex, inf.nGirlPrivil),"");
                m_imgSex.SetNativeSize();
                m_roleHead.data = new CDRoleHead(inf.nIcon,(int)inf.nSex,inf.nStage);
                ExtendFuncHelper.TrySetActive(m_imgSex.gameObject, true);
            }
            else
            {
                ExtendFuncHelper.TrySetActive(m_imgSex.gameObject, false);
                // A neutral head for club rows: icon 0, sex -1 and stage 0 are passed in place of
                // player values.
                m_roleHead.data = new CDRoleHead(0,-1,0);
            }
            // Highlights the row that belongs to the viewer: in club lists nPlayerID is compared
            // with the current club id, in all other lists with the local player id.
            if (RankType == EnumRankType.clubPoint || RankType == EnumRankType.clubActive)
            {
                if (inf.nPlayerID == ClubModel.ClubId)
                {
                    ExtendFuncHelper.TrySetActive(m_goSelect, true);
                }
                else
                {
                    ExtendFuncHelper.TrySetActive(m_goSelect, false);
                }
            }
            else
            {
                if (inf.nPlayerID == PlayerSystem.PlayerID)
                {
                    ExtendFuncHelper.TrySetActive(m_goSelect, true);
                }
                else
                {
                    ExtendFuncHelper.TrySetActive(m_goSelect, false);
                }
            }
            // The highlight frame's sprite depends on the row's own data: nSex 0 with nGirlPrivil
            // above zero gets the privilege frame, any other row gets the default selection frame.
            if(m_goSelect.activeSelf)
            {
                if (inf.nSex == 0 && inf.nGirlPrivil > 0)
                {
                	ExtendFuncHelper.SetSprite(m_goSelect.GetComponent<Image>(),ResourceManager.LoadSprite("Common","privilege_girl_box"));
                }
                else
                {
                	ExtendFuncHelper.SetSprite(m_goSelect.GetComponent<Image>(),ResourceManager.LoadSprite("Common","delect_List_n"));
                }		
            }
        }
    }
}
