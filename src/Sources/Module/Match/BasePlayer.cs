using protobuf;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 牌桌座位上的玩家基类（MainPlayer：自己，OtherPlayer：其他玩家）
/// 保存玩家数据、状态、骰子、叫点倒计时与摇骰动画，界面表现由子类实现
/// </summary>
public class BasePlayer
{
    //摇骰子动画时长(秒)
    private const float SHAKE_DICE_TIME = 1.0f;
    //摇骰子时骰盅的摆动角度
    private const float SHAKE_DICE_ANGLE = 15.0f;

    protected CPlayerInf m_playerData;

    protected GameObject m_kGo;
    protected Transform m_kTrans;
    protected GameObject m_kDice;

    protected EnumPlayerStatus m_status = EnumPlayerStatus.waiting;
    protected EnumPlayerStatus m_lastStatus = EnumPlayerStatus.waiting;

    //当前显示的骰子点数
    protected List<uint> m_pDiceInfo = new List<uint>();

    protected UIEffect m_effShowDice;
    protected UIEffect m_effShunzi;
    protected UIEffect m_effBaozi;
    protected UIEffect m_effGuess;

    //叫点剩余时间/总时间
    private float m_callPointTime;
    private float m_callPointMaxTime;

    private bool m_shakeDice;
    private float m_shakeTime;
    private Transform m_shakeTrans;
    private Quaternion m_diceRotation;

    public BasePlayer()
    {
        Init();
    }

    protected virtual void Init()
    {
        m_status = EnumPlayerStatus.waiting;
        m_lastStatus = EnumPlayerStatus.waiting;
        m_pDiceInfo = new List<uint>();
        m_callPointTime = 0;
        m_callPointMaxTime = 0;
        m_shakeDice = false;
    }

    #region 属性
    public CPlayerInf data { get { return m_playerData; } }

    public ulong playerId { get { return m_playerData != null ? m_playerData.nPlayerID : 0; } }

    public int TeamId { get { return m_playerData != null ? m_playerData.nTeamID : 0; } }

    public uint sex { get { return m_playerData != null ? m_playerData.nSex : 0; } }

    public long playerChipNum { get { return m_playerData != null ? m_playerData.nCurChips : 0; } }

    public GameObject gameObject { get { return m_kGo; } }

    public Transform transform { get { return m_kTrans; } }

    public List<uint> dice_data { get { return m_pDiceInfo; } }

    public EnumPlayerStatus status { get { return m_status; } }

    //是否正在摇骰子
    public bool shakeDice { get { return m_shakeDice; } }

    //是否已被淘汰
    public bool isOut { get { return m_playerData != null && m_playerData.nOut; } }

    //是否在观战
    public bool isWatch { get { return m_playerData != null && m_playerData.nPlaySta == (int)EnumWatchStatus.watching; } }

    //是否在比赛中（未淘汰且不在观战）
    public bool isActive { get { return m_playerData != null && !isOut && !isWatch; } }

    //已操作（叫点/开牌），等待服务器结果，不能再操作
    public bool isForbid { get { return m_status == EnumPlayerStatus.forbid; } }

    //是否已绑定界面
    protected bool isInit { get { return m_kGo != null; } }
    #endregion

    #region 数据与界面绑定
    //绑定玩家数据（淘汰/观战状态在绑定界面后由ResetStatus恢复）
    public void BindPlayerInfo(CPlayerInf info)
    {
        m_playerData = info;
    }

    public virtual void LoadRes()
    {
    }

    public virtual void SetGO(GameObject go, bool resetAlpha = false)
    {
        m_kGo = go;
        m_kTrans = go != null ? go.transform : null;
        if (resetAlpha)
        {
            MyUtil.SetGoAlpha(go, 1f);
        }
    }

    public virtual void SetActive(bool value)
    {
        if (m_kGo != null)
        {
            m_kGo.SetActive(value);
        }
    }

    public virtual void Release(bool releaseGO)
    {
        m_callPointTime = 0;
        if (m_shakeDice)
        {
            m_shakeDice = false;
            ResetDiceRotation();
        }

        DestroyEffect(m_effShowDice);
        DestroyEffect(m_effShunzi);
        DestroyEffect(m_effBaozi);
        DestroyEffect(m_effGuess);
        m_effShowDice = null;
        m_effShunzi = null;
        m_effBaozi = null;
        m_effGuess = null;

        if (releaseGO && m_kGo != null)
        {
            UnityEngine.Object.Destroy(m_kGo);
        }
        m_kGo = null;
        m_kTrans = null;
        m_kDice = null;
    }

    private static void DestroyEffect(UIEffect effect)
    {
        if (effect != null)
        {
            effect.Destroy();
        }
    }

    public virtual void showPlayerInfo()
    {
    }

    public virtual void showPlayerClubInfo()
    {
    }

    public virtual Vector3 GetPayChipPos()
    {
        return Vector3.zero;
    }

    public virtual Vector3 GetRankIconPos()
    {
        return Vector3.zero;
    }
    #endregion

    #region 状态
    public virtual void SetStatus(EnumPlayerStatus status)
    {
        m_lastStatus = m_status;
        m_status = status;
    }

    //每局开始时重置：清空骰子、停止叫点倒计时，按玩家数据恢复淘汰/观战/等待状态
    public virtual void ResetStatus()
    {
        m_pDiceInfo = new List<uint>();
        m_callPointTime = 0;
        m_callPointMaxTime = 0;
        UpdateCallPointTime(0, 0);
        SetStatus(isOut ? EnumPlayerStatus.outing : (isWatch ? EnumPlayerStatus.watching : EnumPlayerStatus.waiting));
    }

