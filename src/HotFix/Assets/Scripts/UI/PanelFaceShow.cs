using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 聊天表情显示：在座位(头像)位置上显示表情，showTime秒后移除，全部移除后关闭界面
/// </summary>
public class PanelFaceShow : BasePanel
{
    private Transform m_content;
    private GameObject m_itemFace;

    //正在显示的表情 -> 移除计时器
    private Dictionary<GameObject, int> m_showingFaces = new Dictionary<GameObject, int>();
    //已移除可复用的表情
    private List<GameObject> m_freeFaces = new List<GameObject>();

    public PanelFaceShow()
    {
        SetPanelPrefabPath("UI/Common/PanelFaceShow");
        AddPreLoadRes("UI/Common/PanelFaceShow", EResType.UI);
        AddPreLoadRes("Atlas/Face", EResType.Atlas);
        DontDestroyOnLoad = true;
        SetPanelLoadNoMask(true);
    }

    public override void Init()
    {
        m_content = m_tran.Find("frame/Content");
        m_itemFace = m_tran.Find("frame/Content/ItemFace").gameObject;
        ExtendFuncHelper.TrySetActive(m_itemFace, false);
    }

    public override void InitEvent()
    {
    }

    /// <summary>
    /// 批量显示表情
    /// </summary>
    public void showBatchFaceEffect(VoFaceInfo[] faceAry)
    {
        if (faceAry == null)
        {
            return;
        }
        for (int i = 0; i < faceAry.Length; i++)
        {
            if (faceAry[i] != null)
            {
                showFaceEffect(faceAry[i]);
            }
        }
        if (m_showingFaces.Count == 0)
        {
            HidePanel(false);
        }
    }

    private void showFaceEffect(VoFaceInfo vo)
    {
        GameObject face = getFaceGO(vo.pos);
        Image img = face.GetComponent<Image>();
        ExtendFuncHelper.SetSprite(img, ResourceManager.LoadFaceIcon(vo.faceId));
        img.SetNativeSize();
        face.transform.position = vo.pos;
        face.transform.SetAsLastSibling();
        ExtendFuncHelper.TrySetActive(face, true);

        face.transform.localScale = Vector3.one * 0.2f;
        TweenScale.Begin(face, 0.3f, Vector3.one).method = UITweener.Method.EaseOut;

        m_showingFaces[face] = TimerManager.SetTimeOut(vo.showTime, () =>
        {
            removeFace(face);
        });
    }

    /// <summary>
    /// 同一位置正在显示的表情直接替换，否则取一个空闲的表情
    /// </summary>
    private GameObject getFaceGO(Vector3 pos)
    {
        foreach (KeyValuePair<GameObject, int> kv in m_showingFaces)
        {
            if (kv.Key.transform.position == pos)
            {
                TimerManager.RemoveTimeOut(kv.Value);
                m_showingFaces.Remove(kv.Key);
                return kv.Key;
            }
        }
        GameObject face;
        if (m_freeFaces.Count > 0)
        {
            face = m_freeFaces[m_freeFaces.Count - 1];
            m_freeFaces.RemoveAt(m_freeFaces.Count - 1);
        }
        else
        {
            face = UIHelper.Instantiate(m_itemFace);
            face.name = m_itemFace.name;
            face.transform.SetParent(m_content, false);
        }
        return face;
    }

    private void removeFace(GameObject face)
    {
        if (!m_showingFaces.ContainsKey(face))
        {
            return;
        }
        m_showingFaces.Remove(face);
        ExtendFuncHelper.TrySetActive(face, false);
        m_freeFaces.Add(face);
        if (m_showingFaces.Count == 0)
        {
            HidePanel(false);
        }
    }

    public override void OnShow()
    {
        showBatchFaceEffect(m_params as VoFaceInfo[]);
    }

    public override void OnHide()
    {
        foreach (KeyValuePair<GameObject, int> kv in m_showingFaces)
        {
            TimerManager.RemoveTimeOut(kv.Value);
            ExtendFuncHelper.TrySetActive(kv.Key, false);
            m_freeFaces.Add(kv.Key);
        }
        m_showingFaces.Clear();
    }

    public override void OnBack()
    {
    }

    public override void OnDestroy()
    {
        m_showingFaces.Clear();
        m_freeFaces.Clear();
    }

    public override void Update()
    {
    }
}
