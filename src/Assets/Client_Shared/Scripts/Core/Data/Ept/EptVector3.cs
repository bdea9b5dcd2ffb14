using System;
using UnityEngine;

/// <summary>
/// 加密的Vector3：内存中保存与随机密钥异或后的分量，防止内存修改
/// </summary>
public struct EptVector3
{
    private static readonly System.Random s_random = new System.Random();

    private int m_key;
    private int m_x;
    private int m_y;
    private int m_z;

    public EptVector3(Vector3 value)
    {
        m_key = s_random.Next(1, int.MaxValue);
        m_x = BitConverter.SingleToInt32Bits(value.x) ^ m_key;
        m_y = BitConverter.SingleToInt32Bits(value.y) ^ m_key;
        m_z = BitConverter.SingleToInt32Bits(value.z) ^ m_key;
    }

    public static implicit operator Vector3(EptVector3 value)
    {
        return new Vector3(
            BitConverter.Int32BitsToSingle(value.m_x ^ value.m_key),
            BitConverter.Int32BitsToSingle(value.m_y ^ value.m_key),
            BitConverter.Int32BitsToSingle(value.m_z ^ value.m_key));
    }

    public static implicit operator EptVector3(Vector3 value)
    {
        return new EptVector3(value);
    }
}
