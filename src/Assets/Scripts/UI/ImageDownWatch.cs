/*
 * Shows a countdown as digit sprites on child Images named min1, min2, sec1 and sec2. Each frame
 * it splits the remaining seconds in m_fTime into two minute digits and two second digits. Start
 * finds the second images. Update looks up the minute images on demand when the type is 0, and
 * loads ten digit sprites when none are set. setNumStyle changes the atlas, style and type and
 * clears the sprites so they are reloaded; SetNumSpriteList hands in ready sprites instead. A
 * value of exactly 0 draws all zeros and sets m_fTime to -1, and negative values leave the images
 * as they are.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageDownWatch : MonoBehaviour
{

    private string _num_style = "watch";
    private string _num_atlas = "Common";

    private Image m_ImageMin1;
    private Image m_ImageMin2;
    private Image m_ImageSec1;
    private Image m_ImageSec2;

    /// <summary>
    /// Indexed by digit 0 to 9; a null array makes the next Update call LoadNumSprite.
    /// </summary>
    private Sprite[] m_arrSprites;  // 时间倒计时图片

    /// <summary>
    /// Decremented by Time.deltaTime each frame while positive; IsFinish reports true once it is
    /// zero or below.
    /// </summary>
    public float m_fTime = 0;  //倒计时时间 单位：秒


    /// <summary>
    /// 0 shows minutes and seconds, 1 shows only the two second digits; min1 and min2 are looked up
    /// only for 0.
    /// </summary>
    private int m_type = 0;

    // Use this for initialization
    void Start()
    {
        // The minute images are found later in Update because only type 0 needs them.
        m_ImageSec1 = gameObject.transform.Find("sec1").gameObject.GetComponent<Image>();
        m_ImageSec2 = gameObject.transform.Find("sec2").gameObject.GetComponent<Image>();
    }


    /// <summary>
    /// 设置数字样式
    /// </summary>
    /// <param name="atlas"></param>
    /// <param name="name"></param>
    /// <param name="type">0 表示分钟秒 1 表示秒</param>
    public void setNumStyle(string atlas , string name, int type = 0)
    {
        // An empty atlas or name keeps the previous style, type and sprites.
        if (string.IsNullOrEmpty(atlas) == true || string.IsNullOrEmpty(name) == true)
        {
            return;
        }

        _num_atlas = atlas;
        _num_style = name;
        m_type = type;
        // Clearing the array makes the next Update reload the digits from the new atlas and style.
        m_arrSprites = null;
    }


    public void SetNumSpriteList(Sprite[] spriteList)
    {
        // Arrays with fewer than ten sprites are ignored because Update indexes digits 0 to 9.
        if (spriteList.Length < 10)
        {
            return;
        }

        m_arrSprites = spriteList;
    }

    void LoadNumSprite()
    {
        m_arrSprites = new Sprite[10];
        for (int index = 0; index < 10; ++index)
        {
            // Sprite names are the style plus the digit, e.g. style "watch" and index 3 give
            // "watch3".
            string path = _num_style + index;
            ResourceManager.LoadSprite(_num_atlas, path, (sprite) =>
            {
                m_arrSprites[index] = sprite;
            });
        }
    }

    public float SetTime
    {
        set
        {
            m_fTime = value;       
        }
    }

    /// <summary>
    /// 倒计时是否结束
    /// </summary>
    public bool IsFinish
    {
        get
        {
            if (m_fTime <= 0.0f)
            {
                return true;
            }
            return false;
        }
    }

    void Update()
    {
        if (m_type == 0)
        {
            if (m_ImageMin1 == null || m_ImageMin2 == null)
            {
                m_ImageMin1 = gameObject.transform.Find("min1").gameObject.GetComponent<Image>();
                m_ImageMin2 = gameObject.transform.Find("min2").gameObject.GetComponent<Image>();
            }
        }


        if (m_arrSprites == null)
        {
            LoadNumSprite();
        }

        if (m_fTime >= 0)
        {
            if (m_fTime > 0)
            {
                // Example: 125.7 seconds gives min 2 and sec 5, so the digits shown are 0, 2, 0,
                // 5.
                int min = (int)(m_fTime / 60);
                int sec = (int)(m_fTime % 60);
                int m1 = min / 10;
                int m2 = min % 10;

                int s1 = sec / 10;
                int s2 = sec % 10;

                if (m_type == 0)
                {
                    ExtendFuncHelper.SetSprite(m_ImageMin1, m_arrSprites[m1]);
                    m_ImageMin1.SetNativeSize();

                    ExtendFuncHelper.SetSprite(m_ImageMin2, m_arrSprites[m2]);
                    m_ImageMin2.SetNativeSize();
                }

                ExtendFuncHelper.SetSprite(m_ImageSec1, m_arrSprites[s1]);
                m_ImageSec1.SetNativeSize();

                ExtendFuncHelper.SetSprite(m_ImageSec2, m_arrSprites[s2]);
                m_ImageSec2.SetNativeSize();

                // Decrementing after drawing makes the first frame show the full starting value.
                m_fTime -= Time.deltaTime;
            }
            else
            {
                // Setting -1 makes the outer check fail on later frames, so the zeros are drawn
                // once and IsFinish stays true.
                m_fTime = -1;

                if (m_type == 0)
                {
                    ExtendFuncHelper.SetSprite(m_ImageMin1, m_arrSprites[0]);
                    m_ImageMin1.SetNativeSize();

                    ExtendFuncHelper.SetSprite(m_ImageMin2, m_arrSprites[0]);
                    m_ImageMin2.SetNativeSize();
                }

                ExtendFuncHelper.SetSprite(m_ImageSec1, m_arrSprites[0]);
                m_ImageSec1.SetNativeSize();

                ExtendFuncHelper.SetSprite(m_ImageSec2, m_arrSprites[0]);
                m_ImageSec2.SetNativeSize();
            }
        }
    }
}
