/*
 * Lists every box in WheelModel's prize pool and marks which ones have already been opened and on
 * which step. OnShow builds the grid data from lukyBoxData.nBoxID. Each ItemWheelBoxRecord then
 * looks up its box config and searches wheelData.nBoxIndex to find when that box was opened. The
 * close button only hides the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelWheelBoxRecord : BasePanel
{
    private GameObject m_btnClose;
    private DataGrid m_dataGrid;
    private GameObject m_item;
    private GameObject m_content;

    public PanelWheelBoxRecord()
    {
        SetPanelPrefabPath("UI/WheelBonus/PanelWheelBoxRecord");
        AddPreLoadRes("UI/WheelBonus/PanelWheelBoxRecord", EResType.UI);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        SetPanelLoadNoMask();
    }

    public override void Init()
    {
        m_btnClose = m_tran.Find("frame/btnClose").gameObject;
        m_item = m_tran.Find("frame/Content/Grid/Item").gameObject;
        ExtendFuncHelper.TrySetActive(m_item,false);
        m_content = m_tran.Find("frame/Content/Grid").gameObject;
        m_dataGrid = GameObjectHelper.GetComponent<DataGrid>(m_content);
        m_dataGrid.SetItemRender(m_item, typeof(ItemWheelBoxRecord));
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_btnClose).onPointerClick += onClickBtnCloseHandler;
    }

    private void onClickBtnCloseHandler(GameObject target, PointerEventData eventData)
    {
        HidePanel(false);
    }

    public override void OnShow()
    {
        
        // The pool IDs are copied into an object array because DataGrid takes its data that way;
        // an empty pool gives an empty grid.
        var lukyBoxList = WheelModel.Instance.lukyBoxData.nBoxID;
        int length = lukyBoxList.Count;
        object[] data = new object[length];
        for (int i = 0; i < length; i++)
        {
            data[i] = lukyBoxList[i];
        }
        m_dataGrid.Data = data;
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
    /// One pool entry: shows the box icon, amount and quality frame, plus either an unopened marker
    /// or the step at which the box was opened.
    /// </summary>
    public class ItemWheelBoxRecord : ItemRender
    {
        private Image m_icon;
        private Text m_text;
        private Image m_bg;
        private GameObject m_unGet;
        private GameObject m_step;
        private Text m_txtStep;
        private Image m_levelBg;
        public override void Awake()
        {
            var tran = transform;
            m_icon = tran.Find("Icon").GetComponent<Image>();
            m_text = tran.Find("Text").GetComponent<Text>();
            m_bg = tran.Find("Bg").GetComponent<Image>();
            m_unGet = tran.Find("UnGet").gameObject;
            m_step = tran.Find("Step").gameObject;
            m_txtStep = tran.Find("Step/Text").GetComponent<Text>();
            m_levelBg = tran.Find("LevelBg").GetComponent<Image>();
        }

        protected override void OnSetData(object data)
        {
            int boxId = (int) data;
            var boxIfno = ConfigManager.GetConfig<Configtb_wheel_box>().GetLine(boxId);
            m_text.text = boxIfno.number + "";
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
            // The step is the one-based position of the first matching ID in the opened list, not
            // the box's slot index. A match at i = 2 gives step 3, and no match leaves 0.
            List<protobuf.CLukyBoxInf> curBoxList = WheelModel.Instance.wheelData.nBoxIndex;
            int length = curBoxList.Count;
            int step = 0;
            for (int i = 0; i < length; i++)
            {
                if(curBoxList[i].nBoxID == boxId)
                {
                    step = i+1;
                    break;
                }
            } 
            // Step 0 shows the UnGet marker; any other step shows the Step label, with its text
            // set just below.
            showIsGet(step != 0);
            if (step != 0)
            {
                m_txtStep.text = string.Format("第{0}步", step);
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
        /// Maps quality 1 to 4 to a frame sprite name; levels outside that range yield an empty
        /// name.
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
        /// UnGet and Step are toggled opposite to each other, so exactly one of them is visible.
        /// </summary>
        public void showIsGet(bool isget = true)
        {
            ExtendFuncHelper.TrySetActive(m_unGet, !isget);
            ExtendFuncHelper.TrySetActive(m_step, isget);

        }
    }

}
