using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI 工具：实例化界面对象、ETC图集判断、动态创建图片与文本
/// </summary>
public static class UIHelper
{
    public static T Instantiate<T>(T original) where T : Object
    {
        return Object.Instantiate(original);
    }

    /// <summary>
    /// 是否使用 ETC 图集（透明通道拆分到 AtlasAlpha/图集名_a 包中）。
    /// 本包的图集自带透明通道，不拆分。
    /// </summary>
    public static bool IsEnableEtcAtlas()
    {
        return false;
    }

    /// <summary>
    /// 图集 Atlas/xxx 对应的透明通道包 AtlasAlpha/xxx_a，不是图集或未使用ETC图集时返回 null
    /// </summary>
    public static string TryGetAtlasAlphaPath(string path)
    {
        const string ATLAS_DIR = "Atlas/";
        if (!IsEnableEtcAtlas() || string.IsNullOrEmpty(path) || !path.StartsWith(ATLAS_DIR))
        {
            return null;
        }
        return "AtlasAlpha/" + path.Substring(ATLAS_DIR.Length) + "_a";
    }

    /// <summary>
    /// 显示图片，go 为空时在 parent 下创建
    /// </summary>
    public static void ShowSprite(ref GameObject go, string name, Sprite sprite, Vector2 pos, bool isShow, RectTransformProp prop, Transform parent, bool nativeSize = false, Image.Type type = Image.Type.Simple)
    {
        if (go == null)
        {
            go = new GameObject(name);
            go.AddComponent<Image>();
            go.layer = parent.gameObject.layer;
            go.GetRectTransform().SetUILocation(parent);
        }
        Image img = go.GetComponent<Image>();
        img.type = type;
        img.SetSprite(sprite);
        if (nativeSize)
        {
            img.SetNativeSize();
        }
        if (prop != null)
        {
            img.rectTransform.sizeDelta = prop.sizeDelta;
        }
        img.rectTransform.anchoredPosition = pos;
        go.TrySetActive(isShow);
    }

    /// <summary>
    /// 显示文本，go 为空时在 parent 下创建
    /// </summary>
    public static void ShowText(ref GameObject go, string msg, bool isShow, Vector2 pos, TextProp prop, Transform parent)
    {
        if (go == null)
        {
            go = MyUtil.CreateText(parent, pos, 18, new Color32(), null, TextAnchor.MiddleCenter).gameObject;
            go.layer = parent.gameObject.layer;
        }
        Text txt = go.GetComponent<Text>();
        txt.text = msg;
        if (prop != null)
        {
            txt.fontSize = prop.fontSize;
            txt.color = prop.color;
        }
        txt.rectTransform.anchoredPosition = pos;
        go.TrySetActive(isShow);
    }
}
