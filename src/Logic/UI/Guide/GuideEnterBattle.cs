/*
 * Marks the guide as in battle and waits for the "guide_enter_battle_end" event. When the event
 * arrives, a dice-shake teaching step is issued, and the step completes one second later. EndGuide
 * removes the listener.
 */
using UnityEngine;

/// <summary>
/// 进入游戏指引，收到进入完成事件后结束
/// </summary>
class GuideEnterBattle : BaseGuide
{
    const float m_interval = 0f;
    private bool m_enable = false;
    private float m_nextTime = 0f;

    private int m_count;
    protected override void DoGuide()
    {
        m_nextTime = Time.time + m_interval;
        m_enable = true;
        m_count = 0;

        GuideManager.m_isEnterBattle = true;

        GameDispatcher.AddEventListener("guide_enter_battle_end", onPlayerShowEnd);
    }

    void onPlayerShowEnd()
    {
        // The teaching step is sent only if the guide is still running when the event fires.
        if (GuideManager.IsGuiding())
        {
            WorldManager.TeachingStep(EnumTeachingStep.gameShakeDice, 6u, 6u);
        }

        TimerManager.SetTimeOut(1.0f, () => { CompleteGuide(); }, false);
    }

    protected override void EndGuide()
    {
        m_enable = false;
        GameDispatcher.RemoveEventListener("guide_enter_battle_end", onPlayerShowEnd);
    }

    protected override void Update()
    {
    }

}
