/*
 * Wraps a uGUI InputField to filter its text and keep track of recent values. OnValueChange
 * enforces chineseLimit through ExtendFuncHelper.GetInputLength by reverting to the last accepted
 * value, and it remembers the last non-empty text. OnEndEdit commits one of the remembered values
 * and raises onEndEdit. Text assigned through the text setter is only applied in the next
 * LateUpdate.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputFieldFix : MonoBehaviour {
    private InputField m_input;
    private float m_lastValueChangeTime;
    private string m_modifyText;
    private int m_chinese_limit;

    private string m_lastNotEmptyValue = "";
    private string m_lastValue = "";
    public string text
    {
        get
        {
            return m_input == null ? null : m_input.text;
        }
        set
        {
            m_modifyText = value;
        }
    }

    public int chineseLimit
    {
        set
        {
            m_chinese_limit = value;
            // A positive limit sets characterLimit to 0, which turns off InputField's own limit so
            // the length check in OnValueChange is the only cap.
            if (m_chinese_limit > 0 && m_input != null)
            {
                m_input.characterLimit = 0;
            }
        }
    }

    void Awake()
    {
        m_input = GetComponent<InputField>();
        m_input.onEndEdit.AddListener(OnEndEdit);
        m_input.onValueChange.AddListener(OnValueChange);
        if (m_chinese_limit > 0)
        {
            m_input.characterLimit = 0;
        }
    }

    void LateUpdate()
    {
        if (m_modifyText != null)
        {
            m_input.text = m_modifyText;
            m_modifyText = null;
        }
    }

    public event System.Action<string> onEndEdit;
    void OnEndEdit(string text)
    {
        // A change inside about three frame durations before editing ends is treated as caused by
        // ending the edit, so the last non-empty value is restored. At 60 fps that window is about
        // 0.05 s.
        bool useLast = (Time.time - m_lastValueChangeTime < 3 * Time.deltaTime);
        string good_value = useLast ? m_lastNotEmptyValue : m_lastValue;
        m_input.text = m_input.textComponent.text = good_value;
        if (onEndEdit != null)
        {
            onEndEdit(good_value);
        }
    }

    public event System.Action<string> onValueChange;
    void OnValueChange(string text)
    {
        if (m_chinese_limit > 0 && text != null && ExtendFuncHelper.GetInputLength(text) > m_chinese_limit)
        {
            // Over-limit input is replaced with the previous accepted value rather than truncated.
            text = m_lastValue;       
        }
        if (text != "")
        {
            m_lastNotEmptyValue = text;
        }
        m_lastValue = text;
        m_input.text = m_input.textComponent.text = text;
        m_lastValueChangeTime = Time.time;
        if (onValueChange != null)
        {
            onValueChange(m_input.text);
        }
    }
}
