/// 商城页签 (PanelMall 参数), 同 EMallSaleCategory
public enum EnumMall
{
    vip    = 4,  // 特权
    flower = 7,  // 玫瑰
}
