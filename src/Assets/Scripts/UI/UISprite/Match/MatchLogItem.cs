/*
 * Shows one match log row: Awake finds the texts and wires the watch and share buttons to handlers
 * that are still empty. OnSetData writes only the description, a date formatted from the log's
 * time.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using protobuf;
using DG.Tweening;

public class MatchLogItem : ItemRender
{
    Text _rank_txt;
    Text _jeton_txt;
    Text _cup_txt;
    Text _desc_txt;
    Button _watch_btn;
    Button _share_btn;

    public CDMatchLog data
    {
        get { return m_renderData as CDMatchLog; }
    }

    public override void Awake()
    {
        _rank_txt = transform.Find("rank_txt").GetComponent<Text>();
        _jeton_txt = transform.Find("jeton_txt").GetComponent<Text>();
        _cup_txt = transform.Find("cup_txt").GetComponent<Text>();
        _desc_txt = transform.Find("desc_txt").GetComponent<Text>();
        _watch_btn = transform.Find("watch_btn").GetComponent<Button>();
        _share_btn = transform.Find("share_btn").GetComponent<Button>();

        // Handlers are added once, in Awake, so a row reused for new data keeps a single
        // subscription.
        UGUIClickHandler.Get(_watch_btn.gameObject).onPointerClick += OnWatchBtnClick;
        UGUIClickHandler.Get(_share_btn.gameObject).onPointerClick += OnShareBtnClick;
    }

    protected override void OnSetData(object data)
    {
        // Data that is not a match log leaves the row unchanged.
        CDMatchLog _data = this.data;
        if (_data == null)
        {
            return;
        }
        // DateTime ticks are 100 ns, so time is read as seconds from 0001-01-01; for example, time
        // 60 gives 600,000,000 ticks, one minute past that midnight. The L suffix makes the
        // product a long. "G" is the culture's general date and time format.
        _desc_txt.text = new DateTime(_data.time * 10000000L).ToString("G");
    }

    void OnWatchBtnClick(GameObject target, PointerEventData evt)
    {
    }

    void OnShareBtnClick(GameObject target, PointerEventData evt)
    {
    }
}
