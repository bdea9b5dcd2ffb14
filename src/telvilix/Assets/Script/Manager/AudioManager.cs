/*
 * Holds the game's sound names and plays all of its music and sound effects through one persistent
 * GameObject. `AudioConst` maps names and currency types to clip keys, and holds the delay tables
 * used when spoken numbers are chained. `AudioManager` is static and must be started with `Init`;
 * after that, its play methods fetch named AudioSources from `GetSource`, which creates them on
 * first use. Clips load asynchronously through `ResourceManager.LoadAudio` and are cached in
 * `m_audioDic` by full path. Background music alternates between two looping sources, and the
 * caller must call `Update` every frame to cross-fade between them. Positional hit sounds use a
 * growing pool of `FPSAudioSource` objects.
 */
using System.Collections.Generic;
using UnityEngine;

internal class AudioConst
{
    /// <summary>
    /// Maps a currency type to the sound key played for it. Any type without a case, including ones
    /// added to the enum later, falls back to `soundCoin`.
    /// </summary>
    public static string GetMoneySound(EnumMoney moneyType)
    {
        string sound = "";
        switch (moneyType)
        {
            case EnumMoney.bean:sound = soundChouma;break;
            case EnumMoney.energy:sound = soundGetEnergy;break;
            case EnumMoney.dirty:sound = soundGiveShit;break;
            case EnumMoney.flower:sound = soundGiveFlower;break;
            case EnumMoney.guard:sound = soundWheelGuard;break;
            case EnumMoney.coin:sound = soundTicket;break;
            case EnumMoney.diamond:sound = soundDiamond;break;
            default:sound = soundCoin;break;
        }
        return sound;
    }


    #region main voice
    public const string btnLogin = "turnCall";
    public const string btnClick = "btnClick";
    #endregion

    #region common

    public const string soundWin = "win";
    public const string soundTurnCall = "turnCall";
    public const string soundShunzi = "shunzi";
    public const string soundShakeDice = "shakeDice";
    public const string soundLost = "lost";
    public const string soundLeopardReward = "leopardReward";
    public const string soundCoin = "coin";
    public const string soundBean = "bean";
    public const string soundTicket = "ticket";
    public const string soundDiamond = "diamond";
    public const string soundClockAlert = "clockAlert";
    public const string soundClock = "clock";
    public const string soundChouma = "chouma";
    public const string soundBaozi = "baozi";
    public const string soundUpdateRank = "updateRank";

    public const string soundGameRank = "gameRank";
    public const string soundAdd = "jiabei";
    public const string soundNoAdd = "bujiabei";
    public const string soundOpenDice = "openDice";


    public const string soundBgHall = "Hall_1";
    public const string soundBgBattle = "fight";
    public const string soundBgBattleUp = "fight_up";
    public const string soundGuessTips = "guesstips";
    public const string soundStartGame = "startGame";
    public const string soundGetReward = "getReward";
    public const string soundMatchSuccess = "matchSuccess";
    public const string soundTurnTable = "turnTable";
    public const string soundWheelSteal = "wheelSteal";
    public const string soundWheelStealSuccess = "wheelStealSuccess";
    public const string soundWheelStealFail = "wheelStealFail";
    public const string soundWheelGuard = "wheelGuard";
    public const string soundWheelBox = "wheelBox";
    public const string soundWheelFail = "wheelFail";
    public const string soundBoxChangeCard = "boxChangeCard";
    public const string soundWheelDestroy = "wheelDestroy";
    public const string soundWheelDestroyFail = "wheelDestroyFail";
    public const string soundWheelDestroySuccess = "wheelDestroySuccess";
    public const string soundGetEnergy = "getEnergy";
    public const string soundPutBean = "putBean";

    public const string soundFactoryWork = "factoryWork";
    public const string soundFactoryFix = "factoryFix";
    public const string soundGiveShit = "giveShit";
    public const string soundGiveFlower = "giveFlower";

