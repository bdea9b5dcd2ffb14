/*
 * A guide step with no behaviour: starting, updating and ending it do nothing.
 */
using UnityEngine;


class GuideWait : BaseGuide
{
    protected override void DoGuide()
    {
    }

    protected override void EndGuide()
    {
    }

    protected override void Update()
    {
    }
}
