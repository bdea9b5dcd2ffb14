/*
 * Renders one server list row: Awake caches the child named Text, and OnSetData writes the entry's
 * ServerName into it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemServer : ItemRender
{
    private Text m_serverName;

    public override void Awake()
    {
        m_serverName = gameObject.transform.Find("Text").GetComponent<Text>();
    }

    protected override void OnSetData(object data)
    {
        m_serverName.text = (data as Configtb_server_listLine).ServerName;
    }

}
