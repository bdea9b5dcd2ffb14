/*
 * Runs a steal screen and a frame-by-frame sprite animation system. On show, the panel asks
 * WheelModel for up to three targets, fills three ItemWheelSteal rows and marks the one with the
 * most beans as richest. After the player ticks a row and steals, it shows success or failure from
 * the reply's beans, double flag and fail code. AnimationHelper steps every live animation from a
 * static Update called each frame. It loads each atlas once, counts the animations using it and
 * reuses finished helpers, while SpriteCache holds sprites for a bounded number of atlases.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using protobuf;
using System;

public class PanelWheelSteal : BasePanel
{
    private GameObject m_btnSteal;
    private GameObject m_btnSure;
    private GameObject m_goList;
    private GameObject m_goResult;

    private GameObject m_goRichInfo;
    private Text m_txtName;
    private Text m_txtBean;
    private Image m_imgIcon;

    /// <summary>
    /// Latest target list that passed the code check; it is null until the first such reply, and
    /// the steal button treats null or an empty list as no targets.
    /// </summary>
    private rec_get_steal_target_inf m_stealData;

    private Text m_txtResultName;
    private Text m_txtResultBean;
    private Image m_imgResultIcon;
    private Text m_txtResultNum;
    private Text m_txtResultTips;
    private GameObject m_goDouble;
    private GameObject m_goSuccess;
    private GameObject m_goFail;
    private Text m_txtResultFail;
    private Text m_txtResultFailTips;
    private Image m_imgResultFactoryIcon;

    /// <summary>
    /// Beans from the last steal reply, handed to the resource view when the result is confirmed.
    /// </summary>
    private int m_getBeans = 0;
    

    /// <summary>
    /// The three rows Person1 to Person3; the count check in Init keeps a repeated Init from adding
    /// them again.
    /// </summary>
    private List<ItemWheelSteal> m_listItemSteal = new List<ItemWheelSteal>();
    /// <summary>
    /// UID of the target with the most beans, set by showViewInfo and compared with the ticked row
    /// in showResult.
    /// </summary>
    private string m_richUid;

    private GameObject m_protect;

    public PanelWheelSteal()
    {
        SetPanelPrefabPath("UI/WheelBonus/PanelWheelSteal");
        AddPreLoadRes("UI/WheelBonus/PanelWheelSteal", EResType.UI);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        SetPanelLoadNoMask(true);

        this.SetTextureMask(true);
    }

    public override void Init()
    {
        m_btnSteal = m_tran.Find("frame/BtnSteal").gameObject;
        m_btnSure = m_tran.Find("frame/Result/BtnSure").gameObject;
        m_goList = m_tran.Find("frame/List").gameObject;
        m_goResult = m_tran.Find("frame/Result").gameObject;
        // The result block and the list start hidden; the list appears only when a valid target
        // reply reaches showViewInfo.
        m_goResult.TrySetActive(false);

        m_goRichInfo = m_tran.Find("frame/RichInfo").gameObject;
        m_txtName = m_tran.Find("frame/RichInfo/TxtPlayer").GetComponent<Text>();
        m_txtBean = m_tran.Find("frame/RichInfo/Bean/Text").GetComponent<Text>();
        m_imgIcon = m_tran.Find("frame/RichInfo/RoleIcon/ImgRoleIcon").GetComponent<Image>();

        if(m_listItemSteal.Count == 0)
        {
            // Rows are found by name, so the list must contain children Person1, Person2 and
            // Person3; showViewInfo indexes them 0 to 2.
            for(int i = 1; i <= 3; i++)
            {
                GameObject goItenm = m_goList.transform.Find("Person" + i).gameObject;
                
                m_listItemSteal.Add( GameObjectHelper.GetComponent<ItemWheelSteal>(goItenm) );
            }
        }

        m_goList.TrySetActive(false);

        m_txtResultName = m_tran.Find("frame/Result/RichInfo/TxtPlayer").GetComponent<Text>();
        m_txtResultBean = m_tran.Find("frame/Result/Factory/Bean/Text").GetComponent<Text>();
        m_txtResultNum = m_tran.Find("frame/Result/Success/Text").GetComponent<Text>();

        m_txtResultTips = m_tran.Find("frame/Result/Success/TextTip").GetComponent<Text>();

        m_imgResultIcon = m_tran.Find("frame/Result/RichInfo/RoleIcon/ImgRoleIcon").GetComponent<Image>();
        m_imgResultFactoryIcon = m_tran.Find("frame/Result/Factory/Icon").GetComponent<Image>();

        m_goDouble = m_tran.Find("frame/Result/Success/Double").gameObject;
        m_goDouble.TrySetActive(false);

        m_goSuccess = m_tran.Find("frame/Result/Success").gameObject;
        m_goFail = m_tran.Find("frame/Result/Fail").gameObject;

        m_txtResultFail = m_tran.Find("frame/Result/Fail/Text").GetComponent<Text>();
        m_txtResultFailTips = m_tran.Find("frame/Result/Fail/TextTip").GetComponent<Text>();

        m_protect = m_tran.Find("frame/Result/Protect").gameObject;
        m_protect.TrySetActive(false);
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_btnSteal, 1f).onPointerClick += onClickBtnStealHandler;
        UGUIClickHandler.Get(m_btnSure).onPointerClick += onClickBtnSureHandler;
    }

    /// <summary>
    /// Confirm button of the result view: it passes the beans from the last reply to the resource
    /// view as a bean update, then hides the panel.
    /// </summary>
    private void onClickBtnSureHandler(GameObject target, PointerEventData eventData )
    {
        //显示金豆
        UISystem.UpdateResViewByHand(true, EnumMoney.bean, m_getBeans);
        HidePanel();
    }

    /// <summary>
    /// Steal button: with no target data it shows a no-targets tip and closes the panel. With
    /// targets but no ticked row it only shows a tip and stays open. Otherwise it sends the chosen
    /// UID to WheelModel.
    /// </summary>
    private void onClickBtnStealHandler(GameObject target, PointerEventData eventData)
    {
        if (m_stealData == null || m_stealData.nTargetInf.Count ==0)
        {
            TipsManager.Instance.showTips("大白天见鬼了，富豪都躲着");
            HidePanel();
            return;
        }

        string uid = getSelectUid();
        if(uid == "")
        {
            TipsManager.Instance.showTips("请选择要偷取的目标");
            return;
        }
        WheelModel.Instance.stealTarget(uid);
    }

    /// <summary>
    /// Builds the result view from a steal reply. beans is the total received and isDouble says it
    /// was doubled. isSuccess is the fail code: 0 means the steal went through, 1 and 2 pick
    /// specific failure tips, and any other value uses the general failure tip.
    /// </summary>
    private void showResult(int beans, bool isDouble = false, int isSuccess = 0)
    {
        CTargetFactoryInf data = new CTargetFactoryInf();
        // Reveals the bean counts on every row and takes the ticked row's data. If none is ticked,
        // data stays an empty CTargetFactoryInf, and if several are ticked the last one wins.
        for (int i = 0; i < m_listItemSteal.Count; i++)
        {
            m_listItemSteal[i].ShowResult();
            if(m_listItemSteal[i].GetSelectUid()!= "")
            {
                data = m_listItemSteal[i].Data;
            }
        }

        m_protect.TrySetActive(false);
        // The guess counts as right only when the ticked row is the richest target found in
        // showViewInfo.
        if(isSuccess == 0)
        {
            if (data.nUID == m_richUid)
            {
                m_txtResultTips.text = "恭喜您猜到了富豪！偷取到";
            }
            else
            {
                m_txtResultTips.text = "很遗憾！你猜错了富豪，仅偷取到";
            }
        }

        // The expected take is the target's beans times the percentage in WheelStealRatio[0]; for
        // example, 1000 beans at 30 gives (int)(1000 * 0.30) = 300.
        m_txtResultBean.text = (int)(data.nBeans * (Configtb_system_param.WheelStealRatio[0]/100.0f)) + "";
        m_txtResultName.text = data.nName;
        // A doubled reply shows half the total followed by a red x2, so beans 600 shows 300 x2.
        m_txtResultNum.text = isDouble ? beans / 2 + "<color='#FF0000'>x2</color>":beans+"";

        int sendBeans = beans;
        if (isDouble)
        {
            sendBeans = beans / 2;
        }

        // Compares the displayed expected take with the undoubled amount received. Expected 300
        // with 250 received shows the spent-beans tip, 350 shows the earned-more tip, and equal
        // shows nothing. int.Parse reads back the number just written, so m_txtResultBean must
        // hold a plain integer.
        if (isSuccess == 0)
        {
            if (int.Parse(m_txtResultBean.text) > sendBeans)
            {
                TipsManager.Instance.showTips("很遗憾！偷取期间该玩家花费了部分金豆，使您偷到的减少");
            }
            else if (int.Parse(m_txtResultBean.text) < sendBeans)
            {
                TipsManager.Instance.showTips("恭喜！偷取期间该玩家额外赚取了金豆，使您偷到了更多！");
            }
        }
        

        m_goDouble.TrySetActive(isDouble);


        // The safe box picture depends on damage: 0 uses safebox, any other value below 60 uses
        // safebox_1, and 60 or more uses safebox_2. ItemWheelSteal.SetData uses the same
        // thresholds.
        if(data.nDamage == 0)
        {
            m_imgResultFactoryIcon.SetSprite(ResourceManager.LoadSprite("Common","safebox"));
        }
        else if(data.nDamage < 60)
        {
            m_imgResultFactoryIcon.SetSprite(ResourceManager.LoadSprite("Common", "safebox_1"));
        }
        else
        {
            m_imgResultFactoryIcon.SetSprite(ResourceManager.LoadSprite("Common", "safebox_2"));
        }

        //金豆为0则失败
        if (beans == 0 || isSuccess != 0)
        {
            // Failure covers both a nonzero fail code and a zero bean total with code 0; the fail
            // text shows the WheelStealCalm parameter beside the compensation tips.
            AudioManager.PlayUISound("wheelStealFail");
            m_txtResultFail.text = Configtb_system_param.WheelStealCalm+"";
            m_goSuccess.TrySetActive(false);
            m_goFail.TrySetActive(true);
            if(isSuccess == 1) //防御成功
            {
                m_protect.TrySetActive(true);
                m_txtResultFailTips.text = "被对方警卫发现，偷取失败！系统将补偿";
            }
            else if (isSuccess == 2)
            {
                m_txtResultFailTips.text = "对方已被偷成穷鬼，偷取失败！系统将补偿";
            }
            else
            {
                // Reached for code 0 with zero beans, or for any fail code other than 1 and 2.
                m_txtResultFailTips.text = "手慢一步，金豆已被对方消耗，系统将补偿";
            }
        }
        else
        {
            AudioManager.PlayUISound("wheelStealSuccess");
            m_goSuccess.TrySetActive(true);
            m_goFail.TrySetActive(false);
        }
        
        // The list stays visible for one second with bean counts revealed on its rows, then the
        // result view replaces it.
        TimerManager.SetTimeOut(1.0f, () =>
        {
            m_goList.TrySetActive(false);
            m_goResult.TrySetActive(true);
        });


    }

    /// <summary>
    /// Each show hides the previous result and requests fresh targets; the list and steal button
    /// return only when a valid reply reaches showViewInfo.
    /// </summary>
    public override void OnShow()
    {
        m_goResult.TrySetActive(false);
        WheelModel.Instance.getStealTargetInfo();
    }

    /// <summary>
    /// Reply carrying the target list; a reply that fails CheckNcode is ignored and leaves the
    /// previous m_stealData in place.
    /// </summary>
    private void Rec_get_steal_target_inf(rec_get_steal_target_inf data)
    {
        if (ProtoBufUtil.CheckNcode(data.nCode))
        {
            m_stealData = data;
            showViewInfo();
        }
    }

    //展示可以偷取信息数据
    private void showViewInfo()
    {
        // With no targets the list stays hidden and m_richUid keeps its old value.
        if (m_stealData.nTargetInf.Count == 0)
            return;

        int count = m_stealData.nTargetInf.Count;
        m_goList.TrySetActive(true);//可偷取玩家目标
        m_btnSteal.TrySetActive(true);

        CTargetFactoryInf dataRich = new CTargetFactoryInf();

        // Fills three rows from up to three targets and hides the rows past the count. It tracks
        // the richest by nBeans; on a tie the earlier target stays richest, and a fourth or later
        // target is ignored.
        for (int i = 0; i < 3; i++)
        {
            if (i < count)
            {
                m_listItemSteal[i].SetData(m_stealData.nTargetInf[i]);

                if(i == 0)
                {
                    dataRich = m_stealData.nTargetInf[i];
                }
                else
                {
                    if(m_stealData.nTargetInf[i].nBeans > dataRich.nBeans)
                    {
                        dataRich = m_stealData.nTargetInf[i];
                    }
                }
            }
            else
            {
                m_listItemSteal[i].SetData(null);
            }
        }

        m_richUid = dataRich.nUID;
        m_txtName.text = MyUtil.CutString(dataRich.nName, 10);
        // The header shows the richest target's name cut by MyUtil.CutString with 10, and its
        // expected take at the WheelStealRatio percentage.
        m_txtBean.text = (int)(dataRich.nBeans * (Configtb_system_param.WheelStealRatio[0]/100.0f))+"";
    }

    /// <summary>
    /// Returns the UID of the first ticked row, or an empty string when none is ticked; the steal
    /// button uses the empty string as its no-selection signal.
    /// </summary>
    private string getSelectUid()
    {
        string uid = "";      
        foreach (ItemWheelSteal item in m_listItemSteal)
        {
            uid = item.GetSelectUid();
            if(uid != "")
            {
                break;
            }
        }
        return uid;
    }

    private void Rec_steal_target(rec_steal_target data)
    {
        // CheckNcode is called with false here, and the failure branch below shows its own tip and
        // closes the panel instead of showing a result.
        if (ProtoBufUtil.CheckNcode(data.nCode,false))
        {
            Driver.SendLogServer(3107, "转盘偷取");
            m_getBeans = data.nBeans;
            showResult(data.nBeans, data.nDouble, data.nFail);
            // The steal button is hidden once a result arrives and is shown again only by the next
            // valid target reply.
            m_btnSteal.TrySetActive(false);
        }
        else
        {
            TipsManager.Instance.showTips("糟糕，手滑了一下，好像什么都没有发生");
            HidePanel();
        }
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
    { }

    /// <summary>
    /// Row component for one steal target. It holds the target data, a Toggle for selection and a
    /// bean count that stays hidden until ShowResult.
    /// </summary>
    public class ItemWheelSteal : MonoBehaviour
    {
        private Text m_txtName;
        private Text m_txtLevel;
        private Text m_txtBeans;
        private GameObject m_goBeans;
        private CTargetFactoryInf m_data;

        private Toggle m_toggle;
        private Image m_factoryIcon;

        public void Awake()
        {
            Transform tran = transform;
            m_txtName = tran.Find("Bean/TxtName").GetComponent<Text>();
            m_txtLevel = tran.Find("TxtLevel").GetComponent<Text>();
            m_txtBeans = tran.Find("Bean/Text").GetComponent<Text>();
            m_goBeans = tran.Find("Bean").gameObject;

            m_toggle = tran.GetComponent<Toggle>();
            m_factoryIcon = tran.Find("Icon").GetComponent<Image>();
        }

        /// <summary>
        /// Every call clears the toggle. A null value hides the row, so GetSelectUid then returns
        /// empty for it. The bean text is filled here, but its container stays hidden until
        /// ShowResult.
        /// </summary>
        public void SetData(CTargetFactoryInf data)
        {
            m_data = data;
            m_toggle.isOn = false;
            if (m_data == null)
            {
                gameObject.TrySetActive(false);
                return;
            }

            gameObject.TrySetActive(true);
            m_goBeans.TrySetActive(false);

            m_txtName.text = data.nName;
            m_txtBeans.text = (int)(data.nBeans * (Configtb_system_param.WheelStealRatio[0] / 100.0f)) + "";
            m_txtLevel.text = "Lv." + data.nFactroyLevel;
            if (data.nDamage == 0)
            {
                m_factoryIcon.SetSprite(ResourceManager.LoadSprite("Common", "safebox"));
            }
            else if (data.nDamage < 60)
            {
                m_factoryIcon.SetSprite(ResourceManager.LoadSprite("Common", "safebox_1"));
            }
            else
            {
                m_factoryIcon.SetSprite(ResourceManager.LoadSprite("Common", "safebox_2"));
            }
        }

        public void ShowResult()
        {
            m_goBeans.TrySetActive(true);
        }

        public string GetSelectUid()
        {
            string uid = "";
            // Both the tick and the data are required, so a row with null data never counts as
            // selected.
            if(m_toggle.isOn && m_data != null)
            {
                uid = m_data.nUID;
            }
            return uid;
        }

        public CTargetFactoryInf Data
        {
            get { return m_data; }
        }


    }
}

/// <summary>
/// 逐帧动画
/// ////////////////////////////////////////////////////////////////////////////////////
/// 使用方式
/// image.CreateAnimation(合图名, 动作前缀（包括'_'）, 起始逐帧, 结束逐帧, option);
/// 
/// ////////////////////////////////////////////////////////////////////////////////////
/// 自定义停止条件
/// 
/// var option = new AnimationHelper.AnimationOption();
/// option.LoopTimes = 1; //循环次数
/// 
/// ////////////////////////////////////////////////////////////////////////////////////
/// 清除缓存
/// 
/// AnimationHelper.ClearAtlas(字符串合图名);
/// AnimationHelper.ClearAllAtlas();
/// </summary>


/// <summary>
/// 逐帧动画帮助类
/// </summary>
public static class AnimationExpand
{
     /// <summary>
     /// 播放帧动画
     /// 
     /// @param image         需要播放动画的image..
     /// @param atlasName    图集名称
     /// @param spriteName   动作名称前缀 包括'_'
     /// @param startFrame   起始帧
     /// @param endFrame     结束帧
     /// @param option 参数设置
     /// @return
     /// </summary>
    static public AnimationHelper CreateAnimation(this Image image, string atlasName, string spriteName, int startFrame,
            int endFrame, AnimationHelper.AnimationOption option = null)
    {
        // A null image returns null before any atlas load starts, whereas
        // AnimationHelper.CreateAnimation registers the atlas and begins loading it first.
        if (image == null)
        {
            return null;
        }
        return AnimationHelper.CreateAnimation(image, atlasName, spriteName, startFrame, endFrame, option);
    }

    /// <summary>
    /// 将int数据转为特定长度的字符串，缺省部分用0填补   
    /// @param intNum int数值
    /// @param length 长度
    /// @return
    /// </summary>
    static public string ConvertIntToStringWithZeroPrepend(this int intNum, int length)
    {
        // Left-pads with zeros up to length, so 7 with length 4 gives 0007; a number already at
        // least length digits long is returned unchanged.
        string sNum = intNum.ToString();
        if (sNum.Length >= length)
        {
            return sNum;
        }
        string prepend = "00000000000000000000000000000000";
        string str = prepend.Substring(0, length - sNum.Length);
        return str += sNum;
    }
}

public class AnimationHelper
{
    /// <summary>
    /// Holds every helper ever constructed, live or finished; finished ones keep their entry with a
    /// null image and are reused by CreateAnimation.
    /// </summary>
    public static List<AnimationHelper> AnimationHelperList = new List<AnimationHelper>();

    //资源加载控制
    //一个状态表示一个图集资源 0:还没有开始加载 1:正在加载中 2:已经已经加载完成
    private static Dictionary<string, int> sm_preloadStates = new Dictionary<string, int>();

    //引用计数器
    private static Dictionary<string, int> sm_animationPlayingCount = new Dictionary<string, int>();

    //精灵图数据
    private static SpriteCache sm_spriteCache = new SpriteCache(8); //缓存8张合图

    /// <summary>
    /// 自定义图集参数
    /// </summary>
    public class AnimationOption
    {
        /// <summary>
        /// 刷新时间控制类型
        /// </summary>
        public AnimationControlType ControlType;
        /// <summary>
        /// 刷新频率
        /// </summary>
        public float RefreshRate = 12;
        /// <summary>
        /// 播放时间
        /// </summary>
        public float AllPlayTime = 1f;
        /// <summary>
        /// 循环次数
        /// </summary>
        public int LoopTimes = 1;
        /// <summary>
        /// 动画第一步执行前触发
        /// </summary>
        public Action<GameObject> OnAwake;
        /// <summary>
        /// 动画开始
        /// </summary>
        public Action<GameObject> OnStart;
        /// <summary>
        /// 动画播放中
        /// </summary>
        public Action<GameObject> OnUpdate;
        /// <summary>
        /// 动画播放完毕
        /// </summary>
        public Action<GameObject> OnComplete;
    }

    public enum AnimationControlType
    {
        /// <summary>
        /// RefreshRateControl gives each frame 1 / RefreshRate seconds, while AllPlayTimeControl
        /// spreads AllPlayTime over endFrame minus startFrame intervals.
        /// </summary>
        RefreshRateControl, AllPlayTimeControl
    }

    //生命周期枚举
    public enum AnimationLife
    {
        /// <summary>
        /// Start lasts until the first step after the atlas loads, Playing begins once OnStart
        /// fires, and Complete is set by Complete.
        /// </summary>
        Start, Playing, Complete
    }

    /// <summary>
    /// 创建或者从缓存读取一个AnimationHelper对象来播放动画
    /// @param image 目标Image
    /// @param atlasName 合图名
    /// @param spriteName 动作前缀，默认命名规范后四位为动作序号，以“_”分隔，如：UserImage_0001
    /// @param startFrame 起始序号
    /// @param endFrame 结束序号
    /// @return AnimationHelper对象实例
    /// </summary>
    public static AnimationHelper CreateAnimation(Image image, string atlasName, string spriteName, int startFrame,
            int endFrame, AnimationOption option = null)
    {
        // Registers the atlas in both tables on first use and starts one async load; state 1
        // blocks repeat loads until the load callback sets 2.
        if(!sm_preloadStates.ContainsKey(atlasName))//没有预加载
        {
            sm_preloadStates.Add(atlasName, 0);
        }
        if (!sm_animationPlayingCount.ContainsKey(atlasName))//没有动画计数
        {
            sm_animationPlayingCount.Add(atlasName, 0);
        }
        if (sm_preloadStates[atlasName] == 0) //精灵图不存在，开始预加载
        {
            sm_preloadStates[atlasName] = 1;//正在加载图集


            List<ResourceItem> resItems = new List<ResourceItem>
            {
                new ResourceItem("Atlas/" + atlasName, EResType.Atlas)
            };



            ResourceManager.LoadMulti(resItems.ToArray(), null, () => { sm_preloadStates[atlasName] = 2; });
        }

        // A null image returns only after the atlas load has been started.
        if (image == null) return null;

        //从缓存列表中取出一个可用的AnimationHelper
        bool bReused = false;
        AnimationHelper helper = null;
        // Reuse picks the first helper whose image is null, which is one that has completed;
        // otherwise the constructor adds a new helper to AnimationHelperList.
        foreach (AnimationHelper hp in AnimationHelperList)
        {
            if (hp.m_image == null)
            {
                bReused = true;
                hp.m_image = image;
                hp.Init(atlasName, spriteName, startFrame, endFrame, option);
                helper = hp;
                break;
            }
        }


        if (!bReused)
        {
            helper = new AnimationHelper(image);
            helper.Init(atlasName, spriteName, startFrame, endFrame, option);    
        }
        return helper;
    }

    /// <summary>
    /// 需要每帧调用的函数，可以监听显示引擎提供的帧事件调用
    /// </summary>
    public static void Update()
    {
        //按播放顺序每帧刷新
        foreach (AnimationHelper hp in AnimationHelperList.ToArray())
        {
            // Live helpers advance one step. A helper whose image compares equal to null, such as
            // a destroyed Unity object, before Complete ran is completed here, so OnComplete fires
            // and the atlas count drops.
            if (hp.m_image != null)
            {
                hp.PlayOneStep();
            }
            else
            {
                if(hp.m_life != AnimationLife.Complete)
                {
                    hp.Complete();
                }
            }
        }
    }

    /// <summary>
    /// 使用之后清除指定合图缓存
    /// @param atlasName 合图名
    /// </summary>
    public static void ClearAtlas(string atlasName)
    {
        // An atlas never used by an animation, or still used by one that is running, is left
        // alone. Otherwise its cached sprites and loaded resource are dropped and its state is
        // reset to 0, so the next CreateAnimation loads it again.
        if (!sm_animationPlayingCount.ContainsKey(atlasName))
        {
            return;
        }
        if (sm_animationPlayingCount[atlasName] > 0)
        {
            return;
        }
        sm_spriteCache.ClearAtlasCache(atlasName);
        ResourceManager.ClearAtlas(atlasName);
        if (sm_preloadStates.ContainsKey(atlasName))
        {
            sm_preloadStates[atlasName] = 0;
        }
    }

    /// <summary>
    /// 使用之后清除所有合图缓存
    /// </summary>
    public static void ClearAllAtlas()
    {
        // The sprite cache is emptied for every atlas, including ones still playing, while
        // resources are released only for atlases whose count is 0.
        sm_spriteCache.ClearAllCache();
        foreach (KeyValuePair<string, int> kvp in sm_animationPlayingCount)
        {
            if (kvp.Value == 0)
            {
                ClearAtlas(kvp.Key);
            }
        }
    }

    /// <summary>
    /// 获取动画目标Image
    /// @return Image对象
    /// </summary>
    public Image ImageObject
    {
        get
        {
            return m_image;
        }
    }

    private Image m_image;//对应显示对象
    private AnimationOption m_option;//option参数
    private string m_atlasName;//图集名
    private string m_spriteName;//帧动作名
    private int m_startSpriteIndex;//开始逐帧
    private int m_endSpriteIndex;//结束逐帧
    /// <summary>
    /// Frame numbers are padded to this many digits, so prefix Run_ with frame 3 gives Run_0003.
    /// </summary>
    private int m_nameLength = 4;//序号长度

    private float m_createTime;//创建时间
    private bool m_readyPlay = false;

    private AnimationLife m_life = AnimationLife.Start; //生命周期

    //内部变量
    private int t_loopCount = 0;//当前循环次数
    private int t_framesCount;//当前帧计数
    private float t_timeCount;//当前时间计数

    /// <summary>
    /// 构造函数
    /// @param img 目标Image实例
    /// </summary>
    public AnimationHelper(Image img)
    {
        m_image = img;
        AnimationHelperList.Add(this);
    }

    /// <summary>
    /// 初始化
    /// @param atlas 合图名
    /// @param sprite 帧动作名
    /// @param startFrame 开始逐帧
    /// @param endFrame 结束逐帧
    /// @param option 参数设置
    /// </summary>
    private void Init(string atlas, string sprite, int startFrame, int endFrame, AnimationOption option)
    {

        if (option == null)
        {
            m_option = new AnimationOption();
        }
        else
        {
            m_option = option;
        }

        m_atlasName = atlas;
        m_spriteName = sprite;
        m_startSpriteIndex = startFrame;
        m_endSpriteIndex = endFrame;
        m_nameLength = 4;// Usually.

        m_readyPlay = false;
        m_createTime = Time.time;

        m_life = AnimationLife.Start;


        //内部变量初始化
        t_loopCount = 0;
        t_framesCount = m_startSpriteIndex;


        if (m_option.RefreshRate == 0)
        {
            Logger.Error("[AnimationHelper] - RefreshRate must not equal 0", null);
        }
        if (m_option.AllPlayTime == 0)
        {
            Logger.Error("[AnimationHelper] - AllPlayTime must not equal 0", null);
        }

        // The large start value makes the first step after loading draw a frame at once instead of
        // waiting one interval.
        t_timeCount = 255;//首次触发不延迟

        //改变引用计数
        ++sm_animationPlayingCount[m_atlasName];

        //启动初始化时间
        if (m_option.OnAwake != null)
        {
            // OnAwake fires inside CreateAnimation, before the atlas has finished loading.
            m_option.OnAwake(m_image.gameObject);
        }

    }

    /// <summary>
    /// 播放一步的函数，控制了播放进度控制 和 循环控制
    /// </summary>
    private void PlayOneStep()
    {
        if (m_image == null)
        {
            return;
        }

        //如果图集未加载完成
        if (!sm_preloadStates.ContainsKey(m_atlasName)) return;
        if (sm_preloadStates[m_atlasName] == 0 || sm_preloadStates[m_atlasName] == 1)
        {
            return;
        }
        // A LoopTimes of 0 or less completes on the first step after loading without drawing a
        // frame.
        if (t_loopCount >= m_option.LoopTimes)
        {
            Complete();
            return;
        }

        //播放速度将控制
        float interval = 1f;
        // For example, RefreshRate 12 gives about 0.083 s per frame, and AllPlayTime 1 with frames
        // 1 to 11 gives 1 / 10 = 0.1 s. Equal or reversed frame numbers use a divisor of 1.
        if (m_option.ControlType == AnimationControlType.RefreshRateControl)
        {
            interval = 1f / m_option.RefreshRate;
        }
        else if (m_option.ControlType == AnimationControlType.AllPlayTimeControl)
        {
            //分母不可能为0，最小1帧
            interval = m_option.AllPlayTime / ((m_endSpriteIndex - m_startSpriteIndex <= 0) ? 1 : (m_endSpriteIndex - m_startSpriteIndex));
        }

        //////////////////////////////////////////////OnStart 一次性触发
        if (!m_readyPlay)
        {
            m_readyPlay = true;
            m_life = AnimationLife.Playing;
            if (m_option.OnStart != null)
            {
                m_option.OnStart(m_image.gameObject);
            }
        }


        //////////////////////////////////////////////OnUpdate 每一次动作开始时触发
        if (t_timeCount >= interval)
        {
            if (m_option.OnUpdate != null)
            {
                m_option.OnUpdate(m_image.gameObject);
            }
            t_timeCount = 0;

            // Frames run from start to end inclusive. The step after the last frame draws nothing
            // and only counts a loop, so one loop of frames 1 to 3 takes four steps.
            if (t_framesCount <= m_endSpriteIndex)
            {

                string sprite = m_spriteName + t_framesCount.ConvertIntToStringWithZeroPrepend(m_nameLength);
                // Sprites come from the shared cache first and are loaded and cached only on a
                // miss.
                Sprite sp = sm_spriteCache.Get(m_atlasName, sprite);
                if (sp == null)
                {
                    sp = ResourceManager.LoadSprite(m_atlasName, sprite);
                    sm_spriteCache.Set(m_atlasName, sprite, sp);
                }
                m_image.SetSprite(sp);

                t_framesCount++;
            }
            else
            {
                //////////////////////////////////////////////OnComplete 循环结束时1次触发
                t_loopCount++;

                if (t_loopCount >= m_option.LoopTimes)
                {
                    Complete();
                }
                else
                {
                    t_framesCount = m_startSpriteIndex;
                }
            }
        }
        // Time is added after the check, so a step that draws a frame starts the next interval at
        // this frame's delta rather than zero.
        t_timeCount += Time.deltaTime;
    }

    /// <summary>
    /// Fires OnComplete with the image's GameObject, or null when the image is gone. It then drops
    /// the atlas count so ClearAtlas can release the atlas, and nulls the image, which frees this
    /// helper for reuse.
    /// </summary>
    public void Complete()
    {
        m_life = AnimationLife.Complete;
        if (m_option.OnComplete != null)
        {
            m_option.OnComplete(m_image != null ? m_image.gameObject : null);
        }
        //改变引用计数
        --sm_animationPlayingCount[m_atlasName];
        m_image = null;
    }
}

/// <summary>
/// Two-level cache from atlas name to sprite name to Sprite, bounded by the number of atlases
/// rather than sprites. m_keys is a ring of atlas names in insertion order, and m_index is the slot
/// the next new atlas fills.
/// </summary>
public class SpriteCache
{
    const string EMPTY_STRING = "";
    private int m_capacity;//容量
    private int m_index;
    private string[] m_keys;
    private Dictionary<string, Dictionary<string, Sprite>> m_pool;
    public SpriteCache(int capacity = 8)
    {
        m_pool = new Dictionary<string, Dictionary<string, Sprite>>();
        m_capacity = capacity;
        m_keys = new string[capacity];
        m_index = 0;
    }
    public void Set(string atlasName, string spriteName, Sprite value)
    {
        if(!m_pool.ContainsKey(atlasName))
        {
            //覆盖策略
            if(m_pool.Count >= m_capacity)
            {
                // When full, the atlas in the slot about to be reused is dropped with all its
                // sprites, so with capacity 8 the ninth new atlas evicts the first.
                m_pool.Remove(m_keys[m_index]);
            }

            m_pool.Add(atlasName, new Dictionary<string, Sprite> { { spriteName, value } });
            m_keys[m_index] = atlasName;

            m_index++;
            m_index %= m_capacity;
        }
        else
        {
            if(!m_pool[atlasName].ContainsKey(spriteName))
            {
                m_pool[atlasName].Add(spriteName, value);
            }
            else
            {
                // An existing sprite name is overwritten with the new value.
                m_pool[atlasName][spriteName] = value;
            }
        }

    }

    public Sprite Get(string atlasName, string spriteName)
    {
        if (!m_pool.ContainsKey(atlasName))
        {
            return null;
        }

        if (!m_pool[atlasName].ContainsKey(spriteName))
        {
            return null;
        }

        return m_pool[atlasName][spriteName];
    }

    /// <summary>
    /// Removing an atlas points m_index at its freed slot, so the next new atlas fills that slot.
    /// </summary>
    public void ClearAtlasCache(string atlasName)//清除指定图集缓存
    {
        if (!m_pool.ContainsKey(atlasName))
        {
            return;
        }
        m_pool.Remove(atlasName);

        for (int i =0 ;i < m_keys.Length; i++)
        {
            if(m_keys[i] == atlasName)
            {
                m_keys[i] = EMPTY_STRING;
                m_index = i;
                return;
            }
        }
    }
    public void ClearAllCache()//清除所有图集缓存
    {
        m_pool.Clear();
        for (int i = 0; i < m_keys.Length; i++)
        {
            m_keys[i] = EMPTY_STRING;
        }
        m_index = 0;
    }
}
