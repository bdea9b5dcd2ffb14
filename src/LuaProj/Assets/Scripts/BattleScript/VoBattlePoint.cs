/// <summary>
/// 点数统计 (点数, 个数)
/// </summary>
public class VoBattlePoint
{
    public int point;
    public int pointNum;
    public bool isHot;
}
