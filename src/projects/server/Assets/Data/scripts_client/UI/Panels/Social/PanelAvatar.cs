/*
 * Lets the player pick a head icon from three grids: default icons, shop icons whose ownership and
 * expiry come from the inventory, and uploaded photos. OnShow needs a rec_get_other_player_inf as
 * its first parameter. It fills the default and shop grids through SetDataGrid and requests the
 * player's photos. Rec_get_picture_inf caches a photo response in _photo_data and draws it.
 * Selecting any item checks approval, ownership and expiry before sending the icon edit request.
 * _photo_data is shared by the add-photo limit, the refresh handlers and the first-change reward,
 * and its nIsModifyed flag decides whether the reward hint shows.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using protobuf;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// 玩家头像
/// </summary>
public class PanelAvatar : BasePanel
{
    private Text _tips_txt;
    //图片
    private GameObject _imageGo;
    //头像列表
    private DataGrid _avatar_dg;
    //商城头像列表
    private DataGrid _mall_dg;
    //晒图列表
    private DataGrid _photo_dg;
    //添加图片按钮
    private Button _add_photo_btn;
    //关闭按钮
    private Button _close_btn;

    //公用数据
    private rec_get_other_player_inf _data;
    //晒图数据
    private rec_get_picture_inf _photo_data;

    /// <summary>
    /// 注册
    /// </summary>
    public PanelAvatar()
    {
        // Registers tween, prefab path and preload before the panel is built.
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        SetPanelPrefabPath("UI/Social/PanelAvatar");
        AddPreLoadRes("UI/Social/PanelAvatar", EResType.UI);
    }

    // 初始化
    public override void Init()
    {
        Transform trans = this.transform.Find("frame");
        _close_btn = trans.Find("close_btn").GetComponent<Button>();
        _add_photo_btn = trans.Find("add_photo").GetComponent<Button>();
        _tips_txt = trans.Find("tips_txt").GetComponent<Text>();
        _imageGo = trans.Find("Image").gameObject;
        // Each grid clones its hidden Render template. The default and shop grids use
        // AvatarNormalItem, and the photo grid uses AvatarCustomItem.
        GameObject itemGo = trans.Find("avatar_list/content/Render").gameObject;
        ExtendFuncHelper.TrySetActive(itemGo.gameObject, false);
        _avatar_dg = GameObjectHelper.GetComponent<DataGrid>(trans.Find("avatar_list/content").gameObject);
        // autoSelectFirst is off on every grid because any selection reaches OnAvatarSelected,
        // which can send an icon change request.
        _avatar_dg.autoSelectFirst = false;
        _avatar_dg.SetItemRender(itemGo, typeof(AvatarNormalItem));
        itemGo = trans.Find("mall_list/content/Render").gameObject;
        ExtendFuncHelper.TrySetActive(itemGo.gameObject, false);
        _mall_dg = GameObjectHelper.GetComponent<DataGrid>(trans.Find("mall_list/content").gameObject);
        _mall_dg.autoSelectFirst = false;
        _mall_dg.SetItemRender(itemGo, typeof(AvatarNormalItem));
        itemGo = trans.Find("photo_list/content/Render").gameObject;
        ExtendFuncHelper.TrySetActive(itemGo.gameObject, false);
        _photo_dg = GameObjectHelper.GetComponent<DataGrid>(trans.Find("photo_list/content").gameObject);
        _photo_dg.autoSelectFirst = false;
        _photo_dg.SetItemRender(itemGo, typeof(AvatarCustomItem));

        // SetPhoto needs at least two entries; index 1 is the same amount granted in
        // Rec_modify_player_other_inf.
        List<int> ary = Configtb_system_param.SetPhoto;
        _tips_txt.text = "首次使用照片图像可获得<color=#00000000>@@</color>" + ary[1];
    }

    // 初始化事件
    public override void InitEvent()
    {
        //关闭按钮
        UGUIClickHandler.Get(_close_btn.gameObject).onPointerClick +=
            delegate (GameObject target, PointerEventData eventData)
            {
                base.HidePanel();
            };

        //添加图片按钮
        UGUIClickHandler.Get(_add_photo_btn.gameObject).onPointerClick +=
            delegate(GameObject target, PointerEventData evt)
            {
                // Uploading is refused during a match. It is also refused while no photo data has
                // arrived yet, and once 10 or more pictures exist.
                if(UIManager.IsBattle())
                {
                    TipsManager.Instance.showTips("比赛中不能进行此操作！");
                    return;
                }
                if(_photo_data == null || _photo_data.nPictures.Count >= 10)
                {
                    TipsManager.Instance.showTips("上传图片已达到上限！");
                    return;
                }

                UIManager.PopPanel<PanelUploadPhoto>(null, true, this, LayerType.POP, 0.5f);
            };

        //选中
        _avatar_dg.onItemSelected = this.OnAvatarSelected;
        _mall_dg.onItemSelected = this.OnAvatarSelected;
        _photo_dg.onItemSelected = this.OnAvatarSelected;

        //添加照片成功
        this.AddEventListener<bool>("social_photo_updated", UpdatePhotoView);

        //监听头像
        AddEventListener("mainplayer_info_change", SetDataGrid);
        //监听等级
        AddEventListener("mainplayer_info_change", SetDataGrid);
	}

	// 显示时
	public override void OnShow()
    {
        if (UIManager.IsBattle())
        {
            UIManager.ShowTipPanel("比赛中不能进行此操作！");
            base.HidePanel();
            return;
        }

        //数据容错
        _data = null;
        if (this.HasParams())
        {
            // The cast throws if the first parameter has another type. A missing or null parameter
            // closes the panel with an error tip.
            _data = m_params.Length > 0 ? (rec_get_other_player_inf)m_params[0] : null;
        }
        if (null == _data)
        {
            TipsManager.Instance.showTips("玩家数据错误！");
            base.HidePanel();
            return;
        }

        //先设置静态头像
        SetDataGrid();
        //拉取玩家晒图
        SocialModel.Instance.ReqPersonalPhotoData(_data.nPlayerID);
    }

    // 隐藏时
    public override void OnHide()
    {
    }

    // 返回
    public override void OnBack()
    {
    }

    // 销毁
    public override void OnDestroy()
    {
    }

    public override void Update()
    {
    }

    /// <summary>
    /// 头像列表数据
    /// </summary>
    private void SetDataGrid()
    {
        // SetDataGrid is also an event listener, so it may fire while the panel is closed and must
        // skip that case.
        if (!IsOpen())
        {
            return;
        }
        //先拿自带的头像
        CDPackItem[] items = PackageModel.Instance.GetItemsByCategory(EItemCategory.HEAD_ICON);
        // Maps owned item ID to its invalid_stamp (expiry). For duplicate IDs the first record is
        // kept.
        Dictionary<int, int> hasMap = new Dictionary<int, int>();//已拥有的头像
        for(int i = 0; i < items.Length; i++)
        {
            if(!hasMap.ContainsKey(items[i].data.nItemID))
            {
                hasMap[items[i].data.nItemID] = items[i].invalid_stamp;
            }
        }

        List<CDPlayerAvatar> defAry = new List<CDPlayerAvatar>();
        //先添加商城的头像，商城id，数据id，持续时间
        List<CDPlayerAvatar> mallAry = new List<CDPlayerAvatar>();

        int nowTime = TimeUtil.GetNowTimeStamp();
        // Each config line of type 6 becomes an avatar whose id is value, whose sex argument is
        // DetailType, and whose status starts at 0.
        List<Configtb_itemLine> mallLines = ConfigManager.GetConfig<Configtb_item>().GetItemsByType(6);
        for(int i = 0; i < mallLines.Count; i++)
        {
            CDPlayerAvatar pa = new CDPlayerAvatar((ulong)mallLines[i].value, mallLines[i].DetailType, 0);
            // Default icons keep status 0. Shop icons get the owned expiry stamp, or -1 when not
            // owned.
            if(pa.IsDefault())
            {
                defAry.Add(pa);
            }
            else
            {
                if(hasMap.ContainsKey(mallLines[i].ID))
                {
                    pa.status = hasMap[mallLines[i].ID];
                }
                else
                {
                    pa.status = -1;
                }
                mallAry.Add(pa);
            }
        }

        _avatar_dg.Data = defAry.ToArray();
        // Sorts descending with status 0 treated as int.MaxValue. For example, statuses -1, 0,
        // 900, 500 order as 0, 900, 500, -1, so unowned icons come last.
        mallAry.Sort((CDPlayerAvatar a, CDPlayerAvatar b) => {
            int sa = a.status == 0 ? int.MaxValue : a.status;
            int sb = b.status == 0 ? int.MaxValue : b.status;
            return sb.CompareTo(sa);
        });
        _mall_dg.Data = mallAry.ToArray();

        // Redraws photos from the cache; this does nothing before the first photo response.
        Rec_get_picture_inf(this._photo_data);
    }

    //接口处理

    /// <summary>
    /// 选中头像
    /// </summary>
    /// <param name="render_data"></param>
    private void OnAvatarSelected(object render_data)
    {
        CDPlayerAvatar data = render_data as CDPlayerAvatar;
        if(data != null)
        {
            // Re-picking the current icon sends nothing.
            if(PlayerSystem.playerData.nIcon == data.id)
            {
                return;
            }
            // Photos can be chosen only when approved (status 1, taken from nPass).
            if(data.IsCustom() && data.status != 1)
            {
                TipsManager.Instance.showTips("照片还没有通过审核哦！");
                return;
            }
            if (data.IsItem())
            {
                int nowTime = TimeUtil.GetNowTimeStamp();
                // Shop icons need a status of at least 0 that is still later than now. For
                // example, status 900 with now 1000 shows the expired tip.
                if (data.status < 0 || nowTime >= data.status)
                {
                    TipsManager.Instance.showTips("头像未获得或过期,请前往商城购买！");
                    return;
                }
            }
            SocialModel.Instance.ReqEditInfo(EEditOpt.HEAD_ICON, data.id);
        }
    }

    /// <summary>
    /// 发布图片回调
    /// </summary>
    /// <param name="value"></param>
    private void UpdatePhotoView(bool value)
    {
        // Redraws from the cached response; the bool argument is not read.
        if(this._photo_data == null)
        {
            return;
        }
        //刷新
        Rec_get_picture_inf(this._photo_data);
    }

    /// <summary>
    /// 上传图片后的状态，等待服务器更新预览图
    /// </summary>
    /// <param name="rmo"></param>
    private void Rec_upload_picture(rec_upload_picture rmo)
    {
        // On success it redraws from the cached list, not from this response.
        if (!ProtoBufUtil.CheckNcode(rmo.nCode))
        {
            return;
        }
        //刷新
        Rec_get_picture_inf(this._photo_data);
    }

    /// <summary>
    /// 晒图展示界面
    /// </summary>
    /// <param name="rmo"></param>
    private void Rec_get_picture_inf(rec_get_picture_inf rmo)
    {
        if(_data == null || rmo == null)
        {
            return;
        }
        if (!ProtoBufUtil.CheckNcode(rmo.nCode))
        {
            return;
        }
        // Cached before drawing so the upload, refresh and add-photo paths can reuse it.
        _photo_data = rmo;

        // The owner sees every photo, including pending and rejected ones; other viewers see only
        // photos with nPass 1.
        bool isMySelf = _data.nPlayerID == PlayerSystem.PlayerID;

        //过滤
        List<CDPlayerAvatar> ary = new List<CDPlayerAvatar>();
        for (int i = 0; i < _photo_data.nPictures.Count; ++i)
        {
            CPictureInf nPicInf = _photo_data.nPictures[i];
            if (isMySelf || nPicInf.nPass == 1)
            {
                // The picture's nURL becomes the avatar id, and nPass becomes the status that
                // AvatarCustomItem reads.
                ary.Add(new CDPlayerAvatar((ulong)nPicInf.nURL, 0, nPicInf.nPass));
            }
        }

        // Once the icon has been changed before, the first-use reward image and tip are hidden.
        if (rmo.nIsModifyed)
        {
            ExtendFuncHelper.TrySetActive(_imageGo, false);
            ExtendFuncHelper.TrySetActive(_tips_txt.gameObject, false);
        }
        else
        {
            ExtendFuncHelper.TrySetActive(_imageGo, true);
            ExtendFuncHelper.TrySetActive(_tips_txt.gameObject, true);
        }

        _photo_dg.Data = ary.ToArray();
    }

    /// <summary>
    /// 第一次更改头像，需要通知一下界面
    /// </summary>
    /// <param name="rmo"></param>
    private void Rec_modify_player_other_inf(rec_modify_player_other_inf rmo)
    {
        //修改昵称，签名，头像，国旗
        CModifyOpt modifyOpt = SocialModel.Instance.cache_edit;
        // cache_edit holds the last requested edit, and is needed to tell which field this reply
        // answers.
        if(modifyOpt == null || _photo_data == null)
        {
            return;
        }

        //修改头像
        if (modifyOpt.nOpt == 3)
        {
            TipsManager.Instance.showTips("头像更换成功！");
            if(rmo.nFirstModifyIcon)
            {
                // Setting nIsModifyed on the cache keeps later Rec_get_picture_inf redraws from
                // showing the reward hint again. The flower reward uses the same SetPhoto[1] as
                // the tip.
                _photo_data.nIsModifyed = true;
                ExtendFuncHelper.TrySetActive(_imageGo, false);
                ExtendFuncHelper.TrySetActive(_tips_txt.gameObject, false);
                //加鲜花
                List<int> ary = Configtb_system_param.SetPhoto;
                UIManager.ShowGetItemPanel(EnumMallMoneyType.flower.ToEnumMoney(), ary[1]);
            }
        }
    }
}
