/*
 * Runs the role creation screen: the player picks a sex and either takes a random name or types
 * one before sending req_create_role. Init counts the non-empty name parts per sex in the role
 * name table, and RandomNameFunc draws one first, middle and last part for the current sex. Typed
 * text is held to 16 width units by countStringNum, where a char above 127 costs two. On end of
 * edit the text goes through the sensitive-word filter. m_isSelectName records that the player has
 * chosen a name, so switching sex then no longer replaces it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Random = UnityEngine.Random;
using protobuf;

public partial class PanelRoleSelect : BasePanel
{
    /// <summary>
    /// 进入游戏
    /// </summary>
    private GameObject m_goEnter;
    /// <summary>
    /// 随机名字
    /// </summary>
    private GameObject m_randomName;

    /// <summary>
    /// 输入的名字
    /// </summary>
    private GameObject m_goInput;

    /// <summary>
    /// 名字配置表
    /// </summary>
    private Configtb_role_name m_configRoleName;
    private UnityEngine.UI.InputField field;

    /// <summary>
    /// Init overwrites this default with a random 0 or 1, and OnShow sets the toggles to match.
    /// </summary>
    int m_selectedSex = (int)EnumSex.boy;

    /// <summary>
    /// 男角色按钮
    /// </summary>
    private GameObject m_btnMan;
    /// <summary>
    /// 女角色按钮
    /// </summary>
    private GameObject m_btnWoman;
    /// <summary>
    /// 男角色勾选
    /// </summary>
    private Toggle m_togMan;
    /// <summary>
    /// 女角色勾选
    /// </summary>
    private Toggle m_togWoman;

    /// <summary>
    /// Counts of non-empty cells per name column; RandomNameFunc draws row indexes in [0, count)
    /// and retries on empty cells, so only rows below these counts can be picked.
    /// </summary>
    private int m_firstMaleNum = 0;//名字1男总数
    private int m_secondMaleNum = 0;//名字2男总数
    private int m_thirdMaleNum = 0;//名字3男总数
    private int m_firstFemaleNum = 0;//名字1女总数
    private int m_secondFemaleNum = 0;//名字2女总数
    private int m_thirdFemaleNum = 0;//名字3女总数

    /// <summary>
    /// Set by ending an edit or pressing the random button; once true, switching sex keeps the
    /// current name.
    /// </summary>
    private bool m_isSelectName = false;


    public PanelRoleSelect()
    {
        SetPanelPrefabPath("UI/Login/PanelRoleSelect");
        // 预加载资源  
        AddPreLoadRes("UI/Login/PanelRoleSelect", EResType.UI);
        AddPreLoadRes("Atlas/Hall", EResType.Atlas);
    }

    public override void Init()
    {
        m_configRoleName = ConfigManager.GetConfig<Configtb_role_name>();
        m_goEnter = m_tran.FindChild("BtnCreate").gameObject;
        m_goInput = m_tran.FindChild("namewhite/InputField").gameObject;
        InputFieldFix fix = m_goInput.AddComponent<InputFieldFix>();
        // Ending an edit runs the sensitive-word check in OnSubmit.
        fix.onEndEdit += OnSubmit;
        m_randomName = m_tran.FindChild("BtnRandom").gameObject;
        field = m_goInput.GetComponent<UnityEngine.UI.InputField>();
        field.keyboardType = TouchScreenKeyboardType.Default;

        m_btnMan = m_tran.Find("TabBtn/BtnMan").gameObject;
        m_btnWoman = m_tran.Find("TabBtn/BtnWoman").gameObject;
        m_togMan = m_btnMan.GetComponent<Toggle>();
        m_togWoman = m_btnWoman.GetComponent<Toggle>();
        foreach (Configtb_role_nameLine line in m_configRoleName.m_dataArr)
        {
            if (!string.IsNullOrEmpty(line.firstname_male))
                m_firstMaleNum++;
            if (!string.IsNullOrEmpty(line.middlename_male))
                m_secondMaleNum++;
            if (!string.IsNullOrEmpty(line.lastname_male))
                m_thirdMaleNum++;
            if (!string.IsNullOrEmpty(line.firstname_female))
                m_firstFemaleNum++;
            if (!string.IsNullOrEmpty(line.middlename_female))
                m_secondFemaleNum++;
            if(!string.IsNullOrEmpty(line.lastname_female))
                m_thirdFemaleNum++;
        }
        // Random.Range with int bounds excludes the upper bound, so the result is 0 or 1.
        m_selectedSex = Random.Range(0, 2);
    }

    private void OnValueChange(string text)
    {
        int count = 0;
        // Trims the text to the width budget and shrinks the char limit by one per wide char. For
        // example, 4 wide chars use 8 units, so the limit becomes 12: the 4 wide chars plus 8
        // narrow ones make 16.
        field.text = countStringNum(text, out count);
        field.characterLimit = 16 - count;
    }

    private void OnSubmit(string text)
    {
        m_isSelectName = true;
        String oldText = text;
        // Filters sensitive words and then strips backslashes; the field is rewritten only if
        // either step changed the text.
        String newText = WordFiterManager.Fiter(text);
        newText = newText.Replace("\\", "");
        if (oldText != newText)
        {
            int count = 0;
            field.text = countStringNum(newText, out count);
            field.characterLimit = 16 - count;
            TipsManager.Instance.showTips("您的名字包含敏感词");
        }
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_goEnter).onPointerClick += OnEnterGame;
        UGUIClickHandler.Get(m_randomName).onPointerClick += RandomName;
        UGUIClickHandler.Get(m_btnMan).onPointerClick += OnClickBtnManHandler;
        UGUIClickHandler.Get(m_btnWoman).onPointerClick += OnClickBtnWomanHandler;
        m_goInput.GetComponent<InputFieldFix>().onValueChange += OnValueChange;
    }

    private void OnClickBtnManHandler(GameObject target, PointerEventData eventdata)
    {
        // Clicking the sex already selected returns early, so the voice does not replay and the
        // name is kept.
        if (m_selectedSex == (int)EnumSex.boy)
            return;
        m_selectedSex = (int)EnumSex.boy;
        // Stops any playing voice before a random voice of the new sex plays.
        randomVoie(EnumSex.boy, true);
        if (!m_isSelectName)
        {
            RandomNameFunc();
        }
    }

    private void OnClickBtnWomanHandler(GameObject target, PointerEventData eventdata)
    {
        if (m_selectedSex == (int)EnumSex.girl)
            return;
        m_selectedSex = (int)EnumSex.girl;
        randomVoie(EnumSex.girl, true);
        if (!m_isSelectName)
        {
            RandomNameFunc();
        }
    }

    //随机播放所选性别的快捷语音
    private void randomVoie(EnumSex sex, bool stopFirst)
    {
        AudioManager.RandomQuickVoie(sex, stopFirst);
    }

    /// <summary>
    /// 进入游戏
    /// </summary>
    /// <param name="go"></param>
    /// <param name="eventData"></param>
    void OnEnterGame(GameObject go, BaseEventData eventData)
    {
        // An empty name is refused with a tip and no request is sent.
        if (string.IsNullOrEmpty(field.text))
        {
            TipsManager.Instance.showTips("未输入名字");
            return;
        }

        NetLayer.Send(new req_create_role()
        {
            nName = field.text,
            nSex = (uint)m_selectedSex,
            nUID = SdkManager.m_uid
        });
    }

    /// <summary>
    /// Syncs the toggles to the chosen sex and plays a voice without stopping the current one. A
    /// new random name is always drawn, even if the player chose one before.
    /// </summary>
    public override void OnShow()
    {
        if (m_selectedSex == (int)EnumSex.girl)
        {
            m_togMan.isOn = false;
            m_togWoman.isOn = true;
            randomVoie(EnumSex.girl, false);
        }
        else
        {
            m_togMan.isOn = true;
            m_togWoman.isOn = false;
            randomVoie(EnumSex.boy, false);
        }
        RandomNameFunc();
    }

    public override void OnHide()
    {
    }

    public override void OnBack()
    {
    }

    public override void OnDestroy()
    {
    }

    public override void Update()
    {

    }

    /// <summary>
    /// 计算字符串含有的汉字数量和总字符数
    /// </summary>
    /// <param name="str"></param>
    /// <param name="count"></param>
    /// <returns></returns>
    string countStringNum(string str, out int count, int max = 16)
    {
        // Each char above 127 costs 2 units and any other costs 1. A char is kept only while the
        // running total stays at or below max. count counts every wide char in the input,
        // including dropped ones. For example, 9 wide chars with max 16: the 8th reaches 16 and is
        // kept, the 9th reaches 18 and is dropped, so 8 are kept and count is 9. The total never
        // falls, so no char after the first dropped one is kept.
        string result = "";
        count = 0;
        int charCount = 0;
        for (int i = 0, length = str.Length; i < length; i++)
        {
            if (str[i] > 127)
            {
                count++;
                charCount += 2;
            }
            else
            {
                charCount += 1;
            }
            if (charCount <= max)
            {
                result += str[i];
            }
        }
        return result;
    }

    void RandomName(GameObject go, BaseEventData eventData)
    {
        // Marks the name as chosen, so the sex buttons no longer replace this random name.
        m_isSelectName = true;
        RandomNameFunc();
    }

    void RandomNameFunc()
    {
        string firstname = "";
        string middlename = "";
        string lastname = "";

        if(m_selectedSex == (int)EnumSex.boy)
        {
            // Redraws until it hits a non-empty cell for this column.
            while (string.IsNullOrEmpty(firstname))
                firstname = m_configRoleName.m_dataArr[Random.Range(0, m_firstMaleNum)].firstname_male;

            while (string.IsNullOrEmpty(middlename))
                middlename = m_configRoleName.m_dataArr[Random.Range(0, m_secondMaleNum)].middlename_male;

            while (string.IsNullOrEmpty(lastname))
                lastname = m_configRoleName.m_dataArr[Random.Range(0, m_thirdMaleNum)].lastname_male;
        }
        else
        {
            while (string.IsNullOrEmpty(firstname))
                firstname = m_configRoleName.m_dataArr[Random.Range(0, m_firstFemaleNum)].firstname_female;

            while (string.IsNullOrEmpty(middlename))
                middlename = m_configRoleName.m_dataArr[Random.Range(0, m_secondFemaleNum)].middlename_female;

            while (string.IsNullOrEmpty(lastname))
                lastname = m_configRoleName.m_dataArr[Random.Range(0, m_thirdFemaleNum)].lastname_female;
        }
       
        // The three parts are joined with no separator.
        string temp = firstname + middlename + lastname;
        field.text = temp;
    }
}
