/*
 * Drives a push-to-talk overlay on top of the speech SDK. showSpeaker with status 0 opens the
 * panel, mutes game audio and starts recording; any other status stops recording and sets a close
 * deadline. The open panel sits in a static field, so static calls such as UpdateSpeaker and
 * closeSpeaker reach it. Each frame, Update either spins a loading icon until that deadline
 * (status 1) or watches how far the pointer has moved up from the press point, switching between
 * send and cancel. It also redraws the volume icon when a new level has arrived.
 */
using UnityEngine;
using UnityEngine.UI;

class PanelSpeechSpeaker : BasePanel
{
    private static PanelSpeechSpeaker _instance;
    /// <summary>
    /// -1 after opening, hiding or closing; showSpeaker sets 0 to start recording and any other
    /// value to stop, and Update treats 1 as the wait-then-close state.
    /// </summary>
    private int _status = -1;
    private int _volume;
    private bool _volume_updated;
    private Vector3 _click_position = Vector3.zero;
    private float _deadline;
    private GameObject[] _speaker_go_ary = null;
    private Transform _loading_go;
    private GameObject _speaker_img;
    private GameObject _ban_voice_img;
    private Image _tip;
    private Image _tip2;
    private Text _result_txt;
    /// <summary>
    /// Static so that the send or cancel choice made while dragging is still known when the
    /// stopping showSpeaker call picks the close deadline.
    /// </summary>
    private static bool _is_send_voice = true;

    public static bool VOICE_CALLING = false;
    public static bool CUSTOM_RECORDING = false;

    /// <summary>
    /// DATA_URL and SYNC_RESULT keep the arguments of a showSpeaker call whose SDK initialisation
    /// failed, and are cleared once a call gets past initialisation.
    /// </summary>
    public static string DATA_URL = null;
    public static bool SYNC_RESULT = false;
    public static string HOLDER = null;

    public PanelSpeechSpeaker()
    {
        SetPanelPrefabPath("UI/Chat/PanelSpeechSpeaker");

        AddPreLoadRes("Atlas/Chat", EResType.Atlas);
        AddPreLoadRes("UI/Chat/PanelSpeechSpeaker", EResType.UI);
    }

    public override void Init()
    {
        _speaker_go_ary = new GameObject[transform.Find("speaker").childCount];
        for (int i = 0; i < _speaker_go_ary.Length; ++i)
        {
            _speaker_go_ary[i] = transform.Find("speaker").GetChild(i).gameObject;
        }
        _loading_go = transform.Find("loading_img");
        _ban_voice_img = transform.Find("ban_voice_img").gameObject;
        _ban_voice_img.TrySetActive(false);
        _speaker_img = transform.Find("speaker").gameObject;
        _speaker_img.TrySetActive(true);
        _tip = transform.Find("tip").GetComponent<Image>();
        _tip2 = transform.Find("tip2").GetComponent<Image>();
        _result_txt = transform.Find("result_txt").GetComponent<Text>();
        _result_txt.text = "";
    }

    public override void InitEvent()
    {

    }

    public static bool IsShow()
    {
        return _instance != null && _instance.IsLogicOpen();
    }

    public static bool IsSendVoice { get { return _is_send_voice; } }

    public static void showSpeaker(int status = 0, string url = null, bool sync = false)
    {
        if (!SdkManager.IsSpeechInitialized)
        {
            // On failed initialisation nothing else happens: no panel opens and audio stays
            // unmuted.
            if (SdkManager.InitSpeaker("timeout=15000") != EnumSpeechStatus.INITIALIZED)
            {
                Logger.Log("[PanelSpeechSpeaker]: 语音功能未初始化");

                DATA_URL = url;
                SYNC_RESULT = sync;

                return;
            }
        }

        DATA_URL = null;
        SYNC_RESULT = false;

        if (status == 0)
        {
            // Only a status-0 call can open the panel; other statuses act on an instance that is
            // already open, or do nothing.
            if (_instance == null || !_instance.IsLogicOpen())
            {
                _instance = UIManager.PopChatPanel<PanelSpeechSpeaker>();
            }
        }

        if (_instance != null)
        {
            int prev = _instance._status;

            _instance._status = status;

            // Repeating the current status does nothing, so the SDK is not started or closed twice
            // for one press.
            if (_instance._status != prev)
            {
                if (_instance._status == 0)
                {
                    Singleton<ChatModel>.Instance.StopSpeech();

                    AudioManager.MusicMute = true;
                    AudioManager.SoundMute = true;
                    _is_send_voice = true;

                    SdkManager.ShowSpeaker(url, sync);
                }
                else
                {
                    // Example: stopping at Time.time 10 while sending gives a deadline of 13, so
                    // the loader spins for three seconds before Update calls closeSpeaker; when
                    // cancelled, the deadline is the current time and the panel closes on the next
                    // frame.
                    _instance._deadline = Time.time + (_is_send_voice ? 3 : 0);

                    SdkManager.CloseSpeaker(true);
                }
            }
        }
    }

