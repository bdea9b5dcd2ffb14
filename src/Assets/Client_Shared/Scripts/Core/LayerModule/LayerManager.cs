//界面层次标准
public enum LayerType
{
    /// <summary>
    /// Values are implicit in declaration order, Root = 0 through Guide = 10.
    /// </summary>
    Root,           //根节点
    Content,        //内容
    ContentPop,     //内容(弹出式界面)(与ContentTop不同的是，加载后会自动关闭Root和Content)
    TV,            //游戏界面
    POP,            //弹窗 
    Chat,           //聊天界面
    Laba,           //喇叭界面
	Tip,            //提示气泡
    Loading,        //资源加载遮罩（特殊命名）
    AnitAddiction,  //防沉迷（特殊命名）
    Guide           //新手引导
}
