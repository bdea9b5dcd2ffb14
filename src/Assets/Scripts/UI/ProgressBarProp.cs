/*
 * Settings for UIProgressBar.play: the fill range in percent, positions and layout properties for
 * the background, bar and label, and a callback run when the fill finishes.
 */
using UnityEngine;
using System;

/// <summary>
/// 进度条属性，主要提供进度条显示修改。
/// </summary>
public class ProgressBarProp
{
    // 开始结束百分比
    public float from = 0.0f;
    public float to = 100.0f;

    // 背景，进度位置
    public Vector2 bgPos = Vector2.zero;
    public Vector2 txtPos = Vector2.zero;
    public Vector2 progressPos = Vector2.zero;

    // 背景，进度图，显示文本属性
    public TextProp textProp = null;
    public RectTransformProp bgProp = null;
    public RectTransformProp progressProp = null;

    // 计时器结束事件
    public Action OnTimeOut;
}
