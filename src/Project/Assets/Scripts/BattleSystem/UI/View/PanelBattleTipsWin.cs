/*
 * Plays a short "win" banner during battle. On show, the image shrinks from 3x to full scale over
 * 0.5 seconds with a BounceIn tween, the sound plays and other battle panels are hidden. After 2.5
 * seconds it hides itself only while still in battle. Hiding dispatches
 * "ui_battle_show_result_end".
 */
using UnityEngine;

public class PanelBattleTipsWin : BasePanel
{
    private GameObject m_winGO;

    public PanelBattleTipsWin()
    {
        SetPanelPrefabPath("UI/Battle/PanelBattleTipsWin");
        AddPreLoadRes("UI/Battle/PanelBattleTipsWin", EResType.UI);
        SetPanelLoadNoMask(true);
    }

    public override void Init()
    {
        // Mouse events are turned off so this banner does not block clicks.
        EnableMouseEvent = false;
        m_winGO = m_tran.Find("Frame/Content/Img").gameObject;
    }

    public override void InitEvent()
    {

    }

    public override void OnShow()
    {
        m_winGO.transform.localScale = Vector3.one * 3;
        TweenScale tweenScale = TweenScale.Begin(m_winGO, 0.5f, Vector3.one);
        tweenScale.method = UITweener.Method.BounceIn;
        TimerManager.SetTimeOut(2.5f, () =>
        {
            // When the battle is over by the time the timer fires, the panel is not hidden by this
            // callback.
            if (UIManager.IsBattle() == false)//对局中
                return;

            HidePanel();
        });
        AudioManager.PlayUISound("win");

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
