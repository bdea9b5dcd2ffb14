/*
 * Renders one season's ranking record. Awake caches the text and image widgets and sets up a
 * looping star grid that uses StarItem. OnSetData fills them from a CALLStageInf and ignores any
 * other data type. The top stage is split into a major part (hundreds) and a minor count, and the
 * grid gets one entry per minor unit, each carrying the major part.
 */
using UnityEngine;
using System.Collections.Generic;
using protobuf;

public class GameItem : ItemRender
{
    private UnityEngine.UI.Image _image;
    private UnityEngine.UI.Text _title;
    private UnityEngine.UI.Text _grade;
    private UnityEngine.UI.Text _count;
    private UnityEngine.UI.Text _percent;
    private DataGrid _items;

    public override void Awake()
    {
        _image = transform.Find("Image").GetComponent<UnityEngine.UI.Image>();
        _title = transform.Find("title").GetComponent<UnityEngine.UI.Text>();
        _grade = transform.Find("grade").GetComponent<UnityEngine.UI.Text>();
        _count = transform.Find("count").GetComponent<UnityEngine.UI.Text>();
        _percent = transform.Find("percent").GetComponent<UnityEngine.UI.Text>();

        // The Render child is the template the grid copies rows from, so it is hidden to keep it
        // from showing as a row of its own.
        GameObject item = transform.Find("list/content/Render").gameObject;
        item.gameObject.TrySetActive(false);
        _items = GameObjectHelper.GetComponent<DataGrid>(transform.Find("list/content").gameObject);
        _items.autoSelectFirst = false;
        _items.SetItemRender(item, typeof(StarItem));
        _items.useLoopItems = true;
    }

    protected override void OnSetData(object data)
    {
        CALLStageInf item = data as CALLStageInf;
        if (item == null) return;

        _grade.text = ConfigManager.GetConfig<Configtb_rank>().GetStageName(item.nTopStage);
        // For example, nTopStage 305 gives majorStar 3 and minorStar 5, so five "3" strings are
        // passed to the grid.
        int majorStar = item.nTopStage / 100;
        int minorStar = item.nTopStage % 100;
        var list = new List<string>();
        for (int i = 0; i < minorStar; i++)
        {
            list.Add(majorStar.ToString());
        }
        _items.Data = list.ToArray();
        _image.SetSprite(ResourceManager.LoadStageIcon(item.nTopStage));
        _title.text = string.Format("{0}年第{1}赛季", item.nYear, item.nSeason);
        _count.text = string.Format("场数:{0}", item.nTotalPlay);
        // nWinRate is in tenths of a percent: 625 shows 62.5%, and with 40 games the win count is
        // ceil(40 * 625 / 1000) = 25.
        _percent.text = string.Format("胜率:{0}% ({1}场)", item.nWinRate * 0.1f, Mathf.CeilToInt((float)item.nTotalPlay * (float)item.nWinRate / 1000f));
    }
}