    public const string soundPotHot = "potHot";
    /// <summary>
    /// 转盘音效
    /// </summary>
    public const string soundDial = "back";



    /*** 三公 音效***/
    public const string soundWinThree = "winThree";
    public const string soundWinSix = "winSix";
    public const string soundWinTen = "winTen";
    public const string soundWinAll = "winAll";

    public const string soundPointFix = "pointFix";

    public const string soundGameOut = "gameOut";
    public const string soundGameReward = "gameReward";
    public const string soundTeamPointNice = "teamPointNice";
    public const string soundTeamPointShow = "getReward";

    /*** 30S cry ***/
    public const string soundOpenDanger = "openDanger";

    public const string soundEndVictor = "endVictor";
    public const string soundKillOut = "killOut";
    public const string soundAtYou = "atYou";
    public const string soundModeOpen = "soundModeOpen";
    public const string soundModeClose = "soundModeClose";
    public const string soundAlert = "soundAlert";

    #region stage
    public const string soundStageReach = "stageReach";
    public const string soundStageReset = "stageSettle";
    public const string soundStageSettle = "stageSettle";
    public const string soundZhai = "zhai";
    public const string soundPoZhai = "pozhai";


    /// <summary>
    /// Delays in seconds between a called count and its point voice, for boy and girl voices.
    /// `getCallNumTimeBySex` picks index 0, 1 or 2 by the size of the count.
    /// </summary>
    public static float[] SoundTimeBoy = new float[]{0.5f,0.75f,1.0f};
    public static float[] SoundTimeGirl = new float[]{0.625f,0.75f,1.0f};
    #endregion
    #endregion
}

//局间声音管理
public static class AudioManager
{
    private const string SOUND_DIR = "Sounds/";
    private const string HIT_POINT = "hitPoint";
    private const float GLOBAL_SOUND_CD = 0f;
    private static Transform m_audioTran;
    private static Transform m_listenerParent;
    private static AudioListener m_listener;

    private static bool m_music_disable = false;
    private static bool m_sound_disable = false;

    private static bool m_musicMute = false;
    /// <summary>
    /// Music, UI sound and fight sound each have their own volume. The setters cap each volume at
    /// 0.5, so the cap only applies to values set later, not to these starting values.
    /// </summary>
    private static float m_musicVolume = 0.3f;
    private static bool m_soundMute = false;
    private static float m_soundVolumn = 0.5f;
    private static float m_fightSoundVolumn = 0.5f;

    /// <summary>
    /// Named sources, all added as components on the one manager GameObject, so a sound on one key
    /// never cuts off a sound on another key.
    /// </summary>
    private static Dictionary<string, AudioSource> m_audioSourceDic;
    private static List<FPSAudioSource> m_hitList;
    /// <summary>
    /// Loaded clips, keyed by their full resource path, so "Sounds/2D/x" and "Sounds/x" are cached
    /// separately.
    /// </summary>
    private static Dictionary<string, AudioClip> m_audioDic;

    //背景音切换相关
    private static string m_curBgSourceName = "music_background1";
    private static float m_fadeValue = 0;
    private static bool m_isBgCrossFading = false;

    /// <summary>
    /// Per-key cooldown length and last play time for `PlayHitSound`. Both use seconds from
    /// `Time.time`.
    /// </summary>
    private static Dictionary<string, float> m_hitSoundCdDic = new Dictionary<string, float>();
    private static Dictionary<string, float> m_hitSoundLastPlaySoundDic = new Dictionary<string, float>();

