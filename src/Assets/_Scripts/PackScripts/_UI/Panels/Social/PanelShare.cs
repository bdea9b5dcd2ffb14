/*
 * Shows the invite link panel. When the server enables sharing, OnShow asks the SDK for share data
 * (or clears it if the SDK lacks support) and requests reward counts from SocialModel. Share data
 * arrives through the "social_share_data_updated" event. OnShareDataUpdated then sets the link
 * text and loads the base64 QR image into the texture created in Init. The buttons copy the link,
 * share it through the SDK as a link or as text, save the QR code (with the avatar overlaid) to
 * the photo library, or open the flower box. Rec_get_share_inf shows today's and this week's
 * counts against the configured limits.
 */
using System;
using System.IO;
using protobuf;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 链接(邀请好友)
/// </summary>
public class PanelShare : BasePanel
{
    private Button _close_btn;
    private Text   _rule_txt;
    private IconText _value_txt;
    private IconText _value_ex_txt;
    private RawImage _qcode_img;
    private RawImage _avatar_img;
    private InputField _link_txt;
    private Button   _save_btn;
    private Button   _copy_btn;
    private Button   _share_btn;
    private Button   _share_btn2;
    private GameObject _btnFlowerShop;

    /// <summary>
    /// Stays null until share data arrives, and is reset on hide. Copy and share refuse to act
    /// while it is null.
    /// </summary>
    private CDShareData _data;

    private int    _avatar_code;
    /// <summary>
    /// Compared with each loaded texture's name in OnAvatarTexLoadCompleted, so a late load for a
    /// different avatar is ignored.
    /// </summary>
    private string _avatar_name;
    
    public PanelShare()
    {
        SetPanelPrefabPath("UI/Social/PanelShare");
        SetTextureMask(true);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        AddPreLoadRes("UI/Social/PanelShare", EResType.UI);
    }

    public override void Init()
    {
        var tf = transform.Find("frame");

        _close_btn   = tf.Find("close_btn").GetComponent<Button>();
        _rule_txt    = tf.Find("rule_txt").GetComponent<Text>();
        _value_txt   = GameObjectHelper.GetComponent<IconText>(tf.Find("value_txt").gameObject);
        _value_ex_txt = GameObjectHelper.GetComponent<IconText>(tf.Find("value_ex_txt").gameObject);
		
        _qcode_img   = tf.Find("qcode_img").GetComponent<RawImage>();
        // A single texture is created once and reused. LoadImage later replaces both its size and
        // its pixels.
        _qcode_img.texture = new Texture2D(256, 256);
        _avatar_img  = tf.Find("avatar_img").GetComponent<RawImage>();
        _link_txt    = tf.Find("link_txt").GetComponent<InputField>();
        _save_btn    = tf.Find("save_btn").GetComponent<Button>();
        _copy_btn    = tf.Find("copy_btn").GetComponent<Button>();
        _share_btn   = tf.Find("share_btn").GetComponent<Button>();
        _share_btn2  = tf.Find("share_btn2").GetComponent<Button>();
        _btnFlowerShop = tf.Find("shop_btn").gameObject;

        // Fills in three config values: the roses per click, the daily cap and the weekly cap.
        _rule_txt.text = string.Format("<color=#ffb128>具体规则</color>\u3000\u3000\n1.分享我的链接，其他人每次点击，你就获得{0}朵玫瑰，每日最多获得{1}朵，每周封顶{2}朵。\n2.每天同一个人点击，只能增加一次玫瑰，不能重复获得。",
            Configtb_system_param.SharePreReward, Configtb_system_param.ShareDayRewardLimit, Configtb_system_param.ShareWeekRewardLimit);
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(_close_btn.gameObject).onPointerClick += (target, eventData) => { HidePanel(); };
        UGUIClickHandler.Get(_save_btn.gameObject).onPointerClick += OnSaveQCodeBtnClick;
        UGUIClickHandler.Get(_copy_btn.gameObject).onPointerClick += OnCopyLinkBtnClick;
        UGUIClickHandler.Get(_share_btn.gameObject).onPointerClick += OnShareBtnClick;
        // Both share buttons use one handler, which tells them apart by the clicked target.
        UGUIClickHandler.Get(_share_btn2.gameObject).onPointerClick += OnShareBtnClick;
        UGUIClickHandler.Get(_btnFlowerShop).onPointerClick += OnClickBtnFlowerShopHandler;

        AddEventListener<CDShareData>("social_share_data_updated", OnShareDataUpdated);
    }
	
    public override void OnShow()
    {
        // When the server switch is off, the panel shows a tip and hides at once, without sending
        // any requests.
        if (!GlobalConfig.serverValue.share_open)
        {
            UIManager.ShowTipPanel("分享功能暂未开放哦！");
            HidePanel();
            return;
        }

        // When the SDK cannot supply share data, passing null clears _data, so copy and share are
        // refused.
        if (SdkManager.IsSupportFunction("GetShareData")) SdkManager.GetShareData();
        else OnShareDataUpdated(null);

        Singleton<SocialModel>.Instance.ReqShareData();
    }
	
    public override void OnHide()
    {
        _data = null;
    }

    public override void OnBack()
    {
    }

    public override void OnDestroy()
    {
        OnHide();
    }

	public override void Update()
    {
    }

    private void OnShareDataUpdated(CDShareData value)
    {
        _data             = value;
        // A null value clears the data but leaves the link text and QR image as they were.
        if (_data == null) return;

        _link_txt.text    = _data.url;
        try { 
            var tex2d = _qcode_img.texture as Texture2D;
            // Invalid base64 throws here. The exception is caught below and only logged.
            tex2d.LoadImage(Convert.FromBase64String(_data.qrdata));
            _qcode_img.texture = tex2d;
        }
        catch(Exception e)
        {
            Logger.Log("[PanelShare] OnShareDataUpdated(), msg={0}", e.Message);
        }
    }

