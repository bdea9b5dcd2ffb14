/// <summary>
/// Real ids start at 1001. none (0) is the only value below that.
/// </summary>
public enum EnumMiniGuideId
{
    none=0,                         //没有引导
    tipsRule=1001,                  //规则介绍
    tipsCall=1002,                  //喊点提示
    tipsOpen=1003,                  //开骰子提示
    tipsGuess=1004,                 //是否猜点提示
}

/// <summary>
/// Values are explicit, and Shake (15) is the highest. A new type takes 16 so existing numbers stay
/// put.
/// </summary>
public enum GuideType
{
	Panel		= 0, //展示整个界面  色调50%
	Image		= 1, //指定某个控件展示，剩余部分色调50%
	UIEffect	= 2, //UIEffect
	Arrow		= 3, //箭头
	Tip = 4,    //提示
	TipPanel	= 5, //展示整个界面
	CreateObject= 6, //生成物体
	EnterBattle	= 7, //进入战斗（自动，无交互）
	ExitBattle	= 8, //退出战斗（需要让退出界面Action执行完毕）
	Wait		= 9, //等待指定时间
	Audio		= 10, //播放音频 0 - 宾果经理提示效果音
	End			= 11, //新手引导结束
    Click = 12, //指定开始延时后打开的面板类名，指定界面中要检测的控件名
	Check = 13, //检查特定情况，该类型的引导在另一个线程执行
    TeachStep = 14, // 执行读取配置的新手引导步骤
	Shake   = 15,
}

/// <summary>
/// Normal is 0 and therefore the default, so an unset value never completes by input.
/// </summary>
public enum GuideCompleteType
{
	Normal             = 0, //默认无操作，通过其它形式关闭引导（callback）
	MouseClick         = 1, //无效区域点击 完成
	MaskMouseClick     = 2, //在遮罩处点击 完成
	MouseDown          = 3, //任意区域按下 完成
	MaskMouseDown      = 4, //在遮罩处按下 完成
	MaskDoubleClick    = 5, //在遮罩处双击 完成
	MaskDragEnd        = 6, //在遮罩处拖动完成 完成
	ShakeDevice        = 7, //摇动设备
}
