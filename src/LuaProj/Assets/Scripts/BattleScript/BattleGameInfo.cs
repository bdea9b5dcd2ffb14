/*
 * Drives the battle screen's room overlay: the room/round banner, the called-dice panel, the
 * "total" panel shown at reveal, the pot with its stacked chip icons, the team point bar and the
 * one-call stamp. Awake caches every child by path and hides the templates, and resetInfo then
 * returns every panel to its empty state. Game code calls the show* methods as the round moves on,
 * and several of them depend on each other's state: showDicePoint stays hidden while the total
 * panel is active and resets the pot on its first call, and showTotalDicePoint stops the
 * average-count blink. The flags set by showPotInfo and showDicePoint are read each frame by
 * Update, which blinks the hot-pot tip and the call tip.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 房间相关信息显示
/// </summary>
public class BattleGameInfo : MonoBehaviour
{
    //台面影响点数信息
    private Image m_imgDiceIcon;
    private Text m_txtNum;

    private Text m_txtRoomRound;
    private Text m_txtRoomAntes;
    private Text m_txtRoomInfo;
    private GameObject m_goRoomInfo;

    private Text m_txtTips;
    private GameObject m_callPointInfo;
    private GameObject m_totalPointInfo;

    //总共
    private Text m_totalDiceNum;
    private Image m_totalDicePoint;


    private GameObject m_potInfo;
    private Text m_txtPot;
    private GameObject m_potChipContent;
    private GameObject m_itemPotChip;
    //动画 icon的开始下落位置
    public Vector3 pos_potChipIcon;
    private GameObject m_potEffectGo;
    private UIEffect m_potEffect;
    private Text m_txtPotAntes;

    private GameObject m_itemNum;
    private DataGrid m_gridNumPot;
    private GameObject m_goNumPot;
    private DataGrid m_gridNumAntes;
    private GameObject m_goNumAntes;

    private GameObject m_potHotTip;
    /// <summary>
    /// Set by showPotInfo and read by Update, which blinks the hot tip while this is true.
    /// </summary>
    private bool m_isPotHot;//奖池热了显示

    //组队场statrt
    private GameObject m_teamPointInfo;
    private GameObject m_itemTeamPoint;
    private DataGrid m_gridTeamPoint;
    //组队场end

    private float m_avgNum; //平均个数
    /// <summary>
    /// True while the call tip should blink in Update; showTotalDicePoint and hiding the call panel
    /// clear it.
    /// </summary>
    private bool m_isTipAvgNum;

    private Image m_imgTipsOneCall;

    private Image m_imgTeamScore;

    /// <summary>
    /// Every lookup is by child path, so renaming a child in the prefab makes Find return null and
    /// the following GetComponent or gameObject access throws. The templates (chip, number item,
    /// team point item) are hidden so that clones can be made from them and so that child-counting
    /// methods skip them.
    /// </summary>
    public void Awake()
    {
        Transform trans = transform;
        m_callPointInfo = trans.Find("CallPointInfo").gameObject;
        m_imgDiceIcon = m_callPointInfo.transform.Find("DiceIcon").GetComponent<Image>();
        m_txtNum = m_callPointInfo.transform.Find("TxtNum").GetComponent<Text>();

        m_goRoomInfo = trans.Find("RoomInfo/Content").gameObject;
        m_txtRoomInfo = trans.Find("RoomInfo/Content/Text").GetComponent<Text>();
        m_imgTeamScore = trans.Find("RoomInfo/Content/Icon").GetComponent<Image>();
        m_imgTeamScore.gameObject.TrySetActive(false);
        m_txtTips = m_callPointInfo.transform.Find("TxtTips").GetComponent<Text>();

        m_totalPointInfo = trans.Find("TotalPointInfo").gameObject;
        m_totalDiceNum = m_totalPointInfo.transform.Find("TxtNum").GetComponent<Text>();
        m_totalDicePoint = m_totalPointInfo.transform.Find("DiceIcon").GetComponent<Image>();

        m_potInfo = trans.Find("PotInfo").gameObject;
        m_txtPot = m_potInfo.transform.Find("TxtPot").GetComponent<Text>();
        m_potChipContent = m_potInfo.transform.Find("ChipContent").gameObject;
        m_itemPotChip = m_potInfo.transform.Find("ChipContent/ItemChip").gameObject;
        m_itemPotChip.TrySetActive(false);
        // Read before any clone exists, so it is the template's own spot under ChipContent.
        pos_potChipIcon = m_itemPotChip.transform.position;
        Image imgIcon = m_itemPotChip.GetComponent<Image>();
        // Stage mode shows a different chip sprite than every other mode; SetNativeSize makes
        // clones inherit the sprite's pixel size.
        if (WorldManager.CheckGameMode(EnumGameMode.stage))
        {
            imgIcon.SetSprite(ResourceManager.LoadSprite("Common", "chip_stage"));
        }
        else
        {
            imgIcon.SetSprite(ResourceManager.LoadSprite("Common", "chip_gold"));
        }
        imgIcon.SetNativeSize();
        m_potEffectGo = m_potInfo.transform.Find("Effect").gameObject;
        m_txtPotAntes = m_potInfo.transform.Find("TxtAntes").GetComponent<Text>();
        m_txtPotAntes.gameObject.TrySetActive(false);
        m_txtPot.gameObject.TrySetActive(false);

        m_itemNum = trans.Find("PotInfo/NumGridPot/Item").gameObject;
        m_itemNum.TrySetActive(false);
        m_goNumPot = trans.Find("PotInfo/NumGridPot").gameObject;
        m_gridNumPot = GameObjectHelper.GetComponent<DataGrid>(m_goNumPot);
        m_goNumAntes = trans.Find("PotInfo/NumGridAntes").gameObject;
        m_gridNumAntes = GameObjectHelper.GetComponent<DataGrid>(m_goNumAntes);

		// Both number grids clone the same hidden item, and each clone is drawn by ItemNumRed.
		m_gridNumPot.SetItemRender(m_itemNum, typeof(ItemNumRed));
		m_gridNumAntes.SetItemRender(m_itemNum, typeof(ItemNumRed));

		m_potHotTip = trans.Find("PotInfo/PotHotTip").gameObject;
        m_potHotTip.TrySetActive(false);

        // __________________________start 组队信息___________________________________
        m_teamPointInfo = trans.Find("TeamPointInfo").gameObject;
        m_gridTeamPoint = GameObjectHelper.GetComponent<DataGrid>(trans.Find("TeamPointInfo/List").gameObject);
        m_itemTeamPoint = trans.Find("TeamPointInfo/List/Item").gameObject;
        m_itemTeamPoint.TrySetActive(false);
        m_gridTeamPoint.SetItemRender(m_itemTeamPoint, typeof(ItemTeamPoint));

        m_teamPointInfo.TrySetActive(false);

        m_imgTipsOneCall = trans.Find("CallPointInfo/ImgOne").GetComponent<Image>();
        m_imgTipsOneCall.gameObject.TrySetActive(false);
        // ________________________end 组队相关信息_________________________________
    }

    /// <summary>
    /// The first four calls run with default arguments, which hide the pot, total, call and team
    /// panels and clear the blink flags. The banner then stays at y=0 in team and stage modes; in
    /// the other modes it eases from y=30 down to 0 over 0.2s and slides back up after 2s. The
    /// Unity null check inside the timer skips the tween if the object was destroyed in the
    /// meantime.
    /// </summary>
    public void resetInfo()
    {
        showPotInfo();
        showTotalDicePoint();
        showDicePoint();
        showTeamPointInfo();

        showRoomInfo(WorldManager.singleton.RoomCurRound, WorldManager.ROOM_MAX_ROUND, WorldManager.ROOM_ANTES);
        m_goRoomInfo.TrySetActive(true);

        if (WorldManager.CheckGameMode(EnumGameMode.team)|| WorldManager.CheckGameMode(EnumGameMode.stage))
        {
            m_goRoomInfo.GetRectTransform().anchoredPosition = new Vector2(0, 0);
        }
        else
        {
            m_goRoomInfo.GetRectTransform().anchoredPosition = new Vector2(0, 30);
            TweenPosition pos = TweenPosition.Begin(m_goRoomInfo, 0.2f, new Vector3(0, 0, 0));
            pos.method = UITweener.Method.EaseOut;
            TimerManager.SetTimeOut(2, () =>
            {
                if (m_goRoomInfo != null)
                {
                    TweenPosition newPos = TweenPosition.Begin(m_goRoomInfo, 0.2f, new Vector3(0, 30, 0));
                    newPos.method = UITweener.Method.EaseOut;
                }
            });
        }
        // Runs after showTeamPointInfo has hidden the team bar, so it only moves the bar to its
        // centred spot; the scale-up and sound need the bar active.
        setTeamPointInfoPos(true);
        showTipsOnePoint();
    }

    /// <summary>
    /// With isEffect false the stamp is simply hidden, and that is what resetInfo uses. Otherwise,
    /// after 0.5s, isShow true shows the called sprite shrinking from scale 2 to 1 with a bounce.
    /// isShow false shows the broken sprite growing from 1 to 2 and hides it after a further 0.6s,
    /// which matches the tween length. The null checks cover the object being destroyed before a
    /// timer fires.
    /// </summary>
    public void showTipsOnePoint(bool isShow = false, bool isEffect = false)
    {
        if (isEffect)
        {
            if (isShow)
            {
                float time = 0.5f;
                TimerManager.SetTimeOut(time, () =>
                {
                    if (m_imgTipsOneCall == null)
                    {
                        return;
                    }
                    m_imgTipsOneCall.gameObject.TrySetActive(true);
                    m_imgTipsOneCall.SetSprite(ResourceManager.LoadSprite("Battle", "OneCalled"));
                    m_imgTipsOneCall.gameObject.transform.localScale = Vector3.one * 2;
                    TweenScale sca = TweenScale.Begin(m_imgTipsOneCall.gameObject, 0.6f, Vector3.one);
                    sca.method = UITweener.Method.BounceIn;
					AudioManager.PlayUISound("zhai");
				});
            }
            else
            {
                float time = 0.5f;
                TimerManager.SetTimeOut(time, () =>
                {
                    if (m_imgTipsOneCall == null)
                    {
                        return;
                    }
                    m_imgTipsOneCall.gameObject.TrySetActive(true);
                    m_imgTipsOneCall.gameObject.transform.localScale =Vector3.one;
                    m_imgTipsOneCall.SetSprite(ResourceManager.LoadSprite("Battle", "OneCalled_break"));
                    TweenScale sca = TweenScale.Begin(m_imgTipsOneCall.gameObject, 0.6f, Vector3.one*2);
                    sca.method = UITweener.Method.EaseOut;
					AudioManager.PlayUISound("pozhai");

					TimerManager.SetTimeOut(0.6f, () =>
					{
						if (m_imgTipsOneCall == null)
						{
							return;
						}
						m_imgTipsOneCall.gameObject.TrySetActive(false);
					});
				});
            }
        }
        else
        {
            m_imgTipsOneCall.gameObject.TrySetActive(false);
        }
    }

    /// <summary>
    /// Centring checks the 1.2 scale first, so a bar that is already enlarged is neither moved nor
    /// re-tweened. Unity's Vector3 == compares approximately, which lets a finished tween to 1.2
    /// count as equal. The pop (scale 2 tweening to 1.2, plus sound) runs only when the bar is
    /// active and at exactly scale 1. Leaving the centre always resets the scale to 1. A visible
    /// bar sitting at the centre point slides to (285,75), while any other bar jumps there
    /// directly.
    /// </summary>
    public void setTeamPointInfoPos(bool isCenter = false)
    {
        if (isCenter)
        {
            //判断当前是否已经是放大状态
            if (m_teamPointInfo.transform.localScale == Vector3.one * 1.2f)
            {
                return;
            }
            m_teamPointInfo.GetRectTransform().anchoredPosition = new Vector2(0, 75);
            if (m_teamPointInfo.activeSelf)
            {
                if (m_teamPointInfo.transform.localScale == Vector3.one)
                {
                    //放大
                    m_teamPointInfo.transform.localScale = Vector3.one * 2;
                    TweenScale scale = TweenScale.Begin(m_teamPointInfo, 0.3f, Vector3.one * 1.2f);
                    scale.method = UITweener.Method.EaseOut;
                    AudioManager.PlayUISound("getReward");
                }
            }
        }
        else
        {
            m_teamPointInfo.transform.localScale = Vector3.one;
            if (m_teamPointInfo.activeSelf && m_teamPointInfo.GetRectTransform().anchoredPosition == new Vector2(0, 75))
            {
                TweenPosition pos = TweenPosition.Begin(m_teamPointInfo, 0.2f, new Vector3(285, 75, 0));
                pos.method = UITweener.Method.EaseOut;
            }
            else
            {
                m_teamPointInfo.GetRectTransform().anchoredPosition = new Vector2(285, 75);
            }
        }
    }

    //显示队点
    public void showTeamPointInfo(bool isShow = false, bool isForce = false)
    {
        // The bar is shown only in team or stage mode, with team perspective on and the main
        // player active; in every other case it is hidden whatever the arguments say.
        if ((!WorldManager.CheckGameMode(EnumGameMode.team)&& !WorldManager.CheckGameMode(EnumGameMode.stage)) || (!WorldManager.isTeamPerspective || !MainPlayer.singleton.isActive))
        {
            m_teamPointInfo.TrySetActive(false);
            return;
        }
        if (isShow)
        {
            // The grid is rebuilt only when the bar turns visible or isForce is set, so repeated
            // show calls keep the old counts.
            if (m_teamPointInfo.activeSelf != isShow || isForce)
            {
                // The count includes the player, so with two teammates it is 3; ItemTeamPoint
                // reads it to pick its "big count" threshold.
                WorldManager.RoomTeammateNum = WorldManager.getTeammateNum() + 1;
                m_teamPointInfo.TrySetActive(true);
                List<int> list = WorldManager.singleton.getTeamPointNumList();
                List<VoBattlePoint> gridList = new List<VoBattlePoint>();
                // One entry per die face 1 to 6, so the list from getTeamPointNumList must hold at
                // least six counts.
                for (int i = 0; i < 6; i++)
                {
                    VoBattlePoint vo = new VoBattlePoint();
                    vo.point = i + 1;
                    vo.pointNum = list[i];
                    gridList.Add(vo);
                }
                m_gridTeamPoint.Data = gridList.ToArray();
                // Only when nobody has called yet (RoomCurCalledPlayer == 0) is the bar enlarged
                // in the centre.
                if (WorldManager.singleton.RoomCurCalledPlayer == 0)
                {
                    //第一个叫点放大
                    setTeamPointInfoPos(true);
                }
            }
        }
        else
        {
            m_teamPointInfo.TrySetActive(false);
            // Six null entries make each ItemTeamPoint hide itself in OnSetData.
            m_gridTeamPoint.Data = new object[6];
        }
    }

    /// <summary>
    /// 房间信息显示（轮次，底注）
    /// </summary>
    /// <param name="round">第几轮</param>
    /// <param name="maxRound">最大多少轮</param>
    /// <param name="antes">底注</param>
    public void showRoomInfo(int round, int maxRound, int antes)
    {
        // round, maxRound and antes are used only by the single-mode text (free mode reads the
        // game config instead). Team and stage build their own text, and any other mode leaves the
        // label as it was.
        switch (WorldManager.GameMode)
        {
            case EnumGameMode.free:
                m_txtRoomInfo.text = "个人模式 " + WorldManager.CfgGame.name + "(底注" + WorldManager.CfgGame.ante + ")";
                m_imgTeamScore.gameObject.TrySetActive(false);
                break;
            case EnumGameMode.single:
                m_txtRoomInfo.text = string.Format("锦标赛模式 当前局数 {0}/{1}", round, maxRound);
                m_imgTeamScore.gameObject.TrySetActive(false);
                break;
            case EnumGameMode.team:
                showTeamRoomInfo();
                break;
            case EnumGameMode.stage:
                showStageRoomInfo();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The free allowance is the system setting plus the VIP line's stage bonus (0 if the VIP level
    /// has no line). For example, a base of 3 and a bonus of 2 give a total of 5; freeTimes 5 then
    /// selects the "fee required" text, and freeTimes 2 shows 2/5.
    /// </summary>
    private void showStageRoomInfo()
    {
        int freeTimes = PlayerSystem.playerData.nTotalFreeStage; //已经打的单挑
        int total = Configtb_system_param.StageFreeTimes;
        Configtb_vipLine vipLine = ConfigManager.GetConfig<Configtb_vip>().GetLine(PlayerSystem.playerData.nVip);
        total += vipLine == null ? 0 : vipLine.countStage;  //会员特权 

        if (freeTimes >= total)
        {
            m_txtRoomInfo.text = string.Format("今日已满<color='#FFFFFF'>{0}</color>局需支付服务费", total);
        }
        else
        {
            m_txtRoomInfo.text = string.Format("每天前<color='#FFFFFF'>{0}/{1}</color>局免服务费", freeTimes, total);
        }
    }

    //显示组队积分
    private void showTeamRoomInfo()
    { 
        // The allowance is built like stage mode, from the system limit plus the VIP credit bonus.
        // Once todayRound passes it, the counter shows total/total so it never reads above its
        // limit; for example, 12 rounds against a limit of 10 shows 10/10.
        int todayRound = WorldManager.singleton.gameData.nTodayTeamRound;
        int total = Configtb_system_param.TeamRoundLimitGetPoint;
        Configtb_vipLine vipLine = ConfigManager.GetConfig<Configtb_vip>().GetLine(PlayerSystem.playerData.nVip);
        total += vipLine == null ? 0 : vipLine.countCredit;  //会员特权

        if (todayRound > total)
        {
            m_txtRoomInfo.text = string.Format("<color='#FFFFFF'> {2}</color>  前<color='#FFFFFF'>{0}/{1}</color>局可获积分",total,total, PlayerSystem.playerData.nTeamMarks);
        }
        else
        {
            m_txtRoomInfo.text = string.Format("<color='#FFFFFF'> {2}</color>  前<color='#FFFFFF'>{0}/{1}</color>局可获积分",todayRound, total, PlayerSystem.playerData.nTeamMarks);
        }
        m_imgTeamScore.gameObject.TrySetActive(true);
        // The icon is placed half the text's preferred width plus 10 to the left of the text's
        // anchor x, with its own y kept. For example, text at x=0 with a preferred width of 200
        // puts the icon at x=-110.
        m_imgTeamScore.rectTransform.anchoredPosition = new Vector2(m_txtRoomInfo.rectTransform.anchoredPosition.x - m_txtRoomInfo.preferredWidth / 2-10, m_imgTeamScore.rectTransform.anchoredPosition.y);
    }

    //播放积分加减效果
    public void showGetTeamScoreEffect(int winPoint = 5)
    {
        // The fly effect starts at the score icon's world position; the label is then rebuilt so
        // it shows the player's current team marks.
        UIManager.ShowResFlyPanel(EnumMoney.teamScore, m_imgTeamScore.transform.position, Vector3.zero, EnumAmountType.precise,  winPoint);
        showTeamRoomInfo();
    }

    /// <summary>
    /// 显示叫点信息
    /// </summary>
    /// <param name="num">个数</param>
    /// <param name="point">点数</param>
    /// <param name="selfHas">自己占有的个数</param>
    /// <param name="playerNum">当前房间玩家个数</param>
    public void showDicePoint(int num = 0, int point = 0, int selfHas = 0, int playerNum = 0)
    {
        // num 0 is the default and the reset case: the call panel hides and the tip blink stops.
        if (num == 0)
        {
            m_callPointInfo.TrySetActive(false);
            m_isTipAvgNum = false; 
            return;
        }
        // While the reveal total is on screen, calls are not shown.
        if (m_totalPointInfo.activeSelf)
        {
            m_callPointInfo.TrySetActive(false);
            m_isTipAvgNum = false;
            return;
        }

        // On the first call of a round the panel is still hidden, so the pot is reset to zero,
        // which shows the base ante and hides every chip icon.
        if (!m_callPointInfo.activeSelf)
        {
            //叫点第一次
            showPotInfo(0);
        }
        m_callPointInfo.TrySetActive(true);

        m_txtNum.text = "" + num;
        m_imgDiceIcon.SetSprite(ResourceManager.LoadSmallPointIcon(point));
        m_txtTips.text = WorldManager.singleton.getCallPointTips(out m_avgNum, num, point); //平均个数大于2.5显示提示信息

        // A high average leaves the tip's visibility to Update's blink cycle, so the method
        // returns without forcing the tip on.
        if(m_avgNum > 2.5f)
        {
            m_isTipAvgNum = true;
            return;
        }
        m_isTipAvgNum = false;
        m_txtTips.gameObject.TrySetActive(true);
    }

    /// <summary>
    /// 显示总共信息
    /// </summary>
    /// <param name="num">总共个数</param>
    /// <param name="point">总共点数</param>
    public void showTotalDicePoint(int num = -1, int point = 0, uint sex = 1, int type = 0)
    {
        // -1 is the hide value, so 0 is still a valid total and is displayed.
        if (num == -1)
        {
            m_totalPointInfo.TrySetActive(false);
            return;
        }

        m_isTipAvgNum = false;
        m_txtTips.gameObject.TrySetActive(true);
        m_totalPointInfo.TrySetActive(true);
        // The check runs before the label is updated. A new non-zero total plays the call voice
        // for that count, while a zero total or a repeat of the same total plays the open-dice
        // sound.
        if (num != 0 && m_totalDiceNum.text != "总共" + num)
        {
            AudioManager.PlayCallPointSound((uint)num, 0, sex, type);
        }
        else
        {
            AudioManager.PlayUISound("openDice");
        }
        m_totalDiceNum.text = "总共" + num;
        m_totalDicePoint.SetSprite(ResourceManager.LoadSprite("Icon", "point_s_" + point));
    }

    /// <summary>
    /// Reads the jackpot from WorldManager and adds one chip at pos, since a non-zero pos makes
    /// showPotInfo append instead of rebuilding.
    /// </summary>
    public void showPotInfoAfterPayPotChip(Vector3 pos)
    {
        showPotInfo((int)WorldManager.singleton.JackPot, pos);
    }

    /// <summary>
    /// 筹码落入奖池播放动画后，加一个筹码显示
    /// </summary>
    public void showPotInfoAddChipIcon(Vector3 pos, bool addMore = false)
    {
        // The index is one more than the active chips, so the new chip gets the next free ItemChip
        // name unless the cap in showPotChipIcon redirects it.
        showPotChipIcon(getPotChipVisibleNum() + 1, pos, addMore);
    }

    /// <summary>
    /// Wrap counter for chips added past the cap; the hide path resets it to 6.
    /// </summary>
    private int maxCount;
    /// <summary>
    /// Chips are children named ItemChip1, ItemChip2 and so on, created from the template on first
    /// use and then reused by name. index -1 hides every child. A given pos places one chip there,
    /// while Vector3.zero lays out chips 1..index around pos_potChipIcon.
    /// </summary>
    private void showPotChipIcon(int index = -1, Vector3 pos = default(Vector3), bool addMore = false)
    {
        if (index == -1)
        {
            //隐藏奖池的图标
            int nCount = m_potChipContent.transform.childCount;
            for (int i = 0; i < nCount; i++)
            {
                m_potChipContent.transform.GetChild(i).gameObject.TrySetActive(false);
            }
            maxCount = 6;
        }
        else 
        {
            // The cap is 40 when addMore is set and 30 otherwise.
            int max = addMore ? 40 : 30;

            // Over the cap, a batch layout is clamped to the cap. A single add instead reuses
            // existing chips by stepping maxCount, which wraps to 20 once it passes the cap. For
            // example, with a cap of 30 and maxCount at 30, the next add lands on ItemChip20
            // instead of creating ItemChip31.
            if (index > max)//超出指定个数
            {
                if (pos == Vector3.zero)//如果没有指定位置
                {
                    index = max;
                }
                else
                {
                    maxCount++;
                    if (maxCount > max)
                    {
                        maxCount = 20;
                    }
                    index = maxCount;
                }
            }

            Transform trans = m_potChipContent.transform.Find("ItemChip" + index);
            if (trans == null)
            {
                GameObject item = UIHelper.Instantiate(m_itemPotChip);
                item.name = "ItemChip" + index;
                item.transform.SetParent(m_potChipContent.transform);
                item.transform.localScale = Vector3.one;
                trans = item.transform;
            }
            trans.gameObject.TrySetActive(true);
            trans.position = pos;
            // Chips in the first half (index / 2) land left of the base point, with x offset
            // between -4 and -2.5, and the rest land right, with x between 2.5 and 4. y falls
            // between -1 and 0. For example, index 5 gives half=2, so chips 1-2 go left and 3-5 go
            // right.
            if (pos == Vector3.zero)
            {
                //批量添加
                for (int i = 1; i <= index; i++)
                {
                    trans = m_potChipContent.transform.Find("ItemChip" + i);
                    if (trans == null)
                    {
                        GameObject item = UIHelper.Instantiate(m_itemPotChip);
                        item.name = "ItemChip" + i;
                        item.transform.SetParent(m_potChipContent.transform);
                        item.transform.localScale = Vector3.one;
                        trans = item.transform;
                    }
                    trans.gameObject.TrySetActive(true);

                    Vector3 offset;
                    int half = index / 2;
                    if (i <= half)
                    {
                        offset = new Vector3(-2.5f + UnityEngine.Random.Range(-1.5f, 0f), UnityEngine.Random.Range(-1.0f, 0f), 0);
                    }
                    else
                    {
                        offset = new Vector3(2.5f + UnityEngine.Random.Range(0f, 1.5f), UnityEngine.Random.Range(-1.0f, 0f), 0);
                    }
                    trans.position = pos_potChipIcon + offset;
                }
            }
        }
    }

    /// <summary>
    /// 显示奖池信息
    /// </summary>
    /// <param name="potNum">奖池中筹码数</param>
    public void showPotInfo(int potNum = -1, Vector3 pos = default(Vector3))
    {
        // The pot turns hot when it reaches ROOM_POT_HOT_NUM. In free mode it can also turn hot
        // when the pot is non-zero and the room holds more than twice as many dice as players
        // still in. The sound, tip and battle music start only on the change into the hot state,
        // and clickTime is zeroed so the blink starts in its visible phase.
        if (potNum >= WorldManager.ROOM_POT_HOT_NUM || (potNum != -1 && potNum != 0 && WorldManager.CheckGameMode(EnumGameMode.free) && !m_isPotHot && WorldManager.singleton.RoomCurDiceNum > WorldManager.singleton.countPlayerNumExceptOut() * 2))
        {
            if(!m_isPotHot)
            {
                clickTime = 0f;//重置计数器
                AudioManager.PlayUISound("potHot");
                showPotHotTip(true);
                AudioManager.PlayBgMusic("fight_up");
            }
            m_isPotHot = true;
        }
        else
        {
            m_isPotHot = false;
            showPotHotTip(false);
        }

        // -1 hides the whole pot block and its flash effect; the hot check above has already
        // cleared the hot state for it.
        if (potNum == -1)
        {
            m_potInfo.TrySetActive(false);
            m_potEffectGo.TrySetActive(false);
            return;
        }
        m_potInfo.TrySetActive(true);

        // The number is split into single characters, one grid item per digit.
        m_gridNumPot.Data = MyUtil.SplitStringToObjectArray("" + potNum);
        // A zero pot shows the room's base ante and hides every chip icon.
        if (potNum == 0)
        {
            m_gridNumAntes.Data = MyUtil.SplitStringToObjectArray("" + WorldManager.ROOM_ANTES);
            showPotChipIcon();
        }
        else
        {
            // Both numbers pop from scale 1.5 back to 1 over 0.4s.
            m_goNumPot.transform.localScale = new Vector3(1.5f,1.5f,1.5f);
            TweenScale sca = TweenScale.Begin(m_goNumPot, 0.4f, Vector3.one);
            sca.method = UITweener.Method.EaseOut;

            m_goNumAntes.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            TweenScale sca2 = TweenScale.Begin(m_goNumAntes, 0.4f, Vector3.one);
            sca2.method = UITweener.Method.EaseOut;

            m_gridNumAntes.Data = MyUtil.SplitStringToObjectArray("" + WorldManager.singleton.RoomCurAntes);

            if (pos == Vector3.zero)
            {
                // Without a drop position, chips are rebuilt at one per 100 in the pot, so 650
                // gives 6 chips.
                showPotChipIcon(potNum / 100);
            }
            else
            {
                showPotChipIcon(getPotChipVisibleNum() + 1, pos);
            }
        }
    }

    private void showPotHotTip(bool isShow = false)
    {
        m_potHotTip.TrySetActive(isShow);
    }

    /// <summary>
    /// The flash sits at y=80 when centred and at y=126 otherwise. It is created once and replayed
    /// on later calls, and OnDestroy releases it.
    /// </summary>
    public void showPotEffect(bool isCenter = false)
    {
        if (isCenter)
        {
            m_potEffectGo.GetRectTransform().anchoredPosition = new Vector2(0, 80);
        }
        else
        {
            m_potEffectGo.GetRectTransform().anchoredPosition = new Vector2(0, 126);
        }
        m_potEffectGo.TrySetActive(true);
        if (m_potEffect == null)
        {
            m_potEffect = UIEffect.ShowEffect(m_potEffectGo.transform, "UI_shanguang");
        }
        else
        {
            m_potEffect.Play();
        }
    }
    /// <summary>
    /// 获得当前激活的筹码图标个数
    /// </summary>
    public int getPotChipVisibleNum()
    {
        int count = 0;
        int nCount = m_potChipContent.transform.childCount;
        for (int i = 0; i < nCount; i++)
        {
            Transform trans = m_potChipContent.transform.GetChild(i);
            if (trans.gameObject.activeSelf)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// 获得当前激活的筹码图标位置（只检查前16个）
    /// </summary>
    public List<Vector3> getPotChipPosList()
    {
        List<Vector3> list = new List<Vector3>();
        int nCount = m_potChipContent.transform.childCount;
        if(nCount>16)
        {
            nCount = 16;
        }
        for (int i = 0; i < nCount; i++)
        {
            Transform trans = m_potChipContent.transform.GetChild(i);
            if (trans.gameObject.activeSelf)
            {
                list.Add(trans.position);
            }
        }
        return list;
    }

    /// <summary>
    /// Only the lazily created flash needs an explicit release.
    /// </summary>
    public void OnDestroy()
    {
        if (m_potEffect != null)
        {
            m_potEffect.Destroy();
        }
    }

    /// <summary>
    /// Phase timer for the blink; reset when the pot turns hot and whenever it passes 1 second.
    /// </summary>
    private float clickTime;
    /// <summary>
    /// While either flag is set, each second runs as 0 to 0.7s shown and 0.7 to 1s hidden. After
    /// that, the next frame restarts the cycle and, for the call tip only, plays the alert sound.
    /// The timer advances only while a flag is set, so it pauses otherwise.
    /// </summary>
    public void Update()
    {
        if (!gameObject.activeSelf)
        {
            return;
        }

        if (m_isPotHot || m_isTipAvgNum)
        {
            if (clickTime > 1f)
            {
                clickTime = 0f;
                if (m_isTipAvgNum)
                {
                    AudioManager.PlayUISound("soundAlert");
                }
            }
            else if (clickTime < 0.7f)
            {
                if (m_isPotHot)
                {
                    showPotHotTip(true);
                }
                if (m_isTipAvgNum)
                {
                    m_txtTips.gameObject.TrySetActive(true);
                }
            }
            else 
            {
                if (m_isPotHot)
                {
                    showPotHotTip(false);
                }
                if (m_isTipAvgNum)
                {
                    m_txtTips.gameObject.TrySetActive(false);
                }
            }
            clickTime += Time.deltaTime;
        }
    }

    //组队经典场左下角点条
    public class ItemTeamPoint : ItemRender
    {
        Image m_imgIcon;
        Text m_txtNum;
        GameObject m_bg;
        public override void Awake()
        {
            Transform trans = transform;
            m_imgIcon = trans.Find("Point").GetComponent<Image>();
            m_txtNum = trans.Find("Text").GetComponent<Text>();
            m_bg = trans.Find("bg").gameObject;
        }

        protected override void OnSetData(object data)
        {
            // Null data, such as the six empty entries used when hiding the bar, hides the item.
            VoBattlePoint vo = data as VoBattlePoint;
            if (vo == null)
            {
                gameObject.TrySetActive(false);
                return;
            }
            gameObject.TrySetActive(true);

            m_imgIcon.SetSprite(ResourceManager.LoadSmallPointIcon(vo.point));
            m_txtNum.text = vo.pointNum + "个";//数字字样 前一手的个数

            bool isBig = false;
            int curPointNum = vo.pointNum;
            // Uses the size set by showTeamPointInfo, which includes the player. The thresholds
            // are 1 player at 6+, 2 at 7+, 3 at 10+ and 4 at 13+; any other size never highlights.
            // For example, a team of 3 with 10 fives marks the fives.
            int playerNum = WorldManager.RoomTeammateNum;
            switch (playerNum)
            {
                case 1:
                    if (curPointNum >= 6)
                    {
                        isBig = true;
                    }
                    break;
                case 2:
                    if (curPointNum >= 7)
                    {
                        isBig = true;
                    }
                    break;
                case 3:
                    if (curPointNum >= 10)
                    {
                        isBig = true;
                    }
                    break;
                case 4:
                    if (curPointNum >= 13)
                    {
                        isBig = true;
                    }
                    break;
                default:
                    break;
            }

            // A highlighted count gets yellow text, a stronger icon and the background, and plays
            // the sound each time the item is set. Other counts are dimmed to 40% alpha.
            if (isBig)
            {
                //大点数
                AudioManager.PlayUISound("teamPointNice");
                m_txtNum.color = new Color(1, 0.93f, 0.11f, 1f);
                m_imgIcon.color = new Color(1, 1, 1, 0.7f);
            }
            else
            {
                m_imgIcon.color = new Color(1, 1, 1, 0.4f);
                m_txtNum.color = new Color(1, 1, 1, 0.4f);
            }
            m_bg.TrySetActive(isBig);
        }
    }
}
