/*
 * Mixes two pairs of 32-bit words into one pair and wraps this in byte and Base64 interfaces. hmac
 * fills a 16-word state from its inputs and runs 64 rounds over four working registers, using the
 * tables r and k. lhmac64ToByte packs two byte arrays into words and unpacks the result.
 * checkEncode feeds it the decimal text of two numbers and Base64-encodes the eight output bytes.
 */
using System;
using UnityEngine;

public class Hamc
{
    public static void hmac(uint[] x, uint[] y, uint[] result)
    {
        // The 16-word state is x[1], x[0], y[1], y[0] repeated four times, so only the first two
        // elements of x and y are read; result needs room for two words.
        uint[] state = new uint[16];
        UInt32 x2, x3, x4, x5, x8;
        int i;
        UInt32 fun;
        UInt32 w;
        UInt32 temp;
        UInt32 data;
        x2 = 1732584193;
        x3 = 4023233417;
        x4 = 2562383102;
        x5 = 271733878;

        //合并输入
        for (i = 0; i < 16; i += 4)
        {
            state[i] = x[1];
            state[i + 1] = x[0];
            state[i + 2] = y[1];
            state[i + 3] = y[0];
        }

        // Rounds 0–15, 16–31, 32–47 and 48–63 each use their own bitwise mix and word index: i,
        // (5i+1) mod 16, (3i+5) mod 16 and 7i mod 16. For example, i=17 reads state[6] and i=50
        // reads state[14].
        for (i = 0; i < 64; i++)
        {
            if (i < 16)
            {
                fun = (x3 & x4) | ((~x3) & x5);
                data = (UInt32)(i);
            }
            else if (i < 32)
            {
                fun = (x5 & x3) | ((~x5) & x4);
                data = (UInt32)(((5 * i) + 1) % 16);
            }
            else if (i < 48)
            {
                fun = x3 ^ x4 ^ x5;
                data = (UInt32)(((3 * i) + 5) % 16);
            }
            else
            {
                fun = x4 ^ (x3 | (~x5));
                data = (UInt32)((7 * i) % 16);
            }
            // Each round shifts the registers: the old x5 moves into x2, x4 into x5, x3 into x4,
            // and x3 takes the new value.
            temp = x5;
            x5 = x4;
            x4 = x3;
            w = x2 + fun + k[i] + state[data];
            x8 = r[i];//偏移
            // w is rotated left by r[i] bits and added to x3. r only holds values from 4 to 23, so
            // both shift counts stay between 1 and 31; additions wrap modulo 2^32 in the default
            // unchecked context.
            x3 = x3 + ((w << (int)x8) | (w >> (32 - (int)x8)));
            x2 = temp;
        }

        //输出
        result[0] = x4 ^ x5;
        result[1] = x2 ^ x3;
    }

    public static byte[] lhmac64ToByte(byte[] strKey,byte[] strVal)
    {
        // Only the first eight bytes of each array are read, each group of four little-endian
        // (byte 0 lowest), so both arrays need at least eight bytes. The two output words are
        // written back in the same order.
        uint[] key=new uint[2];
        uint[] val=new uint[2];
        uint[] outp = new uint[2];
        key[0] = (uint)strKey[0] | ((uint)strKey[1] << 8) | ((uint)strKey[2] << 16) | ((uint)strKey[3] << 24);
        key[1] = (uint)strKey[4] | ((uint)strKey[5] << 8) | ((uint)strKey[6] << 16) | ((uint)strKey[7] << 24);
        val[0] = (uint)strVal[0] | ((uint)strVal[1] << 8) | ((uint)strVal[2] << 16) | ((uint)strVal[3] << 24);
        val[1] = (uint)strVal[4] | ((uint)strVal[5] << 8) | ((uint)strVal[6] << 16) | ((uint)strVal[7] << 24);
        hmac(key,val,outp);

        byte[] result = new byte[]{ (byte)(outp[0] & 255), (byte)((outp[0] >> 8) &255),
                                    (byte)((outp[0] >> 16) &255), (byte)(outp[0] >> 24) ,
                                    (byte)(outp[1] &255), (byte)((outp[1] >> 8) &255),
                                    (byte)((outp[1] >> 16) &255), (byte)(outp[1] >> 24)};
        return result;
    }

    public static string checkEncode(ulong token,ulong random)
    {
        byte[] result;
        // ulongToByte gives one ASCII byte per decimal digit, so only the first eight digits of
        // each number reach the mix and each number needs at least eight digits. The eight result
        // bytes become a 12-character Base64 string.
        result = lhmac64ToByte(ulongToByte(token), ulongToByte(random));
        return System.Convert.ToBase64String(result);
    }

    public static byte[] ulongToByte(ulong num)
    {
        // The bytes are the decimal text of num, not its binary form: 12345678 gives the eight
        // bytes '1' to '8'.
        byte[] result = System.Text.ASCIIEncoding.ASCII.GetBytes(num.ToString());
        return result;
    }



    /// <summary>
    /// Per-round left-rotation amounts, read by hmac as r[i].
    /// </summary>
    public static uint[] r = {
            7, 12, 17, 22, 7, 12, 17, 22, 7, 12, 17, 22, 7, 12, 17, 22,
            5, 9, 14, 20, 5, 9, 14, 20, 5, 9, 14, 20, 5, 9, 14, 20,
            4, 11, 16, 23, 4, 11, 16, 23, 4, 11, 16, 23, 4, 11, 16, 23,
            6, 10, 15, 21, 6, 10, 15, 21, 6, 10, 15, 21, 6, 10, 15, 21};



    /// <summary>
    /// Per-round additive constants, read by hmac as k[i].
    /// </summary>
    public static uint[] k ={  3614090360, 3905402710, 606105819, 3250441966,
                        4118548399, 1200080426, 2821735955, 4249261313,
                        1770035416, 2336552879, 4294925233, 2304563134,
                        1804603682, 4254626195, 2792965006, 1236535329,
                        4129170786, 3225465664, 643717713, 3921069994,
                        3593408605, 38016083, 3634488961, 3889429448,
                        568446438, 3275163606, 4107603335, 1163531501,
                        2850285829, 4243563512, 1735328473, 2368359562,
                        4294588738, 2272392833, 1839030562, 4259657740,
                        2763975236, 1272893353, 4139469664, 3200236656,
                        681279174, 3936430074, 3572445317, 76029189,
                        3654602809, 3873151461, 530742520, 3299628645,
                        4096336452, 1126891415, 2878612391, 4237533241,
                        1700485571, 2399980690, 4293915773, 2240044497,
                        1873313359, 4264355552, 2734768916, 1309151649,
                        4149444226, 3174756917, 718787259, 3951481745}
    ;


}
