/*
 * Shows the matched players before a match with a countdown, then closes itself. OnShow reads an
 * optional countdown in seconds from the first parameter and fills the grid from WorldManager's
 * current player list. Update lowers the countdown each frame and refreshes the text, then hides
 * the panel once it reaches zero or below. OnHide dispatches "ui_battle_show_player_end" so other
 * code can react to the end of the intro. Rows mark the local player with a glow layer and a green
 * name.
 */
using UnityEngine;
using System.Collections.Generic;
using protobuf;
using UnityEngine.UI;

public class PanelBattleShowPlayer : BasePanel
{

    private DataGrid m_dataGrid;

    private GameObject m_playerList;
    private GameObject m_itemPlayer;
    private Text m_txtTimeTips;
    /// <summary>
    /// Remaining seconds of the countdown. It is not reset when no parameter is passed, so a
    /// leftover value of zero or less makes the panel hide on the next Update.
    /// </summary>
    private float m_cdTime = 0f;


    public PanelBattleShowPlayer()
    {
        SetPanelPrefabPath("UI/Battle/PanelBattleShowPlayer");
        AddPreLoadRes("UI/Battle/PanelBattleShowPlayer", EResType.UI);
    }

    public override void Init()
    {
        m_playerList = m_tran.Find("frame/Content/PlayerList").gameObject;

        m_itemPlayer = m_playerList.transform.Find("ItemPlayer").gameObject;
        m_itemPlayer.TrySetActive(false);

        m_dataGrid = GameObjectHelper.GetComponent<DataGrid>(m_playerList);
        m_dataGrid.SetItemRender(m_itemPlayer, typeof(ItemShowPlayer));
        m_txtTimeTips = transform.Find("frame/Content/TxtTimeTip").GetComponent<Text>();
    }

    public override void InitEvent()
    {
    }

    public override void OnShow()
    {
        if (m_params.Length != 0)
        {
            // The parameter is parsed from its string form, so both numbers and numeric strings
            // work. A non-numeric value throws FormatException.
            m_cdTime = float.Parse(m_params[0].ToString());
            showTimeTips();
        }
        List<CPlayerInf> lstPlayer = WorldManager.singleton.gameData.nPlayerInf;
        if (lstPlayer != null)
        {
            // If the world has no player list, the grid keeps whatever data it had before.
            m_dataGrid.Data = lstPlayer.ToArray();
        }
        AudioManager.PlayUISound("matchSuccess");
    }

    private void showTimeTips()
    {
        // The seconds are rounded up, so 2.3 seconds left shows 3 and the text never shows 0 while
        // time remains.
        m_txtTimeTips.text = "<color='#ffec17'>" + Mathf.CeilToInt(m_cdTime) + "</color>秒后开始比赛";
    }

    public override void OnHide()
    {
        GameDispatcher.Dispatch("ui_battle_show_player_end");
    }

    public override void OnBack()
    {

    }

    public override void OnDestroy()
    {

    }

    public override void Update()
    {
        if (m_cdTime > 0)
        {
            // The countdown is decremented by the frame time. For example, 3.0 seconds at 0.02 s
            // per frame ends after about 150 frames, and the next frame hides the panel.
            m_cdTime -= Time.deltaTime;
            showTimeTips();
        }
        else
        {
            HidePanel(true);
        }
    }

    public class ItemShowPlayer : ItemRender
    {
        private Image m_roleIcon;
        private Text m_txtName;
        private Text m_txtCupNum;
        private Image m_diceIcon;
        GameObject m_bgLight;//自己所在的背景发光层

        public override void Awake()
        {
            m_roleIcon = base.transform.Find("RoleInfo/Icon/ImgRoleIcon").GetComponent<Image>();
            m_txtName = base.transform.Find("RoleInfo/TxtName").GetComponent<Text>();
            m_txtCupNum = base.transform.Find("RoleInfo/CupInfo/TxtNum").GetComponent<Text>();
            m_diceIcon = base.transform.Find("Dice/DiceIcon").GetComponent<Image>();
            m_bgLight = base.transform.Find("BgLight").gameObject;
        }

        protected override void OnSetData(object data)
        {
            CPlayerInf cPlayerInfo = data as CPlayerInf;
            m_txtName.text = cPlayerInfo.nName;
            m_txtCupNum.text = cPlayerInfo.nCup.ToString();
            if (cPlayerInfo.nPlayerID == PlayerSystem.PlayerID)
            {
                // The local player's row turns the glow layer on and the name green. Other rows
                // turn both back, because rows can be given new data.
                ExtendFuncHelper.TrySetActive(m_bgLight, true);
                m_txtName.color = new Color(0, 1, 0);
            }
            else
            {
                m_txtName.color = new Color(1,1,1);
                ExtendFuncHelper.TrySetActive(m_bgLight, false);
            }
            m_roleIcon.SetSprite(ResourceManager.LoadRoleIcon(cPlayerInfo.nIcon, cPlayerInfo.nSex));
            m_roleIcon.SetNativeSize();
            // The dice icon is chosen by the player's nTool value cast to int.
            m_diceIcon.SetSprite(ResourceManager.LoadDiceIcon((int)cPlayerInfo.nTool));
        }
    }
}
