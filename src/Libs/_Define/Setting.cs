/*
 * Collects game-wide tuning values as static fields: frame rate, sound volumes, Unity layer names
 * with their layer numbers and bit masks, camera depths, fields of view and distances, player
 * collider sizes and movement timings, and on/off switches. Most are mutable statics that other
 * code can overwrite at runtime; those marked const are fixed when compiled. Init fills every
 * LAYER_VALUE field from its layer name and then builds masks for most of them. It must run before
 * any layer value or mask is read, because until then all of them hold 0.
 */
using UnityEngine;

public class GameSetting
{
    public static int FRAME_RATE = 40;
    public static string CONTROL_TYPE = "";

    //声音播放总体调节
    public static float SOUND_VOLUME_EXPLORE = 2f;//探索场景
    public static float SOUND_VOLUME_BATTLE = 1f;//战斗场景
    public static float SOUND_VOLUME_UI = 1f;//UI状态

    public static float SWITCH_WEAPON_SOUND_PLAY_MIN_INTERVAL = 2f; //主角切换武器声音播放间隔

    //层名称
    public static string LAYER_NAME_DEFAULT = "Default";                    //场景详情层
    public static string LAYER_NAME_MAIN_PLAYER = "MainPlayer";             //主角
    public static string LAYER_NAME_OTHER_PLAYER_FRIEND = "OtherPlayer_Friend";   //其他玩家Friend
    public static string LAYER_NAME_OTHER_PLAYER_ENEMY = "OtherPlayer_Enemy";   //其他玩家Enemy
    public static string LAYER_NAME_OTHER_PLAYER = "OtherPlayer";           //其他玩家
    public static string LAYER_NAME_DMM_PLAYER = "DmmPlayer";               //训练假寇
    public static string LAYER_NAME_STORY_PLAYER = "StoryPlayer";           //剧情人物

    public static string LAYER_NAME_AUTOTARGET = "AutoTarget";              //主角瞄准游戏中物体
    public static string LAYER_NAME_BUILDING = "Building";                  //场景建筑
    public static string LAYER_NAME_AIR_WALL = "AirWall";                   //主角空气墙，不让出边界范围
    public static string LAYER_NAME_BULLET = "Bullet";                  //子弹
    public static string LAYER_NAME_UI = "UI";                                                  //主UI及3DUI
    public static string LAYER_NAME_BATTLE_EFFECT = "BattleEffect";         //战斗特效
    public static string LAYER_NAME_SCENE_EFFECT = "SceneEffect";           //场景装饰
    public static string LAYER_NAME_DEATH_BOX = "DeathBox";

    public static string LAYER_NAME_FREEVIEW_PLAYER = "FreeviewPlayer";     //模型展示角色

    public static string LAYER_NAME_SKYBOX = "SkyBox";                  //天空盒

    /// <summary>
    /// Layer numbers, from 0 to 31 once Init has run, or -1 when the name has no layer. The
    /// starting 0 is also the Default layer's number, so reading one before Init silently points at
    /// Default.
    /// </summary>
    public static int LAYER_VALUE_DEFAULT = 0;
    public static int LAYER_VALUE_MAIN_PLAYER = 0;
    public static int LAYER_VALUE_OTHER_PLAYER_FRIEND = 0;
    public static int LAYER_VALUE_OTHER_PLAYER_ENEMY = 0;
    public static int LAYER_VALUE_OTHER_PLAYER = 0;
    public static int LAYER_VALUE_DMM_PLAYER = 0;
    public static int LAYER_VALUE_STORY_PLAYER = 0;

    public static int LAYER_VALUE_AUTOTARGET = 0;
    public static int LAYER_VALUE_BUILDING = 0;
    public static int LAYER_VALUE_AIR_WALL = 0;
    public static int LAYER_VALUE_BULLET = 0;
    public static int LAYER_VALUE_UI = 0;
    public static int LAYER_VALUE_SKYBOX = 0;

    public static int LAYER_VALUE_BATTLE_EFFECT = 0;
    public static int LAYER_VALUE_SCENE_EFFECT = 0;

    public static int LAYER_VALUE_DEATH_BOX = 0;

    public static int LAYER_VALUE_FREEVIEW_PLAYER = 0;

    //LayerMask
    public static int LAYER_MASK_DEFAULT = 0;
    public static int LAYER_MASK_MAIN_PLAYER = 0;
    public static int LAYER_MASK_OTHER_PLAYER_FRIEND = 0;
    public static int LAYER_MASK_OTHER_PLAYER_ENEMY = 0;
    public static int LAYER_MASK_OTHER_PLAYER = 0;
    public static int LAYER_MASK_DMM_PLAYER = 0;
    public static int LAYER_MASK_STORY_PLAYER = 0;

