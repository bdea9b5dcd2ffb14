/*
 * Shows a loading screen with a random tip and a progress bar that is simulated from elapsed time
 * while OnShow's resources load. OnShow takes a ResourceItem array and a callback, starts
 * LoadMulti and counts pending loads in a static counter. Update advances the bar at a
 * platform-dependent rate. Once every load has finished, it fills the bar, runs the callback once
 * and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 场景加载界面
/// </summary>
public class PanelLoadingWithProBar : BasePanel
{
    /// <summary>
    /// The bar follows elapsed time up to 0.6, then slows, and stops advancing at 0.95 until
    /// loading ends.
    /// </summary>
    private const float m_loadingLimit = 0.6f;//加载大概到60%的时候停下来
    private const float m_loadingLimitMax = 0.95f;//加载大概到95%的时候停下来
    private Text m_content;//文本,显示准备切换的ui面板名字
    private RectTransform m_sliderBar;//进度条的根节点
    private Image m_fg;//进度条的前景
    private Image m_bg;//进度条的背景
    private float m_value;//进度值
    private Text m_cm_txt;//网页版显示的文本

    private bool m_isLoading;//是否还在加载
    /// <summary>
    /// The counter is static, so it counts loads from every OnShow, and the bar completes only
    /// after all of them finish.
    /// </summary>
    private static int m_loadingCount = 0;//正在加载的数量,大于0代表还有资源正在加载
    private float m_startTime = 0;//场景开始加载时刻,计算进度
    private System.Action m_callBack;//界面切换中途的回调方法

    //进度控制
    public float sliderValue
    {
        get { return m_value; }
        set
        {
            // Clamps the value to [0, 1], treating anything below 0.00001 as 0, and writes it to
            // the foreground fill.
            if (value > 1)
            {
                value = 1f;
            }
            if (value < 0.00001)
            {
                value = 0f;
            }
            m_value = value;
            m_fg.fillAmount = m_value;
        }
    }

    public PanelLoadingWithProBar()
    {
        SetPanelPrefabPath("UI/Common/PanelLoadingWithProBar");
        AddPreLoadRes("UI/Common/PanelLoadingWithProBar", EResType.UI);
    }

    public override void Init()
    {
        m_content = m_tran.Find("tips").GetComponent<Text>();
        m_sliderBar = m_tran.Find("SliderBar").GetComponent<RectTransform>();
        m_fg = m_sliderBar.Find("fg").GetComponent<Image>();
        m_bg = m_tran.Find("bg").GetComponent<Image>();
        m_cm_txt = m_tran.Find("cm_txt").GetComponent<Text>();
        ExtendFuncHelper.TrySetActive(m_cm_txt.gameObject, Application.isWebPlayer);
    }

    public override void InitEvent()
    {
    }

    /// <summary>
    /// 每次从后台切换到显示状态调用
    /// </summary>
    public override void OnShow()
    {
        // Without parameters nothing is reset or loaded, so m_isLoading keeps its previous value.
        if (!HasParams())
        {
            return;
        }

        Configtb_tipsLine line = Configtb_tips.GetRandomTips();
        if (line == null)
        {
            Logger.Log("loading图配置未找到");
            // When no random tip is found, the first tip row is used.
            line = ConfigManager.GetConfig<Configtb_tips>().m_dataArr[0];
        }

        sliderValue = 0;
        m_isLoading = true;
        m_startTime = Time.realtimeSinceStartup;
        // m_params[1] must be a System.Action and m_params[0] a ResourceItem array.
        m_callBack = (System.Action)m_params[1]; //方法//大厅回退到登录等过渡界面
        m_content.text = line.Content;

        m_loadingCount++;
        Logger.RecordTime("预加载资源");
        ResourceManager.LoadMulti((ResourceItem[])m_params[0], null, () =>//只加载出现在界面上的图片icon
        {
            m_loadingCount--;
            // m_isLoading clears only when the shared counter drops to zero.
            if (m_loadingCount <= 0)
            {
                m_isLoading = false;
                Logger.PrintTime("预加载资源");
            }
        });
    }

    public override void OnHide()
    {
        // The parameters are dropped, so the next show must pass new ones. The hall's first-load
        // flag is cleared once the hall is open.
        m_params = null;
        if (PanelHall.m_firstTimeLoad && UIManager.IsOpen<PanelHall>())
        {
            PanelHall.m_firstTimeLoad = false;
        }
    }

    public override void OnBack()
    {
    }

    public override void OnDestroy()
    {
    }

    //更新
    public override void Update()
    {
        //假装加载
        if (m_isLoading)
        {
            // On web and PC, 0.2 per second reaches 0.6 after 3 s. The slower formula then gives
            // about 0.63 and passes 0.95 at about 19 s, after which the bar holds.
            if (Driver.m_platform == EnumPlatform.web || Driver.m_platform == EnumPlatform.pc)
            {
                if (sliderValue < m_loadingLimit)
                {
                    sliderValue = (Time.realtimeSinceStartup - m_startTime) * 0.2f;
                }
                else if (sliderValue < m_loadingLimitMax)
                {//模拟逐步加载
                    sliderValue = m_loadingLimit + (Time.realtimeSinceStartup - m_startTime - 1.5f) * 0.02f;
                }
            }
            else
            {
                // On mobile, 0.4 per second reaches 0.6 after 1.5 s, where the second formula also
                // gives 0.6. The bar passes 0.95 at about 10.25 s.
                if (sliderValue < m_loadingLimit)
                {
                    sliderValue = (Time.realtimeSinceStartup - m_startTime) * 0.4f;
                }
                else if (sliderValue < m_loadingLimitMax)
                {//模拟逐步加载
                    sliderValue = m_loadingLimit + (Time.realtimeSinceStartup - m_startTime - 1.5f) * 0.04f;
                }
            }
        }
        else //场景加载完毕后快速补足进度
        {
            if (sliderValue < 1)
            {
                // Adds 0.03 per frame, so from 0.6 the bar fills in about 14 frames. The setter's
                // clamp stops it at exactly 1.
                sliderValue += 0.03f;
            }
            else
            {
                // The callback runs at most once per show, before HidePanel.
                if (m_callBack != null)
                {
                    m_callBack();
                    m_callBack = null;
                }

                HidePanel();
            }
        }
    }

    /// <summary>
    /// 根据传入的字符获取对应字段
    /// </summary>
    /// <returns>The icon by platform.</returns>
    /// <param name="strs">Strs.</param>
    private string GetIconByPlatform(string[] strs)
    {
        // Expects exactly two entries: index 0 is used off mobile and index 1 on mobile. Any other
        // input logs an error and returns an empty string.
        if (strs == null || strs.Length != 2)
        {
            Logger.Error("配置错误");
            return "";
        }
        if (Driver.isMobilePlatform)
            return strs[1];
        else
            return strs[0];
    }
}
