using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// 配置表解密.
/// 配置表文本 = Base64( AES-256-CBC( UTF-8 明文 ), PKCS7 填充 ), 密钥 KEY, 向量 IV 见下(均取 ASCII 字节).
/// 导表工具加密时须使用相同的密钥/向量/模式.
/// </summary>
public static class AesSecret
{
    private const string KEY = "LiarDice@Config#Table$Aes256Key!";    // 32 字节 => AES-256
    private const string IV = "DiceCfgTable#IV0";                     // 16 字节

    private static readonly byte[] m_key = Encoding.ASCII.GetBytes(KEY);
    private static readonly byte[] m_iv = Encoding.ASCII.GetBytes(IV);

    /// <summary>
    /// 解密 Base64 密文, 返回 UTF-8 明文
    /// </summary>
    public static string DecryptString(string cipherText)
    {
        if (string.IsNullOrEmpty(cipherText))
            return string.Empty;

        byte[] cipher = Convert.FromBase64String(cipherText.Trim());
        using (Aes aes = Aes.Create())
        {
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = m_key;
            aes.IV = m_iv;
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                byte[] plain = decryptor.TransformFinalBlock(cipher, 0, cipher.Length);
                string text = Encoding.UTF8.GetString(plain);
                // 去掉可能存在的 UTF-8 BOM
                return text.Length > 0 && text[0] == '\uFEFF' ? text.Substring(1) : text;
            }
        }
    }
}