    /// <summary>
    /// The order of these steps matters. The dictionaries and `m_audioTran` must exist before the
    /// `MusicDisable`/`SoundDisable` setters run, because those setters reach `GetSource`.
    /// `SetListener` also reads `m_hitList`. The null check makes repeat calls do nothing.
    /// </summary>
    public static void Init()
    {
        if (m_audioTran == null)
        {
            m_audioSourceDic = new Dictionary<string, AudioSource>();
            m_hitList = new List<FPSAudioSource>();
            m_audioDic = new Dictionary<string, AudioClip>();
            m_audioTran = new GameObject("AudioManager").transform;
            GameObject.DontDestroyOnLoad(m_audioTran);
            MusicDisable = !GlobalSettingParam.singleton.GetSettingParamBool("Music");
            SoundDisable = !GlobalSettingParam.singleton.GetSettingParamBool("Sound");
            SetListener();
        }
    }

    /// <summary>
    /// AudioManager is a plain static class, so nothing calls this by itself; the owner must call
    /// it once per frame. Fading runs at 0.8 per second, so a fade lasts about 1.25 s. Example:
    /// with fade 0.5 and music volume 0.3, both sources play at 0.15. Once fade passes 1, the older
    /// source is stopped.
    /// </summary>
    public static void Update()
    {
        if (m_isBgCrossFading)
        {
            var curBgSource = GetSource(m_curBgSourceName);
            var otherBgSource = GetSource(m_curBgSourceName == "music_background1" ? "music_background2" : "music_background1");
            otherBgSource.volume = (1.0f - m_fadeValue) * m_musicVolume;
            curBgSource.volume = m_fadeValue * m_musicVolume;
            m_fadeValue += Time.deltaTime * 0.8f;
            if (m_fadeValue > 1)
            {
                m_isBgCrossFading = false;
                otherBgSource.Stop();
            }
        }
    }
    /// <summary>
    /// Resets cooldowns and the cross-fade state back to how they start. Sources and cached clips
    /// are kept.
    /// </summary>
    static void Dispose()
    {
        m_hitSoundCdDic.Clear();
        m_hitSoundLastPlaySoundDic.Clear();

        m_curBgSourceName = "music_background1";
        m_fadeValue = 0;
        m_isBgCrossFading = false;
    }

    /// <summary>
    /// Moves the single AudioListener onto `parent`, or back onto the manager object when `parent`
    /// is null. A null parent also destroys every pooled hit-sound object.
    /// </summary>
    public static void SetListener(Transform parent = null)
    {
        if (parent == null)
        {
            for (int i = 0; i < m_hitList.Count; i++)
            {
                GameObject.Destroy(m_hitList[i].gameObject);
            }
            m_hitList.Clear();
        }

        if (parent == null)
        {
            parent = m_audioTran;
        }

        // The old listener is destroyed immediately, not at the end of the frame, so only one
        // listener exists after the new one is added.
        if (m_listenerParent != null)
        {
            GameObject.DestroyImmediate(m_listener);
        }

        m_listenerParent = parent;
        m_listener = m_listenerParent.gameObject.AddComponent<AudioListener>();
    }

    /// <summary>
    /// Guide voices skip the clip cache and load again on every call. They play on their own source
    /// and stop whatever that source was playing first.
    /// </summary>
    public static void PlayGuideVoice(string clipName)
    {
        if (m_listener == null)
            return;

        string clipPath = "Sounds/2D/" + clipName;
        AudioSource source = GetSource("sound_guide_ui");

        ResourceManager.LoadAudio(clipPath, (clip) =>
        {
            PlayAudioOneShot(source, clip, true, 1, m_soundVolumn, m_soundMute || m_sound_disable);
        });
    }