    public static int LAYER_MASK_AUTOTARGET = 0;
    public static int LAYER_MASK_BUILDING = 0;
    public static int LAYER_MASK_AIR_WALL = 0;
    public static int LAYER_MASK_UI = 0;

    public static int LAYER_MASK_DEATH_BOX = 0;

    public static int LAYER_MASK_FREEVIEW_PLAYER = 0;

    /// <summary>
    /// A Unity camera with a higher depth renders later. The scene texture camera (2) therefore
    /// draws over the main player camera (1), which draws over the scene camera (0).
    /// </summary>
    public static int CAMERA_DEEPTH_SCENECAMERA = 0;
    public static int CAMERA_DEEPTH_MAINPLAYER_CAMERA = 1;
    public static int CAMERA_DEEPTH_SCENE_TEX_CAMERA = 2;
    public static int FOV_SCENE_CAMERA_DEFAULT = 45;
    public static int FOV_MAINPLAYER_CAMERA = 60;
    public static int FOV_SNIPER_MAINPLAYER_CAMERA = 32;
    public static float MAINPLAYER_CAMERA_NEARPLANE = 0.001f;
    public static float MAINPLAYER_CAMERA_FARPLANE = 10f;
    public static Vector3 MAIN_PLAYER_CAMERA_LOCALPOS = new Vector3();
    public static Vector3 MAIN_PLAYER_CAMERA_LOCALROT = new Vector3();
    public static Vector3 MAIN_PLAYER_CAMERA_MOVEDOWNPOS = new Vector3(0f, -0.15f, 0f);
    /// <summary>
    /// The move-down time of 0.15 is longer than the move-up time of 0.1, so the camera drops more
    /// slowly than it comes back.
    /// </summary>
    public static float MAIN_PLAYER_CAMERA_MOVEDOWN_TIME = 0.15f;        //相机位置下降时间
    public static float MAIN_PLAYER_CAMERA_MOVEUP_TIME = 0.1f;          //相机位置上升时间
    public static float MAIN_PLAYER_CAMERA_MOVE_GRAVITY_TIME = 0.25f;   //相机高度偏移时间
    public static EptVector3 MAIN_PLAYER_SCENECAMERA_LOCALPOS;
    public static Vector3 MAIN_PLAYER_SCENECAMERA_LOCALROT;

    /// <summary>
    /// Const fields are compiled into the code that uses them, so changing one means recompiling
    /// its users. The static fields around them can instead be changed while the game runs.
    /// </summary>
    public const float FIRE_RAYTEST_LENGTH = 1000f;
    public const float FIRE_LINE_EFFECT_DISTANCE = 100f; //子弹射线，弹壳的动态特效绘制忽略距离
    public const float GUN_RAYHITPOS_DISTANCE = 20f;     //枪械射线点视角瞄准点依据距离
    public const float CAMERA_DRAG_FACTOR = 0.2f;

    public const float CAMERA_MODE_FOLLOW_ROTY_MIN = 10f; //主角视角，视角角度极限值
    public const float CAMERA_MODE_FOLLOW_ROTY_MAX = 170f; //主角视角，视角角度极限值
    public const float CAMERA_MODE_FOLLOW_DELTA_HEIGHT = 1.7f; //主角第3人称镜头，镜头离主角注视点高度
    public const float CAMERA_MODE_FOLLOW_DISTANCE = 2f; //主角第3人称镜头，镜头离主角注视点距离
    public const float CAMERA_MODE_FIXEDPOS_HEIGHT = 2f; //固定位置，相机最偏离主角脚底的高度
    public const float CAMERA_MODE_FIXEDPOS_DISTANCE = 6f; //固定位置，相机离主角脚底坐标的距离
    public const float CAMERA_MODE_RESCURE_ROTY_MIN = 20f;
    public const float CAMERA_MODE_RESCURE_ROTY_MAX = 80f;
    public const float CAMERA_RAYTEST_OFFSET = 0.3f;

    public static float WATCH_DEAD_CAMERA_DISTANCE = 5f; //观战角色尸体的相机固定距离
    public static float WATCH_DEAD_CAMERA_HEIGHT = 1.5f; //观战角色尸体的相机相对角色站立高度
    public static float WATCH_DEAD_CAMERA_ROTATION_X = 10f; //俯视角度


