/// <summary>
/// Holds one mall price option: a duration, a cost and the currency used.
/// </summary>
public class ItemMallPrice
{
    public float time;
    public int price;
    public EnumMoneyType type;
}