    /// <summary>
    /// The clip path is "Sounds/2D/" plus the name. A cache hit plays at once; a miss loads,
    /// caches, then plays. The ContainsKey check inside the callback matters when two loads of the
    /// same path are pending, because otherwise the second `Add` would throw.
    /// </summary>
    public static void PlayUISound(string clipName,bool stopFirst = true)
    {
        if (m_listener == null)
            return;

        string clipPath = "Sounds/2D/" + clipName;
        AudioSource source = GetSource("sound_ui");
        if (m_audioDic.ContainsKey(clipPath))
        {
            PlayAudioOneShot(source, m_audioDic[clipPath], stopFirst, 1, m_soundVolumn, m_soundMute || m_sound_disable);
        }
        else
        {
            ResourceManager.LoadAudio(clipPath, (clip) =>
            {
                if (!m_audioDic.ContainsKey(clipPath))
                {
                    m_audioDic.Add(clipPath, clip);
                }
                PlayAudioOneShot(source, clip, stopFirst, 1, m_soundVolumn, m_soundMute || m_sound_disable);
            });
        }
    }

    /// <summary>
    /// Passing null (the default) stops everything currently playing on the shared "sound_ui"
    /// source.
    /// </summary>
    public static void StopUISound(string clipName = null)
    {
        if (m_listener == null)
            return;

        AudioSource source = GetSource("sound_ui");
        if (clipName == null)
        {
            source.Stop();
        }
    }

    /// <summary>
    /// Plays the spoken count and then, after a delay, the spoken point. Both paths start with
    /// "boy/" when sex is 1 and "girl/" otherwise, followed by the type. Example: num 5, point 3,
    /// sex 2, type 0, with 3 players in play. This plays "girl/0/5ge", then after 0.625 s plays
    /// "girl/0/3". The "_up" suffix would apply only when num is at least 6. A point of 0 plays
    /// only the count.
    /// </summary>
    public static void PlayCallPointSound(uint num, uint point = 0, uint sex = 1, int type = 0)
    {
        string numStr;
        string pointStr;
        float waitTime;
        numStr = (sex == 1 ? "boy/":"girl/") + type + "/";
        var soundNameNum = numStr + num + "ge";
        string soundNamePoint = numStr + point + ((num>=WorldManager.singleton.countPlayerNumExceptOut()*2)?"_up":"");
        PlayUISound(soundNameNum, false);
		if (point != 0)
		{
			waitTime = getCallNumTimeBySex (num, sex);
			TimerManager.SetTimeOut (waitTime, () => {
				PlayUISound (soundNamePoint, false);
			});
		}
    }

    /// <summary>
    /// Example: num 12 falls in the 9–20 band, giving index 1. With sex 2 this returns 0.75 s from
    /// the girl table. Any sex other than 1 uses the girl table.
    /// </summary>
    public static float getCallNumTimeBySex(uint num, uint sex)
    {
        int index = 0;
        if (num < 9)
        {
            index = 0;
        }
        else if (num < 21)
        {
            index = 1;
        }
        else
        {
            index = 2;
        }

        if (sex == 1)
        {
            return AudioConst.SoundTimeBoy[index];
        }
        else
        {
            return AudioConst.SoundTimeGirl[index];
        }
    }

    /// <summary>
    /// A times value of 1 picks "kai"; any other value picks "qiangkai".
    /// </summary>
    public static void PlayOpenDiceSound(int times,uint sex = 1,int type = 0)
    {
        var soundName = (sex == 1 ? "boy/" : "girl/") + type + "/"+ (times == 1 ? "kai" : "qiangkai");
        PlayUISound(soundName, false);
    }

    public static void PlayGuessSound(uint sex = 1, int type = 0)
    {
        var soundName = (sex == 1 ? "boy/" : "girl/") + type + "/ding";
        PlayUISound(soundName, false);
    }

    public static void PlaySexVoiceSound(string soundName,uint sex = 1, int type = 0)
    {
        soundName = (sex == 1 ? "boy/" : "girl/") + type + "/" + soundName;
        PlayUISound(soundName, false);
    }

