/*=============================================
 * Description:签到面板
=============================================*/
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using protobuf;
using UnityEngine.EventSystems;

public class PanelSignReward : BasePanel
{
    public PanelSignReward()
    {
        SetPanelPrefabPath("UI/Task/PanelSignReward");
        SetTextureMask(true);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        AddPreLoadRes("UI/Task/PanelSignReward", EResType.UI);
        AddPreLoadRes("Atlas/Panel", EResType.Atlas);
    }

    #region UI
    /// <summary>
    /// Sign-in data cached from TaskModel; it stays null until the first reply is handled, and the
    /// confirm button does nothing until then.
    /// </summary>
    CSignInfo _data;
    Button _close_btn;
    Button _confirm_btn;
    DataGrid _sign_dg;
    DataGrid _sign_dg1;

    public override void Init()
    {
        var ff = transform.Find("frame");
        _close_btn = ff.Find("close_btn").GetComponent<Button>();
        _confirm_btn = ff.Find("confirm_btn").GetComponent<Button>();

        // One hidden template serves both grids.
        var rr = ff.Find("sign_list/content/Render").gameObject;
        rr.TrySetActive(false);
        _sign_dg = GameObjectHelper.GetComponent<DataGrid>(ff.Find("sign_list/content").gameObject);
        _sign_dg.SetItemRender(rr, typeof(TaskSignItem));
        _sign_dg.autoSelectFirst = false;


        _sign_dg1 = GameObjectHelper.GetComponent<DataGrid>(ff.Find("sign_list1/content").gameObject);
        _sign_dg1.SetItemRender(rr, typeof(TaskSignItem));
        _sign_dg1.autoSelectFirst = false;
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(_close_btn.gameObject).onPointerClick += (GameObject target, PointerEventData eventData) =>
        {
            HidePanel();
        };
        UGUIClickHandler.Get(_confirm_btn.gameObject).onPointerClick += OnConfirmBtnClick;
    }

    public override void OnShow()
    {
        // The close button shows only when GmManager is enabled; otherwise confirm is the way out.
        _close_btn.gameObject.TrySetActive(GmManager.enabled);

        // Without cached sign data a request goes out; with it, the reply handler is called
        // directly with a new message so the grids are filled from the cache.
        if (Singleton<TaskModel>.Instance.sign_data == null)
        {
            Singleton<TaskModel>.Instance.ReqSignData();
        }
        else
        {
            Rec_get_login_reward_inf(new rec_get_login_reward_inf());
        }
    }

    public override void OnHide()
    {
        // Every close, by either button, runs the package model's renew check.
        Singleton<PackageModel>.Instance.DoCheckRenew();
    }

    public override void OnBack()
    {
    }

    public override void OnDestroy()
    {
    }

    #endregion

    public override void Update()
    {
    }

    #region API接口
    //事件处理
    void OnConfirmBtnClick(GameObject target, PointerEventData evt)
    {
        if (_data == null)
            return;

        List<int> ll = new List<int>();

        // Collects the ids of entries with sta 1, but only the first of them is requested, and the
        // panel closes either way.
        for (int i = 0; i < _data.list.Count; i++)
        {
            if (_data.list[i].sta == 1)
            {
                ll.Add(_data.list[i].id);
            }
        }

        if (ll.Count > 0)
        {
            Singleton<TaskModel>.Instance.ReqGetSignReward(ll[0]);
        }


        HidePanel();
    }
    #endregion

    #region 事件响应
    void Rec_fetch_login_reward(rec_fetch_login_reward rmo)
    {
        // A fetched reward refreshes both grids through the same path.
        Rec_get_login_reward_inf(new rec_get_login_reward_inf());
    }

    void Rec_get_login_reward_inf(rec_get_login_reward_inf rmo)
    {
        // A reply with a failing code stops here and keeps the previous grids.
        if (!ProtoBufUtil.CheckNcode(rmo.nCode, true))
            return;

        _data = Singleton<TaskModel>.Instance.sign_data;


        // The first four entries fill the upper grid and entries 4 to 6 the lower one. With fewer
        // than 4 nothing is shown, with 4 to 6 only the upper grid is filled, and entries past the
        // seventh are never shown.
        if (_data.list.Count < 4)
            return;

        CSignInf[] ll = new CSignInf[4];
        _data.list.CopyTo(0, ll, 0, 4);
        _sign_dg.Data = ll;

        if (_data.list.Count < 7)
            return;
        ll = new CSignInf[3];
        _data.list.CopyTo(4, ll, 0, 3);
        _sign_dg1.Data = ll;
    }
    #endregion

}
