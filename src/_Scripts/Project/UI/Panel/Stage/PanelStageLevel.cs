/*
 * Shows the ranked tier table one grade per page. pageControl sets the current page, hides the
 * previous or next button at either end, and loads that grade's rank lines into the grid. It also
 * swaps the grade icon and text images and replays a scale tween and a slide tween. OnShow reloads
 * the config and calls pageControl with its default, so each opening starts on page 1.
 * ItemStageGrade renders one rank line as a level image, points, reach reward, one star per level
 * and a claimed mark.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using protobuf;

/// <summary>
/// 排位赛段位表面板
/// </summary>
public class PanelStageLevel : BasePanel
{
    public PanelStageLevel()
    {
        SetPanelPrefabPath("UI/Stage/PanelStageLevel");
        AddPreLoadRes("UI/Stage/PanelStageLevel", EResType.UI);
        AddPreLoadRes("Atlas/Stage", EResType.Atlas);

        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        SetTextureMask(true);
    }

    private GameObject m_btnClose;
    private GameObject m_btnLeft;
    private GameObject m_btnRight;
    private GameObject m_btnLastPage;
    private GameObject m_btnNextPage;

    private DataGrid m_dataGrid;
    private GameObject m_item;

    private Image m_imgGrade;
    private Image m_imgTxt;

    private GameObject m_content;
    private Text m_txtPage;
    /// <summary>
    /// 1-based page number in the range 1 to m_nMaxPage; each page stands for one grade.
    /// </summary>
    private int m_nCurPage = 1;
    private readonly int m_nMaxPage = 6;

    private Configtb_rank m_cfgRank;

    public override void Init()
    {
        m_btnClose = m_tran.Find("frame/btnClose").gameObject;
        m_btnLastPage = m_tran.Find("frame/BtnLastPage").gameObject;
        m_btnLeft = m_tran.Find("frame/BtnLeft").gameObject;
        m_btnNextPage = m_tran.Find("frame/BtnNextPage").gameObject;
        m_btnRight = m_tran.Find("frame/BtnRight").gameObject;

        m_dataGrid = GameObjectHelper.GetComponent<DataGrid>(m_tran.Find("frame/Grid").gameObject);

        m_item = m_tran.Find("frame/Grid/Item").gameObject;
        m_dataGrid.SetItemRender(m_item, typeof(ItemStageGrade));
        m_item.TrySetActive(false);
        m_txtPage = m_tran.Find("frame/TxtPage").GetComponent<Text>();
        m_imgGrade = m_tran.Find("frame/ImgGrade").GetComponent<Image>();
        m_content = m_tran.Find("frame/Grid").gameObject;
        m_imgTxt = m_tran.Find("frame/ImgTxt").GetComponent<Image>();
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_btnClose).onPointerClick += onClickBtnCloseHandler;
        UGUIClickHandler.Get(m_btnLastPage).onPointerClick += onClickBtnLastPageHandler;
        UGUIClickHandler.Get(m_btnNextPage).onPointerClick += onClickBtnNextPageHandler;
    }

    private void onClickBtnLastPageHandler(GameObject target, PointerEventData eventData)
    {
        // Keeps the page from going below 1, even though the button is also hidden on page 1.
        if (m_nCurPage - 1 > 0)
        {
            pageControl(m_nCurPage - 1);
        }
    }

    private void onClickBtnNextPageHandler(GameObject target, PointerEventData eventData)
    {
        if (m_nCurPage < m_nMaxPage)
        {
            pageControl(m_nCurPage + 1);
        }
    }

    private void onClickBtnCloseHandler(GameObject target, PointerEventData eventData)
    {
        HidePanel();
    }

    /// <summary>
    /// Every page change goes through here, so the page text, the button visibility, the grid data
    /// and the tweens always stay in step.
    /// </summary>
    private void pageControl(int page = 1)
    {
        m_nCurPage = page;
        m_txtPage.text = page + "/" + m_nMaxPage;
        // The previous button hides on page 1 and the next button on the last page; on page 6 only
        // the previous button shows.
        if (page == 1)
        {
            m_btnLastPage.TrySetActive(false);
        }
        else
        {
            m_btnLastPage.TrySetActive(true);
        }


        if (page == m_nMaxPage)
        {
            m_btnNextPage.TrySetActive(false);
        }
        else
        {
            m_btnNextPage.TrySetActive(true);
        }
        // The page number is used directly as the grade whose lines are listed.
        List<Configtb_rankLine> cfgs = m_cfgRank.GetStageGradeList(m_nCurPage);
        m_dataGrid.Data = cfgs.ToArray();

        //设置段位图标和文字图片
        ExtendFuncHelper.SetSprite(m_imgGrade, ResourceManager.LoadStageIcon(m_nCurPage * 100, false));
        m_imgGrade.SetNativeSize();
        // Starts at 1.2 scale, and the tween below brings it back to 1 in 0.2 seconds.
        m_imgGrade.gameObject.transform.localScale = Vector3.one * 1.2f;

        ExtendFuncHelper.SetSprite(m_imgTxt, ResourceManager.LoadStageTxt(m_nCurPage));
        m_imgTxt.SetNativeSize();

        TweenScale.Begin(m_imgGrade.gameObject, 0.2f, Vector3.one).method = UITweener.Method.BounceIn;

        // Snaps the grid to x 12 and then slides it to x -28 in 0.3 seconds at the same y, so
        // every page change replays the slide.
        ExtendFuncHelper.GetRectTransform(m_content).anchoredPosition = new Vector3(12, 104,0);
        TweenPosition.Begin(m_content, 0.3f, new Vector3(-28, 104, 0)).method = UITweener.Method.EaseOut;
    }

    public override void OnShow()
    {
        // The rank config is fetched on each showing, before pageControl uses it.
        m_cfgRank = ConfigManager.GetConfig<Configtb_rank>();
        pageControl();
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
    public class ItemStageGrade : ItemRender
    {
        private Image m_imgLv;
        private DataGrid m_grid;
        private GameObject m_item;
        private Text m_txtPoint;
        private Text m_txtBean;
        private GameObject m_mark;

        public override void Awake()
        {
            Transform trans = transform;
            m_imgLv = trans.Find("ImgLv").GetComponent<Image>();
            m_txtPoint = trans.Find("TxtPoint").GetComponent<Text>();
            m_txtBean = trans.Find("TxtBean").GetComponent<Text>();

            m_grid = GameObjectHelper.GetComponent<DataGrid>(trans.Find("ListStar").gameObject);
            m_item = trans.Find("ListStar/Item").gameObject;
            m_item.TrySetActive(false);

            m_grid.SetItemRender(m_item, typeof(ItemStageStar));
            m_mark = trans.Find("Mark").gameObject;
            m_mark.TrySetActive(false);
        }

        /// <summary>
        /// Data that is not a Configtb_rankLine leaves the row unchanged.
        /// </summary>
        protected override void OnSetData(object data)
        {
            Configtb_rankLine cfg = data as Configtb_rankLine;
            if (cfg == null) { return; }

            // Unpacks the id: 305 gives level 5 and grade 3.
            int nLv = cfg.id % 100;
            int nGrade = cfg.id / 100;
            ExtendFuncHelper.SetSprite(m_imgLv, ResourceManager.LoadStageLv(nGrade, nLv));
            m_imgLv.SetNativeSize();
            // An empty reach_reward shows the no-reward text. Otherwise element 1 is formatted as
            // the amount.
            if (cfg.reach_reward.Length == 0)
            {
                m_txtBean.text = "无";
            }
            else
            {
                m_txtBean.text = MyUtil.FomatStringNum(cfg.reach_reward[1]);
            }
            m_txtPoint.text = cfg.point.ToString();
            List<string> lvList = new List<string>();

            // Adds one star entry per level, each holding the grade as text, so 305 gives five
            // entries of "3".
            for (int i = 0; i < nLv; i++)
            {
                lvList.Add(nGrade.ToString());
            }
		
            m_grid.Data = lvList.ToArray();
            //设置已领取
            if (PlayerSystem.playerData.nRewardStage != null)
            {
                bool hasDone = !(PlayerSystem.playerData.nRewardStage.IndexOf(cfg.id) == -1);
                m_mark.TrySetActive(hasDone);
            }
        }
    }
}
