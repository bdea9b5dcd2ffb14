/*
 * Shows a paged list of like records for one player and lets the viewer page through them or open
 * a listed player's home page. OnShow takes the player UID from the first panel parameter and
 * requests page 1 from SocialModel. Rec_relation_likerecord then receives a page, keeps it in
 * _record, and fills the description, the page label, the grid and the visibility of the page
 * buttons. The page buttons change _record.nPage in place and request that page again. Each grid
 * row is drawn by LikeRecordItem.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using protobuf;
using DG.Tweening;
using LitJson;
using System.Linq;

public class PanelLikeRecord : BasePanel
{
	private DataGrid _player_dg;
	private Text _desc_txt;
    private Text _page_txt;
	private Button _pre_btn, _next_btn;
    private Button _close_btn;
    private GameObject _likeGo;
    private string _playerUID;
    /// <summary>
    /// Last page received; the page buttons read and change its nPage and nTotalPage.
    /// </summary>
    private rec_relation_likerecord _record;
	
	public PanelLikeRecord()
	{
		SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
		SetPanelPrefabPath("UI/Social/PanelLikeRecord");
		AddPreLoadRes("UI/Social/PanelLikeRecord", EResType.UI);
	}
	
	public override void Init()
	{
        Transform frame = transform.Find("frame");
        _close_btn = frame.Find("close_btn").GetComponent<Button>();
        _pre_btn = frame.Find("pre_btn").GetComponent<Button>();
        _next_btn = frame.Find("next_btn").GetComponent<Button>();
        _desc_txt = frame.Find("desc_txt").GetComponent<Text>();
        _page_txt = frame.Find("page_txt").GetComponent<Text>();
        _likeGo = frame.Find("Image").gameObject;
        GameObject render = frame.Find("player_list/content/Render").gameObject;
        // The hidden Render object is the row template given to the grid through SetItemRender.
        render.gameObject.TrySetActive(false);
        _player_dg = GameObjectHelper.GetComponent<DataGrid>(frame.Find("player_list/content").gameObject);
        // Turned off so that filling the grid does not select a row, which would open a home page
        // unasked.
        _player_dg.autoSelectFirst = false;
        _player_dg.SetItemRender(render, typeof(LikeRecordItem));
        _player_dg.onItemSelected = this.OnPlayerSelected;
	}
	
	public override void InitEvent()
	{
        UGUIClickHandler.Get(_close_btn.gameObject).onPointerClick += delegate(GameObject target, PointerEventData eventData)
        {
            this.HidePanel();
        };
        UGUIClickHandler.Get(_pre_btn.gameObject).onPointerClick += OnPageBtnClick;
        UGUIClickHandler.Get(_next_btn.gameObject).onPointerClick += OnPageBtnClick;
	}
	
	public override void OnShow()
	{
        if (HasParams())
        {
            // With no parameters nothing is requested, and the UID from the previous show is kept.
            _playerUID = m_params[0].ToString();
            SocialModel.Instance.Req_relation_likerecord(_playerUID, 1);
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
    void OnPlayerSelected(object render_data)
    {
        CLikeRecord record = render_data as CLikeRecord;
        if (record == null) return;
        // The home page is opened with the record's player id and a null name.
        UIManager.PopPanel<PanelPersonalHomePage>(new object[] { new KeyValue<ulong, string>(record.nPlayerID, null) }, true);
    }

    void OnPageBtnClick(GameObject target, PointerEventData evt)
    {
        if (target != null && target == _pre_btn.gameObject)
        {
            // Clamped at 1: on page 1 it goes to 0, is set back to 1, and page 1 is requested
            // again.
            _record.nPage -= 1;
            if (_record.nPage < 1)
                _record.nPage = 1;
            SocialModel.Instance.Req_relation_likerecord(_playerUID, _record.nPage);
        }
        else if (target != null && target == _next_btn.gameObject)
        {
            _record.nPage += 1;
            // Clamped at the total: on 3/3 it goes to 4, is set back to 3, and page 3 is requested
            // again.
            if (_record.nPage > _record.nTotalPage)
                _record.nPage = _record.nTotalPage;
            SocialModel.Instance.Req_relation_likerecord(_playerUID, _record.nPage);
        }
    }
    private void Rec_relation_likerecord(rec_relation_likerecord rmo)
    {
        // At least one page, so an empty result reads "1/1" and both page buttons hide.
        if (rmo.nTotalPage < 1)
            rmo.nTotalPage = 1;
        
        _record = rmo;
        // When viewing your own records, the like icon and count are hidden. Otherwise nMyNum is
        // shown after two characters tinted fully transparent, so they only add space.
        if (rmo.nUID == PlayerSystem.PlayerUID)
        {
            _likeGo.gameObject.TrySetActive(false);
            _desc_txt.gameObject.TrySetActive(false);
        }
        else
        {
            _likeGo.gameObject.TrySetActive(true);
            _desc_txt.gameObject.TrySetActive(true);
            _desc_txt.text = "我的点赞<color=#00000000>＠＠</color>" + rmo.nMyNum;
        }

        _page_txt.text = rmo.nPage + "/" + rmo.nTotalPage;
        _player_dg.Data = rmo.nRecords.ToArray();

        // The previous button hides on page 1 and the next button hides on the last page, so with
        // a single page both are hidden.
        if (rmo.nPage == 1)
        {
            _pre_btn.gameObject.TrySetActive(false);
        }
        else
        {
            _pre_btn.gameObject.TrySetActive(true);
        }

        if (rmo.nPage == rmo.nTotalPage)
        {
            _next_btn.gameObject.TrySetActive(false);
        }
        else
        {
            _next_btn.gameObject.TrySetActive(true);
        }
    }
}

/// <summary>
/// One grid row showing a liker's avatar, sex icon, name and count.
/// </summary>
public class LikeRecordItem : ItemRender
{
    RoleHeadItem _avatar;
    Image _sex;
    Text _name_txt;
    Text _charm_txt;
    CLikeRecord _data;

    public override void Awake()
    {
        _avatar = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("avatar").gameObject);
        _sex = transform.Find("sex").GetComponent<Image>();
        _name_txt = transform.Find("name_txt").GetComponent<Text>();
        _charm_txt = transform.Find("charm_txt").GetComponent<Text>();
    }

    protected override void OnSetData(object data)
    {
        _data = data as CLikeRecord;
        // The avatar is built from the record's icon, sex and stage.
        _avatar.data = new CDRoleHead(_data.nIcon, _data.nSex, _data.nStage);
        _sex.SetSprite(ResourceManager.LoadSexIcon(_data.nSex, _data.nGirlPrivil), "");
        _sex.SetNativeSize();
        // Names are cut to 10 with an ellipsis so they fit the row.
        _name_txt.text = MyUtil.CutString(_data.nName, 10, true, "…");
        _charm_txt.text = _data.nNum.ToString();
    }

}
