/*
 * Abstract base for chat-area items, exposing a rect transform and an item height that defaults to
 * 30.
 */
using UnityEngine;
using UnityEngine.UI;
using protobuf;
/// <summary>
/// 聊天区域的元件基类
/// </summary>
public abstract class ChatViewRender : ItemRender
{
    protected float _item_height = 30.0f;
    protected RectTransform _rect_trans;
    public RectTransform rect_trans { get { return _rect_trans; } }
    public float item_height { get { return _item_height; } }
}
