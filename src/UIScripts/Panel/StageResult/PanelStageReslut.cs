/*
 * Shows a ranked season's settlement from a protobuf.rec_stage_result: the stage the player
 * finished at (nStage), points, rank and reward amount, with a flash effect and a spinning light.
 * The stage number splits into grade (stage / 100) and level (stage % 100), which choose the
 * sprites and the number of stars. Closing starts a chain: the close handler hides this panel and,
 * half a second later, opens PanelStageResultChange with the same data.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using protobuf;

public class PanelStageResult : BasePanel
{

    public PanelStageResult()
    {
        SetPanelPrefabPath("UI/Stage/PanelStageResult");
        AddPreLoadRes("UI/Stage/PanelStageResult", EResType.UI);
        AddPreLoadRes("Atlas/Stage", EResType.Atlas);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
    }


    #region UI

    private GameObject m_flashLight;
    private GameObject m_effect;
    UIEffect m_uiEffect;
    Image m_imgGrade;
    Image m_imgGradeLv;
    Image m_imgGradeTxt;
    DataGrid m_starGrid;
    GameObject m_itemStar;

    protobuf.rec_stage_result m_data;
    Text m_txtPoint;
    Text m_txtRank;
    Text m_txtBean;
    GameObject m_btnClose;

    public override void Init()
    {
        m_flashLight = m_tran.Find("frame/Light").gameObject;
        m_effect = m_tran.Find("frame/Effect").gameObject;
        // Hides the effect object until OnShow turns it on.
        showLightEffect();


        m_imgGrade = m_tran.Find("frame/ImgGrade").GetComponent<Image>();
        m_imgGradeLv = m_tran.Find("frame/ImgLv").GetComponent<Image>();

        m_txtPoint = m_tran.Find("frame/TxtPoint").GetComponent<Text>();
        m_txtRank = m_tran.Find("frame/TxtRank").GetComponent<Text>();
        m_txtBean = m_tran.Find("frame/TxtBean").GetComponent<Text>();
        m_btnClose = m_tran.Find("frame/BtnClose").gameObject;

        m_starGrid = GameObjectHelper.GetComponent<DataGrid>(m_tran.Find("frame/ListStar").gameObject);
        m_itemStar = m_tran.Find("frame/ListStar/Item").gameObject;
        m_itemStar.SetActive(false);
        m_starGrid.SetItemRender(m_itemStar, typeof(ItemStageStar));

        m_imgGradeTxt = m_tran.Find("frame/ImgText").GetComponent<Image>();
    }

    /// <summary>
    /// Creates the effect once and replays it on later shows; the default position is the zero
    /// vector.
    /// </summary>
    public void showLightEffect(bool isShow = false, Vector3 pos = new Vector3())
    {
        m_effect.TrySetActive(isShow);
        if (isShow)
        {
            m_effect.transform.position = pos;
            if (m_uiEffect == null)
            {
                m_uiEffect = UIEffect.ShowEffect(m_effect.transform, "UI_shanguang");
            }
            else
            {
                m_uiEffect.Play();
            }
        }
    }

    public override void InitEvent()
    {
		UGUIClickHandler.Get(m_btnClose).onPointerClick += onClickBtnCloseHandler;
    }

    void onClickBtnCloseHandler(GameObject target, PointerEventData eventData)
    {
        HidePanel();

        // The lambda reads m_data when it fires 0.5 seconds later and passes that record on to the
        // before-and-after panel.
        TimerManager.SetTimeOut(0.5f, () => {
            UIManager.PopPanel<PanelStageResultChange>(new object[] { m_data });
        });
    }

    public override void OnShow()
    {
        if (m_params != null && m_params.Length > 0)
        {
            // A null or non-rec_stage_result parameter makes the as-cast null and closes the
            // panel.
            m_data = m_params[0] as protobuf.rec_stage_result;
            if (m_data == null)
            {
                HidePanel();
                return;
            }

            int stage = m_data.nStage;
            int grade = stage / 100;
            // For example, nStage 412 gives grade 4, level 12 and twelve stars.
            int level = stage % 100;
            m_imgGrade.SetSprite(ResourceManager.LoadStageIcon(stage, true));
            m_imgGrade.SetNativeSize();

            m_imgGradeLv.SetSprite(ResourceManager.LoadStageLv(grade, level));
            m_imgGradeLv.SetNativeSize();

            m_imgGradeTxt.SetSprite(ResourceManager.LoadStageTxt(grade));

            showLightEffect(true);
            m_txtPoint.text = m_data.nPoint + "";
            m_txtBean.text = MyUtil.FomatStringNum(m_data.nRewad);
            // Rank 0 means the player is not on the leaderboard, so it is shown as text instead of
            // a number.
            if (m_data.nRank == 0)
            {
                m_txtRank.text = "未上榜";
            }
            else
            {
                m_txtRank.text = m_data.nRank + "";
            }

            List<string> l = new List<string>();
            for (int i = 0; i < level; i++)
            {
                l.Add(grade + "");
            }

            m_starGrid.Data = l.ToArray();
        }

        AudioManager.PlayUISound("stageSettle");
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
        // Turns the light one degree further each frame while the panel is open.
        if(IsOpen())
        m_flashLight.transform.rotation = Quaternion.Euler(new Vector3(0, 0, m_flashLight.transform.rotation.eulerAngles.z - 1));
    }
}
