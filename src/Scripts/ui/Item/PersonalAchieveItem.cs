/*
 * Shows one achievement as an icon and a count. The key picks the "achieve_" icon and the value is
 * the count: a positive value shows normal colour with formatted text, and zero or less greys the
 * icon and clears the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class PersonalAchieveItem : ItemRender
{
    private Image _avatar;
    private Text _value_txt;

    /// <summary>
    /// Null when the render data is not a KeyValue&lt;int, long&gt;, which makes OnSetData return
    /// early.
    /// </summary>
    public KeyValue<int, long> data
    {
        get { return m_renderData as KeyValue<int, long>; }
    }

    public override void Awake()
    {
        _avatar = transform.Find("Image").GetComponent<Image>();
        _value_txt = transform.Find("Text").GetComponent<Text>();
    }

    protected override void OnSetData(object data)
    {
        KeyValue<int, long> item = this.data;
        if (item == null) return;

        _avatar.SetSprite(ResourceManager.LoadIcon("achieve_" + item.key));
        _avatar.SetNativeSize();
        if (item.value > 0)
        {
            _avatar.SetNormalShader();
            _value_txt.text = MyUtil.FomatStringNum(item.value);
        }
        else
        {
            _avatar.SetGrayShader();
            _value_txt.text = "";
        }
    }
}
