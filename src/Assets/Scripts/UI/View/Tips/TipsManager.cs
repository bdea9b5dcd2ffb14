/*
 * Shows short floating text notices on the UI tip layer. showTips drops a message repeated within
 * _MIN_REPEAT_INTERVAL and queues the rest with any position or scale override. playNext runs at
 * most _MAX_PLAYING_NUM notices at once, building each from a pooled or new object and handing it
 * a TipsTweener. When a tweener finishes, onTweenComplete pools the object, frees a playing slot
 * and calls playNext again, so queued messages play as earlier ones end.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

class TweenParams
{
    public float        time;                           //开始时间
    public RectTransform    target;                         //目标
    public float        duration;                       //持续时间
    public Vector4      param_pos       = Vector4.zero; //x to y, z to w
    public Vector2      param_scale     = Vector2.zero; //x to y
    public Vector2      param_rotate    = Vector2.zero; //x to y, 
    public Vector2      param_alpha     = Vector2.zero; //x to y
    public Action<TipsTweener> onComplete;              //播放完成时调用
}

//缓动计算：t当前时间，d持续时间，c变化量，b起始值(t超出[0,d]时取端点值)
class EaseMethod
{
    //先加速后减速
    public static float UpdateByEase(float t, float d, float c, float b)
    {
        // Quadratic ease in-out: t is scaled to 0..2 over d, the first half speeds up and the
        // second slows down, and the result reaches b + c at t = d.
        t = Mathf.Clamp(t, 0, d) / (d / 2);
        if (t < 1)
            return c / 2 * t * t + b;
        t -= 1;
        return -c / 2 * (t * (t - 2) - 1) + b;
    }

    //减速结束并带回弹，s为回弹幅度
    public static float UpdateByEaseOut(float t, float d, float c, float b, float s)
    {
        // Back ease-out: t maps to -1..0, giving b at the start and b + c at the end. A larger s
        // overshoots further past b + c before settling.
        t = Mathf.Clamp(t, 0, d) / d - 1;
        return c * (t * t * ((s + 1) * t + s) + 1) + b;
    }
}

class PosAndScale
{
    public Vector4 pos;   //位置
    public Vector2 scale; //大小
}

class TipsManager : MonoBehaviour
{
    public static int   _MAX_PLAYING_NUM    = 8;
    public static float _MIN_REPEAT_INTERVAL= 0.4f;
    public static float _MIN_INTERVAL       = 0;

    List<string>                    _waiting_list   = new List<string>();
    Dictionary<string, PosAndScale> _posAndScaleDic = new Dictionary<string, PosAndScale>();

    /// <summary>
    /// Inactive notice objects kept for reuse; onTweenComplete keeps at most 5 and destroys the
    /// rest.
    /// </summary>
    Stack<GameObject>   _object_pool    = new Stack<GameObject>();
    string              last_msg        = "";
    

    static TipsManager  _instance;
    public static TipsManager Instance
    {
        get
        {
            // Created on first use under UIManager's tip layer, on the UI layer, with unit scale
            // at that layer's origin.
            if (_instance == null)
            {
                _instance = new GameObject("TipsManager").AddComponent<TipsManager>();
                _instance.gameObject.AddComponent<RectTransform>();
                _instance.gameObject.AddComponent<CanvasRenderer>();
                _instance.gameObject.AddComponent<SortingOrderRenderer>();
                _instance.gameObject.layer = LayerMask.NameToLayer("UI");
                _instance.transform.SetParent(UIManager.GetLayer(LayerType.Tip));
                _instance.transform.localScale      = Vector3.one;
                _instance.transform.localPosition   = Vector3.zero;
                SortingOrderRenderer.RebuildAll();
            }

            return _instance;
        }
    }

    public void showTips(string content, Vector4 pos = default(Vector4), Vector2 scale = default(Vector2))
    {
        
        if (string.IsNullOrEmpty(content))
            return;
        
        //压缩相同短时间内的重复信息
        bool skip = true;
        // A message is skipped only when it equals the last accepted one and comes less than 0.4 s
        // after it. For example, A at 1.0 s plays, A at 1.2 s is dropped and A at 1.5 s plays.
        // _last_time moves only when a message is accepted, so dropped repeats do not extend the
        // window.
        if (last_msg != content || Time.time - _last_time >= _MIN_REPEAT_INTERVAL)
        {
            skip = false;
            last_msg = content;
        }
        
        if (!skip)
        {
            _last_time = Time.time;
            _waiting_list.Add(content);
            // Overrides are stored by content, so a later call with the same text replaces an
            // earlier one that has not played yet. The first notice with that text to play uses up
            // the override.
            if (pos != default(Vector4) || scale != default(Vector2))
            {
                if (!_posAndScaleDic.ContainsKey(content))
                {
                    _posAndScaleDic.Add(content, new PosAndScale { pos = pos, scale = scale });
                }
                else
                {
                    _posAndScaleDic[content] = new PosAndScale { pos = pos, scale = scale };
                }
            }
            playNext();
        }
    }
    float _last_time;                       //上次显示时间
    float _last_play_time;                  //上次播放时间
    int _playing_num;                       //当前正在播放数量

    void playNext()
    {

        // When this gate holds, nothing retries by itself: the queue moves again on the next
        // showTips or the next finished notice. At the default _MIN_INTERVAL of 0 the gate never
        // holds.
        if (Time.time - _last_play_time < _MIN_INTERVAL)
            return;
        
        if (_playing_num < _MAX_PLAYING_NUM && _waiting_list.Count > 0)
        {
            _last_play_time = Time.time;
            _playing_num ++;
            string content = _waiting_list[0];
            _waiting_list.RemoveAt(0);
            RectTransform tran = genTipsObject(content);
            // By default a notice moves from (0, 50) to (0, 100) and scales from 0 by a change of
            // 1, ending at 1. A zero override vector keeps the default for that part.
            Vector4 _pos = new Vector4(0, 50, 0, 100);
            Vector2 _scale = new Vector2(0, 1);
            if (_posAndScaleDic.ContainsKey(content))
            {
                Vector4 pos = _posAndScaleDic[content].pos;
                Vector2 scale = _posAndScaleDic[content].scale;
                if (pos != default(Vector4))
                {
                    _pos.x = pos.x;
                    _pos.y = pos.y;
                    _pos.z = pos.z;
                    _pos.w = pos.w;
                }
                if (scale != default(Vector2))
                {
                    _scale.x = scale.x;
                    _scale.y = scale.y;
                }
                _posAndScaleDic.Remove(content);
            }
            
            TipsTweener tween = tran.gameObject.AddMissingComponent<TipsTweener>();
            // duration is the move time only; TipsTweener adds a 0.5 s scale phase before it.
            tween.setData(new TweenParams{
                time = Time.time,
                target = tran,
                duration = 1,
                param_pos = _pos,
                param_scale = _scale,
                onComplete = onTweenComplete
            });
        }
    }

    void onTweenComplete(TipsTweener tween)
    {
        tween.gameObject.TrySetActive(false);
        if (_object_pool.Count < 5)
            _object_pool.Push(tween.gameObject);
        else
        {
            GameObject.Destroy(tween.gameObject);
        }
        _playing_num --;
        playNext();
    }

   
    RectTransform genTipsObject(string content)
    {

        GameObject go  = _object_pool.Count > 0 ? _object_pool.Pop() : null;

        Text content_txt = null;
        Image bg_image   = null;
        if (go == null)
        {
            go = new GameObject("tips_txt");
            
            bg_image = go.AddComponent<Image>();
            bg_image.gameObject.layer = LayerMask.NameToLayer("UI");
            bg_image.rectTransform.SetParent(Instance.transform);
            // New notices are placed first among the tip layer's children, so they draw behind
            // existing siblings. Pooled objects keep their place.
            bg_image.rectTransform.SetAsFirstSibling();
            bg_image.rectTransform.localScale = Vector3.one;
            bg_image.rectTransform.localPosition = Vector3.zero;
            bg_image.SetSprite(ResourceManager.LoadSprite("Common", "mask_black"));
            bg_image.type = Image.Type.Sliced;

            content_txt = new GameObject("Text").AddComponent<Text>();
            content_txt.rectTransform.SetParent(bg_image.rectTransform);
            content_txt.rectTransform.localScale = Vector3.one;
            content_txt.rectTransform.localPosition = new Vector3(-2, 0, 0);
            content_txt.font                    = ResourceManager.LoadFont("fzzyjt");
            content_txt.fontSize                = 22;
            content_txt.alignment               = TextAnchor.MiddleCenter;
        }
        else
        {
            go.TrySetActive(true);
            bg_image = go.transform.GetComponent<Image>();
            content_txt = go.transform.GetComponentInChildren<Text>();
        }

        content_txt.rectTransform.parent.gameObject.TrySetActive(true);
        content_txt.text                    = content;
        
        // Text gets a width of at least 160 and a height of 30. The width is set before
        // preferredHeight is read, so the height is measured at that width. Example: text
        // preferring 120 by 25 gets 160 by 30 and a background of 168 by 38.
        Vector2 size = new Vector2(Math.Max(content_txt.preferredWidth, 160f), 30f);
        content_txt.rectTransform.sizeDelta = size;
        if (size.y < content_txt.preferredHeight)
        {
            size = new Vector2(size.x, Math.Max(content_txt.preferredHeight, 30f));
            content_txt.rectTransform.sizeDelta   = size;
        }
        size.x += 8f;
        size.y += 8f;
        bg_image.rectTransform.sizeDelta = size;
        
        return go.transform as RectTransform;
    }
    
}
