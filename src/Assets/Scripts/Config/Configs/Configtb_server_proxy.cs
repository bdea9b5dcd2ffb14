/*
 * Proxy rows keyed by Id map a game server address and port to a proxy address and port. GetProxy
 * finds the row for a given server by a linear scan.
 */
using System;


#region FIELD EXPLANATION
// FIELD NAME                        DESCRIPTION
//=======================================================================
// Id                                ID
#endregion
/// <summary>
/// 此类是系统自动生成的代码，请勿修改
/// 访问数据快捷方式(value为数据所对应的int类型的KeyField变量)：Configtb_server_proxy.Instance.GetLine(value)
/// </summary>
[Serializable]
public class TDServerProxy
{
    public int Id;	// ID
    public string ServerIP; //游戏IP
    public int ServerPort; //服务器端口
    public string ProxyIP; //代理IP
    public int ProxyPort; //代理服务器端口
}
public class Configtb_server_proxy : ConfigBase<TDServerProxy>
{
	Configtb_server_proxy()
        : base("Id")
	{
	}

    /// <summary>
    /// Returns the first row whose ServerIP equals ip exactly (ordinal string equality) and whose
    /// ServerPort equals port; null when no rows are loaded or none match.
    /// </summary>
    public TDServerProxy GetProxy(string ip, int port)
    {
        if (m_dataArr == null)
        {
            return null;
        }

        TDServerProxy ret = null;
        for (var i = 0; i < m_dataArr.Length; i++)
        {
            if (m_dataArr[i].ServerIP == ip && m_dataArr[i].ServerPort==port)
            {
                ret = m_dataArr[i];
                break;
            }
        }

        return ret;
    }

}
