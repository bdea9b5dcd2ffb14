/*
 * Plays a short "lost" banner during battle. On show, the image grows from 0.3 to full scale over
 * 0.5 seconds with ease-out, the sound plays and other battle panels are hidden. After 2.5 seconds
 * the panel hides itself only if UIManager still reports being in battle. Hiding dispatches
 * "ui_battle_show_result_end".
 */
using UnityEngine;

public class PanelBattleTipsLose : BasePanel
{
    private GameObject m_loseGO;

    public PanelBattleTipsLose()
    {
        SetPanelPrefabPath("UI/Battle/PanelBattleTipsLose");
        AddPreLoadRes("UI/Battle/PanelBattleTipsLose", EResType.UI);
        SetPanelLoadNoMask(true);
    }

    public override void Init()
    {
        // Mouse events are turned off so this banner does not take clicks.
        EnableMouseEvent = false;
        m_loseGO = m_tran.Find("Frame/Content/Img").gameObject;
    }

    public override void InitEvent()
    {

    }

    public override void OnShow()
    {
        m_loseGO.transform.localScale = Vector3.one * 0.3f;
        TweenScale tweenScale = TweenScale.Begin(m_loseGO, 0.5f, Vector3.one);
        tweenScale.method = UITweener.Method.EaseOut;
        TimerManager.SetTimeOut(2.5f, () =>
        {
            // If the battle has already ended when the timer fires, the panel is left as it is and
            // not hidden here.
            if (UIManager.IsBattle()== false)//对局中
                return;
            
            
            HidePanel();
        });
        AudioManager.PlayUISound("lost");

        //结算界面隐藏战斗界面其他界面
        UIManager.HideOtherPanelInBattle();
    }

    public override void OnHide()
    {
        GameDispatcher.Dispatch("ui_battle_show_result_end");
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
