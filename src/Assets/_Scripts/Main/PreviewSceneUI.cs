/*
 * Sets up a first-person preview. On Awake it registers a static singleton, spawns a role model
 * from Resources as a child of the camera on this GameObject, and attaches a weapon prefab to a
 * slot under the model's right-hand bone. LoadRoleRes must run before SwitchWeapon, because the
 * weapon is parented to the right-hand slot that the model load creates, and Init keeps that
 * order. OnGUI draws a fixed, screen-centered label on each GUI pass.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class PreviewSceneUI : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; a second instance logs an error and then replaces the reference.
    /// </summary>
    public static PreviewSceneUI singleton;
    public string[] allRoles;

    GameObject m_go;
    string m_roleModel;
    Animator m_animator;

    int m_kWeaponId = -1;
    GameObject m_kWeapon;
    GameObject m_kWeaponLeft;
    Transform m_transLeftHandSlot;
    Transform m_transRightHandSlot;

    FPSAnimation m_kAni = null;

    Transform m_transBipRoot;

    void OnGUI()
    {
        GUIStyle s = GUI.skin.GetStyle("Label");    // Get the user defined or built-in "Label" style.
        s.alignment = TextAnchor.UpperCenter;       // Set your preferred style properties.
        s.fontSize = 30;                            // Change font size.
        s.normal.textColor = Color.green;

        // A 30x30 rect shifted by half its size so it sits at the screen center; on 1920x1080 it
        // starts at (945, 525).
        Rect r = new Rect(Screen.width / 2 - 15, Screen.height / 2 - 15, 30, 30);
        GUI.Label(r, "十", s);
    }

    void Awake()
    {
        if (PreviewSceneUI.singleton != null) Debug.LogError("PreviewScene is singleton!");
        PreviewSceneUI.singleton = this;

        m_go = null;
        m_animator = null;
        m_kWeapon = null;
        m_roleModel = "";
        m_kWeaponId = -1;
        m_kAni = new FPSAnimation();
        Init();
    }
    public void Init()
    {
        LoadRoleRes("arm");
        SwitchWeapon("m4a1");
    }

    void InitAllRole()
    {
        DirectoryInfo d = new DirectoryInfo("Assets/Resources/Roles/");
        FileInfo[] files = d.GetFiles("*.prefab", SearchOption.TopDirectoryOnly);
        // Holds each top-level prefab file name cut at its first dot, so "arm.prefab" becomes
        // "arm"; the relative path resolves against the process working directory.
        allRoles = new string[files.Length];
        for (int j = 0; j < files.Length; j++)
        {
            allRoles[j] = files[j].Name.Substring(0, files[j].Name.IndexOf('.'));
        }
    }

    void LoadRoleRes(string roleModel)
    {
        // Skips an empty name or the model already shown. The name is recorded before loading, so
        // after a failed load a later call with the same name also returns here.
        if (string.IsNullOrEmpty(roleModel) || m_roleModel == roleModel)
        {
            return;
        }
        m_roleModel = roleModel;
        UnityEngine.Object obj = Resources.Load(PathHelper.GetRolePrefabPath(roleModel)) as GameObject;
        if (obj == null)
        {
            Debug.LogError("Player model load failed, path: " + roleModel);
            return;
        }

        if (m_go != null)
        {
            // The previous model is destroyed only after the new prefab has loaded, so a failed
            // load leaves the old one in place.
            UnityEngine.Object.DestroyImmediate(m_go);
        }
        m_go = UnityEngine.Object.Instantiate(obj) as GameObject;

        //绑定武器Slot节点
        Transform transRightHandCenter = GameObjectHelper.FindChildByTraverse(m_go.transform, "Bip_RightHandCenter", false);
        if (!transRightHandCenter)
        {
            Debug.LogError("Can't find Player Bip : Bip_RightHandCenter");
        }
        else
        {
            // Reused if it already exists under the bone; if the bone is missing, the slot field
            // keeps whatever value it held before.
            m_transRightHandSlot = GameObjectHelper.CreateChildIfNotExisted(transRightHandCenter, "Slot_RightHand").transform;
            m_transRightHandSlot.ResetLocal();
        }

        Transform transLeftHandCenter = GameObjectHelper.FindChildByTraverse(m_go.transform, "Bip_LeftHandCenter", false);
        if (!transLeftHandCenter)
        {
            Debug.LogError("Can't find Player Bip : Bip_LeftHandCenter");
        }
        else
        {
            m_transLeftHandSlot = GameObjectHelper.CreateChildIfNotExisted(transLeftHandCenter, "Slot_LeftHand").transform;
            m_transLeftHandSlot.ResetLocal();
        }

        m_go.transform.localPosition = Vector3.zero;
        m_go.transform.localEulerAngles = Vector3.zero;
        // Requires a Camera on this GameObject. This screen-point placement is followed by
        // parenting to the camera, a fixed local offset and a world rotation, which together set
        // the final pose.
        Vector3 pos = new Vector3(500, -650, GetComponent<Camera>().nearClipPlane + 0.094f);
        m_go.transform.position = GetComponent<Camera>().ScreenToWorldPoint(pos);
        m_go.transform.parent = GetComponent<Camera>().transform;
        Vector3 pos1 = new Vector3(0.08f, -1.67f, 0.5f);
        Vector3 r = new Vector3(354.25f, 354.01f, 359.398f);
        m_go.transform.localPosition = pos1;
        m_go.transform.rotation = Quaternion.Euler(r);
        m_animator = m_go.GetComponent<Animator>();
    }

    void SwitchWeapon(string weaponStr)
    {
        // A missing weapon prefab returns silently, leaving the current weapon and animation
        // untouched.
        UnityEngine.Object obj = Resources.Load(PathHelper.GetWeaponPrefabPath(weaponStr)) as GameObject;
        if (obj == null)
        {
            return;
        }

        // b_root is looked up on this new instance and its Animation is handed to m_kAni before
        // attaching.
        m_kWeapon = UnityEngine.Object.Instantiate(obj) as GameObject;
        m_transBipRoot = GameObjectHelper.FindChildByTraverse(m_kWeapon.transform, "b_root", false);
        Animation a = GameObjectHelper.GetComponent<Animation>(m_kWeapon);
        m_kAni.SetAnimation(a);
        if (m_kWeaponLeft != null)
        {
            DestroyImmediate(m_kWeaponLeft);
        }
        AttachToPlayer();
    }

    public virtual void AttachToPlayer()
    {
        Transform transWeapon = m_kWeapon.transform;
        Transform transSlot = null;
        transSlot = m_transRightHandSlot;
        // Always uses the right-hand slot; if that slot was never found, the weapon is parented to
        // null, which is the scene root.
        SlotHand(transWeapon, m_transBipRoot, transSlot, 0);
    }

    void SlotHand(Transform tranWeapon, Transform transRoot, Transform transSlot, int index)
    {
        // Already parented to this slot: keep the current pose instead of resetting it.
        if (tranWeapon.parent == transSlot)
        {
            return;
        }
        var kPos = Vector3.zero;
        var kRot = Vector3.zero;
        kPos = new Vector3(-0.001f, -0.019f, 0.010f);
        kRot = new Vector3(356.645f, 0.109f, 266.279f);
        // Parent first so that the fixed offset below is applied in the slot's local space.
        tranWeapon.parent = transSlot;
        if (transRoot != null)
        {
            transRoot.ResetLocal();
        }
        tranWeapon.localPosition = kPos;
        tranWeapon.localEulerAngles = kRot;
    }

    void Start()
    {
    }

    void Update()
    {
    }

}
