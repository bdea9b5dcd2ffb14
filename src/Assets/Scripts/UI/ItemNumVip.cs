/*
 * Shows one character of a number as a Common-atlas sprite. The decimal point, 万 and 亿 map to
 * "art_vip_point", "art_vip_wan" and "art_vip_yi". Any other value is appended to "art_vip_L_", so
 * 5 loads "art_vip_L_5". The image is then set to native size, and null data changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemNumVip : ItemRender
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
                    ExtendFuncHelper.SetSprite(m_imgNum, ResourceManager.LoadSprite("Common", "art_vip_point"));
                    break;

                case "万":
                    ExtendFuncHelper.SetSprite(m_imgNum, ResourceManager.LoadSprite("Common", "art_vip_wan"));
                    break;

                case "亿":
                    ExtendFuncHelper.SetSprite(m_imgNum, ResourceManager.LoadSprite("Common", "art_vip_yi"));
                    break;

                default:
                    ExtendFuncHelper.SetSprite(m_imgNum, ResourceManager.LoadSprite("Common", "art_vip_L_" + dataString));
                    break;
            }

            m_imgNum.SetNativeSize();
        }
    }
}
