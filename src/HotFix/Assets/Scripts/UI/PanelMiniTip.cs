/*
 * Tooltip panel that fills a name and description from a MiniTipsData, sizes its background to the
 * text, places the box beside a given point while keeping it on screen, and hides itself after
 * five seconds.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PanelMiniTip : BasePanel
{
    private GameObject m_content;
    private Text m_text;
    private Text m_name;
    private Image m_imgBg;
    private int m_timeId;
    private const int OFFSET = 50;
    public PanelMiniTip()
    {
        SetPanelPrefabPath("UI/Common/PanelMiniTip");
        AddPreLoadRes("UI/Common/PanelMiniTip", EResType.UI);
        SetPanelLoadNoMask(true);
    }

    public override void Init()
    {
        m_content = m_tran.Find("Content").gameObject;
        m_text = m_tran.Find("Content/TextDec").GetComponent<Text>();
        m_name = m_tran.Find("Content/TextName").GetComponent<Text>();
        m_imgBg = m_tran.Find("Content/background").GetComponent<Image>();
    }

    public override void InitEvent()
    {
    }

    public override void OnShow()
    {
        // params[0] is the MiniTipsData and params[1] the target position as a Vector2.
        if (m_params == null || m_params.Length <= 0) return;
        MiniTipsData data = m_params[0] as MiniTipsData;
        if (data == null) return;
        m_text.text = data.dec;
        m_name.text = data.name;
        Vector2 pos = (Vector2)(m_params[1]);
        m_content.transform.position = new Vector3(pos.x, pos.y);
        //是否需要修改背景
        Vector2 imgBg = m_imgBg.rectTransform.sizeDelta;
        // For example, text 80 high and a name 20 high give 130, which the next line raises to the
        // 140 minimum.
        float height = m_text.preferredHeight + 30 + m_name.rectTransform.sizeDelta.y; //vertical margin is 15
        height =height<140?140:height;
        m_imgBg.rectTransform.sizeDelta = new Vector2(imgBg.x, height);

        Vector2 imgBg2 = m_imgBg.rectTransform.sizeDelta;
        Vector2 cPos = ExtendFuncHelper.GetRectTransform(m_content).anchoredPosition;
        float newPosx = cPos.x + OFFSET;
        float newPosY = cPos.y - OFFSET;
        // The box normally sits 50 right of and 50 below the point; right of x = -400 it flips to
        // the left by its own width, and if its bottom would pass half the screen height below
        // centre it moves up by its height.
        if (cPos.x > -400)
        {
            newPosx = cPos.x - OFFSET - imgBg2.x;
        }
        if ((cPos.y - imgBg2.y) < -Screen.height/2)
        {
            newPosY = cPos.y + imgBg2.y;
        }
        ExtendFuncHelper.GetRectTransform(m_content).anchoredPosition = new Vector2(newPosx, newPosY);

        // Cancels any pending auto-hide so that showing again restarts the five-second countdown.
        TimerManager.RemoveTimeOut(m_timeId);
        m_timeId = TimerManager.SetTimeOut(5, () =>
        {
            if (IsOpen()) HidePanel(false);
        });
    }

    public override void OnHide()
    {
        TimerManager.RemoveTimeOut(m_timeId);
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
