/*
 * Displays a role's head icon from a CDRoleHead: either a built-in sprite or a custom texture
 * loaded asynchronously, plus an optional stage frame. Assigning data or enabling the object
 * redraws through UpdateView, which picks the sprite, starts a custom load and refreshes the stage
 * icon. While a custom icon loads, an optional Loading child spins in Update, and OnLoadCompleted
 * shows the texture only if the data still points at the same custom icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoleHeadItem : MonoBehaviour
{
    CDRoleHead _data;
    public CDRoleHead data
    {
        set
        {
            _data = value;
            UpdateView();
        }
        get { return _data; }
    }

    /// <summary>
    /// Ignored while no data is set; otherwise it writes the stage into the data and redraws only
    /// the stage icon.
    /// </summary>
    public int StageId
    {
        set
        {
            if (_data != null)
            {
                _data.stage = value;
                UpdateStage();
            }
        }
    }

    Image _head_ico;
    RawImage _custom_head_ico;
    Image _stage_ico;
    Transform _loading_ico;

    void Awake()
    {
        // The Image and RawImage children must exist; Stage and Loading are optional.
        _head_ico = GameObjectHelper.GetComponent<Image>(transform.Find("Image").gameObject);
        _custom_head_ico = GameObjectHelper.GetComponent<RawImage>(transform.Find("RawImage").gameObject);

        Transform tf = transform.Find("Stage");
        if (tf != null)
        {
            _stage_ico = GameObjectHelper.GetComponent<Image>(tf.gameObject);
        }
        _loading_ico = transform.Find("Loading");
    }

    void OnEnable()
    {
        UpdateView();
    }

    bool _loading = false;
    void Update()
    {
        if (_loading_ico == null) return;
        if (!_loading) return;

        // Half a turn per second in the negative z direction about the local axis.
        _loading_ico.Rotate(0, 0, -180*Time.deltaTime, Space.Self);
    }

    void UpdateView()
    {
        // Any earlier pending load is marked done here; its late result is filtered out in
        // OnLoadCompleted.
        _loading = false;
        if (_loading_ico != null)
        {
            ExtendFuncHelper.TrySetActive(_loading_ico.gameObject, _loading);
        }

        if (_data == null || _head_ico == null)
        {
            if (_head_ico != null)
                ExtendFuncHelper.TrySetActive(_head_ico.gameObject, false);
            if (_custom_head_ico != null)
                ExtendFuncHelper.TrySetActive(_custom_head_ico.gameObject, false);
            if (_stage_ico != null)
            {
                ExtendFuncHelper.TrySetActive(_stage_ico.gameObject, false);
            }
            return;
        }
        ExtendFuncHelper.TrySetActive(_head_ico.gameObject, !_data.IsCustom());
        // The custom image stays hidden until its texture arrives.
        ExtendFuncHelper.TrySetActive(_custom_head_ico.gameObject, false);

        if (!_data.IsCustom())
        {
            // Sex values -1 and -2 pick fixed sprites; any other value goes to LoadRoleIcon
            // together with the id.
            if (_data.sex == -1)
            {
                ExtendFuncHelper.SetSprite(_head_ico, ResourceManager.LoadSprite("Common", "avatar_clubx64"));
            }
            else if (_data.sex == -2)
            {
                ExtendFuncHelper.SetSprite(_head_ico, ResourceManager.LoadSprite("RoleIcon", "avatar_icon"));
            }
            else
            {
                ExtendFuncHelper.SetSprite(_head_ico, ResourceManager.LoadRoleIcon(_data.id, _data.sex));
            }
            _head_ico.SetNativeSize();
        }
        else
        {
            _loading = true;
            if (_loading_ico != null)
            {
                ExtendFuncHelper.TrySetActive(_loading_ico.gameObject, true);
            }

            ResourceManager.LoadCustomRoleIcon(_data.id, OnLoadCompleted);
        }

        UpdateStage();
    }

    void UpdateStage()
    {
        if (_stage_ico != null && _data != null)
        {
            // Shown for stages above 0 except 101; the sprite name uses stage/100 with integer
            // division, e.g. 305 loads grade_3_headbox.
            ExtendFuncHelper.TrySetActive(_stage_ico.gameObject, _data.stage > 0 && _data.stage != 101);
            if (_stage_ico.gameObject.activeSelf)
            {
                ExtendFuncHelper.SetSprite(_stage_ico, ResourceManager.LoadSprite("Common", string.Format("grade_{0}_headbox", _data.stage/100)));
                _stage_ico.SetNativeSize();
            }
        }
    }

    void OnLoadCompleted(ResourceItem res)
    {
        _loading = false;
        if (_loading_ico != null)
        {
            ExtendFuncHelper.TrySetActive(_loading_ico.gameObject, false);
        }

        if (_custom_head_ico == null)
            return;

        // Drops the result of a load that no longer matches the current data, e.g. when data
        // changed while it was loading.
        if (_data == null || !_data.IsCustom() || !_data.CompareUrl(res.Path))
            return;

        ExtendFuncHelper.TrySetActive(_custom_head_ico.gameObject, true);
        _custom_head_ico.texture = res.MainAsset as Texture;
    }
}
