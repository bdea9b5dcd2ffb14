/*
 * Rule popup that looks up a ConfigRuleIntro line by the string key passed as the first parameter
 * and shows its title and content. OnShow hides the panel again if no parameters were given or no
 * line matches the key. The ok button simply hides it.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;

class PanelRuleBase : BasePanel
{
    Text m_title;
    Text m_content;

    public PanelRuleBase()
    {
        SetPanelPrefabPath("UI/Common/PanelRuleBase");
        AddPreLoadRes("UI/Common/PanelRuleBase", EResType.UI);
    }

    public override void Init()
    {
        m_title = m_tran.Find("RuleDesc/title").GetComponent<Text>();
        m_content = m_tran.Find("RuleDesc/content_txt").GetComponent<Text>();
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_tran.Find("ok_btn")).onPointerClick += (GameObject target, PointerEventData eventData) =>
        {
            HidePanel();
        };
    }

    public override void OnBack()
    {
        
    }

    public override void OnDestroy()
    {
        
    }

    public override void OnHide()
    {
        
    }

    public override void OnShow()
    {
        if (!HasParams())
        {
            HidePanel();
            return;
        }
        // The key is read with `as string`, so a parameter that is not a string becomes null.
        string key = m_params[0] as string;
        ConfigRuleIntro cRuleIntro = ConfigManager.GetConfig<ConfigRuleIntro>();
        ConfigRuleIntroLine line = cRuleIntro.GetLine(key);
        if (line != null)
        {
            m_title.text = line.Title;
            // The config text stores literal backslash-n pairs; Replace turns them into real line
            // breaks.
            m_content.text = line.Content.Replace("\\n", "\n");
        }
        else
            HidePanel();
    }

    public override void Update()
    {
        
    }
}
