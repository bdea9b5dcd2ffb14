/*
 * Static helpers that walk a Transform hierarchy depth first. They visit each child and then that
 * child's own subtree before the next sibling, to find children by name or component, collect
 * components, or run a callback on every descendant. Other helpers get or add a component, find or
 * create a named child, build a slash-separated hierarchy path and strip a "(Clone)" suffix from
 * names. CombineMesh gathers active MeshFilter/MeshRenderer pairs under a root, groups them by
 * shared material and builds one world-space mesh for each group with more than one member,
 * disabling the source renderers. The class has no static fields, so calls share no state.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

/// <summary>
/// 跟具体业务无关的GameObject扩展类
/// (有业务相关的放到GobjectExt中)
/// </summary>
public class GameObjectHelper
{
    /// <summary>
    /// 遍历查找指定名字的孩子,返回第一个遇到的
    /// </summary>
    /// <param name="transFrom"></param>
    /// <param name="strName"></param>
    /// <returns></returns>
    public static Transform FindChildByTraverse(Transform transFrom, string strName, bool ignoreCase = false)
    {

        // The search starts at the children, so transFrom itself is never matched. For each child
        // the name is tested, then its whole subtree, before the next sibling, and the first hit
        // ends every level of the recursion.
        if (transFrom == null)
        {
            return null;
        }

        Transform ret = null;
        Transform child = null;
        var count = transFrom.childCount;

        for (int i = 0; i < count; i++)
        {
            child = transFrom.GetChild(i);
            if (!ignoreCase)
            {
                if (child.name == strName)
                {
                    ret = child;
                    break;
                }
            }
            else
            {
                // Case-insensitive mode lowers both sides on every comparison, so "Head" matches
                // "head" or "HEAD".
                if (child.name.ToLower() == strName.ToLower())
                {
                    ret = child;
                    break;
                }
            }

            // A null result from the subtree just lets the loop go on with the next sibling.
            var toFind = FindChildByTraverse(child, strName, ignoreCase);
            if (toFind != null)
            {
                ret = toFind;
                break;
            }
        }
        return ret;
    }

    /// <summary>
    /// Pre-order visit of every descendant but not transFrom itself: the callback runs on a child
    /// before any of that child's children, so with A holding B (which holds C) and D, the calls
    /// are B, C, D.
    /// </summary>
    static void VisitChild(Transform transFrom, Action<GameObject> funCallBack)
    {
        if (transFrom == null)
        {
            return;
        }

        Transform child = null;
        var count = transFrom.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            child = transFrom.transform.GetChild(i);
            funCallBack(child.gameObject);
            VisitChild(child, funCallBack);
        }
    }

    /// <summary>
    /// 遍历所有孩子,对每个孩子执行回调
    /// </summary>
    /// <param name="transform"></param>
    /// <param name="funCallBack"></param>
    /// <param name="includeSelf">是否包含自身</param>
    public static void VisitChildByTraverse(Transform transform, Action<GameObject> funCallBack, bool includeSelf = false)
    {
        // With includeSelf the root is reported first, before its descendants in the same
        // pre-order as VisitChild.
        if (includeSelf)
        {
            funCallBack(transform.gameObject);
        }
        VisitChild(transform, funCallBack);
    }

    /// <summary>
    /// 当前传入物体的孩子,如果孩子里有该组件,则返回这些对象的数组
    /// </summary>
    /// <param name="transParent"></param>
    /// <param name="listRet"></param>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public static void FindChildrenByComponent<T>(Transform transParent, out List<GameObject> listRet) where T : Component
    {
        // Each call, including each recursive one, creates its own list, and child results are
        // appended after the child itself. The final order is pre-order and transParent is never
        // included; a null parent yields an empty list, not null.
        listRet = new List<GameObject>();
        if (transParent == null)
        {
            return;
        }

        Transform child = null;

        var count = transParent.childCount;

        for (int i = 0; i < count; i++)
        {
            child = transParent.GetChild(i);

            var target = child.gameObject.GetComponent<T>();

            if (target != null)
            {
                listRet.Add(child.gameObject);
            }

            List<GameObject> listChild;
            FindChildrenByComponent<T>(child, out listChild);
            listRet.AddRange(listChild);
        }
    }

    /// <summary>
    /// Unlike FindChildrenByComponent, the starting node is included and results are appended to
    /// the caller's list, which is not cleared and must already exist.
    /// </summary>
    public static void GetComponentsByTraverse<T>(Transform transParent, ref List<T> listRet) where T : Component
    {
        if (transParent == null)
        {
            return;
        }
        T compTempt = default(T);

        compTempt = transParent.gameObject.GetComponent<T>();
        if (compTempt != null)
        {
            listRet.Add(compTempt);
        }

        Transform child = null;
        var count = transParent.childCount;
        for (int i = 0; i < count; i++)
        {
            child = transParent.GetChild(i);
            GetComponentsByTraverse<T>(child, ref listRet);
        }
    }

    /// <summary>
    /// 遍历查找挂有指定组件的物体(含自身),返回第一个遇到的组件
    /// </summary>
    /// <param name="go"></param>
    /// <returns></returns>
    public static T GetComponentsByTraverse<T>(GameObject go) where T : Component
    {

        // Search order is go itself, then for each child that child and then its subtree; the
        // first component found is returned, or null if there is none anywhere.
        if (go == null)
        {
            return default(T);
        }
        T compTempt = default(T);

        //先从自身找
        compTempt = go.GetComponent<T>();
        if (compTempt != null)
        {
            return compTempt;
        }

        Transform trans = go.transform;
        var count = trans.childCount;
        GameObject child;

        for (int i = 0; i < count; i++)
        {
            child = trans.GetChild(i).gameObject;

            compTempt = child.GetComponent<T>();

            if (compTempt != null)
            {
                return compTempt;
            }
            // The recursive call checks child again as its own "self" before scanning that child's
            // children.
            var toFind = GetComponentsByTraverse<T>(child);
            if (toFind != null)
            {
                return toFind;
            }
        }
        return default(T);
    }

    /// <summary>
    /// 快速获得组件，若不存在，则创建一个.
    /// </summary>
    /// <param name="go"></param>
    /// <returns></returns>
    public static T GetComponent<T>(GameObject go) where T : Component
    {
        // Get-or-add: an existing component is returned unchanged, otherwise a new one is
        // attached, so the result is null only when go is null.
        if (go == null)
            return null;
        T comp = go.GetComponent<T>();
        if (comp == null)
            comp = go.AddComponent<T>();
        return comp;
    }

    public static GameObject GetChildGameObjectFirstLayer(Transform transParent, string strChildName, bool bCreateIfNotFound = false)
    {
        // Looks up strChildName with FindChild relative to transParent and, when bCreateIfNotFound
        // is set, creates a child of that name if none is found.
        if (transParent == null)
        {
            return null;
        }
        Transform transRet = transParent.FindChild(strChildName);

        if (transRet == null)
        {
            if (bCreateIfNotFound)
            {
                GameObject obj = new GameObject();
                obj.name = strChildName;
                // Assigning parent keeps the new object's world pose, so it ends up with a local
                // offset from the parent; the reset below brings it back to the parent's origin.
                obj.transform.parent = transParent;
                transRet = obj.transform;
            }
        }
        // Null only when the child is missing and creation was not asked for. Otherwise the local
        // position, rotation and scale are reset below, including for a child that already
        // existed.
        if (transRet == null)
        {
            return null;
        }
        // 修正孩子机器人的方向问题
        transRet.localPosition = Vector3.zero;
        transRet.localEulerAngles = Vector3.zero;
        transRet.localScale = Vector3.one;
        return transRet.gameObject;
    }

    /// <summary>
    /// 如果子节点不存在则创建
    /// </summary>
    /// <param name="transParent"></param>
    /// <param name="strChildName"></param>
    /// <returns></returns>
    public static GameObject CreateChildIfNotExisted(Transform transParent, string strChildName)
    {
        // Unlike GetChildGameObjectFirstLayer, nothing is reset. An existing child is returned as
        // is, and a new one is parented with SetParent keeping its world pose, so it sits at the
        // world origin rather than the parent's origin.
        if (transParent == null)
        {
            return null;
        }
        GameObject goChild;
        Transform transChild = transParent.Find(strChildName);

        if (transChild == null)
        {
            goChild = new GameObject(strChildName);
            goChild.transform.SetParent(transParent);
        }
        else
        {
            goChild = transChild.gameObject;
        }
        return goChild;
    }

    public static string GetHierarchyPath(GameObject go)
    {
        // The path is built by prepending each ancestor's name, so "Gun" under "Arm" under root
        // "Player" yields "Player/Arm/Gun"; null gives an empty string.
        if (go == null)
        {
            return "";
        }
        string strPath = go.name;
        for (var p = go.transform.parent; p != null; p = p.parent)
        {
            strPath = string.Format("{0}/{1}", p.name, strPath);
        }

        return strPath;
    }

    /// <summary>
    /// 去掉 【AAA(Clone),Modle_112(Clone)】 中的Clone
    /// </summary>
    /// <param name="clonePrefabName"></param>
    /// <returns></returns>
    public static string GetNameWithoutClone(string clonePrefabName)
    {
        if (string.IsNullOrEmpty(clonePrefabName))
        {
            return "";
        }
        // LastIndexOf cuts at the final "(Clone)" and drops everything after it. "AAA(Clone)"
        // gives "AAA", "A(Clone)(Clone)" gives "A(Clone)", and a name with no "(Clone)" comes back
        // unchanged.
        int index = clonePrefabName.LastIndexOf("(Clone)");
        if (index >= 0)
        {
            return clonePrefabName.Substring(0, index);
        }
        return clonePrefabName;
    }

    /// <summary>
    /// One collected renderable: the CombineInstance carries the mesh and its world matrix, and the
    /// renderer is kept so it can be disabled once merged.
    /// </summary>
    private class MeshData
    {
        public CombineInstance ci;

        public MeshFilter mf;

        public MeshRenderer mr;
    }

    /// <summary>
    /// combine，同一材质的mesh合二为一，减少drawcall
    /// mesh必须可读。
    /// </summary>
    /// <param name="root"></param>
    public static List<GameObject> CombineMesh(Transform root)
    {
        if (root == null)
        {
            return null;
        }
        List<GameObject> combineMeshObjects = new List<GameObject>();
        Dictionary<Material, List<MeshData>> dic = new Dictionary<Material, List<MeshData>>();
        // Objects inactive in the hierarchy or already named with the "CombineMesh_" prefix are
        // skipped, so a second call on the same root does not feed earlier merged meshes back in.
        // Only objects with both a MeshFilter and a MeshRenderer are grouped, keyed by the
        // renderer's sharedMaterial.
        root.VisitChild(child =>
        {
            if (!child.activeInHierarchy||child.name.StartsWith("CombineMesh_"))
            {
                return;
            }

            MeshFilter mf = child.GetComponent<MeshFilter>();
            MeshRenderer mr = child.GetComponent<MeshRenderer>();
            if (mf != null && mr != null)
            {
                var data = new MeshData();
                data.mf = mf;
                data.mr = mr;
                data.ci = new CombineInstance();
                data.ci.mesh = mf.sharedMesh;
                // Baking localToWorldMatrix puts the merged vertices in world space, which is why
                // the result object is placed at the world origin with no rotation below.
                data.ci.transform = mf.transform.localToWorldMatrix;
                List<MeshData> list = null;
                Material mat = mr.sharedMaterial;
                dic.TryGetValue(mat, out list);
                if (list == null)
                {
                    list = new List<MeshData>();
                    dic.Add(mat, list);
                }
                list.Add(data);
            }
        }, true);

        foreach (var pair in dic)
        {
            var list = pair.Value;

            // A material used by a single mesh gains nothing from merging, so that mesh is left
            // alone. Three meshes sharing material M and one using N produce one "CombineMesh_M"
            // object and leave the N mesh untouched.
            if (list.Count > 1)
            {
                CombineInstance[] combine = new CombineInstance[list.Count];
                for (int i = 0; i < list.Count; i++)
                {
                    combine[i] = list[i].ci;
                }

                Mesh mesh = new Mesh();

                mesh.name = "CombineMesh_" + pair.Key.name;
                mesh.CombineMeshes(combine);

                // Source renderers are only disabled, not destroyed, so the original objects stay
                // in the hierarchy.
                for (int i = 0; i < list.Count; i++)
                {
                    list[i].mr.enabled = false;
                }

                GameObject go = new GameObject();
                go.name = "CombineMesh_" + pair.Key.name;
                MeshFilter mf = go.AddComponent<MeshFilter>();
                MeshRenderer mr = go.AddComponent<MeshRenderer>();
                mf.sharedMesh = mesh;
                mr.sharedMaterial = pair.Key;
                mr.useLightProbes = true;
                Transform trans = go.transform;
                // The new object is parented under root, then its position and rotation are set in
                // world space to match the world-space vertices.
                trans.SetParent(root);
                trans.position = Vector3.zero;
                trans.eulerAngles = Vector3.zero;
                combineMeshObjects.Add(go);
            }
        }
        return combineMeshObjects;
    }

    public static void SetSceneItemPos(GameObject go, float[] pos, float[] scale)
    {
        if (go == null)
        {
            return;
        }

        Transform trans = go.transform;
        // pos holds six values: world position x, y, z, then Euler angles x, y, z. scale holds
        // three local scale values.
        trans.position = new Vector3(pos[0], pos[1], pos[2]);
        trans.eulerAngles = new Vector3(pos[3], pos[4], pos[5]);
        trans.localScale = new Vector3(scale[0], scale[1], scale[2]);   
    }

    /// <summary>
    /// 刷新材质
    /// </summary>
    public static void RefreshMaterial(Transform root)
    {        
    }

    /// <summary>
    /// 使用光照探针
    /// </summary>
    public static void UseLightProbe(Transform root)
    {
        if (root == null)
        {
            return;
        }

        // GetComponentsInChildren includes root's own renderer and, by default, only active
        // objects. Each renderer found is switched to light probes and has shadow casting and
        // receiving turned off.
        Renderer[] renderList = root.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renderList.Length; i++)
        {
            renderList[i].useLightProbes = true;
            renderList[i].castShadows = false;
            renderList[i].receiveShadows = false;
        }
    }

}
