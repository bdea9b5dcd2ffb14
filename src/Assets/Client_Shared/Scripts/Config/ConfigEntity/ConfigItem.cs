/// <summary>
/// Item category, item type and use-type enums. EItemCategory and EnumItemType give the same names
/// to values 1 to 6.
/// </summary>
public enum EItemCategory
{
    UNKNOW=0,
    CURRENCY = 1,   //货币
    DICE_CUP = 2,
    LANGUAGE = 3,
    OTHER    = 4,
    PIECE    = 5,
    HEAD_ICON    = 6,
}

/// <summary>
/// Adds DICE_POINT (7) and RECORD_POINT (8) beyond EItemCategory's range.
/// </summary>
public enum EnumItemType
{
    CURRENCY     = 1,
    DICE_CUP     = 2,
    LANGUAGE     = 3,
    OTHER        = 4,
    PIECE        = 5,
    HEAD_ICON    = 6,
    DICE_POINT   = 7,
    RECORD_POINT = 8,
}

public enum EUseType
{
    UNKNOW       = 0, //未知
    USE          = 1, //使用 
    COMPOSE      = 2, //合成
    ACTIVE_USE   = 3, //主动使用
    GET          = 4, //直接获取
}
