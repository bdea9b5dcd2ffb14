/*
 * Wraps one tab Toggle. Choosing it turns on two highlight images and swaps the label sprite from
 * `name` to `name + "down"` in the "Hall" atlas; unchoosing reverts both. An optional "bubble_tip"
 * child shows a pending count. The constructor finds the children and starts the tab unchosen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

class ButtonToggle
{
    private int _notice_num;
    private Transform _bubble_tip;

    public Image m_text;
    private Image m_uplight;
    private Image m_downlight;

    private bool m_isChosen;

    private Toggle m_tog;

    private string m_name;

    public ButtonToggle(Transform tranBtn , string name)
    {
        _bubble_tip = tranBtn.Find("bubble_tip");
        m_text = tranBtn.Find("Text").GetComponent<Image>();
        m_uplight = tranBtn.Find("Checkmark/uplight").GetComponent<Image>();
        m_downlight = tranBtn.Find("Checkmark/downlight").GetComponent<Image>();
        m_isChosen = false;
        m_tog = tranBtn.GetComponent<Toggle>();
        m_name = name;
        SetUnChosen();
    }

    /// <summary>
    /// Setting this hides the bubble for 0 or negatives and shows it for positive counts. For
    /// example, 3 shows "3". The label text is written only while the bubble is active, and nothing
    /// happens when the button has no bubble_tip child.
    /// </summary>
    public int notice_num
    {
        get
        {
            return _notice_num;
        }
        set
        {
            _notice_num = value;
            if(_bubble_tip!=null)
            {
                _bubble_tip.gameObject.TrySetActive(_notice_num > 0);
                if (_bubble_tip.gameObject.activeSelf)
                {
                    _bubble_tip.Find("Text").GetComponent<Text>().text = _notice_num.ToString();
                }
            }
        }
    }

    public Toggle Toggle
    {
        get
        {
            return m_tog;
        }
    }

    public void SetChosen()
    {
        m_isChosen = true;
        m_uplight.enabled = true;
        m_downlight.enabled = true;
        // For a name of "tab" this loads the sprite "tabdown".
        m_text.SetSprite(ResourceManager.LoadSprite("Hall", m_name + "down"));
        m_tog.isOn = true;
    }

    /// <summary>
    /// This does not change m_tog.isOn, unlike SetChosen, which switches it on.
    /// </summary>
    public void SetUnChosen()
    {
        m_isChosen = false;
        m_uplight.enabled = false;
        m_downlight.enabled = false;
        m_text.SetSprite(ResourceManager.LoadSprite("Hall", m_name));
    }

    

}
