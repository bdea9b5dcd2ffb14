/*
 * Renders one row of the recent-chats list, with avatar, unread badge, sex icon, name and last
 * message, and supports swiping the row's face sideways to reveal a delete button. Awake records
 * the face's resting position and takes the button width as the swipe limit. OnSetData snaps the
 * face back to rest before filling the row. OnFaceDrag moves the face, OnFaceDragEnd settles it
 * open or closed, and OnOPBtnClick deletes the entry through ChatModel and announces the change.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ChatRecordItem : ItemRender
{
	RectTransform _face;
	RoleHeadItem _avatar;
	Transform _num_trans;
	Text _num_txt;
	Image _sex;
	Text _name_txt;
    Text _desc_txt;
    Text _date_txt;
	Button _op_btn;
    float _max_offset;
    Vector2 _face_o_pos;



	public CDRecentChat data
	{
		get { return m_renderData as CDRecentChat; }
	}
	
	public override void Awake()
	{
		_face = transform.Find("face") as RectTransform;
		_avatar = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("face/avatar").gameObject);
		_num_trans = transform.Find("face/num_txt");
		_num_txt = transform.Find("face/num_txt/Text").GetComponent<Text>();
		_sex = transform.Find("face/sex").GetComponent<Image>();
		_name_txt = transform.Find("face/name_txt").GetComponent<Text>();
        _date_txt = transform.Find("face/date_txt").GetComponent<Text>();
        _desc_txt = transform.Find("face/desc_txt").GetComponent<Text>();
        _op_btn = transform.Find("face/Button").GetComponent<Button>();
        _face_o_pos = _face.anchoredPosition;
        // The button width is the full swipe distance, so an open row shows exactly the button.
        _max_offset = ExtendFuncHelper.GetRectTransform(_op_btn.gameObject).sizeDelta.x;
	}

	protected override void OnSetData(object data)
	{
        // The face is put back at rest before the null check, so a row that gets new data always
        // starts closed.
        _face.anchoredPosition = _face_o_pos;
        if(this.data == null)
		{
			return ;
		}

		_avatar.data = new CDRoleHead(this.data.icon,(int)this.data.sex,this.data.stage);

		// The badge appears only for a positive unread count, and its text is written only while
		// it is visible.
		ExtendFuncHelper.TrySetActive(_num_trans.gameObject,this.data.unread>0);
        if (_num_trans.gameObject.activeSelf) {
            _num_txt.text = this.data.unread.ToString();
        }
        ExtendFuncHelper.SetSprite (_sex,ResourceManager.LoadSexIcon(this.data.sex,this.data.girlVIP)); 
		_sex.SetNativeSize ();
        if (this.data.vip > 0) {
            _name_txt.text = MyUtil.FomatStringColor(this.data.nick, "'#FF0000'");
        }
        else {
            _name_txt.text = this.data.nick;
        }
        _desc_txt.text = this.data.content;
        _date_txt.text = "";

	}

    void OnOPBtnClick(GameObject target, PointerEventData evt)
    {
        if(data == null)
        {
            return;
        }

        if (Singleton<ChatModel>.Instance.DeleteRecentData(data.uid))
        {
            // The event is dispatched only when ChatModel reports the deletion as successful.
            GameDispatcher.Dispatch<CDRecentChat, bool>("chat_recent_data_changed", null, false);
        }
    }

    void OnFaceDragEnd(GameObject target, PointerEventData evt = null)
    {
        Vector2 off = _face.anchoredPosition - _face_o_pos;
        // Releasing after a leftward swipe of at least 40% of the button width opens the row
        // fully; with a 120-wide button that threshold is -48. A null event always closes it.
        if (evt != null && off.x <= _max_offset * -0.4f)
        {
            _face.anchoredPosition = _face_o_pos + new Vector2(-_max_offset, 0);
        }
        else
        {
            _face.anchoredPosition = _face_o_pos;
        }
    }

    void OnFaceDrag(GameObject target, PointerEventData evt)
    {
        // The face moves at half the pointer distance, clamped to the button width both ways; for
        // example, a 200 px leftward drag gives -100.
        float offset = (evt.position.x - evt.pressPosition.x) * 0.5f;
        Vector2 n_pos = _face_o_pos;
        if (offset < 0)
        {
            n_pos += new Vector2(Mathf.Max(offset, -_max_offset), 0);
        }
        else
        {
            n_pos += new Vector2(Mathf.Min(offset, _max_offset), 0);
        }
        _face.anchoredPosition = n_pos;
    }
}
