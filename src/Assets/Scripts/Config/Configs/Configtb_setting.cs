using System;


#region FIELD EXPLANATION
//
// FIELD NAME                        DESCRIPTION
// Key                                用于客户端逻辑自取的关键字
// value                              用于记录关键字对应的设置数值
#endregion
/// <summary>
/// 此类是系统自动生成的代码，请勿修改
/// 访问数据快捷方式(value为数据所对应的int类型的KeyField变量)：Configtb_setting.Instance.GetLine(value)
/// </summary>
[Serializable]
public class Configtb_settingLine
{
    public string key;	// key string
    /// <summary>
    /// Every value is a float, so integer settings need a cast after reading.
    /// </summary>
    public float value;	// value float
}
public class Configtb_setting : ConfigBase<Configtb_settingLine>
{
    Configtb_setting()
        : base("Key")
    {
    }
}