    public static float PLAYER_COLLIDER_HEIGHT_STAND = 1.7f;          //角色碰撞器站立状态高度
    public static float PLAYER_COLLIDER_HEIGHT_CROUCH = 1.2f;         //角色碰撞器蹲下状态高度
    public static float PLAYER_CHARACTERCONTROLLER_CENTER_OFFSET = -0.01f;        //角色碰撞器
    public static float PLAYER_GROUNDCHECK_HEIGHT_OFFSET = 0.1f;        //角色检查是否落地射线高度偏移
    public static float PLAYER_GROUNDED_OFFSET = 0.04f;                   //方块边缘判定落地宽容高度
    /// <summary>
    /// A getter-only property, so unlike the fields around it, it cannot be reassigned at runtime.
    /// </summary>
    public static float PLAYER_JUMP_MAX_HEIGHT { get { return 1f; } } //角色最大跳跃高度

    public static float GRAVITY_JUMPUP { get { return CAMERA_MODE_FOLLOW_ROTY_MIN; } }
    public static float GRAVITY { get { return 25; } }

    public static float PLAYER_HEAD_SLOT_OFFSET = 0f;//角色挂载点高度偏移
    public static float PLAYER_NOTMOVE_SEND_POS_INTERVAL = 2f;//主角没有移动，偶尔也要发送移动协议
    public static float PLAYER_SETPOS_TIMEOUT = 3f;
    public const float PLAYER_SETPOS_JUMP_TIMEOUT = 1f;

    public static float PLAYER_AIM_BACK_CENTER_DELAY = 0.5f; //视角准心回归到正中位置延迟
    public static float PLAYER_AIM_BACK_CENTER_SPEED = 6f;  //视角准心回归到正中位置速度
    public static float PLAYER_AIM_ROTATE_SPEED = 40f;
    public const float AIM_NAME_HEGIHT_RATE = 0.1f;

    public static float PLAYER_CROSSHAIR_AIM_SPEED = 200f; //主角准星瞄准变化速度

    public static float OTHER_PLAYER_JUMP_COMPLETE_CHECK_INTERVAL = 0.2f;     //其他玩家判定是否跳跃Idle的间隔
    public static float OTHER_PLAYER_DEAD_DISAPPEAR_TIME = 2.5f;              //其他玩家死亡后2.5秒消失
    public static float PLAYER_SWITCHWEAPON_SEND_PROTO_INTERVAL = 0.2f;       //主角切换武器协议发送间隔
    public static float PLAYER_JUMP_MOVE_SLOW_TIME = 0.7f;                    //起跳后移动速度变慢时间

    public static float PLAYER_SET_ALPHA_TIME = 1f;                         //角色设置透明度过渡时间
    public static float PLAYER_SET_SCALE_TIME = 1f;                         //角色设置缩放度过渡时间
    public static float PLAYER_SET_FOV_TIME = 1f;                           //角色设置相机视野角度过渡时间

    public static float PLAYER_BORN_CHECK_OTHERPLAYER_DISTANCE = 5f;          //出生点检测到其他玩家距离小于此值将重新选取出生点

    public static float FOLLOW_PLAYER_DEFAULT_VERTICAL_ROTATE = -20f;         //引导玩家视角上下默认角度
    public static float AIM_POINT_RAYTEST_INTERVAL = 0.1f;                    //射线瞄准点检测间隔

    public static float GRAVITY_RAY_DISTANCE = 50f;                           //重力射线高度调整偏移上限

    //开发者相关
    public static bool enableGunFire = true;
    public static bool enableGunShell = true;
    public static bool enableDanheng = true;
    public static bool enableOPRayTest = true;


    public static bool enableBattleUI = true;//战斗界面开启关闭

    public static bool enableSmallMap = true;
    public static bool enableSound = true;

    public static bool enableUIWorldAchievement = true;
    public static bool enableUISelfAchievement = true;
    public static bool enableUIKillList = true;


    public static bool enableRigRot = true;
    public static bool enableCameraLog = false;

    public static bool checkCheat = true;
    public static bool openGravity = true;
    public static bool openJumpUp = true;
    public static bool jumpUpMsg = false;
    public static bool openMove = true;
    public static bool fireRateMsg = false;
    public static bool openCheckPosMsg = false;

    public static int smallMapUpdateFrameInterval = 6;

    /// <summary>
    /// This field has no initializer, so it is 0 until some code assigns it. The same holds for the
    /// fields below that lack an initializer, and configGameSettingLine starts as null.
    /// </summary>
    public static float PlayerColliderSlope; //坡道判定斜率
    /// <summary>
    /// Four distances, one for each index from 0 to 3; the last two are equal at 420.
    /// </summary>
    public static float[] IodLevelDistance = new float[4] { 20, 80, 420, 420 }; //增加鹰眼显示的距离修正

