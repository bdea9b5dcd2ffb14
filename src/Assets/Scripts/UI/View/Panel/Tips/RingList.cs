/*
 * Drives a fan-shaped menu: item buttons are cloned from the first child of this object, spread
 * along an arc with DOTween, and pulled back to the centre when closed. SetChildren builds or
 * reuses the buttons and wires their clicks. ShowRingList resets them to the centre and plays the
 * staggered opening, and HideRingList plays the collapse, which ends by hiding PanelRingList.
 * m_state ties these together with 0 for closed, 1 for opening, 2 for open and 3 for closing.
 * Opening starts only from 0 and closing only from 2, so calls made during an animation are
 * ignored.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RingList : MonoBehaviour
{
    /// <summary>
    /// 扇形菜单环的配置选项。
    /// AngleInterval：角度总区间。
    /// AngleBetween： 子元素之间的角度
    /// RotationAngle：内部元素的自身的旋转角度
    /// Radius：      扇形的半径
    /// VerticalFactor：垂直因子
    /// HorizontalFactor：水平因子
    /// AnimationPersistenceTime：附加动画的持续时间
    /// ChildAppearTimeInterval：子元素出现的时间间隔
    /// </summary>
    public class RingListOptions
    {
        public enum DistributionType
        {
            /// <summary>
            /// 均匀分布
            /// </summary>
            Uniform,
            /// <summary>
            /// 起始端附近
            /// </summary>
            NearStart,
            /// <summary>
            /// 结束端附近
            /// </summary>
            NearEnd
        }

        public DistributionType Distribution;

        public float AngleInterval               = 180f;
        public float AngleBetween                = 30f;
        public float RotationAngle               = 180f;
        public float Radius                      = 100f;
        public float VerticalFactor              = 1f;
        public float HorizontalFactor            = 1f;
        public float AnimationPersistenceTime = 0.1f;
        public float ChildAppearTimeInterval         = 0.025f;
    }

    public class RingListItemInfo
    {
        public RingListItemInfo(bool interactable, string label, UGUIClickHandler.PointerEvetCallBackFunc clickAction)
        {
            Interactable    = interactable;
            Label           = label;
            ClickAction     = clickAction;
        }

        public bool                               Interactable;     // 菜单项是否可以交互
        public string                             Label;            // 菜单项的上文字
        public UGUIClickHandler.PointerEvetCallBackFunc ClickAction;      // 对应的回调处理
    }

    /// <summary>
    /// Live list of the cloned item buttons in item order; the template button is not in it.
    /// </summary>
    public  List<RectTransform>                   ChildrenList { get { return m_childrenList; } }

    private RingListOptions                       m_options;
    private List<RectTransform>                   m_childrenList;
    private GameObject                            itemBtn;
    private RectTransform                         m_rectTran;
    private int                                   m_state;

    // 私有的成员函数

    /// <summary>
    /// 为子节点设置响应函数以及相应的文本信息。
    /// </summary>
    private void SetChildrenFunc(List<RingListItemInfo> clickActionList)
    {
        // clickActionList must hold at least as many entries as m_childrenList, which SetChildren
        // ensures by making the counts equal.
        int len    = m_childrenList.Count;
        UGUIClickHandler.PointerEvetCallBackFunc onBackClick = null;
        for (int i = 0; i < len; ++i)
        {
            // Clears earlier handlers so a reused button does not keep the actions of a previous
            // menu.
            UGUIClickHandler.Get(m_childrenList[i]).RemoveAllHandler();
            if (clickActionList[i].ClickAction != null)
            {
                UGUIClickHandler.Get(m_childrenList[i]).onPointerClick += clickActionList[i].ClickAction;
            }

            // After the item's own action, every button also collapses the ring. The ?? creates
            // that delegate once, on the first pass, and adds the same instance to all buttons.
            UGUIClickHandler.Get(m_childrenList[i]).onPointerClick += onBackClick ?? (onBackClick = delegate (GameObject go, UnityEngine.EventSystems.PointerEventData data)
            {
                HideRingList();
            });
        }
        // Sets the state to closed, so the next ShowRingList plays the opening even if the old
        // ring was still open or opening.
        m_state = 0;
    }

    private void ResetAllChildernTransform()
    {
        // Rotates the container by RotationAngle while giving each child identity world rotation,
        // so the arc turns but the buttons stay upright. With the default of 180 degrees, angle 0
        // in CalculatePosition points left on screen.
        m_rectTran.localRotation = Quaternion.Euler(0, 0, m_options.RotationAngle);
        foreach (var item in m_childrenList)
        {
            item.localPosition      = Vector3.zero;
            item.rotation           = Quaternion.identity;
            item.transform.localScale = new Vector3(1, 1, 1);
        }
    }
    
    /// <summary>
    /// 返回某个子节点相对于父节点的相对坐标
    /// </summary>
    private Vector3 CalculatePosition(int index)
    {
        // A single child skips the distribution and sits at a fixed local offset of 100 on x,
        // whatever Radius and the factors are.
        if (m_childrenList.Count == 1)
        {
            return new Vector3(100, 0, 0);
        }

        Vector3 pos = Vector3.zero;
        switch (m_options.Distribution)
        {
        case RingListOptions.DistributionType.Uniform:
            {
                // Uniform spreads the children from 0 to AngleInterval inclusive. With 4 children
                // and 180 degrees the step is 60, so index 2 lands at 120 degrees, about (-50,
                // 86.6) with radius 100.
                float angle = Mathf.Deg2Rad * ((m_options.AngleInterval / (m_childrenList.Count - 1)) * index);
                pos.x = Mathf.Cos(angle) * m_options.Radius * m_options.HorizontalFactor;
                pos.y = Mathf.Sin(angle) * m_options.Radius * m_options.VerticalFactor;
            }
            break;
        case RingListOptions.DistributionType.NearStart:
            {
                // NearStart packs the children AngleBetween apart, starting at angle 0. With 30
                // degrees, index 2 is at 60 degrees whatever the count.
                float angle = Mathf.Deg2Rad * (m_options.AngleBetween * index);
                pos.x = Mathf.Cos(angle) * m_options.Radius * m_options.HorizontalFactor;
                pos.y = Mathf.Sin(angle) * m_options.Radius * m_options.VerticalFactor;
            }
            break;
        case RingListOptions.DistributionType.NearEnd:
            {
                // NearEnd packs the children backward from AngleInterval, so the last one ends on
                // it. With 4 children, 180 and 30, they sit at 90, 120, 150 and 180 degrees.
                float angle = Mathf.Deg2Rad * (m_options.AngleInterval - (m_options.AngleBetween * (m_childrenList.Count - 1 - index)));
                pos.x       = Mathf.Cos(angle) * m_options.Radius * m_options.HorizontalFactor;
                pos.y       = Mathf.Sin(angle) * m_options.Radius * m_options.VerticalFactor;
            }
            break;
        }

        return pos;
    }

    private void PlayAnimation(Action onStart)
    {
        m_state         = 1;
        // The onStart callback is added first, so it fires at time 0, before any movement.
        var sequence    = DOTween.Sequence();
        if (onStart != null)
        {
            sequence.AppendCallback(() =>
            {
                onStart();
            });
        }
        // The first child is activated at once; each of the others is activated by OnStart when
        // its own tween begins.
        m_childrenList[0].gameObject.TrySetActive(true);
        sequence.Append(m_childrenList[0].DOLocalMove(CalculatePosition(0), m_options.AnimationPersistenceTime));
        for (int i = 1; i < m_childrenList.Count; ++i)
        {
            // Copies i so each OnStart closure keeps its own index instead of the loop variable's
            // final value.
            int index = i;
            // Child i starts i * ChildAppearTimeInterval seconds in. With the defaults and 4
            // children, the last child starts at 0.075 s and arrives at 0.175 s.
            sequence.Insert(i * m_options.ChildAppearTimeInterval, m_childrenList[i].DOLocalMove(CalculatePosition(i), m_options.AnimationPersistenceTime).OnStart( ()=>
            {
                m_childrenList[index].gameObject.TrySetActive(true);
            }));
        }

        // AppendCallback is placed after the longest tween, so the state becomes open only once
        // every child has arrived.
        sequence.AppendCallback(()=>
        {
            m_state = 2;
        });
    }
    
    private void PlayAnimationInverse(Action onComplete)
    {
        m_state         = 3;
        var sequence    = DOTween.Sequence();
        foreach (var tran in m_childrenList)
        {
            // All children move back together from time 0, and each one is deactivated as it
            // reaches the centre.
            sequence.Insert(0, tran.DOLocalMove(new Vector3(0, 0, 0), m_options.AnimationPersistenceTime).OnComplete(()=>
            {
                tran.gameObject.TrySetActive(false);
            }));
        }

        // Runs after the collapse, at 0.1 s with the defaults: it marks the ring closed and hides
        // the panel, and then the next callback runs onComplete.
        sequence.AppendCallback(()=>
        {
            m_state = 0;
            // 执行完动画最后隐藏界面
            PanelRingList.HideRingList();
        });
        
        if (onComplete != null)
        {
            sequence.AppendCallback(()=>
            {
                onComplete();
            });
        }
    }
    
    /// <summary>
    /// Creates the list and default options that the other methods use; ShowRingList keeps these
    /// defaults when it is passed null options.
    /// </summary>
    private void Awake()
    {
        m_childrenList  = new List<RectTransform>();
        m_rectTran      = GetComponent<RectTransform>();
        m_options       = new RingListOptions();
    }

	private void Start ()
    {
	
	}
	
	private void Update ()
    {
	
	}

    // 公共的成员函数

    /// <summary>
    /// 设置子节点菜单列表。
    /// </summary>
    public void SetChildren(List<RingListItemInfo> ringListItemInfo)
    {
        // Needs the template as child 0. With no children or no items it changes nothing, and the
        // old buttons and handlers stay in place.
        if (transform.childCount == 0 || ringListItemInfo == null || ringListItemInfo.Count <= 0)
        {
            return;
        }

        //模版按钮
        if (itemBtn == null)
        {
            // The first child is taken as the template and hidden. Clones are added after it, so
            // child 0 stays the template.
            itemBtn = transform.GetChild(0).gameObject;
            itemBtn.TrySetActive(false);
        }

        int itemLen = ringListItemInfo.Count;
        // The three branches match the existing buttons to the item count: they reuse what exists,
        // clone the template for any surplus, or destroy the extras.
        if (itemLen > m_childrenList.Count)
        {
            for (int i = 0; i < m_childrenList.Count; i++)
            {
                m_childrenList[i].Find("Text").GetComponent<Text>().text = ringListItemInfo[i].Label;
                MyUtil.SetGoGrayShader(m_childrenList[i].gameObject, !ringListItemInfo[i].Interactable);
                m_childrenList[i].GetComponent<Button>().interactable = ringListItemInfo[i].Interactable;
            }
            for (int i = m_childrenList.Count; i < itemLen; ++i)
            {
                GameObject childrenBtn = Instantiate(itemBtn, Vector3.zero, Quaternion.identity) as GameObject;
                childrenBtn.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                childrenBtn.TrySetActive(true);
                childrenBtn.transform.SetParent(transform);
                childrenBtn.transform.Find("Text").GetComponent<Text>().text = ringListItemInfo[i].Label;
                m_childrenList.Add(childrenBtn.GetComponent<RectTransform>());
                MyUtil.SetGoGrayShader(childrenBtn, !ringListItemInfo[i].Interactable);
                childrenBtn.GetComponent<Button>().interactable = ringListItemInfo[i].Interactable;
            }
        }
        else if (itemLen == m_childrenList.Count)
        {
            for (int i = 0; i < itemLen; i++)
            {
                m_childrenList[i].Find("Text").GetComponent<Text>().text = ringListItemInfo[i].Label;
                MyUtil.SetGoGrayShader(m_childrenList[i].gameObject, !ringListItemInfo[i].Interactable);
                m_childrenList[i].GetComponent<Button>().interactable = ringListItemInfo[i].Interactable;
            }
        }
        else if (itemLen < m_childrenList.Count)
        {
            for (int i = 0; i < m_childrenList.Count; i++)
            {
                if (i < itemLen)
                {
                    m_childrenList[i].Find("Text").GetComponent<Text>().text = ringListItemInfo[i].Label;
                    MyUtil.SetGoGrayShader(m_childrenList[i].gameObject, !ringListItemInfo[i].Interactable);
                    m_childrenList[i].GetComponent<Button>().interactable = ringListItemInfo[i].Interactable;
                }
                else
                {
                    // Example: with 5 buttons and 3 items, indexes 0 to 2 are updated, 3 and 4 are
                    // destroyed, and RemoveRange(3, 2) drops their slots.
                    UnityEngine.Object.Destroy(m_childrenList[i].gameObject);
                    m_childrenList[i] = null;
                }
            }
            
            m_childrenList.RemoveRange(itemLen, m_childrenList.Count - itemLen);
        }

        SetChildrenFunc(ringListItemInfo);
    }

    /// <summary>
    /// 显示菜单环。
    /// </summary>
    public void ShowRingList(RingListOptions options = null, Action onStart = null)
    {
        if (m_childrenList == null || m_childrenList.Count == 0)
        {
            return;
        }

        // Null keeps the previous options, so options given once carry over to later openings.
        if (options != null)
        {
            m_options = options;
        }

        // Opening starts only from the closed state; in any other state the call only changes the
        // options.
        if (m_state == 0)
        {
            ResetAllChildernTransform();
            PlayAnimation(onStart);
        }
    }

    /// <summary>
    /// 逆转扇动画效果，由扇形菜单到原点。动画执行完毕后隐藏界面。
    /// </summary>
    public void HideRingList(Action onComplete = null)
    {
        // Only an open ring collapses. Calls made while it is opening or closing are dropped, and
        // so is their onComplete.
        if (m_state == 2)
        {
            PlayAnimationInverse(onComplete);
        }
    }
}
