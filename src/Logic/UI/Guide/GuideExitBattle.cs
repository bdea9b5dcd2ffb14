/*
 * Leaves the battle UI and checks the current mode's flag: if the guide was already done it ends
 * the guide, otherwise it records it as done. It then polls every half second until the hall panel
 * is open and completes. Free mode uses the new-hand flag and team mode the team flag; any other
 * mode updates neither.
 */
using UnityEngine;

/// <summary>
/// 退出游戏
/// </summary>
class GuideExitBattle : BaseGuide
{
	const float m_interval = 0.5f;
    private bool m_enable = false;
    private float m_nextTime = 0f;

    protected override void DoGuide()
    {
        GuideManager.m_isEnterBattle = false;
        m_nextTime = Time.time + m_interval;
        m_enable = true;
        UIManager.ExitBttle();

        if (WorldManager.CheckGameMode(EnumGameMode.free))
        {
            if (GuideManager.HasGuided())
            {
                GuideManager.DestroyGuide();
            }
            else
            {
                GuideManager.SetHasGuided();
            }
        }
        else if (WorldManager.CheckGameMode(EnumGameMode.team))
        {
            if (GuideManager.HasTeamGuided())
            {
                GuideManager.DestroyGuide();
            }
            else
            {
                GuideManager.SetTeamHasGuided();
            }
        }
    }

    protected override void Update()
    {
        if (m_enable == false || SceneManager.singleton == null) { return; }

        //时间未到
        if (Time.time < m_nextTime) { return; }
        // Advancing by the interval, rather than from the current time, keeps a fixed cadence: a
        // step started at 10.0 s checks at 10.5, 11.0 and so on.
        m_nextTime += m_interval;

        if (UIManager.IsOpen<PanelHall>())
        {
            CompleteGuide();
        }
	}

    protected override void EndGuide()
    {
        GuideManager.ResetTag();
        m_enable = false;
    }
}
