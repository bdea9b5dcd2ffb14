/*
 * Collects static helpers used across the UI code: memory checks that ask the platform SDK, number
 * and string formatting, array helpers, uGUI text, alpha, raycast and gray-material switching,
 * camera capture with a shader blur, CRC-32 and hex encodings. Most helpers keep no state; the
 * blur keeps one lazily created material whose shader is swapped in when an asynchronous load
 * returns. PreventPenetrate is a physics component that, once Run is called, sphere-casts every
 * fixed step and bounces its rigidbody off building colliders. StepUpdate is a plain class whose
 * owner calls SetData1 or SetData2, SetCallBack and Start, then Update each frame to move a float
 * toward a target.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;


/// <summary>
/// 工具库函数
/// </summary>
public static class MyUtil
{
    public static string[] BIG_NUM_ARRAY = new string[] { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };
    /// <summary>
    /// ConvertToInt looks characters up here with IndexOf: positions 0 to 9 give the digit value,
    /// and the extra character at index 10 is read as 2.
    /// </summary>
    public static string CH_NUM_MAP = "零一二三四五六七八九两";

    /// <summary>
    /// When true, IsSmallMem reports a low-end device whatever the real RAM size, which also makes
    /// NeedClearAll return true.
    /// </summary>
    public static bool AlwaysSmallMem = false;



    #region 内存相关
    // 是否需要清除内存
    public static bool NeedClearAll()
    {
        // Any one check is enough, tried in this order: low-end device, free memory at or below
        // MinFreeMemory, used memory at or above MaxUsedMemory. A reading of -1 means the SDK
        // lacks that query, so that threshold is skipped.
        if (IsSmallMem())
        {
            return true;
        }

        int freeMem = GetFreeMemory();
        if (freeMem != -1 && freeMem <= GlobalConfig.gameSetting.MinFreeMemory)
        {
            return true;
        }

        int usedMem = GetUsedMemory();
        if (usedMem != -1 && usedMem >= GlobalConfig.gameSetting.MaxUsedMemory)
        {
            return true;
        }

        return false;
    }

    // 是否是低端机
    public static bool IsSmallMem()
    {
        // SystemInfo.systemMemorySize is in megabytes; 550 is the threshold used while the game
        // settings are not loaded yet.
        return AlwaysSmallMem
        ||
        (SystemInfo.systemMemorySize <= (GlobalConfig.gameSetting == null ? 550 : GlobalConfig.gameSetting.SmallMemory));
    }

    public static string[] GetAllProcessName()
    {
        // Returns null, not an empty array, when the SDK lacks the query, so callers must test for
        // null.
        if (!SdkManager.IsSupportFunction("GetAllProcessName"))
            return null;

        return PlatformAPI.GetAllProcessName();
    }

    /// <summary>
    /// 设备内存信息
    /// </summary>
    public static string GetMemoryInfo()
    {
        // Uses the same wrappers as the checks, so unsupported queries show as -1 or False in this
        // line.
        string result = "FreeMemory = " + GetFreeMemory() + " UsedMemory = " + GetUsedMemory() + " IsLowMemory = " + IsLowMemory() + " SysMemSize = " + SystemMemorySize() + " MemorySize = " + GetMemorySize();
        return result;
    }


    public static int GetMemorySize()
    {
        // Main plus graphics memory in megabytes, e.g. 3072 + 1024 gives 4096.
        return SystemInfo.systemMemorySize + SystemInfo.graphicsMemorySize;
    }

    public static int SystemMemorySize()
    {
        return SystemInfo.systemMemorySize;
    }

    public static int GetFreeMemory()
    {
        // -1 marks an unsupported query; NeedClearAll depends on this value to skip the
        // free-memory check.
        if (!SdkManager.IsSupportFunction("GetFreeMemory"))
            return -1;

        return PlatformAPI.GetFreeMemory();
    }

    public static int GetUsedMemory()
    {
        if (!SdkManager.IsSupportFunction("GetUsedMemory"))
            return -1;

        return PlatformAPI.GetUsedMemory(); 
    }

    public static bool IsLowMemory()
    {
        // Unsupported platforms report false, meaning not low on memory.
        if (!SdkManager.IsSupportFunction("IsLowMemory"))
            return false;

        return PlatformAPI.IsLowMemory();
    }
    #endregion

    #region 字符串相关
    public static string ParseNguiRichText(string msg)
    {
        // Text without an NGUI '[-]' closing tag is returned unchanged without running the regex.
        if (msg.IndexOf("[-]") == -1)
        {
            return msg;
        }

        string pattern = "\\[-\\]";
        string output = "";

        // Each piece between closing tags may hold one '[hex]' opener; only the first '[' and
        // first ']' of a piece are used. Example: 'a[ff0000]red[-]b' splits into 'a[ff0000]red'
        // and 'b' and becomes 'a<color=#ff0000>red</color>b'.
        string[] inputs = Regex.Split(msg, pattern, RegexOptions.IgnoreCase);
        int len = inputs.Length;
        int begin_index = 0;
        int end_index = 0;

        for (int i = 0; i < len; i++)
        {
            string pice = inputs[i];

            begin_index = pice.IndexOf("[");
            if (begin_index != -1)
            {
                end_index = pice.IndexOf("]");
                if (end_index != -1)
                {
                    output += pice.Substring(0, begin_index);
                    string color = "#" + pice.Substring(begin_index + 1, end_index - begin_index - 1);
                    output += FomatStringColor(pice.Substring(end_index + 1), color);
                }
                else
                {
                    // A '[' with no ']' after it is copied through as plain text.
                    output += pice;
                }
            }
            else
            {
                output += pice;
            }
        }

        return output;
    }

    public static string FomatStringNum(this int num)
    {
        // All integer overloads end in the long version with the default 5-character width.
        return FomatStringNum((long)num);
    }

    public static string FomatStringNum(this ulong num)
    {
        return FomatStringNum((long)num);
    }

    public static string FomatStringNum(this long num)
    {
        return FomatStringNumWithLength(num);
    }

    private static string FomatStringNumWithLength(long num, int length = 5)
    {
        string str = "";
        // Below 10000 the number is printed in full, negatives included.
        if (num < 10000)
        {
            // less that 10000
            str = num.ToString();
        }
        else if (num < 100000000)
        {
            // Scales to units of ten thousand and truncates the text rather than rounding: 123456
            // gives 12.3456, cut to '12.34' before the unit is appended.
            float f = num / 10000f;
            str = f.ToString();
            if (str.Length > length)
                str = str.Substring(0, length);
            str += "万";
        }
        else
        {
            // Same truncation in units of a hundred million: 250000000 becomes '2.5' plus the
            // unit.
            str = (num / 100000000f).ToString();
            if (str.Length > length)
                str = str.Substring(0, length);
            str += "亿";
        }
        return str;
    }

    // 格式化为颜色
    public static string FomatStringColor(this string str, string color= "#ee5c63")
    {
        // The colour is inserted as given, so it must already be a colour name or a '#' hex value.
        return string.Format("<color={0}>{1}</color>", color, str);
    }

    public static string ReadAllText(string path)
    {
        // FileShare.ReadWrite lets the file be read while another handle still has it open for
        // writing.
        using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
            // Decodes as UTF-16 little-endian unless a byte order mark at the start names another
            // encoding.
            using (StreamReader sr = new StreamReader(fs, Encoding.Unicode))
            {
                return sr.ReadToEnd();
            }
        }
    }

    public static string ToBigNum(int num)
    {
        string str = "";
        // Only 0 to 9 map to a numeral; any other value yields an empty string instead of
        // throwing.
        if (num >= BIG_NUM_ARRAY.Length || num < 0)
        {
            return str;
        }
        else
        {
            return BIG_NUM_ARRAY[num];
        }
    }

	public static List<string> StrToLines(string content)
	{
		List<string> list = new List<string>();
		// StringReader splits on \n, \r and \r\n and adds no empty entry for a trailing break, so
		// 'a\r\nb\n' gives two lines and an empty string gives none.
		using (StringReader stringReader = new StringReader(content))
		{
			for (string line; (line = stringReader.ReadLine()) != null; )
			{
				list.Add(line);
			}
		}
		return list;
	}
    #endregion
    #region 数组操作
    // 数组串联
    // T[] nArray1 = new int[]{1,2,3}; int[] nArray2 = {4,5,6};
    // T[] result = nArray1.ArrayConcat(nArray2); //{1,2,3,4,5,6}
    public static T[] ArrayConcat<T>(this T[] srcArr, T[] addArr)
    {
        // Copies into a new array of the combined length; neither input changes, so callers must
        // keep the returned array.
        int newLen = srcArr.Length;
        T[] tmpArr = new T[newLen + addArr.Length];
        for (int i = 0; i < srcArr.Length; i++)
        {
            tmpArr[i] = srcArr[i];
        }
        for (int i = 0; i < addArr.Length; i++)
        {
            tmpArr[i + newLen] = addArr[i];
        }
        return tmpArr;
    }

    // 一个对象添加到数组中
    public static T[] ArrayConcat<T>(this T[] srcArr, T add)
    {
        // Wraps the item in a one-element array and reuses the array overload.
        return ArrayConcat<T>(srcArr, new T[] { add });
    }

    // 删除数组中的一个项目
    // T[] nArray = new int[]{1,2,3,4,5,6}; int[] result = nArray.ArrayDelete(2); //{1,2,4,5,6}
    public static T[] ArrayDelete<T>(this T[] srcArr, int index)
    {
        // Empty input returns a new empty array.
        if (srcArr.Length == 0)
        {
            return new T[0];
        }
        T[] tmpArr = new T[srcArr.Length - 1];
        // Elements before index keep their slot and later ones shift left by one, dropping
        // srcArr[index].
        for (int i = 0; i < tmpArr.Length; i++)
        {
            if (i < index)
            {
                tmpArr[i] = srcArr[i];
            }
            else
            {
                tmpArr[i] = srcArr[i + 1];
            }
        }
        return tmpArr;
    }

    // 随机列表
    // T[] nArray = new int[]{1,2,3,4,5,6}; int[] result = nArray.Random(); //{5,1,2,3,4,6}
    public static T[] Random<T>(this T[] srcArr)
    {
        // Shuffles in place and returns the same array, so the caller's original order is lost.
        // Each step swaps a random slot, possibly the last itself, with the last slot; length n
        // makes n(n-1)/2 swaps, e.g. 15 for six elements.
        for (int i = srcArr.Length - 1; i >= 0; i--)
        {
            for (int j = 0; j < i; j++)
            {
                int pos = UnityEngine.Random.Range(0, srcArr.Length);
                T tmp = srcArr[pos];
                srcArr[pos] = srcArr[srcArr.Length - 1];
                srcArr[srcArr.Length - 1] = tmp;
            }
        }
        return srcArr;
    }
    #endregion

    #region NGUI
    public static Text CreateText(Transform parent, Vector2 pos = new Vector2(), int fontSize = 18, Color32 color = new Color32(), Font font = null, TextAnchor align = TextAnchor.UpperLeft)
    {
        GameObject go = new GameObject("Text");
        Text label = go.AddComponent<Text>();
        label.fontSize = fontSize;
        if (font == null)
        {
            // With no font passed, the font named 'fzzyjt' is loaded through ResourceManager.
            label.font = ResourceManager.LoadFont("fzzyjt");
        }
        else
        {
            label.font = font;
        }

        // A default Color32 is all zeros, so omitting the colour keeps Text's own colour; for the
        // same reason a fully transparent black cannot be set through this parameter.
        if ((Color)color != new Color())
        {
            label.color = color;
        }
        if (parent != null)
        {
            // worldPositionStays false keeps local values, so the anchoredPosition set below is
            // relative to the parent.
            go.transform.SetParent(parent, false);
        }

        label.rectTransform.anchoredPosition = pos;
        label.rectTransform.sizeDelta = new Vector2(160, 30);
        label.alignment = align;

        return label;
    }

	public static void SetGoAlpha(GameObject go, float alpha = 1)
	{
		if (go == null)
		{
			return;
		}

		// The outer search skips inactive objects but the inner one includes them, so every
		// Graphic under the root is reached, often several times; each visit writes the same
		// alpha, so the result matches one pass. RGB is kept.
		Component[] coms = go.GetComponentsInChildren<Component>();
		int len = coms.Length;

		for (int i = 0; i < len; i++)
		{
			UnityEngine.UI.Graphic[] graphics = coms[i].GetComponentsInChildren<UnityEngine.UI.Graphic>(true);

			foreach (Graphic graphic in graphics)
			{
                Color c = graphic.color;
				graphic.color = new Color(c.r, c.g, c.b, alpha);
			}
		}
	}

	public static void SetGoIsRaycastTarget(this GameObject go, bool isCatch = true)
	{
		if (go == null)
		{
			return;
		}

        // A CanvasGroup applies blocksRaycasts to the whole subtree; one is added on first use and
        // stays on the object.
        CanvasGroup cg = go.GetComponent<CanvasGroup>();
        if (cg == null)
        {
            cg = go.AddComponent<CanvasGroup>();
        }
        cg.blocksRaycasts = isCatch;
	}
    #endregion
    #region 字符串操作

    public static object[] SplitStringToObjectArray(this string str)
    {
        // Null and empty both give an empty array; otherwise each char becomes its own boxed
        // element, e.g. 'ab' gives {'a','b'}.
        if (string.IsNullOrEmpty(str))
            return new object[0];
        char[] chs = str.ToCharArray();
        int max = chs.Length;
        List<object> objs = new List<object>();
        for (int i = 0; i < max; i++)
        {
            objs.Add(chs[i]);
        }
        return objs.ToArray();
    }

    // 裁剪字符串
    // str 要裁的字符串
    // max 裁剪的最大长度
    // isChnDouble 中文是否要翻倍
    // suffix 字符串末尾要替换的字符
    public static string CutString(this string str, int max = 10, bool isChnDouble = true, string suffix = "…")
    {
        string result = "";
        int count = 0;
        int inputLen = str.Length;
        int singalLen = 0;
        // Chars above 127 count 2 when isChnDouble is set, others 1. Chars are kept while the
        // running width stays within max; once it passes max nothing later is kept, even narrow
        // chars.
        for (int i = 0; i < inputLen; i++)
        {
            singalLen = (int)str[i];
            if (singalLen > 127)
            {
                if (isChnDouble == true)
                {
                    count += 2;
                }
                else
                {
                    count++;
                }
            }
            else
            {
                count++;
            }
            if (count <= max)
            {
                result += str[i];
            }
        }
        // The kept text is recut to width max-2 to make room for the suffix. With max 10,
        // 'abcdefghijkl' keeps 'abcdefghij', recut to 'abcdefgh'; having no wide chars it loses
        // one more, giving 'abcdefg…'. Eight wide chars keep five, recut to four, and the suffix
        // is appended directly.
        if (!string.IsNullOrEmpty(suffix) && count > max)
        {
            int num;
            result = countStringNum(result, out num, max - 2);
            if (num == 0)
            {
                result = result.Substring(0, result.Length - 1) + suffix;
            }
            else
            {
                result = result + suffix;
            }
        }
        return result;
    }

    // 替换文字中的中文数字为阿拉伯数字
    // value 要格式化的字符串
    public static string ReplaceBigNums(string value)
    {
        if (string.IsNullOrEmpty(value))
            return string.Empty;

        // Matches whole runs of numeral characters that have no numeral before them and are not
        // followed by one of the four characters listed first in the lookahead; those runs stay as
        // they are. Each match goes through ConvertToInt, e.g. '第三十五关' becomes '第35关'.
        string result = System.Text.RegularExpressions.Regex.Replace(value,
            "(?<=^|[^零一二三四五六七八九十百千万亿两])[零一二三四五六七八九十百千万亿两]+(?=$|[^会下定阵零一二三四五六七八九十百千万亿两])",
            m => ConvertToInt(m.Value).ToString());
        return result;
    }

    public static int ConvertToInt(string value)
    {
        if (string.IsNullOrEmpty(value))
            return 0;

        int result = 0;
        // ASCII digits are parsed directly; a string that mixes digits with numeral characters or
        // other text matches neither pattern and returns 0.
        if (System.Text.RegularExpressions.Regex.IsMatch(value, "^[0-9]+$"))
        {
            // pure number
            result = int.Parse(value);
        }
        else if (System.Text.RegularExpressions.Regex.IsMatch(value, "^[零一二三四五六七八九十百千万亿两]+$"))
        {
            // chinese number
            int i = 0; int buffer = 0;
            // buffer holds the pending digit and result the total. A digit that follows a nonzero
            // pending digit makes the whole value 0, e.g. '一二'. Zero leaves nothing pending, so
            // '一百零五' gives 100, then 5, total 105.
            while (i < value.Length)
            {
                string chCode = value[i++].ToString();
                int idx = CH_NUM_MAP.IndexOf(chCode);
                if (buffer != 0 && idx != -1)
                {
                    buffer = 0;
                    result = 0;
                    break;
                }
                else if (idx != -1)
                {
                    if (idx == 10)
                        buffer = 2;
                    else
                        buffer = idx % 10;
                }
                else
                {
                    switch (chCode)
                    {
                        case "十":
                            // A ten with no digit before it counts as 10, so '十五' gives 15 and
                            // '三十五' gives 35.
                            result = result + (buffer <= 0 ? 10 : buffer * 10);
                            break;
                        case "百":
                            result = result + (buffer * 100);
                            break;
                        case "千":
                            result = result + (buffer * 1000);
                            break;
                        case "万":
                            // These two units scale everything accumulated so far: '三万五千' reaches
                            // 30000, then 5000 is added for 35000.
                            result = (result + buffer) * 10000;
                            break;
                        case "亿":
                            result = (result + buffer) * 100000000;
                            break;
                    }
                    buffer = 0;
                }
            }
            // A trailing digit with no unit is added as units.
            result += buffer;
        }
        return result;
    }
    #endregion
    #region 贴图操作

	public static void SetGoGrayShader(this GameObject go, bool isGray = true)
	{
		if (go == null)
		{
			return;
		}

		// Every active component found calls the helper with children included, so lower Graphics
		// are processed repeatedly, each time receiving the same material.
		Component[] coms = go.GetComponentsInChildren<Component>();
		for (int i = 0; i < coms.Length; i++)
		{
			if (isGray)
			{
				SetGrayShader(coms[i]);
			}
			else
			{
				SetNormalShader(coms[i]);
			}
		}
	}

    public static void SetGrayShader(this Component graphic, bool includeChildren = true)
    {
        // Both gray materials are fetched on every call, whichever kinds of Graphic are present.
        Material grayMat_normal = ResourceManager.LoadMaterial("mat_Gray");
        Material grayMat_font = ResourceManager.LoadMaterial("mat_GrayFont");

        Graphic[] graphics = null;
        if (includeChildren)
        {
            graphics = graphic.GetComponentsInChildren<Graphic>(true);
        }
        else
        {
            Graphic selfComponent = graphic.GetComponent<Graphic>();
            if (selfComponent != null)
            {
                graphics = new Graphic[] { selfComponent };
            }
            else
            {
                graphics = new Graphic[0];
            }
        }

        for (int i = 0; i < graphics.Length; i++)
        {
            // Text gets the font variant of the gray material; other Graphics get the image
            // variant.
            if (graphics[i] is Text)
            {
                graphics[i].material = grayMat_font;
            }
            else
            {
                if (UIHelper.IsEnableEtcAtlas())
                {
                    // With ETC atlases the material depends on the atlas: the texture name is
                    // split on '_' and its first two parts, e.g. 'a' and 'b' from 'a_b_c', select
                    // a gray ETC material. Names without '_' keep their current material.
                    string[] tex_names = graphics[i].mainTexture.name.Split('_');
                    if (tex_names.Length >= 2)
                    {
                        graphics[i].material = ResourceManager.LoadAtlasAlphaMaterial(tex_names[0], tex_names[1], "UI/SpriteGrayETC");
                    }
                }
                else
                {
                    graphics[i].material = grayMat_normal;
                }
            }
        }
    }

    /// <summary>
    /// Returns the longest prefix whose width fits max, wide chars above 127 counting 2 and others
    /// 1, and reports through count how many wide chars the whole input holds, not just the prefix.
    /// With max 8, 'ab你好cd' has width 8 and comes back whole with count 2.
    /// </summary>
    public static string countStringNum(string str, out int count, int max = 16)
    {
        string result = "";
        count = 0;
        int countSum = 0;
        int inputLen = str.Length;
        int singalLen = 0;
        for (int i = 0; i < inputLen; i++)
        {
            singalLen = (int)str[i];
            if (singalLen > 127)
            {
                count += 1;
                countSum += 2;
            }
            else
            {
                countSum++;
            }
            if (countSum <= max)
            {
                result += str[i];
            }
        }
        return result;
    }

    public static void SetNormalShader(this Component graphic, bool includeChildren = true)
    {
        Graphic[] graphics = null;
        if (includeChildren)
        {
            graphics = graphic.GetComponentsInChildren<Graphic>(true);
        }
        else
        {
            Graphic selfComponent = graphic.GetComponent<Graphic>();
            if (selfComponent != null)
            {
                graphics = new Graphic[] { selfComponent };
            }
            else
            {
                graphics = new Graphic[0];
            }
        }

        for (int i = 0; i < graphics.Length; i++)
        {
            // With ETC atlases the normal ETC material is rebuilt from the texture name and names
            // without '_' are skipped; otherwise the material is cleared so the Graphic uses its
            // default.
            if (UIHelper.IsEnableEtcAtlas())
            {
                string[] tex_names = graphics[i].mainTexture.name.Split('_');
                if (tex_names.Length < 2)
                {
                    continue;
                }
                graphics[i].material = ResourceManager.LoadAtlasAlphaMaterial(tex_names[0], tex_names[1], "UI/SpriteETC");
            }
            else
            {
                graphics[i].material = null;
            }
            // Runs after the branch above, so Text always ends with no custom material even when
            // an ETC material was just set.
            if (graphics[i] is Text)
            {
                graphics[i].material = null;
            }
        }
    }

    public static Texture CaptureCamera(Camera camera, Rect rect)
    {
        // Only the width and height of rect are used; the texture has no depth buffer, and the
        // caller owns it and must release it.
        RenderTexture rendTex = new RenderTexture((int)rect.width, (int)rect.height, 0);
        rendTex.name = camera.name + "_capture";
        rendTex.filterMode = FilterMode.Bilinear;

        camera.targetTexture = rendTex;
        camera.Render();
        // The camera is left with no target texture afterwards.
        camera.targetTexture = null;

        return rendTex;
    }

    /// <summary>
    /// Shared blur material whose name doubles as a state flag: 'default' while it holds the
    /// UI/Default placeholder shader, 'MatRapidBlur' once the blur shader has loaded.
    /// </summary>
    static Material _blur_mat = null;
    public static void BlurTexture(Texture source, Texture target)
    {
        if (_blur_mat == null)
        {
            _blur_mat = new Material(Shader.Find("UI/Default"));
            _blur_mat.name = "default";
            _blur_mat.hideFlags = HideFlags.HideAndDontSave;
        }

        if (_blur_mat.name == "default")
        {
            // While the shader is pending, source is first copied into a temporary texture so the
            // blur uses its content at call time; the callback swaps in the shader once, then
            // blurs that copy into target and releases it.
            RenderTexture temp = RenderTexture.GetTemporary(source.width, source.height);
            Graphics.Blit(source, temp);
            ResourceManager.LoadShader("UI/RapidBlur", delegate (Shader shader) {
                if (_blur_mat.name == "default")
                {
                    _blur_mat.name = "MatRapidBlur";
                    _blur_mat.shader = shader;
                }

                if (temp == null || target == null)
                {
                    return;
                }

                OnBlurTexture(temp, target);
                RenderTexture.ReleaseTemporary(temp);
            }, false);
        }
        else
        {
            // Once the shader has loaded, blurring runs at once on the caller's source.
            OnBlurTexture(source, target);
        }
    }

    private static void OnBlurTexture(Texture source, Texture target)
    {
        if (source == null || target == null)
        {
            return;
        }

        int downSampleNum = 2;
        float blurSpreadSize = 4.0f;
        int blurIterations = 2;

        // downSampleNum 2 works at a quarter of each dimension, e.g. 1024x512 becomes 256x128;
        // widthMod is 0.25, so the base offset is 4 * 0.25 = 1.
        float widthMod = 1.0f / (1.0f * (1 << downSampleNum));
        int width = source.width >> downSampleNum;
        int height = source.height >> downSampleNum;

        RenderTexture buffer = RenderTexture.GetTemporary(width, height, 0);
        buffer.filterMode = source.filterMode;
        // 高亮处理
        _blur_mat.SetFloat("_BrightValue", 0.85f);
        _blur_mat.SetFloat("_DownSampleValue", blurSpreadSize * widthMod);
        // Pass 0 writes the downsampled, brightness-adjusted image.
        Graphics.Blit(source, buffer, _blur_mat, 0);

        // Each iteration runs passes 1 and 2 with offsets 1 and then 2, swapping temporaries and
        // releasing the previous one so only buffer stays held.
        for (int i = 0; i < blurIterations; i++)
        {
            // Distance
            float iterationOffs = i;
            _blur_mat.SetFloat("_DownSampleValue", blurSpreadSize * widthMod + iterationOffs);
            RenderTexture buffer1 = RenderTexture.GetTemporary(width, height, 0);
            Graphics.Blit(buffer, buffer1, _blur_mat, 1);
            RenderTexture.ReleaseTemporary(buffer);
            buffer = buffer1;
            buffer1 = RenderTexture.GetTemporary(width, height, 0);
            Graphics.Blit(buffer, buffer1, _blur_mat, 2);
            RenderTexture.ReleaseTemporary(buffer);
            buffer = buffer1;
        }

        if (target is RenderTexture)
        {
            Graphics.Blit(buffer, target as RenderTexture);
        }
        else if (target is Texture2D)
        {
            // A Texture2D cannot be a blit target, so the result is scaled into a temporary render
            // texture of target's size, made active, read back with ReadPixels and uploaded with
            // Apply.
            RenderTexture temp = RenderTexture.GetTemporary(target.width, target.height);
            Graphics.Blit(buffer, temp);
            RenderTexture.active = temp;
            
            (target as Texture2D).ReadPixels(new Rect(0, 0, target.width, target.height), 0, 0);
            (target as Texture2D).Apply();
            RenderTexture.active = null;
            RenderTexture.ReleaseTemporary(temp);
        }

        RenderTexture.ReleaseTemporary(buffer);
    }
    #endregion

    #region 数据验证
    // 调试用工具，打印字节
    public static void DumpBytes(byte[] bdata, int len)
    {
        int i;
        int ib = 0;
        char c;
        // Each line starts as eight spaces; hex codes are inserted before them at column ib*3 and
        // characters appended after, giving 16 hex columns, a gap, then 16 characters. Whitespace
        // and control bytes print as '.'. len must not exceed the array length.
        System.Text.StringBuilder SB = new System.Text.StringBuilder("        ", 72);

        for (i = 0; i < len; i++)
        {
            SB.Insert(ib * 3, string.Format("{0:X2} ", (int)bdata[i]));
            c = (char)bdata[i];
            if (char.IsWhiteSpace(c) || char.IsControl(c))
            {
                c = '.';
            }
            SB.Append(c);
            ib++;
            if (ib == 16)
            {
                Debug.Log(SB);
                SB.Length = 0;
                SB.Append("        ");
                ib = 0;
            }
        }
        if (ib > 0)
        {
            // Pads a short last line with blank hex columns so its characters line up with full
            // lines.
            for (i = ib; i < 16; i++)
            {
                SB.Insert(ib * 3, "   ");
            }
            Debug.Log(SB);
        }
    }

    /// <summary>
    /// Built once during type initialisation.
    /// </summary>
    private static readonly uint[] CRC32_TABLE = MakeCRC32Table();

    private static uint[] MakeCRC32Table()
    {
        uint[] t = new uint[256];
        // Entry i is i shifted right eight times, XORing in the constant whenever the bit shifted
        // out is 1; the assignment inside the loop leaves the final value.
        for (uint i = 0; i < 256; i++)
        {
            uint j = i;
            for (int k = 0; k < 8; k++)
            {
                if (j % 2 == 0) j >>= 1; else j = (j >> 1) ^ 0xEDB88320;
                t[i] = j;
            }
        }
        return t;
    }
    public static uint CRC32(byte[] bytes)
    {
        // Table-driven CRC-32: start with all bits set, fold in one byte per step, complement at
        // the end. An empty array gives 0.
        uint sum = 0xffffffff;
        for (int i = 0; i < bytes.Length; i++)
        {
            sum = CRC32_TABLE[(sum & 0xff) ^ bytes[i]] ^ (sum >> 8);
        }
        sum = ~sum;
        return sum;
    }

    public static string CRC32String(byte[] bytes)
    {
        // Hex without zero padding, so an empty array gives '0'.
        return CRC32(bytes).ToString("X");
    }
    #endregion

    #region 工具
    // 有些字符串不能在url,netio流，函数调用字符串嵌套中直接使用需要用url编码
    // 微信的openid掉起vip购买时就有可能出现
    public static string UrlEncode(string str)
    {
        // Escapes every UTF-8 byte, letters included, as '%' plus lowercase hex without zero
        // padding, e.g. 'A' becomes '%41'.
        StringBuilder sb = new StringBuilder();
        byte[] byStr = System.Text.UTF8Encoding.UTF8.GetBytes(str);
        int len = byStr.Length;
        for (int i = 0; i < len; i++)
        {
            sb.Append("%" + System.Convert.ToString(byStr[i], 16));
        }

        return sb.ToString();
    }

    /// <summary>
    /// 读取简单配置文件，一行一个 key=value
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public static Dictionary<string, string> ReadSimpleConfig(string text)
    {
        Dictionary<string, string> dict = new Dictionary<string, string>();

        // Blank lines disappear through RemoveEmptyEntries. The key is the text before the first
        // '=' and the value only the part up to the next '=', so 'a=b=c' maps a to b; a line
        // without '=' gets an empty value, and later duplicates overwrite earlier ones.
        string[] lines = text.Split(new char[] { '\r', '\n'}, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < lines.Length; i++)
        {
            string[] kv = lines[i].Split(new char[] { '=' });
            if (kv.Length > 0)
            {
                dict[kv[0]] = kv.Length > 1 ? kv[1] : "";
            }
        }
        return dict;
    }
    #endregion

    #region 账户相关
    // 因为web_login接口可以通过短址获取参数，
    // 所以进行编码
    public static ulong EncodeShortURL(string url)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        
        // Takes at most the first 8 chars, each as two hex digits of its low byte, and parses them
        // as one 64-bit number: 'ab' gives '6162', that is 24930. An empty url leaves nothing to
        // parse and ulong.Parse throws.
        for (int i = 0; i < url.Length && i < 8; i++)
        {
            sb.Append(CharToHex(url[i]).ToString("X2"));
        }

        return ulong.Parse(sb.ToString(), System.Globalization.NumberStyles.HexNumber);
    }

    public static string DecodeShortURL(ulong id)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        // Reads the hex text two digits at a time from the left: 24930 gives '6162' and so 'ab'.
        // Text of odd length leaves its last digit unread.
        string sequence = id.ToString("X2");
        for (int i = 0; i < sequence.Length && i + 1 < sequence.Length; i += 2)
        {
            string hexCode = string.Format("{0}{1}", sequence[i], sequence[i + 1]);
            byte hex = byte.Parse(hexCode, System.Globalization.NumberStyles.HexNumber);
            sb.Append(HexToChar(hex));
        }

        return sb.ToString();
    }

    private static byte CharToHex(char ch)
    {
        // The cast keeps only the low 8 bits of the UTF-16 code unit.
        return (byte)ch;
    }

    private static char HexToChar(byte hex)
    {
        return (char)hex;
    }
    #endregion
}

/// <summary>
/// After Run, checks each physics step whether the rigidbody moved through a building collider. On
/// a new hit it reflects the motion off the surface, scales Speed by SpeedDecay, moves the body out
/// along the new direction and relaunches it on the next step. Needs a Rigidbody and, for sizing, a
/// Collider on the same object.
/// </summary>
public class PreventPenetrate : MonoBehaviour
{
    /// <summary>
    /// Relaunch speed applied as a velocity change after each bounce; casting stops once it falls
    /// below 0.001.
    /// </summary>
    public float Speed;
    public float SpeedDecay = 0.2f;
    private UnityEngine.Vector3 m_refDir;

    private Vector3 m_vec3PrePos;
    private Vector3 m_vec3TargetPos;

    private int m_iTick;
    private bool m_bApplyForce;
    private bool m_bRun;

    private float SphereCastRadius = 0.2f;
    private float SphereCastDisOffset = 0.1f;
    /// <summary>
    /// A relaunch with Speed at or below this value ends the run.
    /// </summary>
    private float StopRunSpeed = -1f;
    private UnityEngine.Vector3 m_hitPos = new UnityEngine.Vector3(0f,0f,0f);
    private float m_halfSize = 0.5f;


    void Start ()
    {
        Collider collider = GetComponent<Collider>();

        if (collider is CapsuleCollider)
        {
            CapsuleCollider capsuleCollider = (collider as CapsuleCollider);
            // m_halfSize becomes the largest listed collider dimension plus a 0.1 margin and sets
            // how far from a hit point the body is placed; with no recognised collider it stays
            // 0.5, giving 0.6.
            m_halfSize = (capsuleCollider.radius > capsuleCollider.height ? capsuleCollider.radius : capsuleCollider.height);
        }
        else if (collider is BoxCollider)
        {
            BoxCollider boxCollider = (collider as BoxCollider);
            m_halfSize = boxCollider.size.x > boxCollider.size.y ? boxCollider.size.x : boxCollider.size.y;
            m_halfSize = m_halfSize > boxCollider.size.z ? m_halfSize : boxCollider.size.z;
        }
        else if (collider is SphereCollider)
        {
            SphereCollider sphereCollider = (collider as SphereCollider);
            m_halfSize = sphereCollider.radius;
        }

        m_halfSize += 0.1f;
    }

    public void Run()
    {
        // Seeded before physics takes over so the first step measures motion from here.
        m_vec3PrePos = transform.position;
        m_bRun = true;

        GetComponent<Rigidbody>().isKinematic = false;
    }

    private void FixedUpdate()
    {
        if (!m_bRun)
        {
            return;
        }

        m_iTick++;

        // m_iTick is reset to 0 on each bounce, so the force is applied on the very next fixed
        // step, after the reposition.
        if (m_bApplyForce && m_iTick == 1)
        {
            m_bApplyForce = false;
            GetComponent<Rigidbody>().AddForce(Speed * m_refDir, ForceMode.VelocityChange);

            if (Speed <= StopRunSpeed)
            {
                m_bRun = false;
            }
        }

        if (Speed >= 0.001f)
        {
            Vector3 position = transform.position;
            Vector3 forward = Vector3.Normalize(position - m_vec3PrePos);

            // The cast runs from 0.1 behind last step's position to 0.1 past the current one,
            // covering this step's whole move plus a margin at each end.
            Vector3 forwardPos = m_vec3PrePos - forward * SphereCastDisOffset;
            Vector3 testPos = position + forward * SphereCastDisOffset;

            float distance = Vector3.Distance(forwardPos, testPos);
            int layer = GameSetting.LAYER_MASK_BUILDING;

            RaycastHit[] hits = Physics.SphereCastAll(forwardPos, SphereCastRadius, forward, distance, layer);
            List<RaycastHit> hitList = new List<RaycastHit>(hits);
            // Orders hits nearest first.
            hitList.Sort(delegate (RaycastHit kRH1, RaycastHit kRH2)
            {
                return kRH1.distance - kRH2.distance >= 0 ? 1 : -1;
            });

            if (hitList.Count > 0)
            {
                RaycastHit hitInfo = hitList[0];
                Vector3 nor = hitList[0].normal;
                if (hitList.Count >= 2)
                {
                    // Two hits, such as at a corner, average their normals so the bounce leaves
                    // between both surfaces.
                    nor = Vector3.Normalize(nor + hitList[1].normal);
                }

                // Skips a hit within 0.1 units of the last one handled and any step that moved 0.1
                // units or less, so one contact is not bounced twice.
                if ((m_hitPos - hitInfo.point).sqrMagnitude > 0.01f && (m_vec3PrePos - position).sqrMagnitude > 0.01f)
                {
                    m_hitPos = hitInfo.point;

                    // With the default 0.2, Speed 10 goes 2, 0.4, 0.08, 0.016, 0.0032, 0.00064, so
                    // six bounces are handled before casting stops.
                    Speed *= SpeedDecay;

                    Vector3 oldDir = Vector3.Normalize(m_vec3PrePos - position);

                    // oldDir points back along the motion; 2(n·d)n - d mirrors it about the
                    // normal, which equals the incoming motion reflected off the surface.
                    Vector3 dir = (Vector3.Dot(2 * nor, oldDir) * nor - oldDir);
                    dir.Normalize();
                    m_refDir = dir;

                    m_vec3TargetPos = hitInfo.point + dir * m_halfSize;
                    transform.position = m_vec3TargetPos;

                    // Velocity is zeroed so the relaunch alone sets the new speed.
                    GetComponent<Rigidbody>().velocity = Vector3.zero;

                    m_bApplyForce = true;
                    m_iTick = 0;
                }
            }
        }

        // Stored after any reposition so the next step measures motion from the corrected
        // position.
        m_vec3PrePos = transform.position;
    }
}

/// <summary>
/// Moves a float from an initial to a target value at a constant rate per second, driven by the
/// owner calling Update each frame. SetCallBack must supply a step callback before Start, since the
/// running branch calls it without a null check.
/// </summary>
public class StepUpdate
{
    EptFloat m_fTargetValue;
    EptFloat m_fInitValue;
    EptFloat m_fSpeed;
    EptFloat m_fTick;

    bool m_bRun;

    Action<float> m_funStepUpdate;
    Action m_funComplete;

    public void Release()
    {
        // Drops both callbacks but leaves a running update running.
        m_funComplete = null;
        m_funStepUpdate = null;
    }

    public void SetData1(float initValue, float targetValue, float speed)
    {
        m_fInitValue = initValue;
        m_fTargetValue = targetValue;
        m_fSpeed = speed;
    }

    public void SetData2(float initValue, float targetValue, float time)
    {
        m_fInitValue = initValue;
        m_fTargetValue = targetValue;

        if (time <= 0 )
        {
            // A duration of zero or less gets a huge speed, so the first Update reaches the target
            // and completes.
            m_fSpeed = 1000000000f;
            return;
        }

        // Example: 0 to 100 in 2 seconds gives 50 per second; a falling range gives a negative
        // speed.
        m_fSpeed = ((float)m_fTargetValue - (float)m_fInitValue) / time;
    }

    public void Start()
    {
        // Restarts from the initial value each call, even mid-run.
        m_fTick = m_fInitValue;
        m_bRun = true;
    }

    public void SetCallBack(Action<float> funStepUpdate, Action funComplete)
    {
        m_funStepUpdate = funStepUpdate;
        m_funComplete = funComplete;
    }

	public void Update()
    {
        if (!m_bRun)
        {
            return;
        }

        float deltaValue = Time.deltaTime * (float)m_fSpeed;

        m_fTick = (float)m_fTick + deltaValue;
        // Overshoot in the direction of travel is clamped: the exact target is reported, then
        // completion, then the run stops. With speed 0 neither test fires, so the value is
        // reported unchanged every frame and never completes.
        if (m_fSpeed > 0 && m_fTick >= m_fTargetValue)
        {
            if (m_funStepUpdate != null)
            {
                m_funStepUpdate(m_fTargetValue);
            }
            if (m_funComplete != null)
            {
                m_funComplete();
            }
            m_bRun = false;
        }
        else if (m_fSpeed < 0 && m_fTick <= m_fTargetValue)
        {
            if (m_funStepUpdate != null)
            {
                m_funStepUpdate(m_fTargetValue);
            }
            if (m_funComplete != null)
            {
                m_funComplete();
            }
            m_bRun = false;
        }
        else
        {
            m_funStepUpdate(m_fTick);
        }    
    }
}