    public virtual void Update()
    {
        if (m_shakeDice)
        {
            m_shakeTime -= Time.deltaTime;
            if (m_shakeTime <= 0)
            {
                StopShakeDice();
            }
            else if (m_shakeTrans != null)
            {
                float angle = Mathf.Sin((SHAKE_DICE_TIME - m_shakeTime) * 40f) * SHAKE_DICE_ANGLE;
                m_shakeTrans.localRotation = m_diceRotation * Quaternion.Euler(0, 0, angle);
            }
        }

        if (m_callPointTime > 0)
        {
            m_callPointTime -= Time.deltaTime;
            if (m_callPointTime < 0)
            {
                m_callPointTime = 0;
            }
            UpdateCallPointTime(m_callPointTime, m_callPointMaxTime);
        }
    }
    #endregion

    #region 骰子
    //摇骰子（淘汰或观战的玩家不摇）
    public void StartShakeDice()
    {
        if (!isActive)
        {
            return;
        }
        if (!m_shakeDice && m_kDice != null)
        {
            m_shakeTrans = m_kDice.transform;
            m_diceRotation = m_shakeTrans.localRotation;
        }
        m_shakeDice = true;
        m_shakeTime = SHAKE_DICE_TIME;
        ShowDiceInfo(false);
    }

    public virtual void StopShakeDice()
    {
        m_shakeDice = false;
        m_shakeTime = 0;
        ResetDiceRotation();
    }

    private void ResetDiceRotation()
    {
        if (m_shakeTrans != null)
        {
            m_shakeTrans.localRotation = m_diceRotation;
        }
        m_shakeTrans = null;
    }

    //记录骰子点数，返回骰型（顺子：点数各不相同；豹子：算上1点五个相同）
    public virtual EnumDiceType SetDiceInfo(List<uint> diceList, bool isResult = false)
    {
        m_pDiceInfo = diceList != null ? new List<uint>(diceList) : new List<uint>();
        if (m_pDiceInfo.Count == 0)
        {
            return EnumDiceType.normal;
        }
        if (WorldManager.IsDiceDifferentEachOther(m_pDiceInfo))
        {
            return EnumDiceType.none;
        }
        if (WorldManager.IsDiceLeapard(m_pDiceInfo))
        {
            return EnumDiceType.leapard;
        }
        return EnumDiceType.normal;
    }

    public virtual void ShowDiceInfo(bool isShow = true, bool isShowDiceIcon = true)
    {
    }
    #endregion

    #region 叫点
    //轮到该玩家叫点，restTime：剩余叫点时间(秒)
    public virtual void StartCallPoint(float restTime = 0f)
    {
        m_callPointTime = restTime > 0 ? restTime : WorldManager.CD_CALL;
        m_callPointMaxTime = Mathf.Max(m_callPointTime, WorldManager.CD_CALL);
        SetStatus(EnumPlayerStatus.calling);
        UpdateCallPointTime(m_callPointTime, m_callPointMaxTime);
    }

    public virtual void StopCallPoint()
    {
        m_callPointTime = 0;
        m_callPointMaxTime = 0;
        UpdateCallPointTime(0, 0);
        if (m_status == EnumPlayerStatus.calling || m_status == EnumPlayerStatus.forbid)
        {
            SetStatus(EnumPlayerStatus.waiting);
        }
    }

    //刷新叫点倒计时表现，time为0时隐藏
    public virtual void UpdateCallPointTime(float time = 0, float maxTime = 0)
    {
    }
    #endregion

    #region 提示
    public virtual void showForceOpenTips(bool isShow = false, bool isTipsShake = false)
    {
    }

    //加倍提示
    public virtual void showTipsDoubleAntes(bool isShow, bool sound = true)
    {
        if (isShow && sound && m_playerData != null)
        {
            AudioManager.PlaySexVoiceSound("jiabei", m_playerData.nSex, m_playerData.nVoice);
        }
    }

    public virtual void showChipRankIcon(bool isShow)
    {
    }

    public virtual void UpdateEffect()
    {
    }

    public virtual void UpdateChipRank()
    {
    }
    #endregion

    #region action
    public virtual void ActionCallPoint(int diceNum, int point)
    {
    }

    //开牌（times：开牌倍数，1为普通开，大于1为抢开）
    public virtual void ActionOpenDice(ulong beOpenPid, int times = 1)
    {
        if (m_playerData != null)
        {
            AudioManager.PlayOpenDiceSound(times, m_playerData.nSex, m_playerData.nVoice);
        }
    }

    public virtual void ActionGainChipTips(int gainNum = 0, EnumChipUpdateType type = EnumChipUpdateType.updateChip)
    {
    }

    public virtual void ActionUpdateStage()
    {
    }

    public virtual void ActionShowDiceType(EnumDiceType type = EnumDiceType.normal, bool isResult = false, int settleNum = 0)
    {
    }

    public virtual void ActionShowGuess(bool isShow = false)
    {
    }

    public virtual void ActionShowRecordPoint(bool isShow = false)
    {
    }

    public virtual void ActionMatchOut(bool isOut = false)
    {
    }

    public virtual void ActionWatchGame(bool isWatching = false)
    {
    }

    public virtual void ActionShowKeepWinTips(int winTime = -1)
    {
    }

    //离开房间：隐藏座位并释放
    public virtual void ActionQuitGame(EnumQuitType reason = EnumQuitType.normal)
    {
        SetActive(false);
        Release(false);
    }

    public virtual void ActionShowFace(int faceId, float showTime = 3f, Vector3 pos = default(Vector3))
    {
        UIManager.ShowFaceShowPanel(faceId, pos, showTime);
    }

    //请求队友支援
    public virtual void ActionAskHelp()
    {
    }
    #endregion
}
