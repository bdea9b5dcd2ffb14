/*
 * Tears down the whole guide as soon as this step starts, instead of completing just this step.
 */
using UnityEngine;

/// <summary>
/// 引导终点，所有内容都销毁
/// </summary>
class GuideEnd : BaseGuide
{
    protected override void DoGuide()
    {
        GuideManager.DestroyGuide();
    }

    protected override void EndGuide()
    {
    }

    protected override void Update()
    {
    }
}
