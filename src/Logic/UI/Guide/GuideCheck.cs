/*
 * Polls every Update until all the guide ids listed in the config's Target are in
 * m_completeGuideIdList, then completes the step.
 */
using UnityEngine;

class GuideCheck : BaseGuide
{
    private int[] m_checkList;
    /// <summary>
    /// Target is a semicolon list such as "12;15", which completes once both 12 and 15 have been
    /// completed. int.Parse throws on any piece that is not a number, including an empty piece left
    /// by a trailing semicolon.
    /// </summary>
    protected override void DoGuide()
    {
        string[] guidelist = m_config.Target.Split(';');
        m_checkList = new int[guidelist.Length];
        for (int i = 0; i < guidelist.Length; i++)
        {
            m_checkList[i] = int.Parse(guidelist[i]);
        }
    }

    protected override void EndGuide()
    {
    }

    protected override void Update()
    {
        bool isGuid = true;
        for (int i = 0; i < m_checkList.Length; i++)
        {
            bool isGuided = false;
            for (int j = 0; j < m_completeGuideIdList.Count; j++)
            {
                if (m_checkList[i] == m_completeGuideIdList[j])
                {
                    isGuided = true;
                    break;
                }
            }
            if (!isGuided)
            {
                isGuid = false;
                break;
            }
        }
        if (isGuid)
        {
            CompleteGuide();
        }
    }
}
