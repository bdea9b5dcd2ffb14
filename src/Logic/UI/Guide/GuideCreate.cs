/*
 * Loads a battle prefab named by the config's Body and places it with the config's local position,
 * rotation and scale, optionally on a named layer. EndGuide destroys it.
 */
using UnityEngine;

class GuideCreate : BaseGuide
{
    GameObject m_go = null;

    protected override void DoGuide()
    {
        ResourceManager.LoadBattlePrefab(m_config.Body, OnLoaded);
    }

    void OnLoaded(GameObject go,uint crc)
    {
        // The load is asynchronous, so the config may be gone when it returns; then nothing is
        // stored or placed.
        if (m_config == null) { return; }

        m_go = go;
        if (!string.IsNullOrEmpty(m_config.Layer))
        {
            m_go.ApplyLayer(LayerMask.NameToLayer(m_config.Layer));
        }
        m_go.transform.localPosition = m_config.Position;
        m_go.transform.localEulerAngles = m_config.Rotation;
        m_go.transform.localScale = m_config.Scale;
    }

    protected override void EndGuide()
    {
        if (m_go != null)
        {
            GameObject.Destroy(m_go);
        }
  
        m_go = null;
    }

    protected override void Update()
    {
        
    }

}