    //随机播放一条该语言(type)的快捷聊天语音
    public static void RandomQuickVoie(EnumSex sex, bool stopFirst, int type = 0)
    {
        // Keeps only chat rows whose language equals `type` and that have an audio name.
        // `Random.Range` with ints excludes the upper bound, so every row in the list can be
        // picked. With no matching rows, nothing plays.
        List<TDChat> list = new List<TDChat>();
        foreach (TDChat line in ConfigManager.GetConfig<Configtb_chat>().m_dataArr)
        {
            if (line.language == type && !string.IsNullOrEmpty(line.audio))
                list.Add(line);
        }
        if (list.Count == 0)
            return;
        string soundName = list[UnityEngine.Random.Range(0, list.Count)].audio;
        PlayUISound((sex == EnumSex.boy ? "boy/" : "girl/") + type + "/" + soundName, stopFirst);
    }

    /// <summary>
    /// Only one loop can play at a time. While the loop source is playing, new requests are
    /// ignored, so switching clips needs `StopUISoundLoop` first. Mute for this source comes from
    /// the `SoundMute` setter, not from this method.
    /// </summary>
    public static void PlayUISoundLoop(string clipName)
    {
        if (m_listener == null)
            return;

        if (string.IsNullOrEmpty(clipName))
            return;

        if (null != GetSource("sound_ui_loop") && GetSource("sound_ui_loop").isPlaying)
            return;

        string clipPath = "Sounds/2D/" + clipName;
        ResourceManager.LoadAudio(clipPath, (clip) =>
        {
            if (clip != null)
            {
                var source = GetSource("sound_ui_loop");
                source.clip = clip;
                source.volume = m_soundVolumn;
                source.pitch = 1;
                source.loop = true;
                if (!source.isPlaying)
                    source.Play();
            }
        });
    }

    public static void StopUISoundLoop()
    {
        if (m_listener == null)
            return;

        AudioSource source = GetSource("sound_ui_loop");
        source.Stop();
    }

    /// <summary>
    /// Volume, mute and pitch are set on the shared source, so they also change any one-shots still
    /// playing on it. The final loudness is volume times `volumeScale`; for example, 0.5 × 0.8
    /// gives 0.4. Inactive or disabled sources are skipped.
    /// </summary>
    private static void PlayAudioOneShot(AudioSource source, AudioClip clip, bool stopFirst, float volumeScale, float volume, bool mute, float pitch = 1)
    {
        if (source == null || clip == null || !source.isActiveAndEnabled)
            return;

        if (stopFirst)
        {
            source.Stop();
        }

        source.volume = volume;
        source.mute = mute;
        source.pitch = pitch;
        source.PlayOneShot(clip, volumeScale);
    }

    /// <summary>
    /// Unlike `PlayAudioOneShot`, this replaces the source's main clip and restarts it, so only one
    /// clip plays per source.
    /// </summary>
    private static void PlayAudio(AudioSource source, AudioClip clip, bool stopFirst, float volume, bool mute, float pitch = 1)
    {
        if (source == null || clip == null)
            return;

        if (stopFirst)
        {
            source.Stop();
        }
        source.volume = volume;
        source.pitch = pitch;
        source.mute = mute;
        source.clip = clip;
        source.Play();
    }

    /// <summary>
    /// With no name given, a random track is picked from the scene's list. If that list is empty,
    /// the music stops instead. Track paths are "Music/" plus the name.
    /// </summary>
    public static void PlayBgMusic(string clipName = null)
    {
        if (m_listener == null)
            return;

        //scene没有指定bgMusic时随机播放bgMusics中的背景音乐
        if (string.IsNullOrEmpty(clipName))
        {
            string[] bgMusics = WorldManager.singleton.backgroundMusics;
            if (bgMusics != null && bgMusics.Length > 0)
            {
                clipName = bgMusics[UnityEngine.Random.Range(0, bgMusics.Length)];
            }
            else
            {
                StopBgMusic();
                return;
            }
        }

        //schdule background music
        ResourceManager.LoadAudio("Music/" + clipName, (clip) =>
        {
            if (clip != null)
            {
                // The new track goes on the idle source and starts at full music volume. From the
                // next `Update` onward it is faded in from 0, while the previous source fades out
                // and is then stopped.
                m_curBgSourceName = m_curBgSourceName == "music_background1" ? "music_background2" : "music_background1";
                var source = GetSource(m_curBgSourceName);
                source.clip = clip;
                source.volume = m_musicVolume;
                source.pitch = 1;
                source.loop = true;
                if (!source.isPlaying)
                    source.Play();
                m_fadeValue = 0;
                m_isBgCrossFading = true;
            }
        });
    }

