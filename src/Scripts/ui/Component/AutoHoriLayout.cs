/*
 * Lays out its children in a row from the left edge with m_fObjInterval between them, and widens
 * itself to fit. This runs whenever the object is enabled or HoriLayout is called.
 */
using UnityEngine;
 
public class AutoHoriLayout : MonoBehaviour 
{

    public float    m_fObjInterval;     // 对象之间的间隔

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public float    interval
    {
        get { return m_fObjInterval; }
        set { m_fObjInterval = value; }
    }

    void OnEnable()
    {
        float   totalWidth      = 0;
        Vector2 anchor          = new Vector2(0, 0.5f);
        for (int i = 0; i < transform.childCount; ++i)
        {
            RectTransform rectTran  = transform.GetChild(i).gameObject.AddMissingComponent<RectTransform>();
            rectTran.anchorMin      = anchor;
            rectTran.anchorMax      = anchor;
            Vector2 anchoredPosition= rectTran.anchoredPosition;
            // Places each child's anchored point after the widths of the earlier children plus the
            // gaps. With widths 40 and 60 and an interval of 10, x is 20 and 80, which centres
            // each child when its pivot is centred.
            anchoredPosition.x      = totalWidth + rectTran.sizeDelta.x / 2 + i * m_fObjInterval;
            rectTran.anchoredPosition = anchoredPosition;
            totalWidth             += rectTran.sizeDelta.x;
        }

        RectTransform sizeDelta     = gameObject.GetComponent<RectTransform>();
        Vector2 size                = sizeDelta.sizeDelta;
        // The width is the sum of the child widths plus the gaps plus 2, so the example gives 40 +
        // 60 + 10 + 2 = 112. With no children the width is 2.
        size.x                      = totalWidth + Mathf.Max(0, transform.childCount - 1) * m_fObjInterval + 2;
        sizeDelta.sizeDelta         = size;
    }

    /// <summary>
    /// 外部调用时，重新排序
    /// </summary>
    public void HoriLayout()
    {
        OnEnable();
    }
}
