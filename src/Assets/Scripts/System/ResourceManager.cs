/*
 * Maps string paths to cached ResourceItem entries and loads them from Resources or from asset
 * bundle files, with any recorded dependencies loaded first. Init stores the driver MonoBehaviour,
 * reads the version and size tables from Global.Dic and parses the dependency map, so it must run
 * before any load. Async loads go through LoadCore, which registers callbacks on the shared item
 * and fires them once the item completes; the sync getters only read items that are already
 * cached. Update must be pumped: it sends batched avatar URL queries, instantiates one queued
 * prefab per call and feeds multi-load batches one item at a time. Other paths download missing
 * bundles by CRC comparison, save them and rewrite the local file list, and fetch player avatar
 * textures through a small coroutine pool backed by a disk cache.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using protobuf;
using System.Text.RegularExpressions;

/// <summary>
/// 资源路径的加载模式类型枚举
/// </summary>
public enum ELoadMode
{
    /// <summary>
    /// 从Resources文件夹中加载资源，在编辑器下直接加载资源，发布后仍为加载Resources文件夹
    /// </summary>
    Resources,
    /// <summary>
    /// 从自定义管理资源文件夹中加载资源
    /// </summary>
    ResourceMgr,
    /// <summary>
    /// 从打包好的AssetBundle的资源文件夹中加载资源
    /// </summary>
    AssetBundle,
}

/// <summary>
/// 资源管理类
/// <remarks>
/// <para>所有资源下载、管理、加载卸载类</para> 
/// <para> - 适配三种加载模式（Resources加载、自定义加载、AB加载）</para>
/// <para> - 单次加载、多次加载、异步加载</para>
/// <para> - 异步下载资源</para>
/// <para> - 读取下载资源完整路径</para>
/// </remarks>
/// </summary>
public static class ResourceManager
{
    /// <summary>
    /// Upper bound on avatar download coroutines running at once. Further requests wait in
    /// m_loading_head_list until a running coroutine finishes and starts the next one.
    /// </summary>
    private const int MAX_LOADING_THREAD = 3;
    //================================== private member ================================================
    //资源列表
    static Dictionary<string, ResourceItem> m_resourceItemDic = new Dictionary<string, ResourceItem>();
    //玩家头像资源缓存,避免Resource.unloadUnusedAssets时被释放
    static Dictionary<string, ResourceItem> m_roleHeadDic = new Dictionary<string, ResourceItem>();
    //加载Http头像的队列管理
    static List<ResourceItem> m_loaded_head_list = new List<ResourceItem>(5);
    /// <summary>
    /// The capacity of 30 also serves as the queue limit. LoadCustomRoleIcon only adds while Count
    /// is below Capacity, so at most 30 avatars wait and the list never grows past its initial
    /// size.
    /// </summary>
    static List<ResourceItem> m_loading_head_list = new List<ResourceItem>(30);
    //当前Http头像加载线程数
    static int m_loading_thread = 0;
    /// <summary>
    /// Time.time when Update last sent an avatar URL query. A new query goes out only when none is
    /// pending or when more than 6 seconds have passed since this time.
    /// </summary>
    static float m_last_wait_time = 0;
    /// <summary>
    /// Matches the last path segment up to a '?' or the end: "a/b/face.png?v=2" yields "face.png".
    /// The match is the key in m_roleHeadDic and the file name in the avatar disk cache. Input
    /// without any '/' gives an empty match.
    /// </summary>
    static string m_head_name_reg = @"(?<=/)[^/\?]+?(?=\?|$)"; //route提取正则
    //需要加载的头像列表
    static List<KeyValue<UInt64, Action<ResourceItem>>> m_waiting_load_head = new List<KeyValue<UInt64, Action<ResourceItem>>>();
    //等待服务器返回的头像列表
    static List<KeyValue<UInt64, Action<ResourceItem>>> m_loading_head = new List<KeyValue<UInt64, Action<ResourceItem>>>();
    //依赖资源列表
    static Dictionary<string, string[]> m_dependDic = new Dictionary<string, string[]>();

    /// <summary>
    /// Public and writable, and every load path branches on it. Init leaves it set to AssetBundle.
    /// </summary>
    public static ELoadMode m_loadMode = ELoadMode.Resources;

    //模拟下载速度
    private static int simulateNetSpeed = 0;
    //====外部活动内容====

    //获取下载路径
    private static string m_update_url;

    /// <summary>
    /// Must run before any load, because all loads start coroutines on monoDriver. A table missing
    /// from Global.Dic leaves its field null; GetAssetsSize then returns 0 and
    /// CheckOutsideAssetsCrc returns true. callBack runs only after the Depend list has been
    /// parsed.
    /// </summary>
    public static void Init(MonoBehaviour monoDriver, Action callBack) //执行初始化函数
    {
        m_monoDriver = monoDriver;
        m_loadMode = ELoadMode.Resources;
        if (Global.Dic.ContainsKey("ServerVersionDic"))//实例化服务器文件版本对应表
        {
            m_serverFileVerion = Global.Dic["ServerVersionDic"] as Dictionary<string, string>;
        }
        if (Global.Dic.ContainsKey("OutsideDic"))//外部资源列表（非StreamingAssets目录下的资源表）
        {
            m_outsideFileVersion = Global.Dic["OutsideDic"] as Dictionary<string, string>;
        }
        if (Global.Dic.ContainsKey("ServerFileSizeDic"))//实例化服务器文件大小对应表
        {
            m_serverFileSize = Global.Dic["ServerFileSizeDic"] as Dictionary<string, string>;
        }
        if (Global.Dic.ContainsKey("LocalVersionDic"))//实例化本地文件版本对应表
        {
            m_localFileVerion = Global.Dic["LocalVersionDic"] as Dictionary<string, string>;
        }
        //保存更新地址
        if (Global.Dic.ContainsKey("UpdateUrl"))
        {
            m_update_url = Global.Dic["UpdateUrl"] as string;
        }

        //生成Atlas字典
        m_atlasMatDic = new Dictionary<string, Material>();
        // DownloadAsset keys progress entries by the caller's key. Creating a new dictionary here
        // discards any earlier entries.
        m_downloadProgressDic = new Dictionary<string, DownloadAssetsInfo>();

        // The mode is AssetBundle from this point on, so the Depend branch below runs and callBack
        // waits for it.
        m_loadMode = ELoadMode.AssetBundle;

        // 加载依赖资源
        if (m_loadMode == ELoadMode.AssetBundle)
        {
            string file = "Depend";//文件名
            // Each line has the form key:dep1|dep2, so "UI/PanelA:Atlas/Common|Atlas/Icon" maps
            // UI/PanelA to two dependencies. A line without ':' makes keyvalue[1] throw, and a
            // repeated key makes Add throw, so keys in the file must be unique. The Depend text is
            // loaded with clearAfterLoaded, so its item leaves the table after loading.
            LoadTextLine(file, (lines) =>
            {
                for (int i = 0; i < lines.Length; i++)
                {
                    string[] keyvalue = lines[i].Split(':');
                    string[] dependContent = keyvalue[1].Split('|');
                    m_dependDic.Add(keyvalue[0], dependContent);
                }

                callBack();
            });
        }
        else
        {
            callBack();
        }
    }

    /// <summary>
    /// 初始化资源列表
    /// <remarks>
    /// 一般不建议一次性载入太多的资源，这样会消耗内存，也会使初次加载时间过长
    /// </remarks>
    /// runtime externally call it, once download was completed.
    /// </summary>
    /// <param name="items"></param>
    public static void AddResourceItems(ResourceItem[] items)
    {
        // Existing entries take precedence: a path already in the table keeps its old item and the
        // new one is ignored.
        if (items == null) return;

        for (int i = 0; i < items.Length; ++i)
        {
            //添加到全局资源表
            if (!m_resourceItemDic.ContainsKey(items[i].Path))
                m_resourceItemDic.Add(items[i].Path, items[i]);
        }
    }

    /// <summary>
    /// 读取资源的静态函数
    /// </summary>
    [Obsolete("暂不开放使用", true)]
    static UnityEngine.Object Load(string path)
    {
        // The Obsolete attribute is marked as an error, so any call fails to compile. The method
        // creates an item on first use and returns its MainAsset without starting a load.
        if (!m_resourceItemDic.ContainsKey(path))
            m_resourceItemDic.Add(path, new ResourceItem(path, false));
        ResourceItem item = m_resourceItemDic[path];
        return item.MainAsset;
    }

    /// <summary>
    /// 通过包路径加载
    /// </summary>
    /// <param name="path"></param>
    public static void LoadTextLine(string path, Action<string[]> callBack)
    {
        // Splitting on both CR and LF with empty entries removed means CRLF, LF and blank lines
        // all yield only non-empty lines. callBack receives null when the item has no main asset.
        LoadCore(path, (item) =>
        {
            string[] items = null;
            if (item.MainAsset != null)
            {
                items = item.MainAsset.ToString().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
            callBack(items);
        }, EResType.Text, clearAfterLoaded: true);
    }

    /// <summary>
    /// 通过包文件路径加载
    /// </summary>
    public static void LoadText(string path, Action<string> callBack)
    {
        // A missing asset is reported as an empty string, not null.
        LoadCore(path, (item) =>
        {
            callBack(item.MainAsset != null ? item.MainAsset.ToString() : "");
        }, EResType.Text, clearAfterLoaded: true);
    }

    /// <summary>
    /// Reads only a cached item and does not start a load. The path must have been loaded earlier
    /// and still be in the table.
    /// </summary>
    public static string LoadText(string path)
    {
        ResourceItem item = LoadCore(path, EResType.Text);
        return item.MainAsset != null ? item.MainAsset.ToString() : "";
    }

    /// <summary>
    /// 加载战斗预制件（克隆后销毁原对象）
    /// </summary>
    public static void LoadBattlePrefab(string path, Action<GameObject, uint> callBack, EResType resType = EResType.Battle, bool clearDepend = false, bool needCRC = false)
    {
        // A null item or asset stops here, and callBack is never called. Instantiation is deferred
        // to Update through InstanceAsync, which handles one object per call.
        LoadCore(path, (item) =>
        {
            if (item == null || item.MainAsset == null) return;

            // The name is read now because the clone would otherwise carry Unity's "(Clone)"
            // suffix. MainAsset may also be gone by the time the queued instantiation runs.
            string assetName = item.MainAsset.name;
            InstanceAsync(item.MainAsset, (go) =>
            {
                // Checks the asset again because the item may have been cleared between queueing
                // and this callback. In that case callBack receives null and CRC 0.
                if (item.MainAsset == null)
                {
                    callBack(null, 0);
                    if (clearDepend) ClearDepend(path);
                    return;
                }

                go.name = assetName;
                // item.CRC is set by the bundle loader: it holds the CRC32 of the bundle bytes
                // when needCRC was set, and 0 otherwise.
                callBack(go, item.CRC);

                if (clearDepend) ClearDepend(path);
            });
        }, resType, needCRC: needCRC);
    }

    /// <summary>
    /// 加载预制件
    /// </summary>
    public static void LoadModel(string path, Action<GameObject> callBack, bool clearDepend)
    {
        // Uses the same deferred instantiation as LoadBattlePrefab, but without null checks. With
        // clearDepend, the model and its whole dependency chain leave the table once the clone
        // exists.
        LoadCore(path, (item) =>
        {
            InstanceAsync(item.MainAsset, (go) =>
            {
                callBack(go);
                if (clearDepend) ClearDepend(path);
            });
        }, EResType.Model);
    }

    /// <summary>
    /// 加载预制件
    /// </summary>
    public static void LoadModelRef(string path, Action<GameObject> callBack, bool clearDepend)
    {
        // Passes the shared prefab asset itself, not a clone, so changes to it affect every later
        // user of the cached item.
        LoadCore(path, (item) =>
        {
            callBack(item.MainAsset as GameObject);
            if (clearDepend) ClearDepend(path);
        }, EResType.Model);
    }

    /// <summary>
    /// 加载模型纹理
    /// </summary>
    public static void LoadModelTexture(string name, Action<Texture2D> callBack, EResType restype = EResType.Texture)
    {
        LoadCore("Avatar/Textures/" + name, (res) =>
        {
            callBack(res.MainAsset as Texture2D);
        }, restype);
    }

    /// <summary>
    /// 加载字库
    /// </summary>
    public static void LoadFont(string name, Action<Font> callBack)
    {
        LoadCore("Font/" + name, (item) =>
        {
            callBack(item.MainAsset as Font);
        }, EResType.Font);
    }

    public static Font LoadFont(string name = "fzzyjt")
    {
        return LoadCore("Font/" + name, EResType.Font).MainAsset as Font;
    }

    /// <summary>
    /// 加载Shader，预制件中使用，加载完毕会马上删除以避免重复加载
    /// </summary>
    public static void LoadShader(string shaderName, Action<Shader> callBack, bool clearAfterLoaded = false)
    {
        // Strips everything up to and including the first '/', so "Custom/Water" loads
        // "Shader/Water". A name without '/' gives IndexOf -1, and the whole name is used.
        string str = shaderName.Substring(shaderName.IndexOf("/") + 1);

        LoadCore("Shader/" + str, (item) =>
        {
            Shader sd = item.MainAsset as Shader;
            callBack(sd);
        }, EResType.Shader, clearAfterLoaded: clearAfterLoaded);
    }

    /// <summary>
    /// 加载Shader预制件中使用
    /// </summary>
    public static Shader LoadShader(string shaderName)
    {
        string str = shaderName.Substring(shaderName.IndexOf("/") + 1);
        Shader sd = LoadCore("Shader/" + str, EResType.Shader).MainAsset as Shader;
        return sd;
    }

    /// <summary>
    /// 加载材质
    /// </summary>
    public static Material LoadMaterial(string name)
    {
        // Returns null when the material was never loaded into the table; no load is started.
        ResourceItem item = LoadCore("Materials/" + name, EResType.Material);

        if (item == null)
            return null;

        Material mat = item.MainAsset as Material;

        if (m_loadMode == ELoadMode.Resources) mat = GameObject.Instantiate(mat) as Material;//由于Resources方式下将原版的属性改变了 导致后续调用原始材质属性的时候会变成改变后的

        return mat;
    }

    /// <summary>
    /// 加载贴图，规定必须调用此方法加载动态图以使图片信息缓存
    /// 切记在UI界面关闭时调用ReleaseImageRes以释放
    /// </summary>
    public static void LoadTexture(string name, Action<Texture2D> callBack, EResType restype = EResType.Texture)
    {
        // The texture stays cached under "Textures/" + name until one of the Clear methods removes
        // it.
        LoadCore("Textures/" + name, (res) =>
        {
            callBack(res.MainAsset as Texture2D);
        }, restype);
    }

    public static Texture2D LoadETCTexture(string name, int index = 0)
    {
        // Returns null unless ETC alpha atlases are enabled.
        if (!UIHelper.IsEnableEtcAtlas()) return null;

        // The indexer throws KeyNotFoundException if the alpha atlas was not loaded first. For
        // name "Main" and index 2, texture "Main_2" is read from item "AtlasAlpha/Main_a".
        ResourceItem item = m_resourceItemDic["AtlasAlpha/" + name + "_a"];
        item.SetType(EResType.Atlas);
        return item.Load(name + "_" + index, typeof(Texture2D)) as Texture2D;
    }
    /// <summary>
    /// 加载音频
    /// </summary>
    public static void LoadAudio(string path, Action<AudioClip> callBack)
    {
        // In bundle mode, the last segment gets "+" and the joined folder names appended, so
        // "Sound/Battle/hit" becomes "Sound/Battle/hit+Sound_Battle". BeginAssetBundleLoadAsync
        // removes everything from '+' onward when naming the asset, so the asset is still looked
        // up as "hit". A path without '/' is left unchanged.
        if (m_loadMode == ELoadMode.AssetBundle)
        {
            var path2s = path.Split('/');
            if (path2s.Length > 1)
            {
                path2s[path2s.Length - 1] = path2s[path2s.Length - 1] + "+" + string.Join("_", path2s, 0, path2s.Length - 1);
                path = string.Join("/", path2s);
            }
        }

        // dependLoad false means audio bundles are loaded without looking up dependencies.
        LoadCore(path, (item) =>
        {
            callBack(item.MainAsset as AudioClip);
        }, EResType.Audio, dependLoad: false);
    }

    /// <summary>
    /// 加载预制件
    /// </summary>
    public static void LoadUIEffect(string path, Action<GameObject> callBack, bool clearAfterLoaded = false)
    {
        LoadCore(path, (item) =>
        {
            callBack(item.MainAsset as GameObject);
        }, EResType.UIEffect, clearAfterLoaded: clearAfterLoaded);
    }

    /// <summary>
    /// 加载角色动画状态机
    /// </summary>
    public static void LoadAnimatorController(string path, Action<RuntimeAnimatorController> callBack, bool clearAfterLoaded = false)
    {
        LoadCore("Roles/AnimatorController/" + path, (item) =>
        {
            callBack(item.MainAsset as RuntimeAnimatorController);
        }, EResType.AnimatorController, clearAfterLoaded: clearAfterLoaded);
    }

    public static void LoadAnimation(string path, Action<AnimationClip> callBack, EResType resType = EResType.Battle, bool clearAfterLoaded = false)
    {
        LoadCore(path, (item) =>
        {
            // Accepts either a bare AnimationClip or a GameObject, whose Animation component's
            // default clip is then used. Anything else produces null.
            if (item.MainAsset is AnimationClip)
            {
                callBack(item.MainAsset as AnimationClip);
            }
            else
            {
                var go = item.MainAsset as GameObject;
                if (go && go.GetComponent<Animation>())
                {
                    callBack(go.GetComponent<Animation>().clip);
                }
                else
                {
                    callBack(null);
                }
            }
        }, resType, clearAfterLoaded: clearAfterLoaded);
    }

    /// <summary>
    /// 加在游戏场景
    /// </summary>
    /// <param name="path"></param>
    /// <param name="callBack"></param>
    public static void LoadScene(string path, Action callBack, EResType resType = EResType.Scene)
    {
        // The level is loaded by its last path segment, so "Maps/Town" loads level "Town".
        string[] arr = path.Split('/'); //地图路径转换为地图名字

        if (m_loadMode == ELoadMode.Resources)
        {
            Driver.singleton.ExecuteAsync(Application.LoadLevelAsync(arr[arr.Length - 1]), callBack);
        }

        // 加载AB包
        else if (m_loadMode == ELoadMode.AssetBundle)
        {
            // In bundle mode, the scene bundle loads first with saveAssetBundle and
            // clearAfterLoaded both true. The level load starts inside the callback, which the
            // loader runs before it clears the item.
            path = "Scenes/" + path;
            LoadCore(path, (item) =>
            {
                Driver.singleton.ExecuteAsync(Application.LoadLevelAsync(arr[arr.Length - 1]), callBack);
            }, resType, true, true, needCRC: false);
        }
    }

    /// <summary>
    /// 通过名字加载Sprite
    /// <remarks>
    /// AB模式中，sprite是以图集为单位加载的,首先判断此图集是否已经被加载
    /// 在打包时要注意，不能将多个图集打到一个AB中
    /// </remarks>
    /// </summary>
    public static void LoadSprite(string atlas, string sprite, Action<Sprite> callBack)
    {
        // Loads the whole atlas bundle and keeps it open (saveAssetBundle true). The sprite is
        // then read through the sync overload, which needs the atlas in the table.
        LoadCore("Atlas/" + atlas, (item) =>
        {
            callBack(LoadSprite(atlas, sprite));
        }, EResType.Atlas, true, needCRC: false);
    }

    public static Sprite LoadSprite(string atlas, string sprite)
    {
        string fullPath = "Atlas/" + atlas;
        // Only cached atlases are served. Anything else logs an error and returns null.
        if (m_resourceItemDic.ContainsKey(fullPath))
        {
            ResourceItem item = m_resourceItemDic[fullPath];
            item.SetType(EResType.Atlas);

            if (m_loadMode == ELoadMode.Resources)
            {
                // In Resources mode, the atlas prefab carries a SpritesHolder. Its sprite array
                // becomes the item's Assets on first use, so later lookups by name go straight to
                // item.Load.
                if (item.Assets == null)
                {
                    item.SetAssets((item.MainAsset as GameObject).GetComponent<SpritesHolder>().Sprites);
                }
                return item.Load(sprite, typeof(Sprite)) as Sprite;
            }
            else if (m_loadMode == ELoadMode.AssetBundle)
            {
                return item.Load(sprite, typeof(Sprite)) as Sprite;
            }
        }
        Logger.Error("【Atlas】缓存中不存在该资源,请注意Panel预加载处理：\n" + "atlas:" + atlas + " sprite:" + sprite);
        return null;
    }

    /// <summary>
    /// Builds one material per shader, atlas and index, combining the shader with the alpha texture
    /// from item "AtlasAlpha/&lt;atlas&gt;_a". For shader "UI/Etc", atlas "Main" and index "0", the
    /// cache key is "UI/Etc_Main_0".
    /// </summary>
    public static Material LoadAtlasAlphaMaterial(string atlas, string index, string shaderName)
    {
        if (!UIHelper.IsEnableEtcAtlas()) return null;

        string fullPath = "AtlasAlpha/" + atlas + "_a";
        string matName = shaderName + "_" + atlas + "_" + index;
        //expire cache.
        if (m_atlasMatDic.ContainsKey(matName) && m_atlasMatDic[matName].GetTexture("_AlphaTex") == null)
        {
            // A cached material whose _AlphaTex has become null is dropped here and rebuilt below.
            m_atlasMatDic.Remove(matName);
        }
        if (!m_atlasMatDic.ContainsKey(matName))
        {
            if (!m_resourceItemDic.ContainsKey(fullPath))
            {
                Logger.Error("【AtlasAlpha】缓存中不存在该资源：\n" + "atlas:" + atlas + " texture:" + atlas + "_" + index);
                return null;
            }
            ResourceItem item = m_resourceItemDic[fullPath];
            item.SetType(EResType.Atlas);
            //根据图集名 来获取ETC纹理对象
            string texName = atlas + "_" + index;
            Texture2D alphaTex = item.Load(texName, typeof(Texture2D)) as Texture2D;
            // LoadShader here is the sync overload, so the shader must already be cached.
            m_atlasMatDic.Add(matName, new Material(LoadShader(shaderName)));
            m_atlasMatDic[matName].SetTexture("_AlphaTex", alphaTex);
        }

        return m_atlasMatDic[matName];
    }
    /// <summary>
    /// 加载物品图标
    /// </summary>
    /// <param name="iconName"></param>
    /// <returns></returns>
    public static Sprite LoadIcon(string iconName)
    {
        Sprite ret = LoadSprite("Icon", iconName);
        return ret;
    }

    /// <summary>
    /// 加载头像图标
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="value">是否是用于拼合Key的通用值, 以真正加载头像？</param>
    /// <returns></returns>
    public static Sprite LoadIcon(int itemId, bool value = false)
    {
        string icon = "";
        string dir = "Icon";
        // Currency item IDs map straight to the Common-atlas money icons, before any config
        // lookup.
        if (itemId == (int)EnumMoney.cup)
        {
            return LoadMoneyIcon(EnumMoney.cup);
        }
        else if (itemId == (int)EnumMoney.coin)
        {
            return LoadMoneyIcon(EnumMoney.coin);
        }
        else if (itemId == (int)EnumMoney.bean)
        {
            return LoadMoneyIcon(EnumMoney.bean);
        }
        else if (itemId == (int)EnumMoney.flower)
        {
            return LoadMoneyIcon(EnumMoney.flower);
        }
        else if (itemId == (int)EnumMoney.medal)
        {
            return LoadMoneyIcon(EnumMoney.medal);
        }
        else if (itemId == (int)EnumMoney.diamond)
        {
            return LoadMoneyIcon(EnumMoney.diamond);
        }
        else
        {
            Configtb_itemLine line = ConfigManager.GetConfig<Configtb_item>().GetLine(itemId);
            // With value true and an icon name containing "role", the lookup switches to the
            // RoleIcon atlas. A missing line or empty icon falls back to "icon_dirty" in the
            // chosen atlas.
            if (value && line != null && line.Icon.Contains("role"))  //这个是用来取头像资源的
            {
                dir = "RoleIcon";
            }
            icon = line != null && !string.IsNullOrEmpty(line.Icon) ? line.Icon : "icon_dirty";
            Sprite ret = LoadSprite(dir, icon);
            return ret;
        }
    }

    public static Sprite LoadHideIcon(string name)
    {
        return LoadSprite("RoleIcon", name);
    }

    public static Sprite LoadSexIcon(uint sexId, int girlVIP = -1)
    {
        return LoadSexIcon((int)sexId, girlVIP);
    }

    public static Sprite LoadStageIcon(int stageId, bool small = false)
    {
        // stageId / 100 drops the sub-level: 1203 gives "grade_12", or "grade_12_s" when small is
        // true.
        return LoadSprite("Stage", "grade_" + string.Format("{0}", stageId / 100) + ((small == true) ? "_s" : ""));
    }

    public static Sprite LoadStageLv(int stageLv, int subLv)
    {
        // The sub-level is reversed: stageLv 3 with subLv 1 gives "grade_3_3", and with subLv 3
        // gives "grade_3_1".
        return LoadSprite("Stage", "grade_" + stageLv + "_" + (4 - subLv));
    }

    public static Sprite LoadStageStar(int stageLv)
    {
        return LoadSprite("Stage", "grade_star_" + stageLv);
    }

    public static Sprite LoadStageTxt(int stageLv)
    {
        return LoadSprite("Stage", "ART_grade_" + stageLv);
    }

    /// <summary>
    /// 加载性别图标
    /// </summary>
    /// <param name="sexId"></param>
    /// <param name="girlVIP"></param>
    /// <returns></returns>
    public static Sprite LoadSexIcon(int sexId, int girlVIP = -1)
    {
        string icon;
        switch (sexId)
        {
            // A girl with girlVIP above 0 gets the VIP icon; the default -1 and 0 both give the
            // plain one. Sex IDs other than 0 and 1 get the unknown icon.
            case 0/*girl*/: icon = girlVIP <= 0 ? "icon_s_girl" : "icon_s_girlvip"; break;
            case 1/*boy*/: icon = "icon_s_boy"; break;
            default:
                icon = "icon_s_unknow";
                break;
        }
        return LoadSprite("Common", icon);
    }


    public static Sprite LoadRoleIcon(UInt64 id, int sex)
    {
        // The int sex is cast to uint, so a negative value wraps to a large number and never
        // equals 3.
        return LoadRoleIcon(id, (uint)sex);
    }

    public static void LoadCustomRoleIcon(UInt64 id, Action<ResourceItem> callback)
    {
        // With a known URL the load starts now. Otherwise the request waits in m_waiting_load_head
        // until Update sends a URL query and Rec_query_picture_url replays it.
        string url = CDRoleHead.GetUrl(id);
        if (!string.IsNullOrEmpty(url))
        {
            LoadCustomRoleIcon(url, callback);
        }
        else
        {
            m_waiting_load_head.Add(new KeyValue<UInt64, Action<ResourceItem>>(id, callback));
        }
    }

    public static void LoadCustomRoleIcon(string url, Action<ResourceItem> callback)
    {
        ResourceItem item = null;

        // Items are keyed by the extracted file name, so URLs that differ only in their query
        // string share one texture. A URL without '/' is used whole as its key.
        string filename = Regex.Match(url, m_head_name_reg).Value; //提取文件名
        filename = string.IsNullOrEmpty(filename) ? url : filename;
        if (m_roleHeadDic.ContainsKey(filename))
        {
            item = m_roleHeadDic[filename];
        }
        else
        {
            item = new ResourceItem(url, false);
            m_roleHeadDic.Add(filename, item);
        }
        item.SetType(EResType.Texture);

        if (!item.IsLoaded)
        {
            // Rec_query_picture_url stores "error_url" for an ID that came back without a URL.
            // Such items complete at once with a black texture instead of downloading.
            if (item.Path == "error_url")
            {
                item.SetLoadState(EResItemLoadState.Completed);
                item.SetMainAsset(Texture2D.blackTexture);
            }
            else if (m_loading_head_list.Count < m_loading_head_list.Capacity)
            {
                // Up to MAX_LOADING_THREAD coroutines download at once, and the rest wait in
                // m_loading_head_list. Once 30 are waiting, a new item gets a white texture and no
                // download.
                item.SetLoadState(EResItemLoadState.Loading);
                if (m_loading_thread < MAX_LOADING_THREAD)
                {
                    ++m_loading_thread;
                    m_monoDriver.StartCoroutine(BeginRoleHeadLoadNextAsync(item));
                }
                else
                {
                    m_loading_head_list.Add(item);
                }
            }
            else
            {
                item.SetMainAsset(Texture2D.whiteTexture);
            }   
        }
        item.AddCallBackFunc(callback);
        // Fires callbacks immediately for an item that has already completed, for example an
        // avatar downloaded earlier in the session.
        if (item.IsCompleted) item.LaunchCallBack(); //APP启动后重复加载的头像
    }

    /// <summary>
    /// 加载头像图标
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static Sprite LoadRoleIcon(UInt64 id, uint sex)
    {
        // id 0 with sex 3 gives a fixed boy avatar. Ids of 100 and above name the sprite directly
        // ("role" + id). Smaller ids are looked up as role heads, with role 1 as the fallback.
        if (id == 0 && sex == 3)
        {
            return LoadSprite("RoleIcon", "avatar_boy0");
        }
        if (id >= 100)
        {
            return LoadSprite("RoleIcon", "role" + id);
        }
        Configtb_itemLine line = ConfigManager.GetConfig<Configtb_item>().getHeadConfigByRoleId((int)id);
        if (line != null)
        {
            return LoadSprite("RoleIcon", line.Icon);
        }
        line = ConfigManager.GetConfig<Configtb_item>().getHeadConfigByRoleId(1);
        return LoadSprite("RoleIcon", line.Icon);
    }

    /// <summary>
    /// 头像大图
    /// </summary>
    public static Sprite LoadRoleAvatar(uint id)
    {
        // Uses the same threshold of 100: id 150 gives "avatar_150", and anything below 100 gives
        // "avatar_sexgirl".
        if (id >= 100)
        {
            return LoadSprite("RoleAvatar", "avatar_" + id);
        }
        return LoadSprite("RoleAvatar", "avatar_sexgirl");
    }

    /// <summary>
    /// 评价图标
    /// </summary>
    public static Sprite LoadPointIcon(uint point, uint itemId = 0)
    {
        // Point 3 gives "point_3"; with itemId 5 it becomes "point5_3".
        string name = "point_" + point;
        if (itemId != 0)
        {
            name = "point" + itemId + "_" + point;
        }
        return LoadSprite("Icon", name);
    }

    public static Sprite LoadSmallPointIcon(int point)
    {
        return LoadSprite("Icon", "point_s_" + point);
    }

    /// <summary>
    /// 加载队伍图标
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static Sprite LoadTeamIcon(EnumTeamType type)
    {
        // The red team gets Team_a and any other team Team_b. The bool overload maps self to
        // Team_b.
        return LoadSprite("Common", type == EnumTeamType.red ? "Team_a" : "Team_b");
    }

    public static Sprite LoadTeamIcon(bool isSelf)
    {
        return LoadSprite("Common", isSelf ? "Team_b" : "Team_a");
    }

    /// <summary>
    /// 加载大型头像纹理
    /// </summary>
    /// <param name="id"></param>
    /// <param name="camp"></param>
    /// <returns></returns>
    public static Sprite LoadRoleIconBig(int id, int camp = 0)
    {
        if (id <= 0)
            id = camp == 2 ? 2 : 6;

        return null;
    }

    public static Sprite LoadDiceIcon(string iconName, bool isMax = false)
    {
        // isMax selects the "_1" variant of the same icon name.
        return isMax ? LoadSprite("Icon", iconName + "_1") : LoadSprite("Icon", iconName);
    }

    public static Sprite LoadDiceIcon(int itemId, bool isMax = false)
    {
        // itemId 0 is the dice cup. Item IDs without a config line return null.
        if (itemId == 0)
        {
            return isMax ? LoadSprite("Icon", "dice_cup_1") : LoadSprite("Icon", "dice_cup");
        }
        Configtb_itemLine line = ConfigManager.GetConfig<Configtb_item>().GetLine(itemId);
        if (line == null)
            return null;

        return LoadDiceIcon(line.Icon, isMax);
    }

    public static Sprite LoadFaceIcon(int faceId)
    {
        return LoadSprite("Face", "face_" + faceId);
    }

    public static Sprite LoadMoneyIcon(EnumMoney type)
    {
        // Currencies not listed fall back to "icon_coin"; clubFund uses the same icon.
        string path = "icon_coin";
        switch (type)
        {
            case EnumMoney.bean:
                path = "icon_bean";
                break;
            case EnumMoney.coin:
                path = "icon_coin";
                break;
            case EnumMoney.cup:
                path = "icon_cup";
                break;
            case EnumMoney.energy:
                path = "icon_energy_S";
                break;
            case EnumMoney.guard:
                path = "icon_bodyguard_S";
                break;
            case EnumMoney.flower:
                path = "icon_flower";
                break;
            case EnumMoney.dirty:
                path = "icon_dirty";
                break;
            case EnumMoney.medal:
                path = "icon_medal";
                break;
            case EnumMoney.teamScore:
                path = "icon_teamScore";
                break;
            case EnumMoney.diamond:
                path = "icon_diamond";
                break;
            case EnumMoney.clubActive:
                path = "icon_power";
                break;
            case EnumMoney.clubFund:
                path = "icon_coin";
                break;
            case EnumMoney.charm:
                path = "icon_resources_charm1";
                break;
            case EnumMoney.stagePoint:
                path = "icon_chip";
                break;
            default:
                break;

        }
        return LoadSprite("Common", path);
    }

    public static Sprite LoadVipIcon(int vipLevel)
    {
        // Only VIP levels 1 and 2 have icons; any other level returns null.
        if (vipLevel == 1)
        {
            return LoadSprite("Common", "member_icon");
        }
        if (vipLevel == 2)
        {
            return LoadSprite("Common", "high_member_icon");
        }
        return null;
    }

    /// <summary>
    /// 加载UI预制件
    /// </summary>
    public static void LoadUI(string path, Action<GameObject> callBack, bool clearAfterLoaded = false)
    {
        LoadCore(path, (item) =>
        {
            // The clone is renamed to the asset name so it carries no "(Clone)" suffix.
            GameObject go = UIHelper.Instantiate(item.MainAsset) as GameObject;
            go.name = item.MainAsset.name;
            callBack(go);
        }, EResType.UI, clearAfterLoaded: clearAfterLoaded);
    }

    /// <summary>
    /// 加载UI预制件
    /// </summary>
    public static GameObject LoadUI(string path)
    {
        // Reads only a cached UI item. Returns null and logs an error when the path was not loaded
        // earlier.
        ResourceItem item = LoadCore(path, EResType.UI);

        if (item != null)
        {
            GameObject go = UIHelper.Instantiate(item.MainAsset) as GameObject;
            go.name = item.MainAsset.name;
            return go;
        }
        Logger.Error("【UI】缓存中不存在该资源：\n" + "path:" + path);
        return null;
    }

    /// <summary>
    /// Returns the shared prefab without cloning it.
    /// </summary>
    public static GameObject LoadUIRef(string path)
    {
        ResourceItem item = LoadCore(path, EResType.UI);
        if (item != null)
        {
            return item.MainAsset as GameObject;
        }
        Logger.Error("【UI】缓存中不存在该资源：\n" + "path:" + path);
        return null;
    }

    public static RenderTexture LoadRenderTexture(string path)
    {
        ResourceItem item = LoadCore(path, EResType.RenderTexture);
        if (item != null)
        {
            return item.MainAsset as RenderTexture;
        }
        Logger.Error("【UI】缓存中不存在该资源：\n" + "path:" + path);
        return null;
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    public static void LoadConfigs(string path, Action<UnityEngine.Object[]> callBack)
    {
        // Config bundles deliver every asset in the bundle, and the item leaves the table after
        // loading.
        LoadCore(path, (item) =>
        {
            callBack(item.Assets);
        }, EResType.Config, clearAfterLoaded: true);
    }

    /// <summary>
    /// 多个资源一起加载，en使用前要注意切记加载的资源数量小于128个
    /// </summary>
    public static void LoadMulti(string[] paths, Action<ResourceItem> eachCallBack, Action completeCallBack)
    {
        // The batch runs one item at a time through Update, with dependencies queued ahead of the
        // items that need them. completeCallBack fires after the last item.
        LoadMultiCore(paths, 0, eachCallBack, completeCallBack);
    }

    public static void LoadMulti(ResourceItem[] items, Action<ResourceItem> eachCallBack, Action completeCallBack)
    {
        LoadMultiCore(items, 0, eachCallBack, completeCallBack);
    }

    //====================================== 读取 ======================================================

    /// <summary>
    /// 加载资源
    /// </summary>
    public static void LoadAsset(string path, Action<UnityEngine.Object> callBack, bool clearAfterLoaded = false)
    {
        // Uses type None; clearAfterLoaded decides whether the item stays cached.
        LoadCore(path, (item) =>
        {
            callBack(item.MainAsset);
        }, clearAfterLoaded: clearAfterLoaded);
    }

    /// <summary>
    /// 加载资源（同步）
    /// </summary>
    public static UnityEngine.Object[] LoadAssets(string path)
    {
        // Reads only cached items and returns every asset the item holds.
        ResourceItem item = LoadCore(path);
        return item.Assets;
    }

    //================================== 下载 ==========================================================

    /// <summary>
    /// 下载资源
    /// </summary>
    public static void DownloadAsset(string[] paths, Action<string, DownloadAssetsInfo> progressCallBack, string key = "")
    {
        // Each path's dependency chain is queued ahead of the path itself, and empty paths are
        // skipped.
        Queue<string> queue = new Queue<string>();
        for (int i = 0; i < paths.Length; i++)
        {
            if (ExtendFuncHelper.IsNullOrEmpty(paths[i])) continue;
            if (m_dependDic.ContainsKey(paths[i]))
            {
                GetAllDependResources(paths[i], queue);
            }
            queue.Enqueue(paths[i]);
        }

        List<string> noLoadList = new List<string>();
        foreach (string path in queue)
        {
            //skip empty path.
            if (ExtendFuncHelper.IsNullOrEmpty(path)) continue;

            // A bundle counts as present when either the SD copy or the app copy has a CRC32
            // string equal to the server table's entry. Only the remaining paths are downloaded.
            string filename = path + ".assetbundle";
            string sdllocalpath = UpdateWorker.SdRootPath + UpdateWorker.ResDir + filename;
            string localpath = UpdateWorker.AppRootPath + filename;
            string server_crc = ExtendFuncHelper.GetValue(m_serverFileVerion, filename, "");
            if (File.Exists(sdllocalpath) && MyUtil.CRC32String(File.ReadAllBytes(sdllocalpath)) == server_crc)
            {
                continue;
            }
            else if (File.Exists(localpath) && MyUtil.CRC32String(File.ReadAllBytes(localpath)) == server_crc)
            {
                continue;
            }
            noLoadList.Add(path);
        }
        // Runs on Driver.singleton, while most other coroutines here run on m_monoDriver.
        Driver.singleton.StartCoroutine(BeginDownloadAsset(noLoadList.ToArray(), progressCallBack, key));
    }

    static IEnumerator BeginDownloadAsset(string[] pathArr, Action<string, DownloadAssetsInfo> progressCallBack, string key)
    {
        // A fresh progress record replaces any earlier one under the same key, so progressCallBack
        // reports on the current batch.
        DownloadAssetsInfo downloadInfo = new DownloadAssetsInfo();
        downloadInfo.maxCount = pathArr.Length;
        downloadInfo.loadedCount = 0;
        m_downloadProgressDic[key] = downloadInfo;
        for (int i = 0; i < pathArr.Length; i++)
        {
            string filename = pathArr[i] + ".assetbundle";
            string server_crc = ExtendFuncHelper.GetValue(m_serverFileVerion, filename, "");

            // The URL is the update URL, the current version, "/", the file name and "?v=" plus
            // the server CRC, so each file version gets a distinct URL.
            string bundleURL = m_update_url + Global.currentVersion + "/" + filename + "?v=" + server_crc;

            byte[] bytes = null;

            //try three time if download failed.
            for (int count = 0; count < 3; count++)
            {
                // Makes up to three attempts; a failed request or a CRC mismatch moves on to the
                // next one. If the last attempt fails the CRC check, its bytes stay set, and
                // SaveABToLoaclFile repeats the check and refuses to write them.
                UnityEngine.WWW www = new WWW(bundleURL);
                downloadInfo.www = www;
                yield return www;
                // The yield waits for the request. This loop then keeps waiting as long as the
                // request is neither done nor errored.
                while (!www.isDone && string.IsNullOrEmpty(www.error))
                {
                    yield return null;
                }
                if (!string.IsNullOrEmpty(www.error) || !www.isDone)
                {
                    bytes = null;
                }
                else
                {
                    bytes = www.bytes;
                }
                www.Dispose();
                downloadInfo.www = null;
                if (bytes != null)
                {
                    if (server_crc != null)
                    {
                        string current_crc = MyUtil.CRC32String(bytes);
                        if (server_crc != current_crc)
                        {
                            Logger.Log("校验失败{0} SerCRC:{1} fileCRC:{2} {3}"
                            , count + 1, server_crc, current_crc, bundleURL);
                            continue;
                        }
                        break;
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    Logger.Log("下载失败" + (count + 1) + " " + bundleURL);
                }
            }

            if (bytes != null)
            {
                // Saving runs as its own coroutine and checks the CRC again against the server
                // table before writing.
                m_monoDriver.StartCoroutine(SaveABToLoaclFile(filename, bundleURL, bytes));
            }
            // Counted whether or not the file arrived, so loadedCount reaching maxCount means
            // every file was tried, not that every file succeeded.
            downloadInfo.loadedCount++;
            if (progressCallBack != null)
                progressCallBack(key, m_downloadProgressDic[key]);
        }
        // An empty list still reports once, so callers watching the key learn that the batch is
        // done.
        if (pathArr.Length == 0 && progressCallBack != null)
            progressCallBack(key, m_downloadProgressDic[key]);
    }

    /// <summary>
    /// 计算文件大小
    /// </summary>
    /// <param name="paths"></param>
    /// <returns></returns>
    public static int GetAssetsSize(string[] paths)
    {
        // Returns 0 when Init found no size table.
        if (m_serverFileSize == null)
        {
            return 0;
        }
        Queue<string> queue = new Queue<string>();
        for (int i = 0; i < paths.Length; i++)
        {
            // Unlike DownloadAsset, each path is queued before its dependencies; the checks
            // against local files are the same.
            queue.Enqueue(paths[i]);
            GetAllDependResources(paths[i], queue);
        }

        List<string> noLoadList = new List<string>();
        foreach (string path in queue)
        {
            if (ExtendFuncHelper.IsNullOrEmpty(path)) continue;
            string filename = path + ".assetbundle";
            string sdllocalpath = UpdateWorker.SdRootPath + UpdateWorker.ResDir + filename;
            string localpath = UpdateWorker.AppRootPath + filename;
            string server_crc = ExtendFuncHelper.GetValue(m_serverFileVerion, filename, null);
            if (File.Exists(sdllocalpath) && MyUtil.CRC32String(File.ReadAllBytes(sdllocalpath)) == server_crc)
            {
                continue;
            }
            else if (File.Exists(localpath) && MyUtil.CRC32String(File.ReadAllBytes(localpath)) == server_crc)
            {
                continue;
            }
            noLoadList.Add(path);
        }
        int size = 0;
        foreach (var path in noLoadList)
        {
            int tmp = 0;
            string filename = path + ".assetbundle";
            if (m_serverFileSize.ContainsKey(filename))
            {
                int.TryParse(m_serverFileSize[filename], out tmp);
            }
            // Each file is converted to KB by integer division before summing: files of 1500 and
            // 800 bytes give 1 + 0 = 1. A size that fails to parse counts as 0.
            size += tmp / 1024;
        }
        // The result is at least 1, so 1 is also returned when nothing needs downloading.
        return Math.Max(1, size);
    }

    /// <summary>
    /// 检测外部资源列表及md5是否一致
    /// </summary>
    public static bool CheckOutsideAssetsCrc(string[] paths)
    {
        // With no outside table there is nothing to check, and the answer is true.
        if (m_outsideFileVersion == null)
        {
            return true;
        }
        Queue<string> queue = new Queue<string>();
        for (int i = 0; i < paths.Length; i++)
        {
            queue.Enqueue(paths[i]);
            GetAllDependResources(paths[i], queue);
        }
        string filename, localpath;
        foreach (string path in queue)
        {
            if (ExtendFuncHelper.IsNullOrEmpty(path)) continue;
            filename = path + ".assetbundle";
            // Only files listed in the outside table are checked. The SD copy is preferred, then
            // the app copy; a file found in neither place, or with a different CRC, makes the
            // whole result false.
            if (m_outsideFileVersion.ContainsKey(filename))
            {
                localpath = UpdateWorker.SdRootPath + UpdateWorker.ResDir + filename;
                if (!File.Exists(localpath))
                {
                    localpath = UpdateWorker.AppRootPath + filename;
                    if (!File.Exists(localpath))
                    {
                        return false;
                    }
                }
                string current_crc = MyUtil.CRC32String(File.ReadAllBytes(localpath));
                if (m_outsideFileVersion[filename] != current_crc)
                {
                    return false;
                }
            }
        }
        return true;
    }

    //============================ WWW下载 ====================================
    public static Dictionary<string, DownloadAssetsInfo> DownloadProgressDic
    {
        get { return m_downloadProgressDic; }
    }

    /// <summary>
    /// 加载网络数据
    /// </summary>
    public static void LoadWebData(string pathURL, Action<string> loadedCallBack)
    {
        // The callback runs only for a successful, non-empty response; failures produce no call at
        // all.
        m_monoDriver.StartCoroutine(LoadWebDataByURL(pathURL, loadedCallBack));
    }

    static IEnumerator LoadWebDataByURL(string pathURL, Action<string> loadedCallBack)
    {
        if (!string.IsNullOrEmpty(pathURL))
        {
            WWW www = new WWW(pathURL);
            yield return www;
            if (www.error == null && !string.IsNullOrEmpty(www.text) && loadedCallBack != null)
            {
                loadedCallBack(www.text);
            }
        }
    }

    //================================ Core ========================================================
    static void LoadCore(string path, Action<ResourceItem> callBack, EResType type = EResType.None
        , bool saveAssetBundle = false, bool clearAfterLoaded = false, bool dependLoad = true, bool needCRC = false, int tag = 0)
    {
        // Every caller for a path shares one item. Type and the clear flag are overwritten on each
        // call, so the last caller's settings apply. saveAssetBundle, needCRC and tag count only
        // when the item is first created.
        if (!m_resourceItemDic.ContainsKey(path))
        {
            ResourceItem item = new ResourceItem(path, saveAssetBundle);
            item.NeedCRC = needCRC;
            item.AddTags(tag);
            m_resourceItemDic.Add(path, item);
        }
        ResourceItem res = m_resourceItemDic[path];
        res.SetType(type);
        res.IsClearAfterLoaded = clearAfterLoaded;

        // Starting the coroutine before AddCallBackFunc works because StartCoroutine runs to the
        // first yield, and both loaders yield before they call LaunchCallBack.
        if (!res.IsLoaded)
        {
            if (m_loadMode == ELoadMode.Resources)
            {
                m_monoDriver.StartCoroutine(BeginResourceLoadAsync(res));
            }
            else if (m_loadMode == ELoadMode.AssetBundle)
            {
                // Dependencies load first as a LoadMulti batch, and the item's own bundle starts
                // only in that batch's complete callback.
                if (dependLoad && m_dependDic.ContainsKey(res.Path)) //如果其依赖资源列表被记录了，就启动依赖资源下载
                {
                    Queue<string> queue = new Queue<string>();
                    GetAllDependResources(res.Path, queue);
                    var arr = queue.ToArray();
                    LoadMulti(arr, null, () =>
                    {
                        m_monoDriver.StartCoroutine(BeginAssetBundleLoadAsync(res));
                    });
                }
                else if (dependLoad && !m_dependDic.ContainsKey(res.Path) && res.Type == EResType.Atlas)
                {
                    // An atlas without recorded dependencies still gets its ETC alpha atlas first
                    // when TryGetAtlasAlphaPath returns one. An empty batch completes as soon as
                    // Update reaches it.
                    Queue<string> queue = new Queue<string>();
                    string aPath = UIHelper.TryGetAtlasAlphaPath(res.Path);
                    if (!string.IsNullOrEmpty(aPath))
                    {
                        queue.Enqueue(aPath);
                    }
                    var arr = queue.ToArray();
                    LoadMulti(arr, null, () =>
                    {
                        m_monoDriver.StartCoroutine(BeginAssetBundleLoadAsync(res));
                    });
                }
                else
                {
                    m_monoDriver.StartCoroutine(BeginAssetBundleLoadAsync(res));
                }
            }
        }
        // Callbacks queue on the item and run immediately if it has already completed.
        res.AddCallBackFunc(callBack);
        if (res.IsCompleted) res.LaunchCallBack();
    }

    static void LoadCore(ResourceItem item, Action<ResourceItem> callBack, bool dependLoad = true)
    {
        // Replays the item's stored settings. Update passes dependLoad false because the batch
        // already contains the dependencies.
        LoadCore(item.Path, callBack, item.Type, item.IsSaveAssetBundle, item.IsClearAfterLoaded, dependLoad, item.NeedCRC, item.Tag);
    }

    /// <summary>
    /// Lookup only: returns the cached item with its type updated, or null when the path was never
    /// loaded or has been cleared.
    /// </summary>
    static ResourceItem LoadCore(string path, EResType type = EResType.None)
    {
        if (m_resourceItemDic.ContainsKey(path))
        {
            ResourceItem item = m_resourceItemDic[path];
            item.SetType(type);
            return item;
        }
        return null;
    }

    /// <summary>
    /// 核心多资源加载
    /// </summary>
    static void LoadMultiCore(string[] paths, int index, Action<ResourceItem> eachCallBack, Action completeCallBack)
    {
        // Each path becomes a new ResourceItem with saveAssetBundle true. LoadCore uses these
        // settings only if the path is not cached yet.
        List<ResourceItem> resArr = new List<ResourceItem>();
        for (int i = 0; i < paths.Length; i++)
        {
            ResourceItem item = new ResourceItem(paths[i], true);
            resArr.Add(item);
        }
        LoadMultiCore(resArr.ToArray(), index, eachCallBack, completeCallBack);
    }
    static void LoadMultiCore(ResourceItem[] items, int index, Action<ResourceItem> eachCallBack, Action completeCallBack)
    {
        // Dependencies of each item are queued in front of it. If A depends on B and B on C, the
        // chain for A is [B, C]; loading [B, C] queues C, B, C, so C loads before B and B before
        // A. The repeated C finds the cached item.
        MultiLoadItem multiItem = new MultiLoadItem();
        for (int i = 0; i < items.Length; i++)
        {
            if (m_dependDic.ContainsKey(items[i].Path))
            {
                Queue<string> queue = new Queue<string>();
                GetAllDependResources(items[i].Path, queue);
                while (queue.Count > 0)
                {
                    ResourceItem depend = new ResourceItem(queue.Dequeue(), true);
                    multiItem.items.Enqueue(depend);
                }
            }
            else if (UIHelper.IsEnableEtcAtlas())//如果是图集则要判断是否需要添加AlphaEtc纹理
            {
                // When alpha atlases are enabled, an item with no recorded dependencies gets its
                // alpha atlas, with the same type and tag, queued in front of it.
                string aPath = UIHelper.TryGetAtlasAlphaPath(items[i].Path);
                if (!string.IsNullOrEmpty(aPath))
                {
                    multiItem.items.Enqueue(new ResourceItem(aPath, items[i].Type, items[i].Tag, false));
                }
            }
            multiItem.items.Enqueue(items[i]);
        }
        multiItem.eachCallBack = eachCallBack;
        multiItem.completeCallBack = completeCallBack;
        m_multiLoad.Enqueue(multiItem);
        // Update is called right away, so an idle queue starts loading without waiting for the
        // next external Update call.
        Update();
    }

    /// <summary>
    /// 获取依赖资源列表,递归确保获取所有层级的依赖资源列表
    /// </summary>
    /// <param name="path">资源路径</param>
    /// <param name="dependList">存储依赖资源的容器</param>
    public static void GetAllDependResources(string path, Queue<string> dependList)
    {
        // Works depth-first: each new dependency is queued, then its alpha atlas if there is one,
        // then its own dependencies. The Contains check skips anything already queued, which also
        // stops cycles.
        if (!m_dependDic.ContainsKey(path))
            return;
        //添加当前资源的依赖资源
        string[] strArr = m_dependDic[path];
        for (int i = 0; i < strArr.Length; i++)
        {
            if (!dependList.Contains(strArr[i]))
            {
                dependList.Enqueue(strArr[i]);
                if (UIHelper.IsEnableEtcAtlas())
                {
                    string aPath = UIHelper.TryGetAtlasAlphaPath(strArr[i]);
                    if (!string.IsNullOrEmpty(aPath))
                    {
                        dependList.Enqueue(aPath);
                    }
                }
                //递归获取当前资源的依赖资源
                GetAllDependResources(strArr[i], dependList);
            }
        }
    }

    /// <summary>
    /// Pairs a source asset with the callback that receives its clone.
    /// </summary>
    private class InstanceItem
    {
        public UnityEngine.Object go;
        public Action<GameObject> callBack;
    }

    /// <summary>
    /// Update drains this queue one item per call.
    /// </summary>
    private static readonly Queue<InstanceItem> m_instanceQueue = new Queue<InstanceItem>();

    /// <summary>
    /// 异步实例化
    /// </summary>
    static void InstanceAsync(UnityEngine.Object go, Action<GameObject> callBack)
    {
        m_instanceQueue.Enqueue(new InstanceItem { go = go, callBack = callBack });
    }

    /// <summary>
    /// Batches wait here in order, and only the batch at the head is worked on.
    /// </summary>
    static Queue<MultiLoadItem> m_multiLoad = new Queue<MultiLoadItem>();

    /// <summary>
    /// True while an item from a batch is loading; Update returns early while it is set.
    /// </summary>
    static bool m_isMultiLoading = false;
    /// <summary>
    /// Path of the batch item in flight; its callback clears it.
    /// </summary>
    static string m_curLoadingPath = null;
    /// <summary>
    /// 资源管理类更新
    /// 当加载多个资源时，使用队列依次加载
    /// </summary>
    public static void Update()
    {
        //处理玩家头像加载提交
        if (m_waiting_load_head.Count > 0)
        {
            // A query goes out when none is pending or the last one is more than 6 seconds old.
            // All waiting entries move into m_loading_head, and each ID is sent only once.
            if (m_loading_head.Count == 0 || Time.time > (m_last_wait_time + 6))
            {
                m_last_wait_time = Time.time;
                m_loading_head.AddRange(m_waiting_load_head);
                m_waiting_load_head.Clear();

                req_query_picture_url req = new req_query_picture_url();
                for (var i = 0; i < m_loading_head.Count; ++i)
                {
                    if (req.nID.IndexOf(m_loading_head[i].key) == -1)
                        req.nID.Add(m_loading_head[i].key);
                }
                NetLayer.Send(req);
            }
        }

        //实例化
        if (m_instanceQueue.Count > 0)
        {
            // At most one instantiation per Update call, which spreads the cost of cloning across
            // calls.
            InstanceItem item = m_instanceQueue.Dequeue();
            if (item.callBack != null) item.callBack(GameObject.Instantiate(item.go) as GameObject);
        }

        //多资源队列
        if (m_multiLoad.Count == 0) return;

        if (m_isMultiLoading)
        {
            // If the in-flight path has left the table, for example through a Clear call, before
            // its callback ran, the batch is released so the queue does not stall.
            if (!string.IsNullOrEmpty(m_curLoadingPath) && !m_resourceItemDic.ContainsKey(m_curLoadingPath))
            {
                m_isMultiLoading = false;
            }
            else
            {
                return;
            }
        }
        MultiLoadItem multiItem = m_multiLoad.Peek();

        //加载完成
        if (multiItem.items.Count == 0)
        {
            // An empty batch finishes here: completeCallBack runs, and the next batch waits for a
            // later Update call.
            MultiLoadItem multi = m_multiLoad.Dequeue();
            if (multi.completeCallBack != null)
                multi.completeCallBack();
            return;
        }
        ResourceItem deqItem = multiItem.items.Dequeue();

        m_isMultiLoading = true;
        m_curLoadingPath = deqItem.Path;
        // The callback calls Update again, so a run of already cached items completes in one call
        // chain, each nested call also draining one instantiation. Uncached items continue when
        // their coroutine finishes.
        LoadCore(deqItem, (item) =>
        {
            m_curLoadingPath = null;
            if (multiItem.eachCallBack != null)
                multiItem.eachCallBack(item);

            m_isMultiLoading = false;
            Update();

        }, false);

    }

    //================= for old 
    static Dictionary<string, string> m_serverFileVerion;//服务器文件的版本信息
    static Dictionary<string, string> m_serverFileSize;//服务器文件大小信息
    static Dictionary<string, string> m_outsideFileVersion;//外部资源文件的版本信息
    static Dictionary<string, string> m_localFileVerion;//本地文件的版本信息
    /// <summary>
    /// Timer handle for the pending FileList.txt write; 0 means no write is scheduled.
    /// </summary>
    static int m_flush_timer;

    /// <summary>
    /// Does the same lookup as BeginResourceLoadAsync but synchronously and without firing
    /// callbacks. A missing asset leaves the item in the Loading state.
    /// </summary>
    static void BeginResourceLoad(ResourceItem item)
    {
        item.SetLoadState(EResItemLoadState.Loading);
        UnityEngine.Object asset = Resources.Load(item.Path);
        if (asset == null)
        {
            UnityEngine.Object[] arr = Resources.LoadAll(item.Path);
            if (arr == null || arr.Length == 0)
            {
                Logger.Error("资源不存在：\n" + "路径：" + item.Path);
                return;
            }
            item.SetAssets(arr);
        }
        else
        {
            item.SetMainAsset(asset);
        }
        item.SetLoadState(EResItemLoadState.Completed);
        if (item.IsClearAfterLoaded)
        {
            if (m_resourceItemDic.ContainsKey(item.Path))
                m_resourceItemDic.Remove(item.Path);
        }
    }

    //加载头像
    private static IEnumerator BeginRoleHeadLoadNextAsync(ResourceItem item)
    {
        string filename = item.Path;
        //本地File文件系统
        string local_www = GetCacheHeadPath(Regex.Match(filename, m_head_name_reg).Value);
        if (File.Exists(local_www))
        {
            filename = "file:///" + local_www;
        }
        //网络文件系统
        using (WWW www = new WWW(filename))
        {
            yield return www;

            // The item completes whether or not the request succeeded. Failures get a black
            // texture so waiting callbacks still run.
            item.SetLoadState(EResItemLoadState.Completed);
            Logger.Log("[ResourceManager]: BeginRoleHeadLoadNextAsync, url={0}, msg={1}", www.url, www.error);
            if (www.isDone && string.IsNullOrEmpty(www.error))
            {
                item.SetMainAsset(www.texture);

                // Only textures fetched from the network are queued for saving; ones read from the
                // cache folder are not written again.
                if (!www.url.StartsWith("file:///"))
                {
                    //加到需要保存的头像列表中去
                    m_loaded_head_list.Add(item);
                }
            }
            else
            {
                item.SetMainAsset(Texture2D.blackTexture);
            }
        }

        item.LaunchCallBack();

        //计算还需加载的头像数
        m_loading_thread = Mathf.Max(m_loading_thread -= 1, 0);
        // This coroutine's slot is released, with the counter kept at 0 or above. A waiting item,
        // if any, takes the slot in a new coroutine; otherwise the downloaded avatars are passed
        // to SaveLoadedHead.
        if (m_loading_head_list.Count > 0)
        {
            ResourceItem next_item = m_loading_head_list[0];
            m_loading_head_list.RemoveAt(0);

            ++m_loading_thread;
            m_monoDriver.StartCoroutine(BeginRoleHeadLoadNextAsync(next_item));
        }
        //没有等待加载的头像时,保存已加载的头像文件
        else
        {
            SaveLoadedHead();
        }
    }

    /// <summary>
    /// When true, BeginAssetBundleLoadAsync also writes each loaded bundle into the SD resource
    /// folder. It starts out false.
    /// </summary>
    static bool m_save_loaded_file = false;

    /// <summary>
    /// 保存已加载的个性化头像
    /// </summary>
    public static void SaveLoadedHead()
    {
        // Writes only once the list has reached its capacity, initially 5. With fewer avatars
        // nothing is written and the list is kept for later.
        if (m_loaded_head_list.Count < m_loaded_head_list.Capacity)
        {
            return;
        }

        string headdir = GetCacheHeadPath();
        if (!Directory.Exists(headdir))
        {
            Directory.CreateDirectory(headdir);
        }
        try
        {
            for (int i = 0; i < m_loaded_head_list.Count; ++i)
            {
                ResourceItem item = m_loaded_head_list[i];
                // Each texture is saved as PNG under the name the regex extracts, the same name
                // BeginRoleHeadLoadNextAsync looks for in the cache folder.
                string name = Regex.Match(item.Path, m_head_name_reg).Value;
                if (string.IsNullOrEmpty(name))
                {
                    Logger.Log("---头像未捕获到存储名: {0}", item.Path);
                    continue;
                }
                string filename = headdir + name;
                Texture2D texture = item.MainAsset as Texture2D;
                if (texture != null)
                {
                    Logger.Log("---头像写入本地文件系统: {0}", filename);
                    File.WriteAllBytes(filename, (item.MainAsset as Texture2D).EncodeToPNG());
                }
            }
        }
        catch (Exception e)
        {
            // An exception ends the writes for this batch, and the list is cleared either way.
            Logger.Log("[ResourceManager]: SaveLoadedHead error, msg={0}", e.Message);
        }
        m_loaded_head_list.Clear();
    }

    /// <summary>
    /// 运行时加载资源
    /// </summary>
    #region runtime load
    private static IEnumerator BeginResourceLoadAsync(ResourceItem item)
    {
        // Resources.LoadAsync returns a single asset. A null result falls back to
        // Resources.LoadAll, which also covers paths that name a folder.
        item.SetLoadState(EResItemLoadState.Loading);
        ResourceRequest rr = Resources.LoadAsync(item.Path);
        yield return rr;
        UnityEngine.Object asset = rr.asset;
        if (asset == null)
        {
            UnityEngine.Object[] arr = Resources.LoadAll(item.Path);
            if (arr == null || arr.Length == 0)
            {
                // Callbacks still run, with the item not marked Completed and holding no asset.
                Logger.Error("资源不存在：\n" + "路径：" + item.Path);
                item.LaunchCallBack();
                yield break;
            }
            item.SetAssets(arr);
        }
        else
        {
            item.SetMainAsset(asset);
        }
        item.SetLoadState(EResItemLoadState.Completed);
        // The item leaves the table before its callbacks run: they still receive it, but a later
        // LoadCore for the same path starts a fresh load.
        if (item.IsClearAfterLoaded)
        {
            if (m_resourceItemDic.ContainsKey(item.Path))
                m_resourceItemDic.Remove(item.Path);
        }
        item.LaunchCallBack();
    }

    private static IEnumerator BeginAssetBundleLoadAsync(ResourceItem item)
    {
        // A null, pathless or already loaded item is skipped without firing any callbacks.
        if (item == null || string.IsNullOrEmpty(item.Path) || item.IsLoaded)
        {
            yield break;
        }
        var st = Time.realtimeSinceStartup;
        // Bundle files are named path + ".assetbundle". GetResFullPathWww picks the downloaded
        // copy when one exists.
        string filename = GetResFullPathWww(item.Path + ".assetbundle");

        item.SetLoadState(EResItemLoadState.Loading);

        WWW www = new WWW(filename);
        yield return www;
        // On the web platform, this loop keeps waiting until the request is done or reports an
        // error.
        if (Driver.m_platform == EnumPlatform.web)
        {
            while (!www.isDone && string.IsNullOrEmpty(www.error))
            {
                yield return null;
            }
        }

        // Loads that take longer than one second are logged, except on mobile platforms.
        if (!Driver.isMobilePlatform && Time.realtimeSinceStartup - st > 1.0f)
        {
            Logger.Log("加载耗时：[{0}]\nUrl:{1}", Time.realtimeSinceStartup - st, filename);
        }

        if (string.IsNullOrEmpty(www.error))
        {
            item.SetLoadState(EResItemLoadState.Completed);

            // With NeedCRC, the CRC32 of the raw bytes is stored on the item and passed to
            // VerifyResCrc; otherwise CRC is 0.
            if (item.NeedCRC)
            {
                item.CRC = MyUtil.CRC32(www.bytes);
                VerifyResCrc(item.Path + ".assetbundle", item.CRC);
                Logger.Log("calc assetbundle crc of {0}:{1}", item.Path + ".assetbundle", item.CRC);
            }
            else
                item.CRC = 0;

            //保存到本地文件，只供内部使用
            if (m_save_loaded_file)
            {
                m_monoDriver.StartCoroutine(SaveABToLoaclFile(item.Path + ".assetbundle", www.url, www.bytes));
            }

            //资源名不能携带额外信息
            string fileName = Regex.Replace(item.Path.Substring(item.Path.LastIndexOf('/') + 1), @"[+].*", "");
            // The asset name is the last path segment with any "+suffix" removed, so
            // "Sound/Battle/hit+Sound_Battle" loads asset "hit". Without IsSaveAssetBundle, the
            // main asset and all assets are extracted and the bundle is unloaded with false, which
            // frees the bundle but keeps those assets alive.
            if (!item.IsSaveAssetBundle)
            {
                item.SetMainAsset(www.assetBundle.LoadAsset(fileName));
                item.SetAssets(www.assetBundle.LoadAllAssets());
                item.LaunchCallBack();
                www.assetBundle.Unload(false);
            }
            else
            {
                // Otherwise the bundle stays open inside the item, so assets such as single
                // sprites can be loaded by name later.
                item.SetAssetBundle(www.assetBundle, fileName);
                item.LaunchCallBack();
            }


            www.Dispose();
        }
        else
        {
            item.SetLoadState(EResItemLoadState.Error);
            Logger.Error(string.Format("加载资源失败：url-{0}, message-{1}", www.url, www.error));
            item.LaunchCallBack();
        }

        // clearAfterLoaded items are removed after their callbacks run, followed by
        // Resources.UnloadUnusedAssets and a full garbage collection.
        if (item.IsClearAfterLoaded)
        {
            ResourceManager.Clear(item.Path);
            ResourceManager.GarbageCollect();
        }
    }

    /// <summary>
    /// Appends an xcopy line for the item's bundle to CopyRes.bat in the working directory. If the
    /// file does not exist yet, it first writes the path variables and copy lines for eight fixed
    /// files.
    /// </summary>
    private static void CreateCopyResBat(ResourceItem item)
    {
        if (!File.Exists("CopyRes.bat"))
        {
            File.AppendAllText("CopyRes.bat", "@echo off\r\n");
            File.AppendAllText("CopyRes.bat", "set WORK_PATH=" + "StreamingAssetsLib\\" + "StandaloneWindows" + "\r\n");
            File.AppendAllText("CopyRes.bat", "set OUTPUT_PATH=" + "Assets\\StreamingAssets" + "\r\n");

            string[] arr = new string[8] { @"Managed\ClientDLL.bytes", @"Managed\UpdateWorkerDLL.bytes", @"VersionInfo\FileList.txt", @"VersionInfo\FileSize.txt"
            , @"Atlas\UpdateWorkerBg.assetbundle", @"Atlas\UpdateWorker.assetbundle", @"UI\Update\PanelUpdateBg.assetbundle"
            ,@"UI\Update\PanelUpdate.assetbundle"};

            for (int i = 0; i < arr.Length; i++)
            {
                File.AppendAllText("CopyRes.bat", string.Format("echo f | xcopy /y \"%WORK_PATH%\\{0}\" \"%OUTPUT_PATH%\\{0}\"\r\n", arr[i]));
            }
        }
        File.AppendAllText("CopyRes.bat", string.Format("echo f | xcopy /y \"%WORK_PATH%\\{0}.assetbundle\" \"%OUTPUT_PATH%\\{0}.assetbundle\"\r\n", item.Path.Replace('/', '\\')));
    }
    #endregion runtime load


    /// <summary>
    /// 加载外部资源保存到本地
    /// </summary>
    /// <param name="path"></param>
    /// <param name="url"></param>
    /// <param name="bytes"></param>
    /// <returns></returns>
    public static IEnumerator SaveABToLoaclFile(string path, string url, byte[] bytes)
    {
        //保存硬盘
        if (url != null)
        {
            // Only HTTP downloads, or file URLs in the editor, are written; any other URL ends the
            // coroutine without doing anything.
            if ((Application.isEditor && url.StartsWith("file")) || url.StartsWith("http"))
            {
                string localfile = UpdateWorker.SdRootPath + UpdateWorker.ResDir + path;
                string current_crc = MyUtil.CRC32String(bytes);
                // Bytes whose CRC32 string differs from the server table entry are not saved.
                if (current_crc != ExtendFuncHelper.GetValue(m_serverFileVerion, path, null))
                {
                    Logger.Error("文件保存校验失败：" + current_crc + " " + ExtendFuncHelper.GetValue(m_serverFileVerion, path, null) + "\n" + url);
                    yield break;
                }
                try
                {
                    var dirPath = Path.GetDirectoryName(localfile);
                    if (!String.IsNullOrEmpty(dirPath) && !Directory.Exists(dirPath))
                    {
                        Directory.CreateDirectory(dirPath);
                    }
                    File.WriteAllBytes(localfile, bytes);
                    Logger.Log("保存资源文件：" + localfile);
                }
                catch (Exception e)
                {
                    Logger.Error(e.Message);
                    yield break;
                }


                // The local version table is updated in memory, and a FileList.txt write is
                // scheduled three seconds later. A nonzero m_flush_timer means a write is already
                // pending, so a burst of saves produces a single write.
                if (m_localFileVerion != null)
                {
                    m_localFileVerion[path] = current_crc;
                    if (m_flush_timer == 0)
                    {
                        m_flush_timer = TimerManager.SetTimeOut(3f, SaveLocalFileList);
                    }
                }
                yield break;
            }
        }
    }

    private static void SaveLocalFileList()
    {
        // The timer handle is reset first so the next save can schedule another flush. Each entry
        // becomes "name=crc", with "=outside" appended for files in the outside table, and the
        // whole file is rewritten.
        m_flush_timer = 0;
        if (m_localFileVerion != null && m_localFileVerion.Count > 0)
        {
            float t0 = Time.realtimeSinceStartup;

            //写FileList.txt,保存下载的asset
            StringBuilder fileTextBuilder = new StringBuilder();
            foreach (KeyValuePair<string, string> pair in m_localFileVerion)
            {
                if (m_outsideFileVersion != null && m_outsideFileVersion.ContainsKey(pair.Key))
                {
                    fileTextBuilder.AppendLine(pair.Key + "=" + pair.Value + "=outside");
                }
                else
                {
                    fileTextBuilder.AppendLine(pair.Key + "=" + pair.Value);
                }
            }

            string localpath = UpdateWorker.SdRootPath + UpdateWorker.InfoDir + "FileList.txt";

            try
            {
                string dir = Path.GetDirectoryName(localpath);
                if (!String.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                File.WriteAllText(localpath, fileTextBuilder.ToString());
            }
            catch (Exception e)
            {
                Logger.Error(e.Message);
            }
            Logger.Log(Time.realtimeSinceStartup - t0 + "s====================重写本地FileList.txt");
        }
    }

    #region public
    /// <summary>
    /// 获取头像读写路径 
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static string GetCacheHeadPath(string name = null)
    {
        // A null name returns the folder itself, SdRootPath + "www/HeadIcon/".
        return GetCachePath("HeadIcon/" + name);
    }

    /// <summary>
    /// 获取读写路径
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static string GetCachePath(string name = null)
    {
        // Every cache path sits under SdRootPath + "www/"; an empty name returns that folder.
        string fullpaht = UpdateWorker.SdRootPath + "www/";
        if (!string.IsNullOrEmpty(name))
        {
            fullpaht += name;
        }
        return fullpaht;
    }

    /// <summary>
    /// 获取经过http的3个文件夹后的资源的路径
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static string GetResFullPathWww(string path)
    {
        // Checks the plain file path but returns the www form of the same location. Files that
        // were never downloaded come from the app's own www root.
        if (File.Exists(UpdateWorker.SdRootPath + UpdateWorker.ResDir + path))
            return UpdateWorker.SdRootPathWww + UpdateWorker.ResDir + path;
        return UpdateWorker.AppRootPathWww + path;
    }

    /// <summary>
    /// 安全下载资源
    /// </summary>
    private static IEnumerator BeginSafeDownload(string url, string crc = null)
    {
        // Uses the same three-attempt fetch and CRC check as BeginDownloadAsset. The last value
        // the coroutine yields is the bytes, or null when no attempt returned data.
        byte[] bytes = null;

        //try three time if download failed.
        for (int count = 0; count < 3; count++)
        {
            UnityEngine.WWW www = new WWW(url);
            yield return www;
            while (!www.isDone && string.IsNullOrEmpty(www.error))
            {
                yield return null;
            }
            if (!string.IsNullOrEmpty(www.error) || !www.isDone)
            {
                bytes = null;
            }
            else
            {
                bytes = www.bytes;
            }
            www.Dispose();

            if (bytes != null)
            {
                if (crc != null)
                {
                    string current_crc = MyUtil.CRC32String(bytes);
                    if (crc != current_crc)
                    {
                        Logger.Log("校验失败{0} SerCRC:{1} fileCRC:{2} {3}"
                            , count + 1, crc, current_crc, url);
                        continue;
                    }
                    break;
                }
                else
                {
                    break;
                }
            }
            else
            {
                Logger.Log("下载失败" + (count + 1) + " " + url);
            }
        }
        yield return bytes;
    }


    /// <summary>
    /// float.MaxValue means no check time has been set; VerifyResCrc moves it to five seconds
    /// ahead.
    /// </summary>
    private static float m_verifyDelayTime = float.MaxValue;
    /// <summary>
    /// Only the delay time changes, and on the web platform nothing changes at all.
    /// </summary>
    private static void VerifyResCrc(string path, UInt32 crc)
    {
        if (Driver.m_platform == EnumPlatform.web)
        {
            return;
        }
        m_verifyDelayTime = Time.time + 5;
    }
    #endregion public

    #region Clear

    /// <summary>
    /// 清空资源
    /// </summary>
    public static void Clear(string path, bool unloadAllLoadedObjects = false)
    {
        // Items carrying tag 1 are protected and stay in the table; all others are cleared and
        // removed. A null or unknown path is ignored.
        if (path != null && m_resourceItemDic.ContainsKey(path))
        {
            if (m_resourceItemDic[path].HasTags(1))
            {
                return;
            }
            m_resourceItemDic[path].Clear(unloadAllLoadedObjects);
            m_resourceItemDic.Remove(path);
        }
    }

    /// <summary>
    /// 根据标签删除
    /// </summary>
    public static void Clear(int tags, bool opposite = false, bool unloadAllLoadedObjects = false)
    {
        // Paths are collected first because removing entries while enumerating the dictionary
        // would throw. With opposite true, items without the tags are removed instead. Tag-1 items
        // still survive through Clear(path).
        List<string> removeList = new List<string>();
        foreach (KeyValuePair<string, ResourceItem> pair in m_resourceItemDic)
        {
            if (!opposite && pair.Value.HasTags(tags) || opposite && !pair.Value.HasTags(tags))
                removeList.Add(pair.Value.Path);
        }
        for (int i = 0; i < removeList.Count; i++)
        {
            Clear(removeList[i], unloadAllLoadedObjects);
        }
        removeList.Clear();
    }

    /// <summary>
    /// 清空所有资源
    /// </summary>
    public static void Clear(EResType resType, bool clearDepend = false)
    {
        // With clearDepend, every dependency of a matching item is removed too, without checking
        // whether other cached items depend on it. Protected tag-1 items are skipped.
        List<string> removeList = new List<string>();
        Queue<string> queue = new Queue<string>();
        foreach (KeyValuePair<string, ResourceItem> pair in m_resourceItemDic)
        {
            if (pair.Value.Type == resType)
            {
                removeList.Add(pair.Value.Path);
                if (clearDepend)
                {
                    queue.Clear();
                    GetAllDependResources(pair.Value.Path, queue);
                    removeList.AddRange(queue);
                }
            }
        }
        for (int i = 0; i < removeList.Count; i++)
        {
            Clear(removeList[i], false);
        }
        removeList.Clear();
    }

    public static void ClearAtlas(string name)
    {
        // Clears both the atlas and its ETC alpha companion.
        Clear("Atlas/" + name);
        Clear("AtlasAlpha/" + name + "_a");
    }

    public static void ClearDepend(string path)
    {
        List<string> removeList = new List<string>();
        Queue<string> queue = new Queue<string>();
        // Does nothing unless the path itself is cached; if it is, the path and its whole
        // dependency chain are cleared.
        if (m_resourceItemDic.ContainsKey(path))
        {
            removeList.Add(path);
            queue.Clear();
            GetAllDependResources(path, queue);
            removeList.AddRange(queue);
        }
        for (int i = 0; i < removeList.Count; i++)
        {
            Clear(removeList[i], false);
        }
        removeList.Clear();
    }

    /// <summary>
    /// 清空所有资源
    /// </summary>
    public static void ClearAll()
    {
        // Pending avatars are passed to SaveLoadedHead first. Every item is then cleared
        // regardless of tag, unlike Clear(path), and unused assets are unloaded before a garbage
        // collection.
        SaveLoadedHead();

        foreach (KeyValuePair<string, ResourceItem> pair in m_resourceItemDic)
        {
            pair.Value.Clear(false);
        }
        m_resourceItemDic.Clear();
        GarbageCollect();
    }

    public static void GarbageCollect()
    {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    //删除某个对象
    public static void Destroy(UnityEngine.Object obj)
    {
        // Unity's overloaded null check also skips objects that have already been destroyed.
        if (obj != null)
            GameObject.Destroy(obj);
    }
    #endregion Clear

    public static string UpdateUrl
    {
        get { return m_update_url; }
    }

    public static string GetDefaultAvatarUrl(uint avatar, uint sex)
    {
        // sex 0 selects the girl set: avatar 3 with sex 0 gives "<update
        // url>public/avatar/avatar_girl3.png". Any other sex gives avatar_boy plus the number.
        return
            string.Format("{0}public/avatar/{1}.png", m_update_url, sex == 0 ? "avatar_girl" + avatar : "avatar_boy" + avatar);
    }

    /// <summary>
    /// Host for the loaders and avatar coroutines; Init sets it.
    /// </summary>
    private static MonoBehaviour m_monoDriver;
    private static string m_fileList;

    /// <summary>
    /// 处理头像地址查询结果
    /// </summary>
    private static void Rec_query_picture_url(rec_query_picture_url rmo)
    {
        // The pending list is copied and cleared first so Update may send the next query. Every
        // returned ID gets a URL, "error_url" when empty, and each waiting request is replayed
        // through LoadCustomRoleIcon. A failed nCode drops the waiting requests without calling
        // them back.
        var old_handler = m_loading_head.ToArray();
        m_loading_head.Clear();

        if (ProtoBufUtil.CheckNcode(rmo.nCode, false))
        {
            for (var i = 0; i < rmo.nRealUrl.Count; ++i)
            {
                CDRoleHead.AddUrl(rmo.nRealUrl[i].nID, !string.IsNullOrEmpty(rmo.nRealUrl[i].nRealUrl) ? rmo.nRealUrl[i].nRealUrl : "error_url");
            }

            for (var i = 0; i < old_handler.Length; ++i)
            {
                // IDs the reply did not cover have no URL and are not replayed.
                string url = CDRoleHead.GetUrl(old_handler[i].key);
                if (!string.IsNullOrEmpty(url))
                {
                    LoadCustomRoleIcon(url, old_handler[i].value);
                }
            }
        }
    }


    /// <summary>
    /// Materials built by LoadAtlasAlphaMaterial, keyed by shader name, atlas and index joined with
    /// '_'.
    /// </summary>
    static Dictionary<string, UnityEngine.Material> m_atlasMatDic;
    static Dictionary<string, DownloadAssetsInfo> m_downloadProgressDic;
}
