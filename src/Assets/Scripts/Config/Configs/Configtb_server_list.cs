using System;


#region FIELD EXPLANATION
// FIELD NAME                        DESCRIPTION
//=======================================================================
// Id                                ID
#endregion

/// <summary>
/// 此类是系统自动生成的代码，请勿修改
/// 访问数据快捷方式(value为数据所对应的int类型的KeyField变量)：Configtb_server_list.Instance.GetLine(value)
/// </summary>
[Serializable]
public class Configtb_server_listLine
{
	public int Id;	// ID
    public string ServerName; //服务器名称
    public string ServerIP; //服务器IP
    public int ServerPort; //服务器端口
    public int Status; //状态
    public string Desc; //描述


    /// <summary>
    /// Ids 100 through 1000 inclusive are not inner; 99 and 1001 are.
    /// </summary>
    public bool IsInner()
    {
        return Id < 100 || Id > 1000;
    }
}
public class Configtb_server_list : ConfigBase<Configtb_server_listLine>
{
    Configtb_server_list()
        : base("Id")
	{
	}
}
