/// <summary>
/// Shows a number as a row of digit sprites, reusing a pool of child GameObjects. Init must run
/// first to supply the ten sprites and the spacing and to create the pool list. SetDigit hides
/// every pooled object and splits the number from its last digit to its first. For each digit
/// GenerateNewDigit either creates a child Image or reuses the object at that slot. SetDigit then
/// places the used objects left to right at multiples of the spacing and activates them, and
/// OnDestroy destroys the whole pool.
/// </summary>
public class ImgDigits : UnityEngine.MonoBehaviour
{
    private UnityEngine.Sprite[] m_listImgSprite; // 数字list
    private int m_iSpaceLayout; // 每个数字的距离
    /// <summary>
    /// Slot 0 holds the last (ones) digit, slot 1 the tens digit, and so on.
    /// </summary>
    private System.Collections.Generic.List<UnityEngine.GameObject> m_goHadCreate; // 已经生成的物件
    private int m_iNumOfDigit; // 显示的数字共几位

    // 初始化
    public void Init(UnityEngine.Sprite[] digitImgList, int space)
    {
        m_listImgSprite = digitImgList;
        m_iSpaceLayout = space;

        m_goHadCreate = new System.Collections.Generic.List<UnityEngine.GameObject>();
    }

    // 设置数值
    public void SetDigit(int digit)
    {
        // 不需要的先都清除
        for (int i = 0; i < m_goHadCreate.Count; i++)
        {
            // Slots beyond the new digit count stay hidden, so a shorter number leaves no stale
            // digits visible.
            UnityEngine.GameObject go = m_goHadCreate[i];
            go.TrySetActive(false);
        }

        // Counts the slots the current number uses; GenerateNewDigit reads it to choose its slot.
        m_iNumOfDigit = 0;

        // 从最后一位往前依序生成
        while (digit / 10 != 0)
        {
            int tempDigit = digit % 10; // 求每一位
            m_iNumOfDigit++; // 为第n位
            GenerateNewDigit(tempDigit);
            digit /= 10;
        }
        m_iNumOfDigit++; // 第一位
        GenerateNewDigit(digit);

        int posIndex = 0;
        // Walks from the highest digit down so the first digit sits at x = 0; for 305 the 3 goes
        // to 0, the 0 to one spacing and the 5 to two.
        for (int i = m_iNumOfDigit-1; i >= 0; i--) // 从第一位设置开始显示
        {
            UnityEngine.GameObject go = m_goHadCreate[i];
            UnityEngine.RectTransform rect = go.AddMissingComponent<UnityEngine.RectTransform>();
            rect.anchoredPosition = new UnityEngine.Vector2(posIndex * m_iSpaceLayout, 0);
            posIndex++;
            go.TrySetActive(true);
        }
    }

    // 生成数字
    private void GenerateNewDigit(int num)
    {
        // 读取要显示的Image
        UnityEngine.Sprite spt = m_listImgSprite[num];

        // The slot is m_iNumOfDigit - 1; a new object is created only when the pool is shorter
        // than the digit count.
        if (m_iNumOfDigit > m_goHadCreate.Count)
        {
            // 创建新的数字
            UnityEngine.GameObject newValue = new UnityEngine.GameObject("num");
            newValue.transform.SetParent(this.gameObject.transform);
            newValue.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
            UnityEngine.UI.Image newImage = newValue.AddMissingComponent<UnityEngine.UI.Image>();
            newImage.SetSprite(spt);
            newImage.SetNativeSize();
            // New and reused objects stay hidden here; SetDigit activates them after positioning.
            newValue.TrySetActive(false);

            m_goHadCreate.Add(newValue);
        }
        else // 使用现有的数字
        {
            UnityEngine.GameObject oldValue = m_goHadCreate[m_iNumOfDigit - 1]; // list没有-1

            // 设置图片
            UnityEngine.UI.Image oldImage = oldValue.AddMissingComponent<UnityEngine.UI.Image>();
            oldImage.SetSprite(spt);
            oldImage.SetNativeSize();

            oldValue.TrySetActive(false);
        }
    }

    private void OnDestroy()
    {
        for (int i = 0; i < m_goHadCreate.Count; i++)
        {
            UnityEngine.GameObject go = m_goHadCreate[i];
            go.TrySetActive(false);
            UnityEngine.Object.DestroyImmediate(go);
        }
        m_goHadCreate.Clear();
    }
}