    public static ConfigGameSettingLine configGameSettingLine;
    public static float EffectPosZOffset;
    public static float MPColliderRadius; //玩家碰撞器半径
    public static float MPStepOffset; //玩家爬坡能力设置
    public static float OPColliderRadius; //其它玩家碰撞器半径

    //按层名称取得层号与层掩码(未定义的层掩码为0)
    public static void Init()
    {
        // LayerMask.NameToLayer returns -1 for a name that is not defined in the project, so any
        // of these can be -1 after Init.
        LAYER_VALUE_DEFAULT = LayerMask.NameToLayer(LAYER_NAME_DEFAULT);
        LAYER_VALUE_MAIN_PLAYER = LayerMask.NameToLayer(LAYER_NAME_MAIN_PLAYER);
        LAYER_VALUE_OTHER_PLAYER_FRIEND = LayerMask.NameToLayer(LAYER_NAME_OTHER_PLAYER_FRIEND);
        LAYER_VALUE_OTHER_PLAYER_ENEMY = LayerMask.NameToLayer(LAYER_NAME_OTHER_PLAYER_ENEMY);
        LAYER_VALUE_OTHER_PLAYER = LayerMask.NameToLayer(LAYER_NAME_OTHER_PLAYER);
        LAYER_VALUE_DMM_PLAYER = LayerMask.NameToLayer(LAYER_NAME_DMM_PLAYER);
        LAYER_VALUE_STORY_PLAYER = LayerMask.NameToLayer(LAYER_NAME_STORY_PLAYER);
        LAYER_VALUE_AUTOTARGET = LayerMask.NameToLayer(LAYER_NAME_AUTOTARGET);
        LAYER_VALUE_BUILDING = LayerMask.NameToLayer(LAYER_NAME_BUILDING);
        LAYER_VALUE_AIR_WALL = LayerMask.NameToLayer(LAYER_NAME_AIR_WALL);
        LAYER_VALUE_BULLET = LayerMask.NameToLayer(LAYER_NAME_BULLET);
        LAYER_VALUE_UI = LayerMask.NameToLayer(LAYER_NAME_UI);
        LAYER_VALUE_SKYBOX = LayerMask.NameToLayer(LAYER_NAME_SKYBOX);
        LAYER_VALUE_BATTLE_EFFECT = LayerMask.NameToLayer(LAYER_NAME_BATTLE_EFFECT);
        LAYER_VALUE_SCENE_EFFECT = LayerMask.NameToLayer(LAYER_NAME_SCENE_EFFECT);
        LAYER_VALUE_DEATH_BOX = LayerMask.NameToLayer(LAYER_NAME_DEATH_BOX);
        LAYER_VALUE_FREEVIEW_PLAYER = LayerMask.NameToLayer(LAYER_NAME_FREEVIEW_PLAYER);

        // Converts a layer number to a one-bit mask, so layer 8 gives 1 << 8 = 256. For -1 it
        // returns 0 rather than shifting, because C# masks the shift count to its low five bits: 1
        // << -1 would become 1 << 31, a negative int naming layer 31.
        System.Func<int, int> mask = (layer) => layer < 0 ? 0 : 1 << layer;
        // Masks are built only for the layers listed here. The bullet, skybox, battle-effect and
        // scene-effect layers get numbers above, but their masks are not computed here.
        LAYER_MASK_DEFAULT = mask(LAYER_VALUE_DEFAULT);
        LAYER_MASK_MAIN_PLAYER = mask(LAYER_VALUE_MAIN_PLAYER);
        LAYER_MASK_OTHER_PLAYER_FRIEND = mask(LAYER_VALUE_OTHER_PLAYER_FRIEND);
        LAYER_MASK_OTHER_PLAYER_ENEMY = mask(LAYER_VALUE_OTHER_PLAYER_ENEMY);
        LAYER_MASK_OTHER_PLAYER = mask(LAYER_VALUE_OTHER_PLAYER);
        LAYER_MASK_DMM_PLAYER = mask(LAYER_VALUE_DMM_PLAYER);
        LAYER_MASK_STORY_PLAYER = mask(LAYER_VALUE_STORY_PLAYER);
        LAYER_MASK_AUTOTARGET = mask(LAYER_VALUE_AUTOTARGET);
        LAYER_MASK_BUILDING = mask(LAYER_VALUE_BUILDING);
        LAYER_MASK_AIR_WALL = mask(LAYER_VALUE_AIR_WALL);
        LAYER_MASK_UI = mask(LAYER_VALUE_UI);
        LAYER_MASK_DEATH_BOX = mask(LAYER_VALUE_DEATH_BOX);
        LAYER_MASK_FREEVIEW_PLAYER = mask(LAYER_VALUE_FREEVIEW_PLAYER);
    }

}
