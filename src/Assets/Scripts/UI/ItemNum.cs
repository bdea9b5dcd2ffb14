/*
 * Shows one character of a gold-style number as a Common-atlas sprite. The characters 亿 and 万 and
 * the decimal point map to fixed sprite names. Any other value is appended to "A_gold_s_", so 7
 * loads "A_gold_s_7". The image is then set to native size, and null data changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemNum : ItemRender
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
                case "亿":
                    ExtendFuncHelper.SetSprite(m_imgNum, ResourceManager.LoadSprite("Common", "A_gold_s_0000"));
                    break;

                case "万":
                    ExtendFuncHelper.SetSprite(m_imgNum, ResourceManager.LoadSprite("Common", "A_gold_s_000"));
                    break;

                case ".":
                    ExtendFuncHelper.SetSprite(m_imgNum, ResourceManager.LoadSprite("Common", "A_gold_s_00"));
                    break;

                default:
                    ExtendFuncHelper.SetSprite(m_imgNum, ResourceManager.LoadSprite("Common", "A_gold_s_" + dataString));
                    break;

            }

            m_imgNum.SetNativeSize();
        }
    }
}
