using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 渲染排序：按节点在界面层级中的先后（深度优先次序）给自身 Canvas 和子孙 Renderer（粒子等）分配 sortingOrder，
/// 使特效、遮罩盖住排在前面的界面、被排在后面的界面盖住。层级变化后调用 RebuildAll 重新分配。
/// </summary>
public class SortingOrderRenderer : MonoBehaviour
{
    private static readonly List<SortingOrderRenderer> s_all = new List<SortingOrderRenderer>();

    void Awake()
    {
        s_all.Add(this);
    }

    void Start()
    {
        RebuildAll();
    }

    void OnDestroy()
    {
        s_all.Remove(this);
    }

    public static void RebuildAll()
    {
        s_all.RemoveAll(r => r == null);
        // 不同根节点按加入次序，同一根节点下按层级路径
        List<Transform> roots = s_all.Select(r => r.transform.root).Distinct().ToList();
        List<SortingOrderRenderer> sorted = s_all.OrderBy(r => roots.IndexOf(r.transform.root))
            .ThenBy(r => HierarchyPath(r.transform), Comparer<List<int>>.Create(ComparePath)).ToList();
        for (int i = 0; i < sorted.Count; i++)
        {
            sorted[i].Apply(i + 1);
        }
    }

    private void Apply(int order)
    {
        Canvas canvas = GetComponent<Canvas>();
        if (canvas != null)
        {
            canvas.overrideSorting = true;
            canvas.sortingOrder = order;
        }
        Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < renderers.Length; i++)
        {
            renderers[i].sortingOrder = order;
        }
    }

    private static int ComparePath(List<int> pa, List<int> pb)
    {
        for (int i = 0; i < pa.Count && i < pb.Count; i++)
        {
            if (pa[i] != pb[i])
            {
                return pa[i].CompareTo(pb[i]);
            }
        }
        // 父节点排在子节点前
        return pa.Count.CompareTo(pb.Count);
    }

    // 从根到自身的各级兄弟序号
    private static List<int> HierarchyPath(Transform tran)
    {
        List<int> path = new List<int>();
        for (Transform t = tran; t.parent != null; t = t.parent)
        {
            path.Insert(0, t.GetSiblingIndex());
        }
        return path;
    }
}
