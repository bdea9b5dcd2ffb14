/*
 * Renders one area entry in the selection grid. Awake finds the child widgets and hooks press and
 * release to shrink and restore the item. OnSetData shows an unopened face for a null row or id 0,
 * otherwise picks the face from the id and type and fills the ante, bean condition and charge
 * texts. SetSelected toggles the mark used by the panel for the automatic choice.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AreaItem : ItemRender
{
    Image _face_img;
    Text _desc_txt;
    IconText _desc_txt2;
    Image _mark_img;
    Text _charge_txt;

    public TDGameArea data
    {
        get
        {
            return m_renderData as TDGameArea;
        }
    }

    public override void Awake()
    {
        _face_img = transform.Find("face").GetComponent<Image>();
        _desc_txt = transform.Find("desc_txt").GetComponent<Text>();
        _charge_txt = transform.Find("charge_txt").GetComponent<Text>();
        _desc_txt2 = GameObjectHelper.GetComponent<IconText>(transform.Find("desc_txt2").gameObject);

        _mark_img = transform.Find("Mark").GetComponent<Image>();

        UGUIUpDownHandler.Get(gameObject).onPointerDown += OnDownHandler;
        UGUIUpDownHandler.Get(gameObject).onPointerUp += OnUpHandler;
        
    }

    protected override void OnSetData(object data)
    {
        TDGameArea area_data = this.data;
        if (area_data == null || area_data.id == 0)
        {
            ExtendFuncHelper.SetSprite(_face_img, ResourceManager.LoadSprite(AtlasName.Hall, "G_unopen"));
            _face_img.SetNativeSize();
            ExtendFuncHelper.TrySetActive(_desc_txt.gameObject, false);
            ExtendFuncHelper.TrySetActive(_desc_txt2.gameObject, false);
            ExtendFuncHelper.TrySetActive(_charge_txt.gameObject, false);
        }
        else
        {
            int mode = 0;
            // Rows of type 2 shift the face choice up by one: id 101 type 1 gives 1 (G_new), id
            // 101 type 2 gives 2 (G_junior), and anything above 2 uses G_high.
            if (area_data.type == 2)
            {
                mode = 1;
            }
            if(area_data.id % 100 + mode == 1)
            {
                ExtendFuncHelper.SetSprite(_face_img, ResourceManager.LoadSprite(AtlasName.Hall, "G_new"));
            }
            else if (area_data.id % 100 + mode == 2)
            {
                ExtendFuncHelper.SetSprite(_face_img, ResourceManager.LoadSprite(AtlasName.Hall, "G_junior"));
            }
            else
            {
                ExtendFuncHelper.SetSprite(_face_img, ResourceManager.LoadSprite(AtlasName.Hall, "G_high"));
            }

            _face_img.SetNativeSize();
            ExtendFuncHelper.TrySetActive(_desc_txt.gameObject, true);
            ExtendFuncHelper.TrySetActive(_desc_txt2.gameObject, true);
            ExtendFuncHelper.TrySetActive(_charge_txt.gameObject, true);
            _desc_txt.text = area_data.ante.ToString();
            // Doubled braces emit literal braces, forming the bean icon tag IconText renders
            // before the formatted amount.
            _desc_txt2.text = string.Format("{{@@@,icon_bean}}{0}以上", MyUtil.FomatStringNum(area_data.condition));
            _charge_txt.text = area_data.charge + "";
        }
    }

    void OnUpHandler(GameObject target, PointerEventData evt)
    {
        // Release always restores full scale, even on unopened items.
        transform.localScale = Vector3.one;
    }

    void OnDownHandler(GameObject target, PointerEventData evt)
    {
        // Unopened entries do not shrink when pressed.
        if(data == null || data.id == 0)
        {
            return;
        }
        transform.localScale = Vector3.one * 0.9f;
    }
    public void SetSelected(bool value)
    {
        ExtendFuncHelper.TrySetActive(_mark_img.gameObject,value);
    }
}
