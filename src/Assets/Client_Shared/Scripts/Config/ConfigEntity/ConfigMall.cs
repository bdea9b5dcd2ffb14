public enum EMallSaleCategory
{
    UNKNOW      = 0, //未知
    RENT        = 1, //租赁
    TOOLS       = 2, //道具
    HEAD        = 3, //头像
    PRIVILEGE   = 4, //特权
    EXCHANGE    = 5, //兑换
    BUYBEAN     = 6, //购买豆子
    FLOWER      = 7, //购买花朵
}

/// <summary>
/// RENT is 1 in both sale enums, but EXCHANGE is 3 here and 5 in EMallSaleCategory.
/// </summary>
public enum EMallSaleMode
{
    UNKNOW      = 0, //未知
    RENT        = 1, //租赁
    BUY         = 2, //直接购买
    EXCHANGE    = 3, //兑换
}
