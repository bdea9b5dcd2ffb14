/*
 * Drives a nine-card lucky-box panel in which the player shuffles the cards, opens them one by one
 * and can give up or finish. OnShow asks WheelModel for the box state, and the response handlers
 * redraw the grid through showBoxListInfo. Before any box is opened, the grid shows the prize pool
 * face up. The shuffle animation (changeCard) runs on a second grid and then swaps back, with the
 * cards now face down. Clicking a face-down card either opens it for free or first asks the player
 * to confirm a doubling price. m_selectIndex and m_openCost carry the chosen slot and its price
 * from the click to the confirm button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelWheelBox : BasePanel
{
    private GameObject m_btnClose;
    private GameObject m_btnDrop;
    private GameObject m_btnAction;
    private GameObject m_btnRecord;
    private GameObject m_btnFinish;
    private DataGrid m_dataGrid;
    private GameObject m_item;
    private GameObject m_content;
    private GameObject m_contentEffect;
    private DataGrid m_dataGridEffect;
    private GameObject m_goTipsFrame;
    private Text m_txtCost;
    private GameObject m_btnSure;
    private GameObject m_btnCancel;

    /// <summary>
    /// One-based slot of the face-down card last clicked; the confirm button opens this slot.
    /// </summary>
    private int m_selectIndex;
    private int m_openCost;
    /// <summary>
    /// Realtime stamp of the last accepted card click, used to ignore clicks that come within one
    /// second of it.
    /// </summary>
    private float m_selectTime;
    public PanelWheelBox()
    {
        SetPanelPrefabPath("UI/WheelBonus/PanelWheelBox");
        AddPreLoadRes("UI/WheelBonus/PanelWheelBox", EResType.UI);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        SetPanelLoadNoMask();
    }

    public override void Init()
    {
        m_btnClose = m_tran.Find("frame/BtnClose").gameObject;
        m_btnDrop = m_tran.Find("frame/BtnDrop").gameObject;
        m_btnAction = m_tran.Find("frame/BtnAction").gameObject;
        m_btnRecord = m_tran.Find("frame/BtnRecord").gameObject;
        m_btnFinish = m_tran.Find("frame/BtnFinish").gameObject;
        m_item = m_tran.Find("frame/Content/Grid/Item").gameObject;
        ExtendFuncHelper.TrySetActive(m_item, false);
        m_content = m_tran.Find("frame/Content/Grid").gameObject;
        m_dataGrid = GameObjectHelper.GetComponent<DataGrid>(m_content);
        m_dataGrid.SetItemRender(m_item, typeof(ItemWheelBox));
        m_dataGrid.autoSelectFirst = false;
        m_dataGrid.onItemSelected = onItemSelectedHandler;
        m_contentEffect = m_tran.Find("frame/ContentEffect/Grid").gameObject;
        m_dataGridEffect = GameObjectHelper.GetComponent<DataGrid>(m_contentEffect);
        m_dataGridEffect.SetItemRender(m_item, typeof(ItemWheelBox));
        m_btnSure = m_tran.Find("frame/TipFrame/BtnSure").gameObject;
        m_btnCancel = m_tran.Find("frame/TipFrame/BtnCancel").gameObject;
        m_txtCost = m_tran.Find("frame/TipFrame/Text").GetComponent<Text>();
        m_goTipsFrame = m_tran.Find("frame/TipFrame").gameObject;
        ExtendFuncHelper.TrySetActive(m_goTipsFrame, false);
        

    }

    /// <summary>
    /// Only non-positive render data is accepted, which showBoxListInfo gives to unopened face-down
    /// slots; opened cards and the face-up pool carry positive box IDs, so clicking them does
    /// nothing.
    /// </summary>
    private void onItemSelectedHandler(object renderData)
    {
        if (Time.realtimeSinceStartup - m_selectTime < 1)
        {
            return;
        }
        m_selectTime = Time.realtimeSinceStartup;
        int index = (int)renderData;
        if (index > 0) return;
        // Placeholders are -1..-9, so the absolute value is the one-based slot number: clicking -4
        // selects slot 4.
        index = System.Math.Abs(index);
        m_selectIndex = index;
        int boxCount = WheelModel.Instance.wheelData.nBoxIndex.Count;
        // The first box is free and opens at once, without the price prompt.
        if (boxCount == 0)
        {
            WheelModel.Instance.openLuckBox(index);
            return;
        }

        // The price doubles with each box already opened: with 3 opened, the next costs 2^3 = 8.
        int cost = (int)System.Math.Pow(2, boxCount);
        showTipsPanel(cost);
    }

    /// <summary>
    /// A cost of 0 hides the prompt and leaves m_openCost unchanged. Any other cost is stored for
    /// the confirm button and shown in the prompt text.
    /// </summary>
    private void showTipsPanel(int cost = 0)
    {
        if (cost != 0)
        {
            m_openCost = cost;
        }
        if (cost == 0)
        {
            ExtendFuncHelper.TrySetActive(m_goTipsFrame, false);
            return;
        }
        ExtendFuncHelper.TrySetActive(m_goTipsFrame, true);
        m_txtCost.text = string.Format("<color='#FFEC17'>{0} </color>翻开？", cost);
    }
    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_btnClose).onPointerClick += onClickBtnCloseHandler;
        UGUIClickHandler.Get(m_btnDrop).onPointerClick += onClickBtnDropHandler;
        UGUIClickHandler.Get(m_btnAction).onPointerClick += onClickBtnActionHandler;
        UGUIClickHandler.Get(m_btnRecord).onPointerClick += onClickBtnRecordHandler;
        // The finish button shares the drop handler, so finishing after all nine boxes also goes
        // through the give-up confirmation and dropOperation.
        UGUIClickHandler.Get(m_btnFinish).onPointerClick += onClickBtnDropHandler;
        UGUIClickHandler.Get(m_btnCancel).onPointerClick += onClickBtnCancelHandler;
        UGUIClickHandler.Get(m_btnSure).onPointerClick += onClickBtnSureHandler;
    }

    private void onClickBtnCancelHandler(GameObject target, PointerEventData eventData)
    {
        showTipsPanel(0);
    }

    private void onClickBtnSureHandler(GameObject target, PointerEventData eventData)
    {
        // The prompt closes before the gold check, so it is gone whether or not the open request
        // is sent.
        showTipsPanel(0);
        // Compares the price stored by showTipsPanel against the player's gold, and shows a
        // shortage tip instead of sending the request.
        if (m_openCost > PlayerSystem.playerData.nGold)
        {
            TipsManager.Instance.showTips("点券不足");
            return;
        }
        WheelModel.Instance.openLuckBox(m_selectIndex);
    }

    private void onClickBtnRecordHandler(GameObject target, PointerEventData eventData)
    {
        UIManager.PopPanel<PanelWheelBoxRecord>();
    }

    private void onClickBtnActionHandler(GameObject target, PointerEventData eventData)
    {
        changeCard();
    }

    private void onClickBtnDropHandler(GameObject target, PointerEventData eventData)
    {
        // While no box is open, giving up is refused with a hint that one free open is still
        // available.
        if (WheelModel.Instance.wheelData.nBoxIndex.Count == 0)
        {
            TipsManager.Instance.showTips("您可以免费开启一次宝箱，不要轻易放弃");
            return;
        }
        UIManager.ShowTipPanel("是否放弃继续开启宝箱？", () =>
        {
            WheelModel.Instance.dropOperation();
            HidePanel(false);
        });
    }

    private void onClickBtnCloseHandler(GameObject target, PointerEventData eventData)
    {
        // m_content is hidden for the whole shuffle animation, so the panel cannot be closed until
        // changeCard's final timer shows it again.
        if (!m_content.activeSelf)
        {
            TipsManager.Instance.showTips("还没洗完牌，别离开走啊");
            return;
        }
        HidePanel(false);
        // With fewer than nine boxes opened, closing also hides an open PanelWheelBonus. With all
        // nine opened, it calls dropOperation instead.
        if (WheelModel.Instance.wheelData.nBoxIndex.Count != 9)
        {
            if (UIManager.IsOpen<PanelWheelBonus>())
            {
                UIManager.GetPanel<PanelWheelBonus>().HidePanel(false);
            }
        }
        else
        {
            WheelModel.Instance.dropOperation();
        }
        
    }

    /// <summary>
    /// Renders one card. A non-positive value shows the card back; a box ID shows that box's config
    /// icon, amount and quality frame.
    /// </summary>
    public class ItemWheelBox : ItemRender
    {
        private Image m_icon;
        private Text m_text;
        private Image m_bg;
        private Image m_levelBg;
        public override void Awake()
        {
            m_icon = transform.Find("Icon").GetComponent<Image>();
            m_text = transform.Find("Text").GetComponent<Text>();
            m_bg = transform.Find("Bg").GetComponent<Image>();
            m_levelBg = transform.Find("LevelBg").GetComponent<Image>();
        }

        protected override void OnSetData(object data)
        {
            int boxId = (int) data;
            if (boxId <= 0)
            {
                showBackBg();
                return;
            }
            showBackBg(false);
            var boxIfno = ConfigManager.GetConfig<Configtb_wheel_box>().GetLine(boxId);
            m_text.text = boxIfno.number + "";
            // Type 1 boxes take their icon from the WheelBonus sprites and hide the amount; every
            // other type uses the Icon sprites and shows the amount.
            if (boxIfno.type == 1)
            {
                ExtendFuncHelper.SetSprite(m_icon, ResourceManager.LoadSprite("WheelBonus", boxIfno.icon));
                ExtendFuncHelper.TrySetActive(m_text.gameObject, false);
            }
            else
            {
                ExtendFuncHelper.SetSprite(m_icon, ResourceManager.LoadSprite("Icon", boxIfno.icon));
                ExtendFuncHelper.TrySetActive(m_text.gameObject, true);
            }

            if (boxIfno.quality == 0)
            {
                ExtendFuncHelper.TrySetActive(m_levelBg.gameObject, false);
            }
            else
            {
                ExtendFuncHelper.TrySetActive(m_levelBg.gameObject, true);
                ExtendFuncHelper.SetSprite(m_levelBg, ResourceManager.LoadSprite("WheelBonus", getLevelBg(boxIfno.quality)));
            }
        }

        /// <summary>
        /// Maps quality 1 to 4 to a frame sprite name; any other level yields an empty name.
        /// </summary>
        private string getLevelBg(int level)
        {
            string bg = "";
            switch (level)
            {
                case 1:
                    bg = "level_item_g";
                    break;
                case 2:
                    bg = "level_item_b";
                    break;
                case 3:
                    bg = "level_item_p";
                    break;
                case 4:
                    bg = "level_item_o";
                    break;
                    
            }
            return bg;
        }
        /// <summary>
        /// Shared by OnSetData and the shuffle animation; the back face hides the icon, amount and
        /// quality frame.
        /// </summary>
        public void showBackBg(bool isBack = true)
        {
            ExtendFuncHelper.TrySetActive(m_icon.gameObject, !isBack);
            ExtendFuncHelper.TrySetActive(m_text.gameObject, !isBack);
            ExtendFuncHelper.TrySetActive(m_levelBg.gameObject, !isBack);
            string bgName = "card";
            if (isBack)
            {
                bgName = "card_back";
            }
            ExtendFuncHelper.SetSprite(m_bg, ResourceManager.LoadSprite("WheelBonus", bgName));
        }
    }
    

    /// <summary>
    /// Plays the shuffle on m_dataGridEffect with nine dummy cards. At about 0.001s, it records
    /// each card's position and moves all of them to the fifth card's spot. At 0.5s, it flips them
    /// face down and sends eight back out at 0.2s intervals. At 2.5s, it restores the real grid in
    /// shuffled mode.
    /// </summary>
    private void changeCard()
    {
        ExtendFuncHelper.TrySetActive(m_btnAction, false);
        // Hiding m_content is also the flag the close button checks to block leaving mid-shuffle.
        ExtendFuncHelper.TrySetActive(m_content, false);
        ExtendFuncHelper.TrySetActive(m_contentEffect, true);
        m_dataGridEffect.Data = new object[] {1, 2, 3, 4, 5, 6, 7, 8, 9};
        List<Vector3> posList = new List<Vector3>();
        List<ItemRender> itemList = m_dataGridEffect.ItemRenders;

        int count = itemList.Count;
        TimerManager.SetTimeOut(0.001f, () =>
        {
            for (int i = 0; i < count; i++)
            {
                // The GridLayoutGroup is disabled so the layout does not snap the cards back while
                // they are tweened.
                m_contentEffect.GetComponent<GridLayoutGroup>().enabled = false;
                posList.Add(itemList[i].transform.position);
            }
            //往中间聚拢
            for (int i = 0; i < count; i++)
            {
                var tweenPosition = TweenPosition.Begin(itemList[i].gameObject, 0.3f, posList[4]);
                tweenPosition.method = UITweener.Method.EaseIn;
            }
        },false);
        
// Depends on posList having been filled by the earlier timer. The last card starts moving at 0.5 +
// 0.2 × 7 = 1.9s and ends by 2.2s, before the 2.5s swap.
TimerManager.SetTimeOut(0.5f,()=>{
        foreach (ItemWheelBox item in itemList)
        {
            item.showBackBg();
        }
        // The order 1,2,3,6,9,8,7,4 leaves out card 5, so that card stays where the others
        // gathered.
        int[] moveList = new int[] {1, 2, 3, 6, 9, 8, 7, 4};
        int length;
        int step;
        for (length = moveList.Length, step = 0; step < length; step++)
        {
            // index is declared inside the loop, so each delayed callback keeps its own card
            // instead of sharing the last value.
            int index = moveList[step] - 1;
            TimerManager.SetTimeOut(0.2f * step, () =>
            {
                var tweenPosition = TweenPosition.Begin(itemList[index].gameObject, 0.3f, posList[index]);
                tweenPosition.method = UITweener.Method.EaseOut;
                
                
            },false);
        }
},false);
        TimerManager.SetTimeOut(2.5f, () =>
        {
            ExtendFuncHelper.TrySetActive(m_content, true);
            ExtendFuncHelper.TrySetActive(m_contentEffect, false);
            showBoxListInfo(true);
        }, false);
    }

    public override void OnShow()
    {
        WheelModel.Instance.getLuckBoxInfo();
    }

    private void Rec_get_lukybox_inf(protobuf.rec_get_lukybox_inf data)
    {
        if (ProtoBufUtil.CheckNcode(data.nCode))
        {
            showBoxListInfo();
        }
    }

    private void Rec_open_luky_box(protobuf.rec_open_luky_box data)
    {
        if (ProtoBufUtil.CheckNcode(data.nCode))
        {
            var boxInfo = ConfigManager.GetConfig<Configtb_wheel_box>().GetLine(data.nID);
            // Type 4 rewards update the coin view and type 2 update the bean view, each with the
            // box's amount. Other types refresh the view with zero.
            if (boxInfo.type == 4)
            {
                UISystem.UpdateResViewByHand(true, EnumMoney.coin, boxInfo.number, Vector3.zero);
            }
            else if (boxInfo.type == 2)
            {
                UISystem.UpdateResViewByHand(true, EnumMoney.bean, boxInfo.number, Vector3.zero);
            }
            else
            {
                UISystem.UpdateResViewByHand(false,EnumMoney.bean,0,Vector3.zero);
            }
            showBoxListInfo();
        }
    }

    /// <summary>
    /// isWash forces the face-down layout even when no box is open, which is how the view leaves
    /// the face-up pool once the shuffle ends.
    /// </summary>
    private void showBoxListInfo(bool isWash = false)
    {
        List<protobuf.CLukyBoxInf> curBoxList = WheelModel.Instance.wheelData.nBoxIndex;
        //没有开启宝箱
        if (curBoxList.Count == 0 && !isWash)
        {
            ExtendFuncHelper.TrySetActive(m_btnDrop, false);
            ExtendFuncHelper.TrySetActive(m_btnAction, true);
            ExtendFuncHelper.TrySetActive(m_btnFinish, false);
            var lukyBoxList = WheelModel.Instance.lukyBoxData.nBoxID;
            int length = lukyBoxList.Count;
            object[] data = new object[length];
            for (int i = 0; i < length; i++)
            {
                data[i] = lukyBoxList[i];
            }
            m_dataGrid.Data = data;
        }
        else
        {
            // The drop button is greyed out while nothing is opened.
            MyUtil.SetGoGrayShader(m_btnDrop,curBoxList.Count == 0);
            ExtendFuncHelper.TrySetActive(m_btnAction, false);
            //存储颠倒数据
            object[] data = new object[] {-1, -2, -3, -4, -5, -6, -7, -8, -9};
            foreach (var box in curBoxList)
            {
                data[box.nBoxIndex - 1] = box.nBoxID;
            }
            m_dataGrid.Data = data;
            // After all nine are opened, the finish button replaces the drop button.
            if (curBoxList.Count == 9)
            {
                ExtendFuncHelper.TrySetActive(m_btnFinish, true);
                ExtendFuncHelper.TrySetActive(m_btnDrop, false);
            }
            else
            {
                ExtendFuncHelper.TrySetActive(m_btnDrop, true);
                ExtendFuncHelper.TrySetActive(m_btnFinish, false);
            }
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
    {
    }
}
