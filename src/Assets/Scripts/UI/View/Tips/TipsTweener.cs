/*
 * Animates one notice in two phases driven by Update. First comes a 0.5 s back-eased pop of the
 * scale, then a move over duration, with alpha fading from 1 to 0 during the second half. setData
 * restarts the animation and restores full opacity, so pooled objects faded by an earlier run show
 * again. When the move ends, the step becomes -1 and onComplete runs exactly once, because later
 * frames return at the first check.
 */
using UnityEngine;
using UnityEngine.UI;

class TipsTweener : MonoBehaviour
{

    TweenParams _data;
    Image       _bg;
    Text        _txt;

    public void setData(TweenParams data)
    {
        _data = data;
        _step = 0;
        _bg = this.transform.GetComponent<Image>();
        _txt = this.transform.GetComponentInChildren<Text>();
        _bg.color = new Color(1, 1, 1, 1);
        _txt.color = new Color(1, 1, 1, 1);
        if (_data != null && this.transform != null)
        {
            this.transform.localScale       = new Vector2(_data.param_scale.x, _data.param_scale.x);
            this.transform.localPosition    = new Vector2(_data.param_pos.x, _data.param_pos.y);
        }
    }

    /// <summary>
    /// Starts at -1 so nothing runs before setData.
    /// </summary>
    int _step = -1;
    void Update()
    {
        
        if (_step < 0)
            return;

        if (_data == null)
            return;
        
        float st_time = Time.time - _data.time;
        if (_step == 0) //缩放字体
        {
            Vector3 scale = Vector3.one;
            scale.y = scale.x = EaseMethod.UpdateByEaseOut(st_time, 0.5f, _data.param_scale.y, _data.param_scale.x, 3.14f);
            this.transform.localScale = scale;
            if (st_time >= 0.5) //时间不满0.5s先不移动
            {
                _step = 1;
            }
        }
        else if (_step == 1) //移动
        {
            // Shifts time so the move begins as the scale phase ends; with duration 1, a notice
            // lasts 1.5 s.
            st_time -= 0.5f;
            Vector2 pos = Vector2.zero;
            pos.x = EaseMethod.UpdateByEase(st_time, _data.duration, _data.param_pos.z - _data.param_pos.x, _data.param_pos.x);
            pos.y = EaseMethod.UpdateByEase(st_time, _data.duration, _data.param_pos.w - _data.param_pos.y, _data.param_pos.y);
            this.transform.localPosition = pos;

            if (st_time >= _data.duration / 2)
            {
                // Fades over the last half of the move: with duration 1, alpha is 1 at 0.5 s, 0.5
                // at 0.75 s and 0 at 1 s.
                float alpha = EaseMethod.UpdateByEase(st_time - _data.duration / 2, _data.duration / 2, -1, 1);
                Color color = _bg.color;
                color.a = alpha;
                _bg.color = color;
                
                color = _txt.color;
                color.a = alpha;
                _txt.color = color;
            }
            
            if (st_time >= _data.duration)
            {
                _step = -1;
            }
        }

        if (_step == -1 && _data.onComplete != null)
        {
            _data.onComplete(this);
        }

    }
}
