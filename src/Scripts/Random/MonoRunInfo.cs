/*
 * Counts frames per second in Update and draws FPS, memory figures, a skinned-mesh count and ping
 * as red labels on the left of the screen. The memory fields are public and only displayed here;
 * this class never writes them.
 */
using UnityEngine;
public class MonoRunInfo : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until an instance has started.
    /// </summary>
    public static MonoRunInfo singleton;
    float m_fTick = 0f;
    int m_iFPS = 0;
    int m_iTemp = 0;

    public int m_usedMemory;

    public int m_freeMemory;

    public bool m_isLowMemory;

    GUIStyle guiStyle;
    void Start()
    {
        singleton = this;
        guiStyle = new GUIStyle();
        guiStyle.fontSize = 18;
        guiStyle.normal.background = null;
        guiStyle.normal.textColor = Color.red;
    }


    void Update()
    {
        m_fTick += Time.deltaTime;
        m_iTemp++;
        // Once at least a second has built up, the frame count becomes the FPS value and any time
        // past one second is dropped; at 60 frames per second m_iFPS reads about 60.
        if (m_fTick >= 1.0f)
        {
            m_fTick = 0f;
            m_iFPS = m_iTemp;
            m_iTemp = 0;
        }
    }
    void OnGUI()
    {
        // The labels sit in 20-pixel steps starting 80 pixels below mid-screen.
        GUI.Label(new Rect(10f, Screen.height * 0.5f + 80f, 40f, 100f), "FPS: " + m_iFPS.ToString(), guiStyle);
        GUI.Label(new Rect(10f, Screen.height * 0.5f + 100f, 40f, 100f), "UsedMem: " + m_usedMemory.ToString(), guiStyle);
        GUI.Label(new Rect(10f, Screen.height * 0.5f + 120f, 40f, 100f), "FreeMem: " + m_freeMemory.ToString(), guiStyle);
        GUI.Label(new Rect(10f, Screen.height * 0.5f + 140f, 40f, 100f), "IsLowMem: " + m_isLowMemory.ToString(), guiStyle);
        GUI.Label(new Rect(10f, Screen.height * 0.5f + 160f, 40f, 100f), "SMR: " + WorldManager.VisibleSkinnedMeshNum+"/"+WorldManager.singleton.allPlayer.Count, guiStyle);
        GUI.Label(new Rect(10f, Screen.height * 0.5f + 180f, 40f, 100f), "Ping: " + NetLayer.PingTime * 1000, guiStyle);
    }
}
