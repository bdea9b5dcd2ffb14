/*
 * Shows one mail row: Awake finds the child widgets and hides the status image. OnSetData fills
 * the title, sender, time and avatar tint from a CMailListInf. Expand shows the status image and
 * Fold hides it again; both ignore their arguments.
 */
using UnityEngine;
using UnityEngine.UI;
using protobuf;

public class MailItem : ItemRender
{
    LayoutElement _layout_e;
    RectTransform _plugin;
    Image _avatar;
    Text _title_txt;
    Text _desc_txt;
    Text _time_txt;
    Image _status_img;

    public CMailListInf data
    {
        get { return m_renderData as CMailListInf; }
    }

    public override void Awake()
    {
        _layout_e = transform.GetComponent<LayoutElement>();
        _avatar = transform.Find("avatar").GetComponent<Image>();
        _title_txt = transform.Find("title_txt").GetComponent<Text>();
        _desc_txt = transform.Find("desc_txt").GetComponent<Text>();
        _time_txt = transform.Find("time_txt").GetComponent<Text>();
        _status_img = transform.Find("status_img").GetComponent<Image>();
        _status_img.gameObject.TrySetActive(false);
    }

    protected override void OnSetData(object data)
    {
        var _data = this.data;
        // Data that is not a mail returns early, so the row keeps what it showed before.
        if (_data == null)
        {
            return;
        }

        // A mail with nSta equal to 1 gets a half-transparent avatar; any other value shows it
        // opaque.
        _avatar.color = _data.nSta == 1 ? new Color(1, 1, 1, 0.5f) : Color.white;
        _title_txt.text = _data.nTitle;
        _desc_txt.text = _data.nSender;
        _time_txt.text = TimeUtil.GetTime(_data.nTick).ToString("yyyy.MM.dd HH:mm:ss");
    }

    public void Expand(Transform plugin)
    {
        _status_img.gameObject.TrySetActive(true);
    }

    public void Fold(Transform recycler = null)
    {
        _status_img.gameObject.TrySetActive(false);
    }
}
