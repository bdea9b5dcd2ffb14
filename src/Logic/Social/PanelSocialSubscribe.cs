/*
 * Edits which notification tags are subscribed for one relation. Each toggle under fun_group is
 * named with an integer, and its tag is that integer plus one. OnShow checks the toggles whose
 * tags appear in the relation's nSubscribe. OK replaces nSubscribe with the checked tags and sends
 * Req_subscribe with that uid. Clicking the frame hides the panel.
 */
using protobuf;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelSocialSubscribe : BasePanel
{
    private CRelationsListInf _data;
    private Transform _frame;
    private Toggle[] _toggles;
    private Button _ok_btn;

    public PanelSocialSubscribe()
    {
        SetPanelPrefabPath("UI/Social/PanelSocialSubscribe");
        AddPreLoadRes("UI/Social/PanelSocialSubscribe", EResType.UI);
    }

    public override void Init()
    {
        _frame = transform.Find("Frame");
        Transform frame = _frame;
        Transform fun_group = frame.Find("fun_group");
        // The toggle array is sized to fun_group's children, and each child is expected to carry a
        // Toggle.
        _toggles = new Toggle[fun_group.childCount];
        for (int i = 0; i < _toggles.Length; ++i)
        {
            _toggles[i] = fun_group.GetChild(i).GetComponent<Toggle>();
        }
        _ok_btn = frame.Find("Button").GetComponent<Button>();

    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(_frame.gameObject).onPointerClick += delegate (GameObject target, PointerEventData eventData)
        {
            HidePanel(false);
        };
        UGUIClickHandler.Get(_ok_btn.gameObject).onPointerClick += OnOkBtnClick;
    }

    public override void OnShow()
    {
        _data = m_params != null && m_params.Length > 0 ? (CRelationsListInf)m_params[0] : null;
        UpdateView();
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

    public CRelationsListInf data { get { return _data; } }

    void OnOkBtnClick(GameObject target, PointerEventData evt)
    {
        if (_data == null)
        {
            return;
        }

        List<int> tags = new List<int>();

        foreach (Toggle item in _toggles)
        {
            if (item.isOn)
            {
                // The toggle name maps to its tag as name plus one, for example toggle "0" sends
                // tag 1. The same offset is used in UpdateView.
                tags.Add(int.Parse(item.name) + 1);
            }
        }
        // nSubscribe is replaced, not merged, so unchecked toggles drop their tags. An empty
        // selection sends an empty array.
        _data.nSubscribe.Clear();
        _data.nSubscribe.AddRange(tags.ToArray());
        SocialModel.Instance.Req_subscribe(this._data.nUID, _data.nSubscribe.ToArray());
    }

    private void UpdateView()
    {
        if (_data == null)
        {
            return;
        }
        int i;
        foreach (Toggle toggle in _toggles)
        {
            i = int.Parse(toggle.name) + 1;
            // A toggle is on exactly when its tag is in the relation's current nSubscribe.
            toggle.isOn = _data.nSubscribe.IndexOf(i) != -1;
        }
    }
}
