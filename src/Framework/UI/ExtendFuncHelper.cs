using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 常用扩展函数：GameObject/Transform/Image 的便捷操作，货币类型转换等
/// </summary>
public static class ExtendFuncHelper
{
    #region GameObject
    /// <summary>
    /// 激活状态不同时才设置，对象为空时忽略
    /// </summary>
    public static void TrySetActive(this GameObject go, bool isActive = true)
    {
        if (go != null && go.activeSelf != isActive)
        {
            go.SetActive(isActive);
        }
    }

    /// <summary>
    /// 获取组件，不存在则添加
    /// </summary>
    public static T AddMissingComponent<T>(this GameObject go) where T : Component
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        return comp;
    }

    /// <summary>
    /// 销毁组件，对象为空或没有该组件时忽略
    /// </summary>
    public static void DestroyComponent<T>(this GameObject go) where T : Component
    {
        T comp = go != null ? go.GetComponent<T>() : null;
        if (comp != null)
        {
            UnityEngine.Object.Destroy(comp);
        }
    }

    public static RectTransform GetRectTransform(this GameObject go)
    {
        return go.transform as RectTransform;
    }

    /// <summary>
    /// 设置自身及所有子节点的层
    /// </summary>
    public static void ApplyLayer(this GameObject go, int layer)
    {
        go.transform.VisitChild(child => child.layer = layer, true);
    }
    #endregion

    #region Transform
    /// <summary>
    /// 重置本地坐标、旋转、缩放
    /// </summary>
    public static void ResetLocal(this Transform tran)
    {
        tran.localPosition = Vector3.zero;
        tran.localRotation = Quaternion.identity;
        tran.localScale = Vector3.one;
    }

    /// <summary>
    /// 深度遍历所有子孙节点，对每个节点执行回调
    /// </summary>
    /// <param name="includeSelf">是否包含自身</param>
    public static void VisitChild(this Transform tran, Action<GameObject> funCallBack, bool includeSelf = false)
    {
        if (tran == null)
        {
            return;
        }
        if (includeSelf)
        {
            funCallBack(tran.gameObject);
        }
        for (int i = 0; i < tran.childCount; i++)
        {
            tran.GetChild(i).VisitChild(funCallBack, true);
        }
    }

    /// <summary>
    /// 放到UI父节点下：缩放归一、z归零，x/y 为 NaN 时保留原值
    /// </summary>
    public static void SetUILocation(this RectTransform tran, Transform parent, float x = 0f, float y = float.NaN)
    {
        tran.SetParent(parent, false);
        tran.localScale = Vector3.one;
        tran.localRotation = Quaternion.identity;
        Vector3 pos = tran.anchoredPosition3D;
        if (!float.IsNaN(x)) pos.x = x;
        if (!float.IsNaN(y)) pos.y = y;
        pos.z = 0f;
        tran.anchoredPosition3D = pos;
    }
    #endregion

    #region Image
    /// <summary>
    /// 设置图片，ETC图集下同时设置带透明通道纹理的材质（etcShader 为空则不设置）
    /// </summary>
    public static void SetSprite(this Image img, Sprite sprite, string etcShader = "UI/SpriteETC")
    {
        if (img == null)
        {
            return;
        }
        img.sprite = sprite;
        if (sprite != null && !string.IsNullOrEmpty(etcShader) && UIHelper.IsEnableEtcAtlas())
        {
            // 图集纹理名为 图集名_序号
            string[] tex_names = sprite.texture.name.Split('_');
            if (tex_names.Length >= 2)
            {
                img.material = ResourceManager.LoadAtlasAlphaMaterial(tex_names[0], tex_names[1], etcShader);
            }
        }
    }
    #endregion

    #region 字符串、集合
    public static bool IsNullOrEmpty(this string str)
    {
        return string.IsNullOrEmpty(str);
    }

    /// <summary>
    /// 输入长度：中文等非ASCII字符算2个
    /// </summary>
    public static int GetInputLength(string str)
    {
        int len = 0;
        for (int i = 0; i < str.Length; i++)
        {
            len += str[i] > 127 ? 2 : 1;
        }
        return len;
    }

    /// <summary>
    /// 集合元素以分隔符连接成字符串
    /// </summary>
    public static string ToStr<T>(this IEnumerable<T> list, string separator)
    {
        return string.Join(separator, list);
    }

    /// <summary>
    /// 取字典值，字典为空或没有该键时返回默认值
    /// </summary>
    public static V GetValue<K, V>(this Dictionary<K, V> dic, K key, V defaultValue = default(V))
    {
        V value;
        if (dic != null && key != null && dic.TryGetValue(key, out value))
        {
            return value;
        }
        return defaultValue;
    }
    #endregion

    #region 货币
    public static EnumMoney ToEnumMoney(this EnumMallMoneyType type)
    {
        switch (type)
        {
            case EnumMallMoneyType.coin: return EnumMoney.coin;
            case EnumMallMoneyType.bean: return EnumMoney.bean;
            case EnumMallMoneyType.flower: return EnumMoney.flower;
            case EnumMallMoneyType.medal: return EnumMoney.medal;
            case EnumMallMoneyType.diamond: return EnumMoney.diamond;
            case EnumMallMoneyType.fund: return EnumMoney.clubFund;
        }
        return EnumMoney.none;
    }

    public static string ToCHSName(this EnumMallMoneyType type)
    {
        switch (type)
        {
            case EnumMallMoneyType.coin: return "点券";
            case EnumMallMoneyType.bean: return "金豆";
            case EnumMallMoneyType.flower: return "玫瑰";
            case EnumMallMoneyType.medal: return "勋章";
            case EnumMallMoneyType.diamond: return "钻石";
            case EnumMallMoneyType.fund: return "基金";
        }
        return "";
    }

    /// <summary>
    /// 货币图标名（Common图集），用于 IconText 的 {@@,图标名}
    /// </summary>
    public static string ToIconName(this EnumMallMoneyType type)
    {
        switch (type)
        {
            case EnumMallMoneyType.coin: return "icon_coin";
            case EnumMallMoneyType.bean: return "icon_bean";
            case EnumMallMoneyType.flower: return "icon_flower";
            case EnumMallMoneyType.medal: return "icon_medal";
            case EnumMallMoneyType.diamond: return "icon_diamond";
            case EnumMallMoneyType.fund: return "icon_coin";
        }
        return "";
    }
    #endregion
}
