/*
 * Shows a ranked player's stage before and after a season change, side by side, from a
 * protobuf.rec_stage_result passed as the first show parameter. Init caches the widgets of the
 * StageNow and StageLast halves, and OnShow fills them. Each stage number splits into a grade
 * (stage / 100) and a level (stage % 100), which pick the icon, level and title sprites, and the
 * star grid receives one string of the grade per level. The season labels use nNewStage for the
 * current half and the number one below it for the previous half.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using protobuf;
using UnityEngine.EventSystems;
public class PanelStageResultChange : BasePanel
{

    public PanelStageResultChange()
    {
        SetPanelPrefabPath("UI/Stage/PanelStageResultChange");
        AddPreLoadRes("UI/Stage/PanelStageResultChange", EResType.UI);
        AddPreLoadRes("Atlas/Stage", EResType.Atlas);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
    }

    #region UI

    Image m_imgGrade;
    Image m_imgGradeLv;
    Image m_imgGradeTxt;
    DataGrid m_starGrid;
    GameObject m_itemStar;
    Text m_txtSeam;
    Image m_imgGradeLast;
    Image m_imgGradeLvLast;
    Image m_imgGradeTxtLast;
    DataGrid m_starGridLast;
    Text m_txtSeamLast;
    protobuf.rec_stage_result m_data;
    GameObject m_btnClose;

    public override void Init()
    {

        m_imgGrade = m_tran.Find("frame/StageNow/ImgGrade").GetComponent<Image>();
        m_imgGradeLv = m_tran.Find("frame/StageNow/ImgLv").GetComponent<Image>();
        m_txtSeam = m_tran.Find("frame/StageNow/TxtSeason").GetComponent<Text>();

        m_imgGradeLast = m_tran.Find("frame/StageLast/ImgGrade").GetComponent<Image>();
        m_imgGradeLvLast = m_tran.Find("frame/StageLast/ImgLv").GetComponent<Image>();
        m_txtSeamLast = m_tran.Find("frame/StageLast/TxtSeason").GetComponent<Text>();
        m_imgGradeTxtLast = m_tran.Find("frame/StageLast/ImgText").GetComponent<Image>();
        m_btnClose = m_tran.Find("frame/BtnClose").gameObject;

        // One hidden star template, taken from the StageLast list, serves as the item render for
        // both star grids.
        m_itemStar = m_tran.Find("frame/StageLast/ListStar/Item").gameObject;
        m_itemStar.SetActive(false);
        m_imgGradeTxt = m_tran.Find("frame/StageNow/ImgText").GetComponent<Image>();

        m_starGridLast = GameObjectHelper.GetComponent<DataGrid>(m_tran.Find("frame/StageLast/ListStar").gameObject);
        m_starGridLast.SetItemRender(m_itemStar, typeof(ItemStageStar));


        m_starGrid = GameObjectHelper.GetComponent<DataGrid>(m_tran.Find("frame/StageNow/ListStar").gameObject);
        m_starGrid.SetItemRender(m_itemStar, typeof(ItemStageStar));


    }

    public override void InitEvent()
    {
		UGUIClickHandler.Get(m_btnClose).onPointerClick += onClickBtnCloseHandler;
    }

    void onClickBtnCloseHandler(GameObject target, PointerEventData eventData)
    {
        HidePanel();
    }

    public override void OnShow()
    {
        if (m_params != null && m_params.Length > 0)
        {
            // A missing or wrongly typed first parameter gives null through the as-cast, and the
            // panel closes instead of showing.
            m_data = m_params[0] as protobuf.rec_stage_result;
            if (m_data == null)
            {
                HidePanel();
                return;
            }

            //当前段位
            int stage = m_data.nCurStage;
            // For example, nCurStage 305 gives grade 3 and level 5.
            int grade = stage / 100;
            int level = stage % 100;
            m_imgGrade.SetSprite(ResourceManager.LoadStageIcon(stage, false));
            m_imgGrade.SetNativeSize();

            m_imgGradeLv.SetSprite(ResourceManager.LoadStageLv(grade, level));
            m_imgGradeLv.SetNativeSize();

            m_imgGradeTxt.SetSprite(ResourceManager.LoadStageTxt(grade));
            m_imgGradeTxt.SetNativeSize();

            //上一个段位
            stage = m_data.nStage;
            List<string> l = new List<string>();
            // Level 5 of grade 3 yields five entries of "3", one star each, and level 0 leaves the
            // grid empty.
            for (int i = 0; i < level; i++)
            {
                l.Add(grade + "");
            }
            m_starGrid.Data = l.ToArray();


            grade = stage / 100;
            level = stage % 100;
            m_imgGradeLast.SetSprite(ResourceManager.LoadStageIcon(stage, false));
            m_imgGradeLast.SetNativeSize();

            m_imgGradeLvLast.SetSprite(ResourceManager.LoadStageLv(grade, level));
            m_imgGradeLvLast.SetNativeSize();

            m_imgGradeTxtLast.SetSprite(ResourceManager.LoadStageTxt(grade));
            m_imgGradeTxtLast.SetNativeSize();

            l = new List<string>();
            for (int i = 0; i < level; i++)
            {
                l.Add(grade + "");
            }

            m_starGridLast.Data = l.ToArray();

            m_txtSeam.text = string.Format("第{0}赛季", m_data.nNewStage);
            // The previous half is labelled with the season before nNewStage, for example 12 and
            // 11.
            m_txtSeamLast.text = string.Format("第{0}赛季", m_data.nNewStage-1);
            AudioManager.PlayUISound("stageReach");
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
    #endregion
    public override void Update()
    {

    }
}