    /// <summary>
    /// Stops the current track at once. Setting the fade flag lets `Update` fade out and stop the
    /// other source, if it is still sounding.
    /// </summary>
    public static void StopBgMusic()
    {
        if (m_listener == null)
            return;

        var source = GetSource(m_curBgSourceName);
        source.Stop();
        m_fadeValue = 0;
        m_isBgCrossFading = true;
    }

    /// <summary>
    /// Only looks at the source holding the newest track.
    /// </summary>
    public static bool IsBgMusicPlaying()
    {
        var source = GetSource(m_curBgSourceName);
        return source.isPlaying; 
    }

    /// <summary>
    /// Returns an empty string, and logs an error, when the current source has no clip yet.
    /// </summary>
    public static string GetBGMusicName() {
        var source = GetSource(m_curBgSourceName);
        if (source == null || source.clip == null) {
            Logger.Error(string.Format("GetBGMusicName m_curBgSourceName={0}   null!!", m_curBgSourceName));
            return string.Empty;
        }

        return source.clip.name;
    }
    /// <summary>
    /// 播放只有eff会播放的UI音效
    /// </summary>
    public static void PlayFightUIVoice(string clipName, bool stopFirst = false, float volumeScale = 1.0f)
    {
        if (null!= MainPlayer.singleton)
        {
            clipName += "_girl";
        }
        PlayFightUISound(clipName, stopFirst, volumeScale, "sound_fight_voice");
    }
    /// <summary>
    /// Fight sounds always pass mute as false and use the fight volume. Because of that,
    /// `SoundMute` and `SoundDisable` do not silence them. An empty `sourceKey` selects
    /// "sound_fight_2d".
    /// </summary>
    public static void PlayFightUISound(string clipName,bool stopFirst = false,float volumeScale=1.0f, string sourceKey = "")
    {
        if (m_listener == null)
            return;

        string clipPath = "Sounds/2D/" + clipName;
        AudioSource source = GetSource(string.IsNullOrEmpty(sourceKey) ? "sound_fight_2d" : sourceKey);

        if (m_audioDic.ContainsKey(clipPath))
        {
            PlayAudioOneShot(source, m_audioDic[clipPath], stopFirst, volumeScale, m_fightSoundVolumn, false);
        }
        else
        {
            ResourceManager.LoadAudio(clipPath, (clip) =>
            {
                if (!m_audioDic.ContainsKey(clipPath))
                {
                    m_audioDic.Add(clipPath, clip);
                }
                PlayAudioOneShot(source, clip, stopFirst, volumeScale, m_fightSoundVolumn, false);
            });
        }
    }

    /// <summary>
    /// Plays on a source supplied by the caller, with the path built under "Sounds/" instead of
    /// "Sounds/2D/". Like fight sounds, it is never muted.
    /// </summary>
    public static void PlayOneShot(AudioSource source, string clipName, float volumeScale = 1.0f, bool stopFirst = false)
    {
        if (m_listener == null)
            return;

        string clipPath = string.Format("{0}{1}", SOUND_DIR, clipName);
        if (m_audioDic.ContainsKey(clipPath))
        {
            PlayAudioOneShot(source, m_audioDic[clipPath], stopFirst, volumeScale, m_fightSoundVolumn, false);
        }
        else
        {
            ResourceManager.LoadAudio(clipPath, (clip) =>
            {
                if (!m_audioDic.ContainsKey(clipPath))
                {
                    m_audioDic.Add(clipPath, clip);
                }
                PlayAudioOneShot(source, clip, stopFirst, volumeScale, m_fightSoundVolumn, false);
            });
        }

    }

