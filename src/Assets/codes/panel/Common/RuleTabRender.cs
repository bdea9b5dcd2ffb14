/*
 * Renders one tab of the rules panel: it keeps the assigned ConfigRuleTipeLine and shows its
 * ruleName.
 */
using UnityEngine;
using protobuf;
using UnityEngine.UI;

public class RuleTabRender : ItemRender
{
    Toggle m_toggle;
    public ConfigRuleTipeLine m_configData;
    private Text m_text;

    public override void Awake()
    {
        m_toggle = this.transform.GetComponent<Toggle>();
        m_text = this.transform.Find("Text").GetComponent<Text>();
    }

    protected override void OnSetData(object data)
    {
        m_configData = data as ConfigRuleTipeLine;
        // Other data types leave the label unchanged.
        if (m_configData == null) return;
        m_text.text = m_configData.ruleName;
    }
}