    public static void ClearOptMask()
    {
        VOICE_CALLING = false;
        CUSTOM_RECORDING = false;
    }

    public static void closeSpeaker()
    {
        if (_instance == null)
            return;

        Logger.Log("[PanelSpeechSpeaker]: closeSpeaker()");

        _instance._ban_voice_img.TrySetActive(false);
        _instance._speaker_img.TrySetActive(true);

        _instance._status = -1;
        _instance._deadline = 0;
        _instance._volume = 0;
        _instance.HidePanel();

        // The static reference is cleared after hiding, so IsShow returns false and the next
        // status-0 call pops a fresh panel.
        _instance = null;

        AudioManager.MusicMute = false;
        AudioManager.SoundMute = false;

        SdkManager.CloseSpeaker(false);
    }

    public static void UpdateSpeaker(int value = 0)
    {
        if (_instance != null)
        {
            _instance.UpdateData(value);
        }
    }

    public void UpdateData(int value = 0)
    {
        // The flag is raised only when the level changes, so Update redraws the icons only then.
        if (_volume != value)
        {
            _volume_updated = true;
        }
        _volume = value;
    }

    public override void OnShow()
    {
        // Update measures the upward drag against this press position.
        _click_position = Input.mousePosition;

        _status = -1;
        _deadline = 0;
        _volume = 0;

        if (!IsOpen() || m_go == null)
        {
            return;
        }

        UpdateVolume(0);
        _result_txt.text = "";
        _tip.gameObject.TrySetActive(true);
        _tip2.gameObject.TrySetActive(false);

        _loading_go.gameObject.TrySetActive(false);
    }

    public override void OnHide()
    {
        _status = -1;
        _deadline = 0;
        _volume = 0;
    }

    public override void OnBack()
    {

    }

    public override void OnDestroy()
    {

    }

    public override void Update()
    {
        if (!IsOpen() || m_go == null)
        {
            return;
        }

        if (_status == 1)
        {
            if (_deadline > 0 && Time.time >= _deadline)
            {
                _deadline = 0;

                closeSpeaker();
            }
            else
            {
                if (!_loading_go.gameObject.activeSelf)
                {
                    UpdateVolume(100);
                    _result_txt.text = "";
                    _loading_go.gameObject.TrySetActive(true);
                }

                // One full turn per second, whatever the frame rate.
                _loading_go.Rotate(0, 0, -360 * Time.deltaTime, Space.Self);
            }
        }
        else
        {
            // Dragging 100 pixels or more above the press point switches to cancel mode; moving
            // back below it switches back to send.
            UpdateCancelStatus(Input.mousePosition.y - _click_position.y);

            if (_loading_go.gameObject.activeSelf)
            {
                UpdateVolume(100);
                _loading_go.gameObject.TrySetActive(false);
            }
            if (_volume_updated)
            {
                _volume_updated = false;
                UpdateVolume(_volume);
            }
        }
    }

    private void UpdateCancelStatus(float value)
    {
        if (m_go == null)
        {
            return;
        }

        if (value >= 100 && _is_send_voice)
        {
            _is_send_voice = false;
            _ban_voice_img.TrySetActive(true);
            _speaker_img.TrySetActive(false);
            _tip.gameObject.TrySetActive(false);
            _tip2.gameObject.TrySetActive(true);
        }
        else if (value < 100 && !_is_send_voice)
        {
            _is_send_voice = true;
            _ban_voice_img.TrySetActive(false);
            _speaker_img.TrySetActive(true);
            _tip.gameObject.TrySetActive(true);
            _tip2.gameObject.TrySetActive(false);
        }
    }

    private void UpdateVolume(int value)
    {
        if (m_go == null)
        {
            return;
        }

        int offset = 0;

        // Maps a 0–100 level onto the speaker child icons. Example: with 5 children the scale is
        // 25, and a level of 30 gives Ceil(1.2) = 2, the third icon. Levels past 100 clamp to the
        // last icon, and 0 shows the first icon only.
        if (value > 0 && _speaker_go_ary.Length > 1)
        {
            int scale = 100 / (_speaker_go_ary.Length - 1);

            offset = Mathf.Min((int)Mathf.Ceil((float)value / scale), _speaker_go_ary.Length - 1);
        }

        for (int i = 0; i < _speaker_go_ary.Length; ++i)
        {
            _speaker_go_ary[i].TrySetActive(offset == i);
        }
    }

    private void OnSpeechSyncHandler(string value)
    {
        // Recognised text is appended only while recording; once status is 1 it is ignored.
        if (m_go == null || _status == 1)
        {
            return;
        }

        _result_txt.text += value;
    }
}
