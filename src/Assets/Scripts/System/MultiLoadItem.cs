using System;
using System.Collections.Generic;

/// <summary>
/// 多资源加载任务：按队列依次加载，每个资源加载完调用eachCallBack，全部完成调用completeCallBack
/// </summary>
public class MultiLoadItem
{
    public Queue<ResourceItem> items = new Queue<ResourceItem>();
    public Action<ResourceItem> eachCallBack;
    public Action completeCallBack;
}
