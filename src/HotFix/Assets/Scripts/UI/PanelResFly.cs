/*
 * Plays reward fly animations: for each VoResInfo passed as parameters it flashes a light effect
 * at the source, scatters money icons around it, tweens them one by one to the target, then
 * dispatches ui_show_money_fly_end. showBatchFlyEffect spaces the entries 2.5 seconds apart,
 * showFlyEffect plays one entry, and getItemIconGO reuses or clones icon objects under the content
 * node. The panel stays across scene loads and hides itself after the last entry.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 资源飞行动画，如藏金币
/// </summary>
public class PanelResFly : BasePanel
{
    /// <summary>
    /// Inactive template cloned for each extra icon.
    /// </summary>
    private GameObject m_itemIcon;

    private GameObject m_content;
    private GameObject m_effect;
    private UIEffect m_uiEffect;

    public PanelResFly()
    {
        SetPanelPrefabPath("UI/Common/PanelResFly");
        AddPreLoadRes("UI/Common/PanelResFly", EResType.UI);
        DontDestroyOnLoad = true;
        SetPanelLoadNoMask(true);
    }

    public override void Init()
    {
        m_content = m_tran.Find("frame/Content").gameObject;
        m_itemIcon = m_tran.Find("frame/Content/ItemIcon").gameObject;
        ExtendFuncHelper.TrySetActive(m_itemIcon, false);
        m_effect = m_tran.Find("frame/Effect").gameObject;
		showLightEffect();
    }

    public override void InitEvent()
    {
    }

    /// <summary>
    /// With the defaults it just hides the effect, which is how Init starts; the UIEffect is
    /// created on first show and replayed afterwards.
    /// </summary>
    public void showLightEffect(bool isShow = false, Vector3 pos = new Vector3())
    {
        ExtendFuncHelper.TrySetActive(m_effect, isShow);
        if (isShow)
        {
            m_effect.transform.position = pos;
            if (m_uiEffect == null)
            {
                m_uiEffect = UIEffect.ShowEffect(m_effect.transform, "UI_shanguang");
            }
            else
            {
                m_uiEffect.Play();
            }
        }
    }

    /// <summary>
    /// 播放金币移动特效
    /// </summary>
    /// <param name="moneyType">资源类型</param>
    /// <param name="numType">数量类型，决定实例化物体个数</param>
    /// <param name="toPos">金币飞到的位置</param>
    /// <param name="fromPos">实例化金币的位置， 由宝箱的位置传递</param>
    /// <param name="num">精确数量时的实例化物体个数</param>
    /// <param name="isHidePanel">飞行结束后是否关闭界面</param>
    private void showFlyEffect(EnumMoney moneyType, EnumAmountType numType, Vector3 toPos, Vector3 fromPos, int num, bool isHidePanel = true)
    {
        // maxIndex ends at the first index of the trailing run of inactive children: with five
        // children where only 3 and 4 are inactive it is 3, and if the last child is active it
        // stays at childCount - 1.
        int childCount = m_content.transform.childCount;
        int maxIndex = childCount - 1;
        for (int i = childCount - 1; i >= 0; i--)
        {
            if (m_content.transform.GetChild(i).gameObject.activeSelf)
            {
                break;
            }
            maxIndex = i;
        }

        showLightEffect(true, fromPos);

        float delay = 0.1f;
        int min = 1;
        int max = 1;
        switch (numType)
        {
            case EnumAmountType.little:
                min = 2; max = 5;
                break;
            case EnumAmountType.middle:
                min = 7; max = 10;
                break;
            case EnumAmountType.more:
                min = 10; max = 15;
                break;
            case EnumAmountType.precise:
                min = num; max = num;
                break;
        }

        int randomCount = max;
        // The int overload of Random.Range excludes max, so little yields 2 to 4 icons and precise
        // always yields num.
        if (max != min)
            randomCount = UnityEngine.Random.Range(min, max);

        string moneySound = AudioConst.GetMoneySound(moneyType);
        for (int i = 0; i < randomCount; i++)
        {
            float posOffsetX = UnityEngine.Random.Range(-3.0f, 3.0f);
            float posOffsetY = UnityEngine.Random.Range(-1.0f, 1.0f);
            GameObject tempItemIcon = getItemIconGO(i, moneyType, maxIndex);
            ExtendFuncHelper.TrySetActive(tempItemIcon, true);

            // A single icon starts exactly at the source; more icons are scattered within ±3 by ±1
            // world units.
            if (randomCount == 1)
            {
                tempItemIcon.transform.position = fromPos;
            }
            else
            {
                tempItemIcon.transform.position = new Vector3(fromPos.x + posOffsetX, fromPos.y + posOffsetY);
            }

            AudioManager.PlayUISound(moneySound);

            // Icon i starts its 0.7 s flight 0.1·i s later; the null checks cover icons destroyed
            // before the timer or tween fires.
            TimerManager.SetTimeOut(delay * i,()=>
            {
                if (tempItemIcon == null) return;
                TweenPosition tweenPos = TweenPosition.Begin(tempItemIcon, 0.7f, toPos, true);
                tweenPos.method = UITweener.Method.EaseOut;
                tweenPos.SetOnFinished(() =>
                {
                    if (tempItemIcon == null) return;
                    ExtendFuncHelper.TrySetActive(tempItemIcon, false);
                });
            });
        }

        //飞行表演完成后派发飞行结束的消息
        TimerManager.SetTimeOut(0.7f + delay * randomCount,()=>
        {
            // Runs 0.1 s after the last icon lands: for 5 icons the last leaves at 0.4 s, lands at
            // 1.1 s, and the end message goes out at 1.2 s.
            GameDispatcher.Dispatch("ui_show_money_fly_end", moneyType);
            if (isHidePanel){
                HidePanel(false);
            }
        });
    }

    private GameObject getItemIconGO(int index, EnumMoney moneyType, int offset = 0)
    {
        GameObject itemIcon = null;
        // Icons are looked up by the name ItemIcon plus index plus offset, so a later fly reuses
        // objects left from an earlier one and only clones the template when that name is missing.
        int curIndex = index + offset;
        var trans = m_content.transform.Find("ItemIcon" + curIndex);
        if (trans == null)
        {
            itemIcon = UIHelper.Instantiate(m_itemIcon);
            itemIcon.name = "ItemIcon" + curIndex;
            itemIcon.transform.SetParent(m_content.transform);
            itemIcon.transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            itemIcon = trans.gameObject;
        }

        Image img = itemIcon.GetComponent<Image>();
        ExtendFuncHelper.SetSprite(img, ResourceManager.LoadMoneyIcon(moneyType));
        // Resizes the icon to the sprite of this money type, since a reused object may hold
        // another currency.
        img.SetNativeSize();

        return itemIcon;
    }

    /// <summary>
    /// 批量飞行资源（纯接口， 无需关心资源类型和数量）
    /// </summary>
    /// <param name="resAry"></param>
    public void showBatchFlyEffect(VoResInfo[] resAry)
    {
        int aryLength = resAry.Length;
        for (int i = 0; i < aryLength; i++)
        {
            VoResInfo temp = resAry[i];
            // Only the last entry hides the panel; temp and isHide are declared inside the loop,
            // so each delayed closure keeps its own entry.
            bool isHide = false;
            if (i == aryLength - 1)
            {
                isHide = true;
            }
            TimerManager.SetTimeOut(2.5f * i,()=>
            {
                showFlyEffect(temp.moneyType, temp.aountType, temp.toPos, temp.fromPos, temp.num, isHide);
            });
        }
    }

    public override void OnShow()
    {
        if (m_params == null || m_params.Length == 0)
        {
            HidePanel(false);
            return;
        }

        VoResInfo[] resAry = m_params as VoResInfo[];
        if (resAry == null) {
            HidePanel(false);
            return;
        }

        showBatchFlyEffect(resAry);
    }

    public override void OnHide()
    {
    }

    public override void OnBack()
    {
    }

    public override void OnDestroy()
    {
        if (m_uiEffect != null)
        {
            m_uiEffect.Destroy();
            m_uiEffect = null;
        }
    }

    public override void Update()
    {
    }
}
