/*
 * Shows a small popup for choosing a new avatar photo. Init looks up the frame's children, and
 * InitEvent wires their clicks, so it depends on those fields already being set. Tapping the
 * backdrop area or the close button only hides the panel, while both photo buttons share
 * OnPhotoHandler. That handler hides the panel first and refuses with a tip during a battle. When
 * the login is flagged is_inner, it sends a randomly chosen fixed image to SocialModel; otherwise
 * it hands off to SdkManager to take or pick a photo.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// 加载头像
public class PanelUploadPhoto : BasePanel
{
    private Transform _event_area;
    private Button _pick_btn;
    private Button _take_btn;
    private Button _close_btn;

    public PanelUploadPhoto()
        : base()
    {
        SetPanelPrefabPath("UI/Social/PanelUploadPhoto");

        AddPreLoadRes("UI/Social/PanelUploadPhoto", EResType.UI);
    }

    public override void Init()
    {
        // All four lookups assume the prefab has a "frame" child containing these names; InitEvent
        // dereferences the resulting fields.
        Transform frame1 = this.transform.Find("frame");
        this._event_area = frame1.Find("EventArea");
        this._pick_btn = frame1.Find("pick_btn").GetComponent<Button>();
        this._take_btn = frame1.Find("take_btn").GetComponent<Button>();
        this._close_btn = frame1.Find("close_btn").GetComponent<Button>();
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(this._event_area.gameObject).onPointerClick += (target, eventData) =>
        {
            this.HidePanel();
        };

        UGUIClickHandler.Get(this._close_btn.gameObject).onPointerClick += (target, eventData) =>
        {
            this.HidePanel();
        };

        // Both photo buttons share one handler, which tells them apart by the clicked target
        // object.
        UGUIClickHandler.Get(this._pick_btn.gameObject).onPointerClick += this.OnPhotoHandler;

        UGUIClickHandler.Get(this._take_btn.gameObject).onPointerClick += this.OnPhotoHandler;
    }

    public override void OnShow()
    {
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

    private void OnPhotoHandler(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        this.HidePanel();

        // This check comes after HidePanel, so in a battle the popup still closes and only the tip
        // remains.
        if (UIManager.IsBattle())
        {
            TipsManager.Instance.showTips("比赛中不能进行此操作！");
            return;
        }

        if (Singleton<LoginModel>.Instance.is_inner)
        {
            string[] imgs = new string[]
            {
                "http://portal.example/public/static/images/myHead.jpg",
                "http://forum.example/uc_server/data/avatar/000/00/29/83_avatar_middle.jpg",
                "http://forum.example/uc_server/data/avatar/000/00/07/90_avatar_middle.jpg",
                "http://forum.example/uc_server/data/avatar/000/00/13/29_avatar_middle.jpg",
                "http://forum.example/uc_server/data/avatar/000/00/35/06_avatar_middle.jpg",
                "http://forum.example/uc_server/data/avatar/000/00/14/15_avatar_middle.jpg",
                "http://forum.example/uc_server/data/avatar/000/00/25/61_avatar_middle.jpg",
                "http://forum.example/uc_server/data/avatar/000/00/10/41_avatar_middle.jpg",
                "http://forum.example/uc_server/data/avatar/000/00/09/85_avatar_middle.jpg",
                "http://forum.example/uc_server/data/avatar/000/00/13/00_avatar_middle.jpg"
            };
            // Random.Range with int bounds excludes the upper bound, so any index from 0 to
            // Length-1 can be picked; the "?v=" timestamp suffix makes each requested address
            // different.
            Singleton<SocialModel>.Instance.ReqUploadPhoto(imgs[UnityEngine.Random.Range(0, imgs.Length)] + "?v=" + TimeUtil.GetNowTimeStamp());
            return;
        }

        // Any target other than the take button, which here means the pick button, opens the
        // picker instead.
        if (target == this._take_btn.gameObject)
        {
            SdkManager.TakePhoto("ca_");
        }
        else
        {
            SdkManager.PickPhoto();
        }
    }
}
