/*
 * Renders one box row of a grade box list from its BoxLine config and lets the player buy it.
 * OnSetData shows the name, the icon, the reward range, the opening delay in whole hours and the
 * price taken from cost[1]. It then picks the currency icon and greys the button by box type: type
 * 2 is paid with flowers, type 3 with medals. The click handler repeats the same affordability
 * check, either requests the box or reports an error code, and then closes PanelBox.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using protobuf;


public class GradeBoxListItem : ItemRender
{
    #region UI
    public override void Awake()
    {
        _titleText = transform.Find("TitleText").GetComponent<Text>();
        _descText = GameObjectHelper.GetComponent<IconText>(transform.Find("DescText").gameObject);
        _icon = transform.Find("icon").GetComponent<Image>();
        _waitTimeText = transform.Find("WaitTimeText").GetComponent<Text>();

        _exchangeBtnImage = transform.Find("btn_exchange/Image").GetComponent<Image>();
        _exchangeBtnText = transform.Find("btn_exchange/Text").GetComponent<Text>();
        btn_exchange = transform.Find("btn_exchange").gameObject;


        // Subscribes once per item object, so a reused render acts on whatever data was last set
        // on it.
        UGUIClickHandler.Get(btn_exchange).onPointerClick += OnExchangeBtnClick;
    }

    #endregion

    Text _titleText;
    IconText _descText;
    Image _icon;
    Text _waitTimeText;
    
    GameObject btn_exchange;
    Image _exchangeBtnImage;
    Text _exchangeBtnText;
    public BoxLine data
    {
        get { return m_renderData as BoxLine; }
    }
    protected override void OnSetData(object data)
    {

        var cfg = this.data;
        _titleText.text = cfg.name;
        _icon.SetSprite(ResourceManager.LoadSprite("Hall", cfg.box_icon));
        var reward = cfg.GetRewardRange(EnumMallMoneyType.none);
        // A key above zero is a money type, and the text becomes IconText markup showing that
        // currency's icon followed by the value to value2 range.
        if (reward.key > 0)
        {
            _descText.text = string.Format("{{@@,{0}}} {1}-{2}", ((EnumMallMoneyType)reward.key).ToIconName(),  reward.value,reward.value2);
        }
        else
        {
            _descText.text = "";
        }

        // Integer division drops partial hours: 7200 seconds shows 2, and 5400 shows 1.
        _waitTimeText.text = (cfg.time/3600)+"小时开启";
        if (cfg.cost.Length > 0)
        {
            _exchangeBtnText.text = cfg.cost[1].ToString();
        }

        if(cfg.type == 2)
        {
            _exchangeBtnImage.SetSprite(ResourceManager.LoadSprite("Common", "icon_flower"));
        }
        else if(cfg.type == 3)
        {
            _exchangeBtnImage.SetSprite(ResourceManager.LoadSprite("Common", "icon_medal"));
        }

      // Uses the same check as the click handler, so a greyed button matches a request that would
      // be refused; other types leave the shader as it was.
      switch(this.data.type)
      {
          case 2:

              if (PlayerSystem.playerData.nFlower >= this.data.cost[1])
              {
                  MyUtil.SetGoGrayShader(btn_exchange, false);
              }
              else
              {
                  MyUtil.SetGoGrayShader(btn_exchange, true);
              }
              break;
      case 3:
              if (PlayerSystem.playerData.nMedal >= this.data.cost[1])
              {
                  MyUtil.SetGoGrayShader(btn_exchange, false);
              }
              else
              {
                  MyUtil.SetGoGrayShader(btn_exchange, true);
              }
              break;
      }



    }

    void OnExchangeBtnClick(GameObject target, PointerEventData evt)
    {
        switch (data.type)
        {
            case 2:
                if (PlayerSystem.playerData.nFlower >= data.cost[1])
                {
                    Singleton<BoxModel>.Instance.ReqFetchBox(1, data.type, data.grade);
                }
                else
                {
                    ProtoBufUtil.CheckNcode(26, true);
                }
                break;

            case 3:
                if (PlayerSystem.playerData.nMedal>= data.cost[1])
                {
                    Singleton<BoxModel>.Instance.ReqFetchBox(1, data.type, data.grade);
                }
                else
                {
                    ProtoBufUtil.CheckNcode(45, true);
                }
                break;
        }

        // Runs whether or not the request was sent, including for types other than 2 and 3.
        UIManager.HidePanel<PanelBox>();

    }


}
