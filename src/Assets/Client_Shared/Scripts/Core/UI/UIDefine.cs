/// <summary>
/// Panel tween choices and UI effect placement options, each numbered from 0.
/// </summary>
public enum EnumPanelTweenType
{
    None,
    ScaleTween
}

public enum UIEffectShowType
{
    Parent,
    SiblingBefore,
    SiblingAfter
}
