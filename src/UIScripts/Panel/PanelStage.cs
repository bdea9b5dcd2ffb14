/*
 * Pops up when the player reaches a ranked stage, given the stage number as the first show
 * parameter. OnShow looks the stage up in the rank config, sets the grade sprites, the reach
 * reward digits and one star per level, and starts the flash effect. Update spins the light every
 * frame while the panel is open. Two timers start on each show: after 0.5 seconds a click on the
 * panel may close it, and after 5 seconds the panel closes itself, a timer that OnHide cancels.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using protobuf;
using UnityEngine.EventSystems;


public class PanelStageReach : BasePanel
{

    public PanelStageReach()
    {
        SetPanelPrefabPath("UI/Stage/PanelStageReach");
        AddPreLoadRes("UI/Stage/PanelStageReach", EResType.UI);
        AddPreLoadRes("Atlas/Stage", EResType.Atlas);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
    }

    #region UI
    GameObject m_itemNum;
    DataGrid m_numGrid;
    GameObject m_flashLight;
    GameObject m_effect;
    UIEffect m_uiEffect;
    bool m_hasShow = false;
    int m_num;
    Image m_imgGrade;
    Image m_imgGradeLv;
    Image m_imgText;
    DataGrid m_starGrid;
    GameObject m_itemStar;

    int timeId; 
    public override void Init()
    {
        m_itemNum = m_tran.Find("frame/NumGrid/Item").gameObject;
        m_itemNum.TrySetActive(false);
        m_numGrid = GameObjectHelper.GetComponent<DataGrid>(m_tran.Find("frame/NumGrid").gameObject);
        m_numGrid.SetItemRender(m_itemNum, typeof(ItemNumVip));

        m_flashLight = m_tran.Find("frame/Light").gameObject;
        m_effect = m_tran.Find("frame/Effect").gameObject;
        // Called with defaults only to hide the effect object until OnShow.
        showLightEffect();

        m_imgGrade = m_tran.Find("frame/ImgGrade").GetComponent<Image>();
        m_imgGradeLv = m_tran.Find("frame/ImgLv").GetComponent<Image>();
        m_starGrid = GameObjectHelper.GetComponent<DataGrid>(m_tran.Find("frame/ListStar").gameObject);
        m_itemStar = m_tran.Find("frame/ListStar/Item").gameObject;
        m_itemStar.SetActive(false);
        m_starGrid.SetItemRender(m_itemStar, typeof(ItemStageStar));

        m_imgText = m_tran.Find("frame/ImgText").GetComponent<Image>();
    }

    /// <summary>
    /// The effect is created on the first show and replayed afterwards; pos defaults to the zero
    /// vector, which is where OnShow places it.
    /// </summary>
    public void showLightEffect(bool isShow=false ,Vector3 pos = new Vector3())
    {
        m_effect.TrySetActive(isShow);
        if (isShow)
        {
            m_effect.transform.position = pos;
            if (m_uiEffect == null) { 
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
        // The whole panel object is the close target, gated by m_hasShow.
        UGUIClickHandler.Get(m_go).onPointerClick += onClickBtnCloseHandler;
    }

    void onClickBtnCloseHandler(GameObject target, PointerEventData eventData)
    {
        if (!m_hasShow)
        {
            return;
        }
        HidePanel();
    }

    public override void OnShow()
    {
        if (m_params != null && m_params.Length > 0)
        {
            // Unboxing requires the parameter to be a boxed int, and a stage with no rank config
            // row closes the panel.
            int stage = (int)m_params[0];
            var cfg = ConfigManager.GetConfig<Configtb_rank>().GetLine(stage);
            if (cfg == null)
            {
                HidePanel();
                return;
            }

            int grade = stage / 100;
            int level = stage % 100;
            m_imgGrade.SetSprite(ResourceManager.LoadStageIcon(stage, true));
            m_imgText.SetSprite(ResourceManager.LoadStageTxt(grade));
            m_imgGrade.SetNativeSize();

            m_imgGradeLv.SetSprite(ResourceManager.LoadStageLv(grade, level));
            m_imgGradeLv.SetNativeSize();
            

            showLightEffect(true);
            if (cfg.reach_reward.Length > 0)
            {
                // Element 1 of reach_reward is formatted and split into objects, one per
                // ItemNumVip cell.
                m_numGrid.Data = cfg.reach_reward[1].FomatStringNum().SplitStringToObjectArray();
            }

            List<string> l = new List<string>();
            for (int i = 0; i < level; i++)
            {
                l.Add(grade.ToString());
            }

            m_starGrid.Data = l.ToArray();
        }

        AudioManager.PlayUISound("stageReach");


        // Reset on every show, so clicks in the first half second after opening are ignored.
        m_hasShow = false;
        TimerManager.SetTimeOut(0.5f, () =>
        {
            m_hasShow = true;
        });

        // Only this timer's id is kept, so OnHide can cancel the automatic close when the panel
        // was closed earlier.
        timeId = TimerManager.SetTimeOut(5, () =>
        {
            HidePanel();
        });
    }

    public override void OnHide()
    {
        TimerManager.RemoveTimeOut(timeId);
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
        // Turns the light one degree further each frame, so the spin speed follows the frame rate.
        if(IsOpen())
        m_flashLight.transform.rotation = Quaternion.Euler(new Vector3(0, 0, m_flashLight.transform.rotation.eulerAngles.z - 1));
    }
}
