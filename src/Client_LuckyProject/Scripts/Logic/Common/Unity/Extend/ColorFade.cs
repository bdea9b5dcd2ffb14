/*
 * Tints every material under this object by moving their color from white toward a target color
 * and back, over and over. Init collects the materials, Run starts or stops the effect, and Update
 * steps the shared tick color each frame. Release and OnEnable clear the state so that the next
 * Run collects the materials again.
 */
using UnityEngine;
using System.Collections.Generic;

public class ColorFade : MonoBehaviour {

	public Color dstColor = new Color(1f, 0.1f, 0.1f);
	public float fadeTime = 0.5f;
	/// <summary>
	/// Holds one material per renderer, with no duplicates, and only those that have a _Color
	/// property.
	/// </summary>
	List<Material> m_listMat = new List<Material>();
    Color m_colorSpeed;
    Color m_colorTick;
    bool m_bRun;
    bool m_bReverse;
    bool m_bInit;

    /// <summary>
    /// Reading Renderer.material gives each renderer its own material instance, so the tint does
    /// not spread to other objects that share the same asset.
    /// </summary>
    public void Init()
        {
            m_listMat.Clear();
            List<Renderer> listRenderer = new List<Renderer>();
            GameObjectHelper.GetComponentsByTraverse(transform, ref listRenderer);
            foreach (var item in listRenderer)
            {
                var mat = item.material;
                if (m_listMat.IndexOf(mat) == -1 && mat.HasProperty("_Color"))
                {
                    m_listMat.Add(mat);
                }
            }
            m_bInit = true;
        }

    public void Run(bool bValue, Color color = new Color())
        {
            // Calling again with the same on/off state and the same color does nothing, so the
            // cycle is not restarted.
            if (m_bRun == bValue && dstColor == color)
            {
                return;
            }

            dstColor = color;

            if (bValue)
            {
                if (!m_bInit)
                {
                    Init();
                }
                // Sets the per-second change so that a full fade takes fadeTime seconds. Alpha is
                // left unchanged. For example, dst (1, 0.1, 0.1) with fadeTime 0.5 gives a speed
                // of (0, 1.8, 1.8).
                m_colorSpeed = (Color.white - dstColor) / fadeTime;
                m_colorSpeed.a = 0;
                m_colorTick = Color.white;
                m_bRun = true;
            }
            else
            {
                m_bRun = false;
                // When stopping, the color argument is discarded and every material is reset to
                // white.
                dstColor = Color.white;
                foreach (var item in m_listMat)
                {
                    item.color = Color.white;
                }
            }
        }

	void Update()
	{
	    if (!m_bRun || !m_bInit)
	    {
	        return;
	    }

        var speed = m_colorSpeed * Time.deltaTime;
        if (m_bReverse)
        {
            m_colorTick += speed;
        }
        else
        {
            m_colorTick -= speed;
        }
        // The direction turns back only when all three channels have passed the bound. A channel
        // with zero speed, such as r in the example above, stays at 1 and counts as passed.
        if (m_colorTick.r <= dstColor.r && m_colorTick.g <= dstColor.g && m_colorTick.b <= dstColor.b)
        {
            m_bReverse = true;
        }
        else if (m_colorTick.r >= 1 && m_colorTick.g >= 1 && m_colorTick.b >= 1)
        {
            m_bReverse = false;
        }

        foreach (var item in m_listMat)
        {
            item.color = m_colorTick;
        }
	}

    public void Release()
        {
            if (m_bInit)
            {
                Run(false);
                m_listMat.Clear();
                m_bInit = false;
            }
        }

    /// <summary>
    /// When not running, a re-enabled object drops its material list, so the next Run calls Init
    /// again.
    /// </summary>
    void OnEnable()
    {
        if (m_bRun)
        {
            return;
        }
        Release();
        m_bRun = false;
        m_bReverse = false;
        m_bInit = false;
    }
}
