/*
 * Shows one character as a Common-atlas sprite. A decimal point uses "A_gold_s_00", and any other
 * value is appended to "art_red_", so 4 loads "art_red_4". The image is then set to native size,
 * and null data is ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemNumRed : ItemRender
{
    private Image m_imgNum;

    public override void Awake()
    {
        m_imgNum = transform.Find("Num").GetComponent<Image>();
    }

    protected override void OnSetData(object data)
    {
        if (data != null)
        {
            string dataString = data.ToString();

            switch (dataString)
            {
                case ".":
                    ExtendFuncHelper.SetSprite(m_imgNum, ResourceManager.LoadSprite("Common", "A_gold_s_00"));
                    break;

                default:
                    ExtendFuncHelper.SetSprite(m_imgNum, ResourceManager.LoadSprite("Common", "art_red_" + dataString));
                    break;
            }

            m_imgNum.SetNativeSize();
        }
    }
}
