/*
 * Shows the end-of-match results table and hands the local player's rewards to the battle exit
 * when the panel closes. OnShow takes a match-finish message from the first parameter, sorts its
 * per-player entries by nRand in ascending order, and gives them to a DataGrid that draws each
 * entry with ItemBattleSettle. From the local player's entry it builds m_resList. OnHide passes
 * m_resList to UIManager.ExitBttle, so the rewards gathered in OnShow reach the exit path. Each
 * row looks up the full player record in WorldManager to show current totals and icons, and it
 * styles the local player's row apart from the others.
 */
using DG.Tweening;
using protobuf;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelBattleSettle : BasePanel
{
    private GameObject m_btnQuit;

    private GameObject m_item;
    private GameObject m_content;

    private DataGrid m_dataGrid;

    /// <summary>
    /// Cup and gold rewards for the local player. This is reset to null on every show and stays
    /// null if the local player has no entry in the results.
    /// </summary>
    private VoResInfo[] m_resList;

    public PanelBattleSettle()
    {
        SetPanelPrefabPath("UI/Battle/PanelBattleSettle");
        AddPreLoadRes("UI/Battle/PanelBattleSettle", EResType.UI);
        SetTextureMask(true);
    }

    public override void Init()
    {
        m_btnQuit = m_tran.Find("Frame/Content/BtnBack").gameObject;

        m_content = m_tran.Find("Frame/Content/DataGrid").gameObject;
        m_item = m_content.transform.Find("Item").gameObject;
        // The template row is hidden because the DataGrid only uses it as the render prototype for
        // ItemBattleSettle.
        m_item.TrySetActive(false);

        m_dataGrid = GameObjectHelper.GetComponent<DataGrid>(m_content);
        m_dataGrid.SetItemRender(m_item, typeof(ItemBattleSettle));
        m_dataGrid.autoSelectFirst = false;
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_btnQuit).onPointerClick += onClickBtnQuitHandler;
    }

    private void onClickBtnQuitHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        HidePanel();
    }

    public override void OnShow()
    {
        // This clears last match's rewards first, so an early hide below hands null rather than
        // stale rewards to ExitBttle.
        m_resList = null;

        if (m_params.Length == 0)
        {
            HidePanel();
            return;
        }

        //赛后数据
        rec_finsh_game msg = m_params[0] as rec_finsh_game;
        List<CGameAccountInf> lst = msg.nAccoutingInf;
        // Ascending comparator: it returns -1 when a.nRand < b.nRand, 0 when they are equal and 1
        // when greater, so ranks 3,1,2 become 1,2,3. The sort is in place on the message's list,
        // so the next line reads the already sorted entries.
        lst.Sort(delegate(CGameAccountInf a, CGameAccountInf b) { return a.nRand >= b.nRand ? (a.nRand <= b.nRand ? 0 : 1) : -1; });
        CGameAccountInf[] datas = (m_params[0] as rec_finsh_game).nAccoutingInf.ToArray();
        m_dataGrid.Data = datas;

        //结算界面隐藏战斗界面其他界面
        UIManager.HideOtherPanelInBattle();
        //结算奖励
        foreach (CGameAccountInf item in datas)
        {
            // Only the first entry matching the local player ID produces rewards, and the loop
            // stops there.
            if (item.nPlayerID == PlayerSystem.PlayerID)
            {
                List<VoResInfo> lstRes = new List<VoResInfo>();
                // Zero amounts are skipped. If both cup and gold are 0, the array is empty rather
                // than null. The unsigned-looking values are cast to int.
                if (item.nCup != 0)
                {
                    VoResInfo res = new VoResInfo
                    {
                        moneyType = EnumMoney.cup,
                        num = (int)item.nCup,
                    };
                    lstRes.Add(res);
                }
                if (item.nGold != 0)
                {
                    VoResInfo res = new VoResInfo
                    {
                        moneyType = EnumMoney.coin,
                        num = (int)item.nGold,
                    };
                    lstRes.Add(res);
                }
                m_resList = lstRes.ToArray();
                break;
            }
        }

        AudioManager.PlayUISound("gameRank", true);

        // If the PanelMandate panel is still open when results arrive, it is closed and
        // WorldManager's mandate call count is cleared, the same as its own close click does.
        if (UIManager.IsOpen<PanelMandate>())
        {
            UIManager.GetPanel<PanelMandate>().HidePanel();
            WorldManager.ClearMandateCallTimes();
        }
    }

    public override void OnHide()
    {
        // m_resList may be null (no params, or the local player was absent) or empty (no non-zero
        // rewards).
        UIManager.ExitBttle(m_resList);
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


    public class ItemBattleSettle : ItemRender
    {
        Image m_imgRank;
        Text m_txtPlayerName;
        Text m_txtCup;
        Text m_txtCupAdd;
        Image m_imgBox;
        Text m_txtCoin;
        Image m_imgSex;
        Text m_txtLevel;
        Image m_imgRoleIcon;
        Image m_imgBg;
        Text m_txtChip;

        /// <summary>
        /// The text colour for other players' rows, RGB 207/221/255 out of 255.
        /// </summary>
        Color temp = new Color(207f / 255f, 221f / 255f, 1f);

        public override void Awake()
        {
            Transform transform = this.transform;
            m_imgBox = transform.Find("ImgBox").GetComponent<Image>();
            m_imgRank = transform.Find("ImgRank").GetComponent<Image>();
            m_imgRoleIcon = transform.Find("RoleIcon/ImgRoleIcon").GetComponent<Image>();
            m_imgSex = transform.Find("ImgSex").GetComponent<Image>();
            m_txtCoin = transform.Find("TxtCoin").GetComponent<Text>();
            m_txtCup = transform.Find("TxtCup").GetComponent<Text>();
            m_txtChip = transform.Find("TxtChip").GetComponent<Text>();
            m_txtCupAdd = transform.Find("TxtCupAdd").GetComponent<Text>();
            m_txtLevel = transform.Find("TxtLevel").GetComponent<Text>();
            m_txtPlayerName = transform.Find("TxtPlayer").GetComponent<Text>();
            m_imgBg = transform.Find("BG").GetComponent<Image>();
        }
        protected override void OnSetData(object data)
        {
            CGameAccountInf cGameAccount = data as CGameAccountInf;
            if (cGameAccount == null)
            {
                return;
            }
            // If the world has no record for this player ID, the row is left unchanged and nothing
            // is drawn for it.
            CPlayerInf cPlayerInf = WorldManager.singleton.GetPlayerInfoWithPlayID(cGameAccount.nPlayerID);
            if (cPlayerInf == null)
            {
                return;
            }
            // Ranks up to 3 use "rank_ON" plus the rank, so rank 2 loads "rank_ON2". Higher ranks
            // use "NO_rank" plus the rank, so rank 5 loads "NO_rank5".
            if (cGameAccount.nRand <= 3)
            {
                m_imgRank.SetSprite(ResourceManager.LoadSprite("Common", "rank_ON" + cGameAccount.nRand));
            }
            else
            {
                m_imgRank.SetSprite(ResourceManager.LoadSprite("Common", "NO_rank" + cGameAccount.nRand));
            }
            m_imgRank.SetNativeSize();
            m_txtCoin.text = "+" + cGameAccount.nGold;
            m_txtPlayerName.text = MyUtil.FomatStringColor(MyUtil.CutString(cGameAccount.nName, 10, true), "'#FF0000'");
            m_txtLevel.text = "LV." + cGameAccount.nLevel;
            // Totals for cups and chips come from the world's player record, while the "+" gains
            // above come from the match result entry.
            m_txtCup.text = cPlayerInf.nCup.ToString();
            m_txtCupAdd.text = "+" + cGameAccount.nCup;
            m_txtChip.text = cPlayerInf.nCurChips.ToString();
            m_imgSex.SetSprite(ResourceManager.LoadSexIcon(cPlayerInf.nSex, cPlayerInf.nGirlPrivil));
            m_imgSex.SetNativeSize();
            m_imgRoleIcon.SetSprite(ResourceManager.LoadRoleIcon(cPlayerInf.nIcon, cPlayerInf.nSex));
            m_imgRoleIcon.SetNativeSize();

            if (cPlayerInf.nPlayerID == PlayerSystem.PlayerID)
            {
                // The sprite name check avoids reloading the background. The white text and the
                // 860x86 size are applied only when switching to List_r_bg1.
                if (m_imgBg.sprite.name != "List_r_bg1")
                {
                    m_imgBg.SetSprite(ResourceManager.LoadSprite("Common", "List_r_bg1"));
                    m_txtPlayerName.color = new Color(1f, 1f, 1f);
                    m_txtCup.color = new Color(1f, 1f, 1f);
                    m_txtChip.color = new Color(1f, 1f, 1f);
                    m_imgBg.rectTransform.sizeDelta = new Vector2(860, 86);
                }
            }
            else
            {
                // For other players the colours are set on every call, but the background is
                // swapped, at 840x74, only if it is not already List_r_bg.
                m_txtPlayerName.color = temp;
                m_txtCup.color = temp;
                m_txtChip.color = temp;
                if (m_imgBg.sprite.name != "List_r_bg")
                {
                    m_imgBg.SetSprite(ResourceManager.LoadSprite("Common", "List_r_bg"));
                    m_imgBg.rectTransform.sizeDelta = new Vector2(840, 74);
                }
            }
        }
    }
}