    /// <summary>
    /// Returns false if there is no listener or the key is still cooling down. Otherwise it returns
    /// true, even when the clip still has to load. A null or empty `cdNameKey` skips the cooldown
    /// entirely.
    /// </summary>
    public static bool PlayHitSound(Vector3 pos, string clipName, float distance, float volume =1.0f,string cdNameKey = null)
    {
        if (m_listener == null)
            return false;

        if (!string.IsNullOrEmpty(cdNameKey))
        {
            if (!m_hitSoundCdDic.ContainsKey(cdNameKey))
            {
                m_hitSoundCdDic.Add(cdNameKey, 0);
            }
            if (!m_hitSoundLastPlaySoundDic.ContainsKey(cdNameKey))
            {
                m_hitSoundLastPlaySoundDic.Add(cdNameKey,0);
            }
            float cd = m_hitSoundCdDic[cdNameKey];
            float lastTime = m_hitSoundLastPlaySoundDic[cdNameKey];
            if (Time.time - lastTime < cd)
            {
                return false;
            }
            m_hitSoundLastPlaySoundDic[cdNameKey] = Time.time;
            // The next cooldown is the base constant scaled by a random factor from 0.6 to 1.4.
            m_hitSoundCdDic[cdNameKey] = GLOBAL_SOUND_CD * UnityEngine.Random.Range(0.6f, 1.4f);
        }
        
        // The first pooled source that isn't playing is reused. If every source is busy, the pool
        // grows by one and never shrinks, until `SetListener(null)` destroys the whole pool.
        bool createNew = true;
        FPSAudioSource source = null;
        for (int i = 0; i < m_hitList.Count; i++)
        {
            if (!m_hitList[i].isPlaying)
            {
                createNew = false;
                source = m_hitList[i];
                break;
            }
        }
        if (createNew)
        {
            GameObject hitSound = new GameObject(HIT_POINT);
            AudioSource audioSources = hitSound.AddComponent<AudioSource>();
            // Max distance and linear rolloff are set only when the source is created. A reused
            // source keeps the distance from the call that created it, not the `distance` passed
            // now.
            audioSources.maxDistance = distance;
            audioSources.rolloffMode = AudioRolloffMode.Linear;
            FPSAudioSource newSource = new FPSAudioSource(audioSources, hitSound);
            newSource.transform.SetParent(m_audioTran);
            m_hitList.Add(newSource);
            source = newSource;
        }
        source.position = pos;

        string clipPath = SOUND_DIR + clipName;
        if (m_audioDic.ContainsKey(clipPath))
        {
            // Each hit gets a random pitch from 0.8 to 1.2, and its volume is the fight volume
            // times `volume`.
            PlayAudio(source.audioSource, m_audioDic[clipPath], false, m_fightSoundVolumn*volume, false, UnityEngine.Random.Range(0.8f, 1.2f));
        }
        else
        {
            ResourceManager.LoadAudio(clipPath, (clip) => 
            {
                if (!m_audioDic.ContainsKey(clipPath))
                {
                    m_audioDic.Add(clipPath, clip);
                }
                PlayAudio(source.audioSource, clip, false, m_fightSoundVolumn * volume, false, UnityEngine.Random.Range(0.8f, 1.2f));
            });
        }
        return true;
    }

    /// <summary>
    /// Creates the source on first request for a key. It needs `Init` to have run, because it uses
    /// `m_audioTran` and the dictionary.
    /// </summary>
    private static AudioSource GetSource(string key)
    {
        if (!m_audioSourceDic.ContainsKey(key))
        {
            AudioSource source = m_audioTran.gameObject.AddComponent<AudioSource>();
            m_audioSourceDic.Add(key, source);
        }
        return m_audioSourceDic[key];
    }

