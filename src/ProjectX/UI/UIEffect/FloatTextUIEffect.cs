/*
 * Lazily created singleton that floats a list of strings upward as temporary UI text, one after
 * another.
 */
using UnityEngine;
using UnityEngine.UI;

class FloatTextUIEffect
{
    private static FloatTextUIEffect _instance;
    public static FloatTextUIEffect Instance { get {
            if (_instance == null) {
                _instance = new FloatTextUIEffect();
            }
            return _instance;
        }
    }
    /// <summary>
    /// Each string gets its own Text, which tweens up by distance over 0.5 seconds and destroys
    /// itself when done. Each one starts interval later than the one before, so three strings at
    /// 0.5 start at 0, 0.5 and 1.0 seconds. A positive max_w wraps the text at that width. The box
    /// grows when the text is taller than font_size + 4.
    /// </summary>
    public void Play(string[] data, Transform trans = null, float distance = 18, float interval = 0.5f, float delay = 0f, int font_size = 16, float max_w = 0f, Vector2 offset = default(Vector2))
    {
        if (data == null || data.Length == 0) return;
        foreach (var _str in data)
        {
            Text txt = MyUtil.CreateText(trans, offset, font_size, Color.white, null, TextAnchor.MiddleCenter);
            txt.text = _str;
            txt.horizontalOverflow = (max_w > 0f) ? HorizontalWrapMode.Wrap : HorizontalWrapMode.Overflow;
            max_w = (max_w > 0f) ? max_w : txt.preferredWidth;
            txt.rectTransform.sizeDelta = new Vector2(max_w, font_size + 4);
            if (txt.rectTransform.sizeDelta.y < txt.preferredHeight)
            {
                txt.rectTransform.sizeDelta = new Vector2(max_w + 4, Mathf.Max(txt.preferredHeight, font_size) + 4);
            }
            TweenPosition tp = TweenPosition.Begin(txt.gameObject, 0.5f, txt.transform.localPosition + new Vector3(0, distance, 0), false);
            tp.delay = delay;
            tp.SetOnFinished(() =>
            {
                Object.Destroy(txt.gameObject);
            });
            delay += interval;
        }
    }
}
