/*
 * Loads the Stage-atlas sprite "grade_star_" plus the data's string form into the ImgStar image
 * and sets it to native size, so data 3 loads "grade_star_3".
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemStageStar : ItemRender
{
    private Image m_imgStar;

    public override void Awake()
    {
        m_imgStar = transform.Find("ImgStar").GetComponent<Image>();
    }

    protected override void OnSetData(object data)
    {
        ExtendFuncHelper.SetSprite(m_imgStar, ResourceManager.LoadSprite("Stage", "grade_star_" + data.ToString()));
        m_imgStar.SetNativeSize();
    }
}