    /// <summary>
    /// The disable flag (from settings) and the mute flag are combined with OR. Re-running the
    /// `MusicMute` setter with its current value applies the new combined state to both music
    /// sources.
    /// </summary>
    public static bool MusicDisable
    {
        set
        {
            m_music_disable = value;
            MusicMute = m_musicMute;
        }
        get
        {
            return m_music_disable;
        }
    }

    /// <summary>
    /// Works the same way as `MusicDisable`, but for the UI sources.
    /// </summary>
    public static bool SoundDisable
    {
        set
        {
            m_sound_disable = value;
            SoundMute = m_soundMute;
        }
        get
        {
            return m_sound_disable;
        }
    }

    public static bool MusicMute
    {
        get
        {
            return m_musicMute;
        }
        set
        {
            m_musicMute = value;
            var source = GetSource("music_background1");
            source.mute = m_musicMute || m_music_disable;
            source = GetSource("music_background2");
            source.mute = m_musicMute || m_music_disable;
        }
    }

    /// <summary>
    /// Values above 0.5 are stored as 0.5; for example, 0.8 becomes 0.5. Both music sources get the
    /// volume at once, and during a fade `Update` overwrites it on the next frame.
    /// </summary>
    public static float MusicVolume
    {
        get
        {
            return m_musicVolume;
        }
        set
        {
            m_musicVolume = Mathf.Min(value, 0.5f);
            GetSource("music_background1").volume = m_musicVolume;
            GetSource("music_background2").volume = m_musicVolume;
        }
    }

    public static bool SoundMute
    {
        get
        {
            return m_soundMute;
        }
        set
        {
            m_soundMute = value;
            var source = GetSource("sound_ui");
            source.mute = m_soundMute || m_sound_disable;
            source = GetSource("sound_ui_loop");
            source.mute = m_soundMute || m_sound_disable;
        }
    }

    /// <summary>
    /// Applied at once to the UI and UI-loop sources. One-shot methods also read it on each play.
    /// </summary>
    public static float SoundVolume
    {

        get
        {
            return m_soundVolumn;
        }
        set
        {
            m_soundVolumn = Mathf.Min(value, 0.5f);
            GetSource("sound_ui").volume = m_soundVolumn;
            GetSource("sound_ui_loop").volume = m_soundVolumn;
        }
    }

    /// <summary>
    /// Only stored here. Fight, one-shot and hit sounds read it each time they play.
    /// </summary>
    public static float FightSoundVolume
    {
        get
        {
            return m_fightSoundVolumn;
        }
        set
        {
            m_fightSoundVolumn = Mathf.Min(value, 0.5f);
        }
    }
    /// <summary>
    /// Clears cooldowns and the clip cache, so clips load again on next use. Sources, the hit pool
    /// and the music state are left as they are.
    /// </summary>
    public static void Clear()
    {
        m_hitSoundCdDic.Clear();
        m_hitSoundLastPlaySoundDic.Clear();
        m_audioDic.Clear();
    }
}

/// <summary>
/// Keeps a pooled hit source together with its GameObject and transform. This lets the pool move
/// the sound to a position and destroy the whole object.
/// </summary>
class FPSAudioSource
{
    public AudioSource audioSource;
    public GameObject gameObject;
    public Transform transform;

    public FPSAudioSource(AudioSource kAS, GameObject go)
    {
        audioSource = kAS;
        gameObject = go;
        transform = go.transform;
    }

    public void PlayOneShot(AudioClip clip)
    {
        audioSource.PlayOneShot(clip);
    }

    public bool isPlaying
    {
        get
        {
            return audioSource.isPlaying;
        }
    }

    public float volume
    {
        set
        {
            audioSource.volume = value;
        }
    }

    public Vector3 position
    {
        set
        {
            transform.position = value;
        }
    }
}
