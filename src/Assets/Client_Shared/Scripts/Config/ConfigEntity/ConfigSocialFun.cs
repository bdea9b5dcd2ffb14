/// <summary>
/// Social enums for online status, actions, sorting, list types, personal frames, photo actions,
/// sub-types, amounts and mall prices. EOnlineStatus gives TEAM and STAGE negative values, so a
/// test like status &gt; 0 leaves them out along with UNDEFINE.
/// </summary>
public enum EOnlineStatus{
    UNDEFINE    = 0,
    TEAM        = -1, //对战组队中
    STAGE       = -2, //闯关中
    CHALLENGE   = 1, //对战中
    FREE        = 2, //游戏中
    ONLINE      = 3, //在线
    OFFLINE     = 4  //隐身
}

/// <summary>
/// Each undo action sits one above its action: UP 1 and UNUP 2, FOLLOW 3 and UNFOLLOW 4, BLACK 5
/// and UNBLACK 6, ENEMY 7 and UNENEMY 8.
/// </summary>
public enum ESocialOPT {
    UNDEFINE  = 0,
    UP        = 1,
    UNUP      = 2,
    FOLLOW    = 3,
    UNFOLLOW  = 4,
    BLACK     = 5,
    UNBLACK   = 6,
    ENEMY     = 7,
    UNENEMY   = 8,
}

public enum ESocialSort{
    UNDEFINE    = 0,
    ONLINE      = 1,   //在线状态
    FOLLOW_TIME = 2,
    LEVEL       = 3,
    CUP         = 4
}

public enum ESocialType{
    UNDEFINE    = 0,
    FOLLOW      = 1,
    FANS        = 2,
    ENEMY       = 3,
    BLACK       = 4
}

public enum EPersonalFrame
{
	MAIN = 0,
	PHOTO = 1,
	GAME = 2,
}

public enum EPhotoOpt {
   UNDEFINE    = 0,
   WATCH       = 1,
   LIKE        = 2,
   REVIEW      = 3,
   DELETE      = 4,
   Cancel_Like = 5,  // 取消点赞
   /// <summary>
   /// ADD aliases UNDEFINE at 0, so the two cannot be told apart by value. SEE, Like and Delete
   /// alias 1, 2 and 4.
   /// </summary>
   SEE = WATCH, Like = LIKE, Delete = DELETE, ADD = UNDEFINE,
}

public enum EOtherSubType{
    GIFT    = 1,
    WEEKCARD= 2
}

//健康资源类型
public enum EnumAmountType
{
	one = 1,      //无限制
	little = 2,   //少量
	middle = 3,   //中量
	more = 4,     //大量
	precise = 5   //精确
}

//商店价格类型
public enum EnumMallMoneyType
{
    /// <summary>
    /// The values skip 4, 6 and 8, so they do not line up with EnumMoney.
    /// </summary>
    none = 0,
    coin = 1,
    bean = 2,
    flower = 3,
    medal = 5,
    diamond = 7,
    fund = 9
}
