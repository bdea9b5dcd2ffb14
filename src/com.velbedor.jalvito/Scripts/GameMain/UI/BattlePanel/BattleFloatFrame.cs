/*
 * Drives the floating battle overlay: chip flights between seats and the pot, gain-number popups,
 * rank icons, call-point and open banners, and a timed tip bar with a per-second countdown. Init
 * looks up child objects by path and hides the templates. Each effect then clones a template on
 * first use, names it with an index and finds it again by that name later. showChipPayAction
 * queues chip flights, and Update releases them in waves every CLICK_SPACE seconds. The last chip
 * of the last wave calls payChipActionEnd, which either starts the pot's second stage or
 * dispatches the end event. Update must be ticked every frame by the owner, and most delayed
 * callbacks return early once UIManager.IsBattle() is false.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class BattleFloatFrame
{
    private GameObject m_go;
    private Transform m_tran;
    private GameObject m_callPoint;
    private Image m_callPointIcon;
    private Text m_callPointText;
    private GameObject m_payChipContent;
    private GameObject m_itemChip;
    private GameObject m_gainChipContent;
    private GameObject m_itemGain;
    private GameObject m_openTips;
    private Image m_openTipsIcon;
    private GameObject m_chatContent;
    private GameObject m_itemChatTips;
    private GameObject m_guessTipsContent;
    private GameObject m_itemGuess;
    private GameObject m_rankChangeContent;
    private GameObject m_itemRank;

    /// <summary>
    /// Seconds between chip waves in Update, and the stagger between rank icons in showRankChange.
    /// </summary>
    private const float CLICK_SPACE = 0.2f;

    /// <summary>
    /// Seat positions indexed by position id; getPosById reads this list, and ids outside it
    /// resolve to Vector3.zero.
    /// </summary>
    private List<Vector3> m_payPosList = new List<Vector3>(); //下注池下标 x 位置
    /// <summary>
    /// Chips flown by the current wave sequence; each wave sends one chip per entry.
    /// </summary>
    private List<PayChipPos> m_payChipPosList = new List<PayChipPos>();     //   筹码移动列表
    /// <summary>
    /// Second-stage flights (pot to seats), held back until the first stage of a payPot sequence
    /// ends.
    /// </summary>
    private List<PayChipPos> m_tempPayChipPosList = new List<PayChipPos>(); //   筹码移动列表 暂存

    /// <summary>
    /// Wave count saved for the second stage of a payPot sequence.
    /// </summary>
    private int m_tempRatio = 0;   //  筹码 倍数
    /// <summary>
    /// Gain popups saved for after the second stage, so they are not shown while chips are still
    /// going into the pot.
    /// </summary>
    private List<GainChipPos> m_tempGainList = new List<GainChipPos>();     //  筹码赢取列表

    private Vector3 m_potChipPos = Vector3.zero;        //  下注池的位置
    /// <summary>
    /// Waves still to release; Update counts it down to 0, and each wave uses a distinct block of
    /// pooled chip indices.
    /// </summary>
    private int m_ratio = 0;    //  筹码倍数
    private int m_potRatio = 0;     //  下注池筹码倍数
    private bool m_isLayerReward = false;       //  是否在展示豹子
    /// <summary>
    /// Type of the running sequence; payChipActionEnd branches on it, and showChipPayAction shifts
    /// it into m_lastPayChipEndType.
    /// </summary>
    private EnumPayChipEndType m_payChipEndType = EnumPayChipEndType.normal;
    private EnumPayChipEndType m_lastPayChipEndType = EnumPayChipEndType.normal;

    //  提示 和 快捷按钮 提示栏
    private GameObject m_tipsFrame;
    private Image m_imgTipsFrame;
    private Text m_txtTips;
    /// <summary>
    /// Id of the pending auto-hide timeout for the tip bar; -1 means none is scheduled.
    /// </summary>
    private int tipsFrame_timer = -1;
    /// <summary>
    /// Seconds left on the tip countdown; Update lowers it once per second while it is above 0, and
    /// -1 stops it.
    /// </summary>
    private int m_tipsTime = 0;
    /// <summary>
    /// Format string for the countdown; {0} is replaced with m_tipsTime on each tick.
    /// </summary>
    private string m_strTips = "";

    /// <summary>
    /// Time gathered toward the next chip wave; reset each time a wave fires.
    /// </summary>
    private float clickTime = 0f;   //  筹码动画时间
    /// <summary>
    /// Time gathered toward the next one-second countdown tick.
    /// </summary>
    private float secClick = 0f;

    public BattleFloatFrame(GameObject go)
    {
        m_go = go;
        m_tran = go.transform;

        // Runs the child lookups right away, so the overlay hierarchy must already exist under go.
        Init();
    }

    public void Init()
    {
        m_callPoint = m_tran.Find("CallPoint").gameObject;
        m_callPointIcon = m_callPoint.transform.Find("DiceIcon").GetComponent<Image>();
        m_callPointText = m_callPoint.transform.Find("TxtNum").GetComponent<Text>();

        m_openTips = m_tran.Find("OpenTips").gameObject;
        m_openTipsIcon = m_openTips.transform.Find("ImgTip").GetComponent<Image>();

        m_chatContent = m_tran.Find("ChatContent").gameObject;
        m_itemChatTips = m_tran.Find("ChatContent/ItemChatTips").gameObject;

        m_payChipContent = m_tran.Find("PayChipContent").gameObject;
        ExtendFuncHelper.TrySetActive(m_payChipContent, true);
        m_itemChip = m_payChipContent.transform.Find("ItemChip").gameObject;
        // The template stays hidden and is only cloned; clones are named ItemChip plus an index,
        // so Find never returns the template itself.
        ExtendFuncHelper.TrySetActive(m_itemChip, false);
        // The chip sprite is set on the template before any clone is made, so every pay chip
        // copies the mode's sprite.
        Image img = m_itemChip.GetComponent<Image>();
        // 消愿游戏是积分筹码
        if (WorldManager.CheckGameMode(EnumGameMode.stage))
        {
            ExtendFuncHelper.SetSprite(img, ResourceManager.LoadSprite("Common", "chip_stage"));
        }
        else
        {
            ExtendFuncHelper.SetSprite(img, ResourceManager.LoadSprite("Common", "chip_gold"));
        }
        // Resizes to the new sprite so that clones copy the right size.
        img.SetNativeSize();

        //  提示栏
        m_tipsFrame = m_tran.Find("TipsFrame").gameObject;
        m_imgTipsFrame = m_tipsFrame.transform.Find("ImgContent").GetComponent<Image>();
        m_txtTips = m_tipsFrame.transform.Find("Text").GetComponent<Text>();

        m_gainChipContent = m_tran.Find("GainChipContent").gameObject;
        ExtendFuncHelper.TrySetActive(m_gainChipContent, true);
        m_itemGain = m_gainChipContent.transform.Find("ItemGain").gameObject;
        ExtendFuncHelper.TrySetActive(m_itemGain, false);

        m_guessTipsContent = m_tran.Find("GuessTipsContent").gameObject;
        m_itemGuess = m_guessTipsContent.transform.Find("ItemGuess").gameObject;
        ExtendFuncHelper.TrySetActive(m_guessTipsContent, true);
        ExtendFuncHelper.TrySetActive(m_itemGuess, false);

        m_rankChangeContent = m_tran.Find("RankChangeContent").gameObject;
        m_itemRank = m_rankChangeContent.transform.Find("ItemRank").gameObject;
        ExtendFuncHelper.TrySetActive(m_rankChangeContent, true);
        ExtendFuncHelper.TrySetActive(m_itemRank, false);
        // Starts with the call point, the open banner and the tip bar all hidden.
        resetTips();
    }

    public void resetTips()
    {
        showPlayerCallPoint();
        showPlayerOpenTips();
        showTipsFrame();
    }

    /// <summary>
    /// num of 0 hides the marker. Otherwise the marker moves to pos, shows the icon for the given
    /// point and shows num as text; for example num 3, point 5 loads point_s_5 and shows "3".
    /// </summary>
    public void showPlayerCallPoint(int num = 0, int point = 0, Vector3 pos = new Vector3())
    {
        if (num == 0)
        {
            ExtendFuncHelper.TrySetActive(m_callPoint, false);
            return;
        }
        ExtendFuncHelper.TrySetActive(m_callPoint, true);
        m_callPoint.transform.position = pos;
        ExtendFuncHelper.SetSprite(m_callPointIcon, ResourceManager.LoadSprite("Icon", "point_s_" + point));
        m_callPointText.text = "" + num;
    }

    /// <summary>
    /// openType 0 hides the banner. Type 1 shows the kai art at pos and bounces its scale from 3
    /// down to 1. Any other type shows the numbered qiangkai art near the top, bounces it the same
    /// way, and after one second slides it to pos.
    /// </summary>
    public void showPlayerOpenTips(int openType = 0, Vector3 pos = new Vector3())
    {
        if (openType == 0)
        {
            ExtendFuncHelper.TrySetActive(m_openTips, false);
            return;
        }
        ExtendFuncHelper.TrySetActive(m_openTips, true);
        if (openType == 1)
        {
            ExtendFuncHelper.SetSprite(m_openTipsIcon, ResourceManager.LoadSprite("Battle", "ART_kai"));
            m_openTipsIcon.SetNativeSize();
            m_openTips.transform.position = pos;
            m_openTips.transform.localScale = Vector3.one * 3;

            TweenScale ts = TweenScale.Begin(m_openTips, 0.5f, Vector3.one);
            ts.method = UITweener.Method.BounceIn;
            ts.AddOnFinished(showOpenTipsEnd);
        }
        else
        {
            // Starts from a fixed anchor so the later slide to pos is visible.
            ExtendFuncHelper.GetRectTransform(m_openTips).anchoredPosition = new Vector2(0, -50);
            ExtendFuncHelper.SetSprite(m_openTipsIcon, ResourceManager.LoadSprite("Battle", "ART_qiangkai" + openType));
            m_openTipsIcon.SetNativeSize();
            m_openTips.transform.localScale = Vector3.one * 3;

            TweenScale ts = TweenScale.Begin(m_openTips, 0.5f, Vector3.one);
            ts.method = UITweener.Method.BounceIn;
            // Waits for the scale bounce to end before the slide starts.
            TimerManager.SetTimeOut(1f, () =>
            {
                if (!UIManager.IsBattle()) { return; }
                TweenPosition tp = TweenPosition.Begin(m_openTips, 0.6f, pos, true);
                tp.method = UITweener.Method.EaseOut;
                tp.AddOnFinished(showOpenTipsEnd);
            });
        }
    }

    void showOpenTipsEnd()
    {

    }

    /// <summary>
    /// Moves rank icons between seats and the center. With oldRank, each old icon flies to the
    /// center; without it, icons 3, 2 and 1 appear at the center and icon 1 bounces in. After a
    /// delay, the icons in newRank fly out to their seats in order.
    /// </summary>
    public void showRankChange(List<RankChangePos> oldRank, List<RankChangePos> newRank)
    {
        // Hides the rank marks for now; they come back one at a time as each icon lands.
        WorldManager.singleton.showChipRankIcon(false);

        // World-space meeting point for all rank icons.
        Vector3 centerPos = new Vector3(0, -2.5f, 0);
        int count = 3;
        // Delay before the icons fly out: 0.8s after old icons return to the center, 0.6s after
        // the entry bounce.
        float time = 0.8f;
        GameObject tempGo;
        if (oldRank != null)
        {   //  移开对应位置
            count = oldRank.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                tempGo = getItemRankGO((int)oldRank[i].rank);

                showRankIconFlyAction(tempGo, oldRank[i].rankPos, centerPos);
            }
        }
        else
        {
            //  三个放大
            time = 0.6f;
            // Counts down so icon 1 is handled last; only icon 1 gets the bounce from scale 5 to
            // 1.3.
            for (int i = 3; i > 0; i--)
            {
                tempGo = getItemRankGO(i);
                tempGo.transform.position = centerPos;
                ExtendFuncHelper.TrySetActive(tempGo, true);
                if (i == 1)
                {
                    tempGo.transform.localScale = Vector3.one * 5;
                    TweenScale ts = TweenScale.Begin(tempGo, 0.5f, Vector3.one * 1.3f);
                    ts.method = UITweener.Method.BounceIn;
                }
            }
        }

        TimerManager.SetTimeOut(time, () =>
        {  //  移动到新的位置
            if (!UIManager.IsBattle()) { return; }
            // Reuses the count captured by the closure; it is read again here because the delay
            // has passed.
            count = newRank.Count;  //  1 2 3 名
            for (int i = 0; i < count; i++)
            {
                GameObject tempGo1 = getItemRankGO((int)newRank[i].rank);
                RankChangePos rankpos = newRank[i];
                // Staggers each icon by 0.2 seconds; for three ranks they start at 0, 0.2 and 0.4
                // seconds.
                TimerManager.SetTimeOut(CLICK_SPACE * i, delegate ()
                {
                    if (!UIManager.IsBattle()) { return; }
                    showRankIconFlyAction(tempGo1, centerPos, rankpos.rankPos, () =>
                    {
                        ExtendFuncHelper.TrySetActive(tempGo1, false);
                        // Rank 3 lights up the rank marks of the player's own bet area and opens
                        // the settlement panel in place of a player mark. Every other rank lights
                        // its player's mark.
                        if (rankpos.rank == 3)
                        {   // 对自己的下注区域进行排名
                            WorldManager.singleton.showChipRankIcon(true);
                            //  显示结算
                            WorldManager.showGameSettlePanel();
                            return;
                        }
                        WorldManager.singleton.GetPlayerWithHashId(rankpos.playerId).showChipRankIcon(true);
                    });
                }, false);
            }
        },false);
    }

    /// <summary>
    ///     显示排名飞向 动画
    /// </summary>
    /// <param name="rankGo"></param>
    /// <param name="fromPos"></param>
    /// <param name="toPos"></param>
    void showRankIconFlyAction(GameObject rankGo, Vector3 fromPos, Vector3 toPos,  System.Action callback = null)
    {

        // Flies rankGo from fromPos to toPos over 0.5 seconds, with a sound each time, and then
        // runs callback if one is given.
        AudioManager.PlayUISound("updateRank",true);
        ExtendFuncHelper.TrySetActive(rankGo, true);
        rankGo.transform.position = fromPos;
        TweenPosition tp = TweenPosition.Begin(rankGo, 0.5f, toPos, true);
        tp.method = UITweener.Method.EaseOut;
        tp.SetOnFinished(delegate ()
        {
            if (callback != null)
            {
                callback();
            }
        });
    }

    /// <summary>
    /// Pooled icon per rank id: it is cloned from the template once, given the rank_ON sprite for
    /// that rank, and found by name after that, so each rank has exactly one icon.
    /// </summary>
    GameObject getItemRankGO(int rankId)
    {
        GameObject tempGo = null;
        Transform mTempTran = m_rankChangeContent.transform.Find("ItemRank" + rankId);
        if (mTempTran == null)
        {
            tempGo = UIHelper.Instantiate(m_itemRank) as GameObject;
            tempGo.name = "ItemRank" + rankId;
            tempGo.transform.SetParent(m_rankChangeContent.transform);
            tempGo.transform.localScale = new Vector3(1, 1, 1);

            //  设置对应图片
            Image img = tempGo.GetComponent<Image>();
            ExtendFuncHelper.SetSprite(img, ResourceManager.LoadSprite("Common", "rank_ON" + rankId));
            img.SetNativeSize();
        }
        else
        {
            tempGo = mTempTran.gameObject;
        }
        return tempGo;
    }


    /// <summary>
    /// Shows the tip bar for type and hides it after a delay. The delay is time seconds, or 1
    /// second when time is -1, except that some types set their own length. Type none hides the bar
    /// at once.
    /// </summary>
    public void showTipsFrame(EnumTipsFrameType type = EnumTipsFrameType.none, string text = "", int time = -1)
    {
        // Cancels the previous auto-hide, so a new tip is not hidden by an old timer.
        if (tipsFrame_timer != -1)
        {
            TimerManager.RemoveTimeOut(tipsFrame_timer);
        }
        if (m_tipsFrame == null)
        {
            return;
        }
        float curTime = 1;
        if (time != -1)
        {
            curTime = time;
        }
        // Stops any running countdown; only the text and guessing types start a new one.
        m_tipsTime = -1;
        if (type == EnumTipsFrameType.none)
        {
            ExtendFuncHelper.TrySetActive(m_tipsFrame, false);
            return;
        }

        ExtendFuncHelper.TrySetActive(m_tipsFrame, true);
         
        // The reshake tip sits lower than the others.
        if( EnumTipsFrameType.reshake == type){
            ExtendFuncHelper.GetRectTransform(m_tipsFrame).anchoredPosition = new Vector2(0, -171);
        }else {
            ExtendFuncHelper.GetRectTransform(m_tipsFrame).anchoredPosition = new Vector2(0, -41);
        }


        // Text-only tip: {0} in text becomes time. For example, text "{0}s" with time 5 shows
        // "5s", counts down once per second in Update, and hides after 5 seconds.
        if (type == EnumTipsFrameType.text)
        { // 单一文本

            ExtendFuncHelper.TrySetActive(m_imgTipsFrame.gameObject, false);
            m_txtTips.text = string.Format(text, time);
            m_strTips = text;
            m_tipsTime = time;
        }
        else
        {
            // Image tips show text without formatting, and the bar is hidden after curTime.
            m_txtTips.text = text;
            ExtendFuncHelper.TrySetActive(m_imgTipsFrame.gameObject, true);
            m_imgTipsFrame.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            switch (type)
            {
                case EnumTipsFrameType.begin:
                    ExtendFuncHelper.SetSprite(m_imgTipsFrame, ResourceManager.LoadSprite("Battle", "ART_kaishi"));
                    break;
                case EnumTipsFrameType.yourturn:
                    ExtendFuncHelper.SetSprite(m_imgTipsFrame, ResourceManager.LoadSprite("Battle", "ART_chupai"));
                    break;
                case EnumTipsFrameType.guessing:
                    // The guessing tip ends with the guess cooldown and shows its own red seconds
                    // countdown below the image.
                    curTime = WorldManager.CD_GUESS;
                    ExtendFuncHelper.SetSprite(m_imgTipsFrame, ResourceManager.LoadSprite("Battle", "ART_jingcaizhong"));
                    // 展示倒计时
                    m_tipsTime = (int)curTime;
                    m_strTips = MyUtil.FomatStringColor("\n\n{0}秒", "#ee5c63");
                    m_txtTips.text = string.Format(m_strTips, m_tipsTime);
                    break;
                case EnumTipsFrameType.leopard:
                    // Fixed at 2 seconds whatever time was passed.
                    curTime = 2;
                    ExtendFuncHelper.SetSprite(m_imgTipsFrame, ResourceManager.LoadSprite("Battle", "ART_baozijiangli"));
                    break;
                case EnumTipsFrameType.addantes:
                    curTime = WorldManager.CD_ADDANTES;
                    ExtendFuncHelper.SetSprite(m_imgTipsFrame, ResourceManager.LoadSprite("Battle", "ART_dizhufanbei"));
                    break;
                case EnumTipsFrameType.reshake: 
                    // Moves the gesture image left to make room beside the text; other types reset
                    // it to the center first.
                    m_imgTipsFrame.GetComponent<RectTransform>().anchoredPosition = new Vector2(-65, 0); 
                    ExtendFuncHelper.SetSprite(m_imgTipsFrame, ResourceManager.LoadSprite("Battle", "gesture_shake"));
                    break;
                case EnumTipsFrameType.none:
                    break;
                default:
                    break;
            }
            // 显示完全
            m_imgTipsFrame.SetNativeSize();
        }
        
        // The timeout clears the stored id before it hides the bar, so the hide call does not try
        // to remove the timer that is running.
        tipsFrame_timer = TimerManager.SetTimeOut(curTime, () =>
        {
            if (!UIManager.IsBattle()) { return; }
            tipsFrame_timer = -1;
            showTipsFrame(EnumTipsFrameType.none, "", -1);
        });

    }

    /// <summary>
    /// With null, hides every gain popup. Otherwise shows one popup per entry at its seat: the own
    /// seat (posId 0) is offset up and right and drawn larger, and other seats sit just above the
    /// seat.
    /// </summary>
    public void showGainChipAction(List<GainChipPos> gainList = null)
    {
        if (gainList == null)
        {
            int count = m_gainChipContent.transform.childCount;
            GameObject tempGo = null;
            for (int i = 0; i < count; i++)
            {
                tempGo = m_gainChipContent.transform.GetChild(i).gameObject;
                ExtendFuncHelper.TrySetActive(tempGo, false);
            }
            return;
        }

        int gainCount = gainList.Count;
        GainChipPos gcp;
        for (int i = 0; i < gainCount; i++)
        {
            gcp = gainList[i];
            if (gcp.posId == 0)
            { //  我自己的区域
                showGainChip(gcp.posId, getPosById(gcp.posId) + new Vector3(5, 2.5f, 0), gcp.ratio, true);
            }
            else
            { //  vs的区域
                showGainChip(gcp.posId, getPosById(gcp.posId) + new Vector3(0, 1f, 0), gcp.ratio);
            }
        }
    }

    /// <summary>
    /// Pooled popup per position id, cloned at half scale on first use; a second gain for the same
    /// id reuses and overwrites the same popup.
    /// </summary>
    GameObject getGainChipGO(int index)
    {
        GameObject tempGo = null;
        Transform mTempTran = m_gainChipContent.transform.Find("ItemGain" + index);
        if (mTempTran == null)
        {
            tempGo = UIHelper.Instantiate(m_itemGain) as GameObject;
            tempGo.name = "ItemGain" + index;
            tempGo.transform.SetParent(m_gainChipContent.transform);
            tempGo.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        }
        else
        {
            tempGo = mTempTran.gameObject;
        }
        return tempGo;
    }

    /// <summary>
    /// Draws gainNum with digit sprites, right-aligned. Slot i shows the i-th digit from the right
    /// at x = 45 + (n-1)*13 - (i-1)*26. For 250 (n=3): Num1 shows "0" at 71, Num2 shows "5" at 45,
    /// Num3 shows "2" at 19, and Num4-6 are hidden. The labels shift by 13 for each digit.
    /// </summary>
    void showGainChip(int index, Vector3 pos, int gainNum, bool isSelf = false)
    {
        GameObject imgGet = null;
        GameObject gainImg = null;

        GameObject itemGo = getGainChipGO(index);
        ExtendFuncHelper.TrySetActive(itemGo, true);
        imgGet = itemGo.transform.Find("ImgGet").gameObject;
        gainImg = itemGo.transform.Find("Img").gameObject;

        itemGo.transform.position = pos;
        //  对数字位置进行赋值
        string numStr = gainNum.ToString();
        int num = numStr.Length;
        // 设置对应窗口
        ExtendFuncHelper.GetRectTransform(imgGet).anchoredPosition = new Vector2(-13 * num, 0);
        ExtendFuncHelper.GetRectTransform(gainImg).anchoredPosition = new Vector2(57 + 13 * num, 0);

        Image img;
        int maxWitdth = 45 + (num - 1) * 13;
        // There are six digit slots, so at most six digits are drawn.
        for (int i = 1, maxChipNum = 6; i <= maxChipNum; i++)
        {
            img = itemGo.transform.Find("Num" + i).GetComponent<Image>();
            if (i <= num)
            { //  对应的数字 显示
                ExtendFuncHelper.TrySetActive(img.gameObject, true);
                ExtendFuncHelper.GetRectTransform(img.gameObject).anchoredPosition = new Vector2(maxWitdth - (i - 1) * 26, 0);
                ExtendFuncHelper.SetSprite(img, ResourceManager.LoadSprite("Common", "goldNO_" + numStr[num - i]));
                img.SetNativeSize();
            }
            else
            {
                ExtendFuncHelper.TrySetActive(img.gameObject, false);
            }
        }
        // Own seat bounces from scale 4 to 1.6; other seats bounce from 2 to 0.8.
        if (isSelf)
        { // 自己的位置 放大看效果
            itemGo.transform.localScale = Vector3.one * 4;
            TweenScale ts = TweenScale.Begin(itemGo, 0.5f, Vector3.one * 1.6f);
            ts.method = UITweener.Method.BounceIn;
        }
        else
        {
            itemGo.transform.localScale = Vector3.one * 2;
            TweenScale ts = TweenScale.Begin(itemGo, 0.5f, Vector3.one * 0.8f);
            ts.method = UITweener.Method.BounceIn;
        }
    }

    public void initPayPosList(List<Vector3> list)
    {
        m_payPosList.Clear();
        // Keeps a reference to the caller's list; the previous list is emptied first.
        m_payPosList = list;
    }

    public void initPotPos(Vector3 pos)
    {
        m_potChipPos = pos;
    }

    /// <summary>
    /// Queues chip flights for Update. In payPot mode, flights into the pot play first; the flights
    /// out of the pot, with their ratio and gains, are saved for payChipActionEnd, and the gain
    /// popups are held back. In other modes payList plays directly. ratio sets how many waves fly.
    /// </summary>
    public void showChipPayAction(List<PayChipPos> payList, int ratio = 1, EnumPayChipEndType payChipEndType = EnumPayChipEndType.normal, List<GainChipPos> gainList = null)
    {
        if (payChipEndType == EnumPayChipEndType.payPot)
        {   //  下注池进行的下注
            m_payChipPosList = new List<PayChipPos>();
            m_tempPayChipPosList = new List<PayChipPos>();
            m_tempRatio = ratio;
            foreach (PayChipPos pcp in payList)
            {
                if (pcp.toPosId == PayChipPos.PotPosId)
                {   // 第一阶段 筹码飞向 下注池
                    m_payChipPosList.Add(pcp);
                }
                else if (pcp.fromPosId == PayChipPos.PotPosId)
                {   //   第二阶段  筹码飞向 下注区
                    m_tempPayChipPosList.Add(pcp);
                }
            }
            m_tempGainList = gainList;
            // The gains are cleared so they do not show now; payChipActionEnd passes the saved
            // copy on.
            gainList = null;
            WorldManager.HideTotalPoints();
        }
        else
        {
            m_payChipPosList = payList;
        }
        m_ratio = ratio;    // 筹码倍数 

        int tempMaxRatio = 5;
        // Checked before m_lastPayChipEndType is shifted below, so this reads the type from two
        // calls back and raises the cap to 7 when that was payPot.
        if (m_lastPayChipEndType == EnumPayChipEndType.payPot)
        {
            tempMaxRatio = 7;
        }
        if (m_ratio > tempMaxRatio)
        {    //  为防止卡顿 动画超过 5 筹码 特殊处理
            m_ratio = tempMaxRatio;
        }


        m_lastPayChipEndType = m_payChipEndType;
        m_payChipEndType = payChipEndType;
        if (m_payChipEndType == EnumPayChipEndType.payLeapard)
        {   //  豹子的音效需要滞后豹子出现时才进行
            // The leopard sound plays now, and the gain popups for this type are skipped.
            AudioManager.PlayUISound("leopardReward",false);
        }
        if (m_payChipEndType != EnumPayChipEndType.payLeapard && gainList != null)
        {   //   赢钱动画
            showGainChipAction(gainList);
        }
    }

    /// <summary>
    /// Fires one chip wave every CLICK_SPACE seconds until m_ratio reaches 0. For example, ratio 3
    /// with 4 entries uses chip indices 8-11, then 4-7, then 0-3, so chips in flight are not
    /// reused. The last chip of the final wave carries payChipActionEnd. Ratio 0 flies nothing and
    /// never calls it.
    /// </summary>
    public void Update()
    {
        if (m_ratio > 0)
        {
            clickTime += Time.deltaTime;
            if (clickTime > CLICK_SPACE)
            {
                clickTime = 0;
                AudioManager.PlayUISound("chouma",false);
                int arrCount = m_payChipPosList.Count;
                for (int i = 0; i < arrCount; i++)
                {
                    if (m_ratio == 1 && i == arrCount - 1)
                    {
                        showPayAction(m_payChipPosList[i], i + arrCount * (m_ratio - 1), m_payChipEndType, payChipActionEnd);
                    }
                    else
                    {
                        showPayAction(m_payChipPosList[i], i + arrCount * (m_ratio - 1), m_payChipEndType);
                    }
                }
                m_ratio--;
            }
        }

        //  提示栏的电子表用
        secClick += Time.deltaTime;
        if (secClick > 1)
        {
            secClick = 0;
            if (m_tipsTime > 0)
            {
                m_tipsTime--;
                m_txtTips.text = string.Format(m_strTips, m_tipsTime);
            }
        }
    }

    /// <summary>
    /// Runs 0.4 seconds after the final chip lands. It clears the gain popups, then either starts
    /// the pot's second stage (normal type, saved list and gains) and shows the pot effect, or
    /// dispatches the end event with the finished type.
    /// </summary>
    void payChipActionEnd()
    {
        TimerManager.SetTimeOut(0.4f,()=>{
            if (!UIManager.IsBattle()) { return; }
            showGainChipAction();
            if (m_payChipEndType == EnumPayChipEndType.payPot)
            {   //  下注池操作
                // The second stage runs as normal type, so its own end dispatches the event in
                // place of looping again.
                showChipPayAction(m_tempPayChipPosList, m_tempRatio, EnumPayChipEndType.normal, m_tempGainList);
                WorldManager.ClearPotChipIcons();
                WorldManager.ShowPotEffect();
                return;
            }
            GameDispatcher.Dispatch<EnumPayChipEndType>("match_show_pay_chip_action_end", m_payChipEndType);
        },false);
     }

    /// <summary>
    /// Pooled chip per index, cloned from the template on first use; index 0 is a valid name
    /// (ItemChip0).
    /// </summary>
    GameObject getPayChipGO(int index)
    {
        GameObject tempGo = null;
        Transform mTempTran = m_payChipContent.transform.Find("ItemChip" + index);
        if (mTempTran == null)
        {
            tempGo = UIHelper.Instantiate(m_itemChip) as GameObject;
            tempGo.name = "ItemChip" + index;
            tempGo.transform.SetParent(m_payChipContent.transform);
            tempGo.transform.localScale = Vector3.one;
        }
        else
        {
            tempGo = mTempTran.gameObject;
        }
        return tempGo;
    }

    /// <summary>
    /// Maps a position id to world space: -1 is the pot, with a small random spread in payPot mode;
    /// ids 0 and up index m_payPosList; ids past its end give Vector3.zero.
    /// </summary>
    Vector3 getPosById(int id, int fromGameIndex = -1, EnumPayChipEndType endType = EnumPayChipEndType.normal)
    {

        if (id == PayChipPos.PotPosId)
        {  //  下注池
            if (endType == EnumPayChipEndType.payPot)
            {
                return getPayPotPos(fromGameIndex, true);
            }
            return m_potChipPos;
        }

        if (id < m_payPosList.Count)
        {
            return m_payPosList[id];
        }
        return Vector3.zero;
    }

    /// <summary>
    /// Flies the pooled chip at index from the source to the target seat. The flight takes 0.7
    /// seconds when this or the previous sequence was payPot, otherwise 1 second. On landing the
    /// chip hides, a pot icon is added at the landing point in payPot mode, and then action runs.
    /// </summary>
    private void showPayAction(PayChipPos posInfo, int index, EnumPayChipEndType endType = EnumPayChipEndType.normal, System.Action action = null)
    {
        GameObject tempGO = getPayChipGO(index);
        tempGO.transform.position = getPosById(posInfo.fromPosId);
        ExtendFuncHelper.TrySetActive(tempGO, true);
        float time = 1;
        if (endType == EnumPayChipEndType.payPot || m_lastPayChipEndType == EnumPayChipEndType.payPot)
        {   //  特殊情况缩短动画
            time = 0.7f;
        }
        TweenPosition tp = TweenPosition.Begin(tempGO, time, getPosById(posInfo.toPosId,posInfo.fromPosId, endType), true);
        tp.method = UITweener.Method.EaseOut;
        tp.SetOnFinished(delegate ()
        {
            ExtendFuncHelper.TrySetActive(tempGO, false);
            if (endType == EnumPayChipEndType.payPot)
            {  //   添加图标
                // Read after landing, so the icon appears where this chip stopped.
                GameDispatcher.Dispatch<Vector3, bool>("match_show_pay_pot_chip_addicon", tempGO.transform.position, true);
            }
            if (action != null)
            {
                action();
            }
        });

    }

    /// <summary>
    /// Flies up to 5 chips from the seat at gameIndex to random spots near the pot, each 0.05
    /// seconds after the last; num 8 still sends 5. Each landing except the last adds a pot icon,
    /// and the last dispatches the end event. num 0 or less sends none and dispatches nothing.
    /// </summary>
    public void showPayChipToPotAction(int gameIndex, int num = 1)
    {
        AudioManager.PlayUISound("chouma",false);
        int tempCount = num;
        if (tempCount > 5)
        { //  最多只同时飞 5个
            tempCount = 5;
        }
        float time = 0.05f;
        for (int i = 1; i <= tempCount; i++)
        {
            GameObject tempGO = getPayChipGO(i);
            // The target is chosen before the delay, so the landing spot is fixed when it is
            // scheduled.
            Vector3 pos = getPayPotPos(gameIndex);
            bool isLastOne = (i == tempCount);
            TimerManager.SetTimeOut(time * (i - 1), delegate ()
            {
                if(tempGO == null)
                {
                    return;
                }
                tempGO.transform.position = getPosById(gameIndex);
                ExtendFuncHelper.TrySetActive(tempGO, true);
                TweenPosition tp = TweenPosition.Begin(tempGO, 0.5f, pos, true);
                tp.method = UITweener.Method.EaseOut;
                tp.SetOnFinished(delegate ()
                {
                    ExtendFuncHelper.TrySetActive(tempGO, false);
                    if (isLastOne)
                    {  //  最后一个添加的时候
                        GameDispatcher.Dispatch<Vector3>("match_show_pay_pot_chip_action_end", pos);
                    }
                    else
                    {
                        GameDispatcher.Dispatch<Vector3, bool>("match_show_pay_pot_chip_addicon", pos, false);
                    }
                });
            }, false);
        }
    }

    /// <summary>
    /// Returns the pot center plus a random offset. In small mode the offset is within ±1 on x and
    /// ±0.5 on y. Otherwise chips from indices 1 to half the room size land left of the pot (x
    /// offset -4 to -2.5) and all others, index 0 included, land right (2.5 to 4), with y between
    /// -1 and 0.
    /// </summary>
    public Vector3 getPayPotPos(int fromGameIndex, bool isSmall = false)
    {
        Vector3 posNear;
        if (isSmall)
        { //  缩小显示
            posNear = new Vector3(Random.Range(-1f, 1f), Random.Range(-0.5f, 0.5f), 0);
        }
        else
        {
            float bottomY = 2.5f;
            if (fromGameIndex <= WorldManager.ROOM_MAX_PLAYERNUM / 2 && fromGameIndex > 0)
            {
                posNear = new Vector3(-bottomY + Random.Range(-1.5f, 0), Random.Range(-1f, 0), 0);
            }
            else
            {
                posNear = new Vector3(bottomY + Random.Range(0f, 1.5f), Random.Range(-1f, 0), 0);
            }
        }
        return m_potChipPos + posNear;
    }

    /// <summary>
    /// Shows up to 10 chips at the given pot positions at once, then flies them to the winner's
    /// seat 0.1 seconds apart, 0.7 seconds each. WorldManager.showPayChipAction runs at 0.1*count +
    /// 0.8 seconds; with 10 chips the last one lands at 1.6 seconds and the follow-up runs at 1.8
    /// seconds.
    /// </summary>
    public void showPayPotChipToPlayer(int gameIndex, List<Vector3> posList)
    {   //  gameIndex 赢家的gameindex
        int tempCount = posList.Count;
        Vector3 pos = getPosById(gameIndex);
        float time = 0.1f;
        if (tempCount > 10)
        {  //  控制总数
            tempCount = 10;
        }
        AudioManager.PlayUISound("chouma",false);
        for (int i = 0; i < tempCount; i++)
        {
            GameObject tempGO = getPayChipGO(i);
            tempGO.transform.position = posList[i];
            ExtendFuncHelper.TrySetActive(tempGO, true);
            TimerManager.SetTimeOut(time * i, delegate ()
            {
                if (!UIManager.IsBattle()) { return; }
                TweenPosition tp = TweenPosition.Begin(tempGO, 0.7f, pos, true);
                tp.method = UITweener.Method.EaseOut;
                tp.SetOnFinished(delegate ()
                {
                    ExtendFuncHelper.TrySetActive(tempGO, false);
                });
            },false);
        }
        TimerManager.SetTimeOut(time * tempCount + 0.8f, () =>
        {
            if (!UIManager.IsBattle()) { return; }
            WorldManager.showPayChipAction();
        },false);
    }

    /// <summary>
    /// Flies the guess marker for num from the source to the target over 1 second, then hides it; a
    /// null posInfo or num 0 does nothing.
    /// </summary>
    public void showGuessAction(PayChipPos posInfo = null ,int num = 0)
    {
        if(posInfo == null || num == 0)
        {
            return;
        }
        // The marker is pooled by num, so calls with the same num share one object and restart its
        // tween.
        GameObject tempGO = getGuessGO(num);
        tempGO.transform.position = getPosById(posInfo.fromPosId);
        ExtendFuncHelper.TrySetActive(tempGO, true);
        TweenPosition tp = TweenPosition.Begin(tempGO, 1, getPosById(posInfo.toPosId), true);
        tp.method = UITweener.Method.EaseOut;
        tp.SetOnFinished(delegate ()
        {
            ExtendFuncHelper.TrySetActive(tempGO, false);
        });
    }

    GameObject getGuessGO(int index)
    {
        GameObject tempGo = null;
        Transform mTempTran = m_guessTipsContent.transform.Find("ItemGuess" + index);
        if (mTempTran == null)
        {
            tempGo = UIHelper.Instantiate(m_itemGuess) as GameObject;
            tempGo.name = "ItemGuess" + index;
            tempGo.transform.SetParent(m_guessTipsContent.transform);
            tempGo.transform.localScale = Vector3.one;
        }
        else
        {
            tempGo = mTempTran.gameObject;
        }
        return tempGo;
    }
}

/// <summary>
///     下注筹码动画
/// </summary>
public class PayChipPos
{
    /// <summary>
    /// getPosById treats this id as the pot instead of an index into the seat list.
    /// </summary>
    public const int PotPosId = -1;     //  下注池
    /// <summary>
    /// The own seat; showGainChipAction checks the same value as a literal 0.
    /// </summary>
    public const int SelfPosId = 0;     //  自己

    public int fromPosId;
    public int toPosId;
    public int ratio;
}

/// <summary>
///     赢取筹码动作
/// </summary>
public class GainChipPos
{
    public int posId;
    public int ratio;
}

/// <summary>
///     排名变化 
/// </summary>
public class RankChangePos
{
    public ulong playerId;
    /// <summary>
    /// Cast to int to choose the pooled rank icon and its rank_ON sprite; rank 3 also triggers
    /// settlement in showRankChange.
    /// </summary>
    public uint rank;
    /// <summary>
    /// World position the icon flies to or from.
    /// </summary>
    public Vector3 rankPos;
}
