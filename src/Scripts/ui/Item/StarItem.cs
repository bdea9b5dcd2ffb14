/*
 * Shows one star icon by parsing the data's string form as an int for LoadStageStar, so GameItem's
 * major-stage strings pick the sprite; int.Parse throws on non-numeric data.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarItem : ItemRender
{
    private UnityEngine.UI.Image _image;

    public override void Awake()
    {
        _image = transform.Find("icon").GetComponent<UnityEngine.UI.Image>();
    }

    protected override void OnSetData(object data)
    {
        _image.SetSprite(ResourceManager.LoadStageStar(int.Parse(data.ToString())));
    }
}
