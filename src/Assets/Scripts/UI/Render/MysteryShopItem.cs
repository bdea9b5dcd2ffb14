/*
 * Grid item render for mystery-shop rewards: the KeyValue key picks the icon and name, and the
 * value is appended after "x".
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 神秘商店展示资源
/// </summary>
[AddComponentMenu("UI/MysteryShopItem")]
public class MysteryShopItem : ItemRender
{
    private Image _icon;
    private Text _desc_txt;

    public MysteryShopItem()
        : base()
    {

    }

    public override void Awake()
    {
        _icon = transform.Find("icon").GetComponent<Image>();
        _desc_txt = transform.Find("desc_txt").GetComponent<Text>();
    }

    protected override void OnSetData(object data)
    {
        var targetData = this.data;
        if (targetData == null) return;
        ExtendFuncHelper.SetSprite(_icon, ResourceManager.LoadIcon(targetData.key), "");
        _icon.SetNativeSize();
        // Keys below 100 are currency types named through ToCHSName; larger keys are tb_item ids,
        // and an unknown id leaves the text unchanged. For example, key 1001 with value 5 shows
        // the item name followed by "x5".
        if (targetData.key < 100)
        {
            _desc_txt.text = ExtendFuncHelper.ToCHSName((EnumMallMoneyType)targetData.key) + "x" + targetData.value;
        }
        else
        {
            var item = ConfigManager.GetConfig<Configtb_item>().GetLine(targetData.key);
            if (item != null)
            {
                _desc_txt.text = item.DispName + "x" + targetData.value;
            }
        }
    }

    /// <summary>
    /// Null when the render data is not a KeyValue&lt;int,int&gt;, in which case OnSetData does
    /// nothing.
    /// </summary>
    public KeyValue<int, int> data
    {
        get
        {
            return m_renderData as KeyValue<int, int>;
        }
    }
}
