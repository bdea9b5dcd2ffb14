/*
 * Keeps a health bar floating over a target transform by projecting the target's world position to
 * the screen and placing the bar there through the UI camera. Create builds the object with a
 * non-interactive CanvasGroup and a root child; adding the component runs Awake, which hides root
 * and builds a background image with a horizontally filled green bar under it. Play stores the
 * target and offset and starts the per-frame update, which repositions the bar and scales it by
 * distance to the current player. Stop clears the target and hides the object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIHpBar : MonoBehaviour
{
    bool m_isPlaying;

    private bool m_isDo = true;

    private Image m_imgHpBar;

    private BasePlayer m_kPlayer;

    private float maxDistance = float.MaxValue;

    private int m_hpBarType = -1;

    float curTime;
    /// <summary>
    /// While interval is 0, playProgress recomputes on every frame.
    /// </summary>
    float interval;

    GameObject m_goRoot;
    Transform m_transRoot;
    Transform m_cacheTransform;
    Transform m_targetTrans;
    Vector3 m_offsetPos;

    Sprite m_spRedHp;       // 红色
    Sprite m_spGreenHp;     // 绿色
    Sprite m_spYellowHp;    // 橙色

    void Awake()
    {
        m_cacheTransform = transform;

        m_goRoot = m_cacheTransform.Find("root").gameObject;
        m_transRoot = m_goRoot.transform;
        ExtendFuncHelper.TrySetActive(m_goRoot, false);

        GameObject goBg = new GameObject("HpBarBg");
        goBg.transform.SetParent(m_transRoot);
        goBg.transform.ResetLocal();

        Image imgBg = goBg.AddComponent<Image>();
        imgBg.SetSprite(ResourceManager.LoadSprite("Battle", "life_bar_bg"));
        imgBg.SetNativeSize();
        
        GameObject goHp = new GameObject("Hp");
        goHp.transform.SetParent(goBg.transform);
        goHp.transform.ResetLocal();

        m_imgHpBar = goHp.AddComponent<Image>();
        // Filled from the left, so the fill amount sets how much of the bar shows.
        m_imgHpBar.type = Image.Type.Filled;
        m_imgHpBar.fillMethod = Image.FillMethod.Horizontal;
        m_imgHpBar.fillOrigin = 0;
        m_spGreenHp = ResourceManager.LoadSprite("Battle", "life_bar_green");
        m_imgHpBar.SetSprite(m_spGreenHp);
        m_imgHpBar.SetNativeSize();
    }

    public void BindPlayer(BasePlayer basePlayer)
    {
    }

    public static UIHpBar Create()
    {
        GameObject go = new GameObject("UIHpBar");

        UIManager.SetClickEvent(go, false);

        go.AddComponent<RectTransform>();
        CanvasGroup group = go.AddMissingComponent<CanvasGroup>();
        group.interactable = false;
        group.blocksRaycasts = false;

        // root must exist before the AddComponent call below, because Awake runs inside that call
        // and looks it up.
        GameObject goRoot = new GameObject("root");
        goRoot.AddComponent<RectTransform>();        
        goRoot.transform.SetParent(go.transform, false);

        UIHpBar uiHpBar = go.AddComponent<UIHpBar>();
        uiHpBar.AttachParent();
        return uiHpBar;
    }

    public void AttachParent()
    {
    }

    public void OnPanelBattleCreate()
    {
        AttachParent();
    }

    public void Play(Transform target, Vector3 offset = default(Vector3))
    {
        if (this.gameObject == null)
        {
            return;
        }

        // Refills cached references in case they are unset when Play runs.
        if (m_cacheTransform == null)
        {
            m_cacheTransform = this.transform;
        }

        if (m_goRoot == null)
        {
            m_goRoot = m_cacheTransform.Find("root").gameObject;
        }

        if (m_transRoot == null)
        {
            m_transRoot = m_goRoot.transform;
        }

        m_offsetPos = offset;
        m_targetTrans = target;
        ExtendFuncHelper.TrySetActive(gameObject, true);
        m_isPlaying = true;
    }

    public bool isPlaying
    {
        get { return m_isPlaying; }
    }

    public Vector3 offsetPos
    {
        set
        {
            m_offsetPos = value;
        }
    }

    public void Stop()
    {
        // Unity reports a destroyed component as null, so this returns once the bar is destroyed.
        if (this == null)
        {
            return;
        }

        m_isPlaying = false;
        curTime = 0;
        m_targetTrans = null;

        if (gameObject != null)
        {
            ExtendFuncHelper.TrySetActive(gameObject, false);
        }
    }

    void Update()
    {
        if (m_isPlaying)
        {
            playProgress();
        }
    }

    void playProgress()
    {
        // With interval 0 the test short-circuits and curTime is not advanced; otherwise curTime
        // accumulates until it reaches interval and is then reset.
        if (interval == 0 || (curTime += Time.deltaTime) >= interval)
        {
            curTime = 0;

            calculatePos();
            UpdateHp();
        }
    }

    void UpdateHp()
    {
    }

    private bool calculatePos()
    {
        if (m_goRoot == null || m_targetTrans == null || m_cacheTransform == null)
        {
            return true;
        }

        BasePlayer player = WorldManager.singleton.curPlayer;
        // Without a current player no distance can be measured, so the bar is hidden.
        if (player == null || player.transform == null)
        {
            ExtendFuncHelper.TrySetActive(m_goRoot, false);
            return true;
        }

        Vector3 pos = m_targetTrans.position + m_offsetPos;

        float distance = Vector3.Distance(player.transform.position, pos);
        // While maxDistance is float.MaxValue, no distance hides the bar.
        if (distance > maxDistance)
        {
            ExtendFuncHelper.TrySetActive(m_goRoot, false);
            return true;
        }

        Vector3 screenPos = Camera.main.WorldToScreenPoint(pos);
        int height = Screen.height;
        int width = Screen.width;
        // Hidden when the point is off screen or behind the camera, where z is negative.
        if (screenPos.x >= 0 && screenPos.x <= width && screenPos.y >= 0 && screenPos.y <= height && screenPos.z >= 0)
        {
            // Depth is zeroed before converting the point with the UI camera.
            screenPos.z = 0;
            m_cacheTransform.position = UIManager.m_uiCamera.ScreenToWorldPoint(screenPos);

            // 进度条缩放效果
            var s = 1f;
            // Near: s = min(0.324 + 14.4/d², 4.5), e.g. d 2 gives 3.924, d 1 is capped at 4.5, and
            // d 0 makes the term infinite so the cap applies. Far: s = max(1 - d/50, 0.35), e.g. d
            // 20 gives 0.6 and from d 32.5 it stays 0.35. At d 5 both formulas give 0.9, so the
            // size does not jump.
            if (distance < 5)
            {
                s = Math.Min(0.324f + 14.4f / (distance * distance), 4.5f);
            }
            else
            {
                s = Math.Max(1 - distance / 50, 0.35f);
            }
            m_cacheTransform.localScale = new Vector3(s, s, 1);

            ExtendFuncHelper.TrySetActive(m_goRoot, true);
        }
        else
        {
            ExtendFuncHelper.TrySetActive(m_goRoot, false);
        }

        return true;
    }
}