    private void OnClickBtnFlowerShopHandler(GameObject target, PointerEventData evt)
    {
        var data = Singleton<BoxModel>.Instance.GetDataByType(EBoxType.FLOWER);
        if (data == null) return;
        // An unclaimed flower box is picked up first. The box panel opens either way.
        if (data.data.nSta == (int)EBoxState.UNREWARDED)
        {
            Singleton<BoxModel>.Instance.ReqFetchBox(EBoxOpt.PICKUP, data.data.nType);
        }
        UIManager.PopPanel<PanelBox>(new object[] { data.type }, true);
        HidePanel();
    }

    /// <summary>
    /// 分享
    /// </summary>
    private void OnShareBtnClick(GameObject target, PointerEventData evt)
    {
        if (!SdkManager.IsSupportFunction("ShareTo") || _data == null)
        {
            TipsManager.Instance.showTips("此版本不支持微信分享功能！");
            return;
        }

        // The second button shares title and URL as plain text to moments. The first shares a link
        // card with title, description and URL.
        if (target == _share_btn2.gameObject)
        {
            SdkManager.ShareTo(EnumShareType.TEXT, "wechat_moments", "", _data.title + _data.url, "", "",
                4);
        }
        else
        {
            SdkManager.ShareTo(EnumShareType.LINK, "", _data.title, _data.desc, _data.url, "",
                4);
        }
    }

    /// <summary>
    /// 复制链接到粘贴板
    /// </summary>
    private void OnCopyLinkBtnClick(GameObject target, PointerEventData evt)
    {
        if (_data == null)
        {
            TipsManager.Instance.showTips("链接地址无效！");
            return;
        }

        TipsManager.Instance.showTips("链接已复制到粘贴板！");
        SdkManager.CopyToClipBoard(_data.url);
        SdkManager.ShareTo(EnumShareType.LINK, "", "复制链接", "", _data.url, "", 5, true);
    }

    /// <summary>
    /// 保存二维码到相册
    /// </summary>
    private void OnSaveQCodeBtnClick(GameObject target, PointerEventData evt)
    {
        var qr_tex2d = _qcode_img.texture as Texture2D;
        if (qr_tex2d == null) TipsManager.Instance.showTips("二维码数据有误！");

        // The image always goes to the same file under SdRootPath, so each save overwrites the
        // previous one.
        var img_path   = UpdateWorker.SdRootPath + "share_qcode.png";

        if (_avatar_img.texture is Texture2D)
        {
            // Converts the avatar's on-screen size into QR texture pixels. For example, a 512-unit
            // QR display over a 256-pixel texture maps a 100-unit avatar to 50 pixels.
            var wnd_uisize    = _qcode_img.rectTransform.sizeDelta * _qcode_img.rectTransform.localScale.x;
            var icon_uisize   = _avatar_img.rectTransform.sizeDelta * _avatar_img.rectTransform.localScale.y;
            var icon_imgsize  = new Vector2(icon_uisize.x * qr_tex2d.width / wnd_uisize.x, icon_uisize.y * qr_tex2d.height / wnd_uisize.y);

            var icon_tex2d    = _avatar_img.mainTexture as Texture2D;
            // Uses the width ratio for both axes. A 128-pixel avatar drawn into 50 pixels samples
            // every 2.56th source pixel.
            var scale_rat     = icon_tex2d.width / icon_imgsize.x;

            // Centres the avatar. With a 256-pixel texture and a 50-pixel avatar, the offset is
            // (256 - 50) / 2 = 103.
            var offset_x      = (int) (qr_tex2d.width - icon_imgsize.x) / 2;
            var offset_y      = (int) (qr_tex2d.height - icon_imgsize.y) / 2;
            // Pixels with alpha below 15/255 are skipped, so the avatar's transparent edges leave
            // the QR modules visible.
            var alpha_thresh  = 15 / 255f;

            for (var i = 0; i < icon_imgsize.x; i++)
            {
                for (var j = 0; j < icon_imgsize.y; j++)
                {
                    var pixel = icon_tex2d.GetPixel((int)(i * scale_rat), (int)(j * scale_rat));
                    if (pixel.a >= alpha_thresh) qr_tex2d.SetPixel(offset_x + i, offset_y + j, pixel);
                }
            }
        }

        // Writes the JPG-encoded texture, then asks the SDK to add that file to the photo library.
        File.WriteAllBytes(img_path, qr_tex2d.EncodeToJPG());
        SdkManager.SaveFileToPhotoLib(img_path);
        SdkManager.ShareTo(EnumShareType.IMAGE, "", "保存图片", "", "", img_path, 3, true);
    }
    
    /// <summary>
    /// 头像加载成功回调
    /// </summary>
    private void OnAvatarTexLoadCompleted(Texture2D tex)
    {
        // Ignores textures that arrive after the panel has closed or that belong to a different
        // avatar name.
        if (!IsOpen()) return;
        if (tex.name != _avatar_name) return;
        _avatar_img.texture = tex;
    }

    private void Rec_get_share_inf(rec_get_share_inf rmo)
    {
        if (!IsOpen()) return;

        // The doubled braces produce a literal {@@@,icon_flower} token in the text given to
        // IconText, after the count shown against the daily limit.
        _value_txt.text = $"今日获得    <color=#fff1bd>{rmo.nTodayCnt}/{Configtb_system_param.ShareDayRewardLimit}</color>{{@@@,icon_flower}}";
        _value_ex_txt.text = $"累计获得    <color=#fff1bd>{rmo.nWeeklyCnt}/{Configtb_system_param.ShareWeekRewardLimit}</color>{{@@@,icon_flower}}";
    }
}
