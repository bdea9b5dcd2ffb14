using System.Runtime.InteropServices;

/// <summary>
/// 加密 float: 内存中只保存与随机密钥异或后的位模式, 防止内存修改器直接搜索到数值.
/// 默认值(未赋值)表示 0. 与 float 之间可隐式转换.
/// </summary>
public struct EptFloat
{
    [StructLayout(LayoutKind.Explicit)]
    private struct FloatBits
    {
        [FieldOffset(0)] public float f;
        [FieldOffset(0)] public int i;
    }

    private static readonly System.Random m_random = new System.Random();

    private int m_key;
    private int m_value;

    public EptFloat(float value)
    {
        m_key = m_random.Next(int.MinValue, int.MaxValue);
        FloatBits bits = new FloatBits();
        bits.f = value;
        m_value = bits.i ^ m_key;
    }

    public float Value
    {
        get
        {
            FloatBits bits = new FloatBits();
            bits.i = m_value ^ m_key;
            return bits.f;
        }
    }

    public static implicit operator EptFloat(float value)
    {
        return new EptFloat(value);
    }

    public static implicit operator float(EptFloat value)
    {
        return value.Value;
    }
}
