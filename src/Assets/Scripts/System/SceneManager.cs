using UnityEngine;

/// <summary>
/// 场景管理，挂在Driver上
/// <para>reclaimRoot为隐藏的回收节点，不用的场景对象挂到其下统一管理</para>
/// </summary>
public class SceneManager : MonoBehaviour
{
    public static SceneManager singleton;

    public Transform reclaimRoot;

    private void Awake()
    {
        singleton = this;

        GameObject go = new GameObject("ReclaimRoot");
        go.transform.SetParent(transform);
        go.SetActive(false);
        reclaimRoot = go.transform;
    }

    private void OnDestroy()
    {
        if (singleton == this)
            singleton = null;
    }
}
