/*
 * Shows the ranked-match top-player board from a rec_get_hero_rank passed as the first panel
 * parameter. OnShow sorts the entries by rank. It puts the first three into three fixed slots and
 * the rest into a DataGrid. Both the slots and the grid rows use ItemStageHero, which fills one
 * player's avatar, sex icon, reward, name and rank, and opens that player's home page when the
 * avatar is clicked. Init must have run before OnShow, because OnShow relies on topListHero and on
 * the grid template being set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using protobuf;

/// <summary>
/// 排位赛巅峰榜
/// </summary>
public class PanelStageHero : BasePanel
{
	public PanelStageHero()
    {
        SetPanelPrefabPath("UI/Stage/PanelStageHero");
        AddPreLoadRes("UI/Stage/PanelStageHero", EResType.UI);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        SetTextureMask(true);
	}
	
	private GameObject m_btnClose;
	private GameObject m_item;
	private DataGrid m_dataGrid;
	/// <summary>
	/// Fixed podium slots: index 0 to 2 hold frame/Item1 to frame/Item3 and receive the first three
	/// entries after sorting.
	/// </summary>
	private List<ItemStageHero> topListHero;

	public override void Init()
	{
		m_btnClose = m_tran.Find("frame/btnClose").gameObject;
		m_dataGrid = GameObjectHelper.GetComponent<DataGrid>(m_tran.Find("frame/DataGrid").gameObject);
		m_item = m_tran.Find("frame/DataGrid/Item").gameObject;
		// The template is hidden so that only its copies made by the grid appear; the grid is then
		// told to render each entry with ItemStageHero.
		m_item.TrySetActive(false);
		m_dataGrid.SetItemRender(m_item, typeof(ItemStageHero));
		topListHero = new List<ItemStageHero>();
		// Runs 1 to 3 because the slot names are numbered from 1.
		for(int i = 1; i <= 3; i++)
		{
			topListHero.Add(GameObjectHelper.GetComponent<ItemStageHero>(m_tran.Find("frame/Item"+i).gameObject));
		}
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
		// With no parameter there is nothing to show, so the panel closes itself straight away.
		if (m_params == null || m_params.Length == 0) 
		{
			HidePanel();
			return;
		}
		rec_get_hero_rank sortData = m_params[0] as rec_get_hero_rank;
		// Sorts the message's own list in place by ascending nRank. For example, ranks 3 and 5
		// compare as -2, so rank 3 comes first.
		sortData.nHeroInf.Sort((CHeroInf a, CHeroInf b) =>
		{
			return a.nRank - b.nRank;
		});
		List<CHeroInf> topHeroList = new List<CHeroInf>();
		List<CHeroInf> heroList = new List<CHeroInf>();
		// Splits the sorted list by position. With 5 entries, indexes 0 to 2 go to the podium and
		// indexes 3 and 4 go to the grid; with 2 entries the grid gets none.
		for(int i = 0, n = sortData.nHeroInf.Count; i < n; i++)
		{
			if(i < 3)
			{
				topHeroList.Add(sortData.nHeroInf[i]);
			}
			else
			{
				heroList.Add(sortData.nHeroInf[i]);
			}
		}
		//排名
		m_dataGrid.Data = heroList.ToArray();

	    // Walks all three slots, not just the filled ones, so slots filled on an earlier showing
	    // are hidden when fewer entries arrive. With 2 entries, slot 2 is hidden.
	    for (int i = 0; i < 3; i++)
	    {
	        if (i < topHeroList.Count)
	        {
	            topListHero[i].gameObject.TrySetActive(true);
	            topListHero[i].SetData(topHeroList[i]);
	        }
	        else
	        {
	            topListHero[i].gameObject.TrySetActive(false);
	        }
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


    /// <summary>
    /// One row renderer shared by the grid and the three fixed slots. Awake caches the child
    /// widgets and hooks the avatar click.
    /// </summary>
    public class ItemStageHero : ItemRender
    {
        private GameObject m_goSelect;
        private RoleHeadItem m_roleHead;
        private Image m_imgSex;
        private Text m_txtPlayer;
        private Text m_txtBean;

        private Text m_txtRank;
        /// <summary>
        /// Kept so that the avatar click knows whose page to open.
        /// </summary>
        private CHeroInf m_data;
        public override void Awake()
        {
            Transform trans = transform;
            m_goSelect = trans.Find("BgSelect").gameObject;
            m_roleHead = GameObjectHelper.GetComponent<RoleHeadItem>(trans.Find("avatar").gameObject);
            m_imgSex = trans.Find("ImgSex").GetComponent<Image>();
            m_txtBean = trans.Find("TxtBean").GetComponent<Text>();
            m_txtPlayer = trans.Find("TxtPlayer").GetComponent<Text>();
            m_txtRank = trans.Find("TxtRank").GetComponent<Text>();
            UGUIClickHandler.Get(m_roleHead.gameObject).onPointerClick += OnClickHeadHandler;
        }

        protected override void OnSetData(object data)
        {
            m_data = data as CHeroInf;
            // Data that is not a CHeroInf leaves the row as it was.
            if (m_data == null) { return; }

            // Highlights the row only when it belongs to the local player.
            m_goSelect.TrySetActive(m_data.nPlayerID == PlayerSystem.PlayerID);
            m_roleHead.data = new CDRoleHead((ulong)m_data.nIcon, m_data.nSex, m_data.nStage);
            ExtendFuncHelper.SetSprite(m_imgSex, ResourceManager.LoadSexIcon(m_data.nSex));
            m_imgSex.SetNativeSize();
            m_txtBean.text = MyUtil.FomatStringNum(m_data.nRewad);
            m_txtPlayer.text = MyUtil.CutString(m_data.nName, 10, true);
            // string.Concat turns the numeric rank into its text.
            m_txtRank.text = string.Concat(m_data.nRank);
        }

        

        private void OnClickHeadHandler(GameObject target, PointerEventData eventData)
        {
            // Passes the row's player ID, paired with a null string, as the home page panel's
            // parameter.
            UIManager.PopPanel<PanelPersonalHomePage>(new object[] {new KeyValue<ulong, string>(m_data.nPlayerID, null)});
        }
    }
}
