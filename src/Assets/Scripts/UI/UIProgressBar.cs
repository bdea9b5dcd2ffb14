/*
 * Shows a timed fill bar with a background and a text label, and animates it each frame. A play
 * call first stops any running bar. It then copies the range, layout and finish callback from the
 * optional ProgressBarProp, builds the three child objects through UIHelper, and sets isPlaying so
 * Update starts filling. playProgress grows the filled Image from the from percentage to the to
 * percentage over duration seconds. It then runs the callback and calls stop, which hides every
 * part and clears the callback.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 显示提示组建，主要显示方法。
/// 主要设计先游戏开始，需要异步加载所有的游戏资源，采用游戏启动进度条；
/// 在游戏过程中，如果国际进度条，可以采用此组建，比如在召唤过程中，需要抽取卡片。
/// </summary>
public class UIProgressBar : MonoBehaviour
{
    /// <summary>
    /// Set only from prop.OnTimeOut during play; stop clears it, so a play without a prop has no
    /// callback.
    /// </summary>
    private Action _timerOverHandler;

    public bool isPlaying = false;
    /// <summary>
    /// Fill range in percent, so 0 to 100 maps to fillAmount 0 to 1; play overwrites it only when a
    /// prop is given.
    /// </summary>
    private float from = 0.0f;
    private float to = 100.0f;
    private float duration = 0.0f;
    private float curTime = 0.0f;   //记录当前处理时间.

    private GameObject goBgImg;
    private GameObject goProgressImg;
    private GameObject goLabelTxt;

    private Image imgProgress;
    private Text txtLabel;

    //end event
    private event Action timerOverHandler
    {
        add { _timerOverHandler += value; }
        remove { _timerOverHandler -= value; }
    }

    /// <summary>
    /// 显示进度条,播放进度条
    /// </summary>
    /// <param name="bgAtlas">背景图资源atlas</param>
    /// <param name="bg">背景图资源名称</param>
    /// <param name="progressAtlas">进度图资源atlas</param>
    /// <param name="progress">进度图资源名称</param>
    /// <param name="msg">进度文本信息</param>
    /// <param name="duration">进度执行时间</param>
    /// <param name="prop">进度设置属性</param>
    public void play(string bgAtlas, string bg, string progressAtlas, string progress, string msg = "", float duration = 1.0f, ProgressBarProp prop = null)
    {
        Sprite bgSprite = ResourceManager.LoadSprite(bgAtlas, bg);
        Sprite progressSprite = ResourceManager.LoadSprite(progressAtlas, progress);

        play(bgSprite, progressSprite, msg, duration, prop);
    }

    /// <summary>
    /// 显示进度条,播放进度条
    /// </summary>
    /// <param name="bg">背景图</param>
    /// <param name="progress">进度图</param>
    /// <param name="msg">进度文本信息</param>
    /// <param name="duration">进度执行时间</param>
    /// <param name="prop">进度条属性</param>
    public void play(Sprite bg, Sprite progress, string msg = "", float duration = 1.0f, ProgressBarProp prop = null)
    {
        // Resets curTime and hides the old parts so a second play restarts from the beginning;
        // stop also deactivates this object, which the next line undoes.
        stop();
        gameObject.TrySetActive(true);

        this.duration = duration;

        // 设置属性
        Vector2 bgPos = Vector2.zero;
        Vector2 txtPos = Vector2.zero;
        Vector2 progressPos = Vector2.zero;
        TextProp textProp = null;
        RectTransformProp bgProp = null;
        RectTransformProp progressProp = null;

        if (null != prop)
        {
            to = prop.to;
            from = prop.from;
            bgPos = prop.bgPos;
            txtPos = prop.txtPos;
            progressPos = prop.progressPos;
            textProp = prop.textProp;
            bgProp = prop.bgProp;
            progressProp = prop.progressProp;
            _timerOverHandler = prop.OnTimeOut;
        }

        UIHelper.ShowSprite(ref goBgImg, "ProgressBarBg", bg, bgPos, true, bgProp, transform);
        // The Filled image type lets playProgress drive the bar through fillAmount.
        UIHelper.ShowSprite(ref goProgressImg, "ProgressBarImg", progress, progressPos, true, progressProp, transform, true, Image.Type.Filled);
        UIHelper.ShowText(ref goLabelTxt, msg, true, txtPos, textProp, transform);

        // Components are looked up on the first play and cached for later plays.
        if (null == imgProgress)
        {
            imgProgress = goProgressImg.GetComponent<Image>();
        }

        if (null == txtLabel)
        {
            txtLabel = goLabelTxt.GetComponent<Text>();
        }
        isPlaying = true;
    }

    /// <summary>
    /// 停止播放进度条
    /// </summary>
    public void stop()
    {
        isPlaying = false;
        curTime = 0.0f;
        _timerOverHandler = null;

        if (null != goBgImg)
        {
            goBgImg.TrySetActive(false);
        }
        if (null != goLabelTxt)
        {
            goLabelTxt.TrySetActive(false);
        }
        if (null != goProgressImg)
        {
            goProgressImg.TrySetActive(false);
        }
        if (null != gameObject)
        {
            gameObject.TrySetActive(false);
        }
    }

    void Update()
    {
        if (isPlaying == true)
            playProgress();
    }

    private void playProgress()
    {
        float start = this.from / 100.0f;
        float end = this.to / 100.0f;

        curTime += Time.deltaTime;

        // 当前百分
        start = (this.from + curTime / duration * (to - from)) / 100.0f;

        if (null != imgProgress)
        {
            // Min keeps the fill from passing the end point when the last frame overshoots the
            // duration.
            imgProgress.fillAmount = Math.Min(start, end);
        }

        // The callback runs before stop because stop sets it to null.
        if (this.curTime > this.duration || start > end)
        {
            if (null != _timerOverHandler)
            {
                _timerOverHandler();
            }

            stop();
        }
    }
}
