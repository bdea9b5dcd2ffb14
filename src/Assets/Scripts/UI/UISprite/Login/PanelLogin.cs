/*
 * Runs the login screen: Init looks up the child widgets and sets up the server-list grid, and
 * InitEvent hooks clicks on the fields Init filled in. Server data comes in through
 * OnServerDataLoaded, which picks a default server for the label. Clicking the label opens the
 * grid, and picking a row sets _selected_data and closes the grid. Pressing enter locks the
 * button, calls Login 0.8 s later and unlocks it after 6 s. OnHide cancels both pending timers.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using protobuf;

public class PanelLogin : BasePanel
{
    private Image m_imgBg;
    private Transform _info_canvas;
    private Text _server_name_txt;
    private InputField _account_txt;
    private Text _version_txt;
    private Button _enter_btn;
    private Button _change_account_btn;
    private Button _contract_btn;

    private static string m_serverListText;
    private GameObject m_serverList;
    private DataGrid m_dataGrid;
    private GameObject m_itemServer;
    /// <summary>
    /// Cleared when server data arrives; while it is true, pressing enter without a server does not
    /// request the list again.
    /// </summary>
    private bool _data_loading = false;
    /// <summary>
    /// Stays null until OnServerDataLoaded runs; until then the server label click does nothing.
    /// </summary>
    private Configtb_server_listLine[] _server_data;
    /// <summary>
    /// Null means no server is chosen, and the enter button then asks for the data again instead of
    /// logging in.
    /// </summary>
    private Configtb_server_listLine _selected_data;
    private Image m_imgLogo;
    public PanelLogin()
    {
        SetPanelPrefabPath("UI/Login/PanelLogin");
        // 预加载资源  
        AddPreLoadRes("UI/Login/PanelLogin", EResType.UI);
        AddPreLoadRes("Atlas/Login", EResType.Atlas);
    }

    public override void Init()
    {
        _contract_btn = m_tran.Find("BtnContract").GetComponent<Button>();
        _change_account_btn = m_tran.Find("BtnChange").GetComponent<Button>();
        _enter_btn = m_tran.Find("enter_btn").GetComponent<Button>();
        _info_canvas = m_tran.Find("info_canvas");
        _server_name_txt = m_tran.Find("info_canvas/Image/Label").GetComponent<Text>();
        _account_txt = m_tran.Find("info_canvas/InputField").GetComponent<InputField>();
        _account_txt.gameObject.AddComponent<InputFieldFix>();
        _version_txt = m_tran.Find("version_txt").GetComponent<Text>();

        m_imgBg = m_tran.Find("bg").GetComponent<Image>();

        m_serverList = m_tran.Find("ServerList").gameObject;
        m_itemServer = m_serverList.transform.Find("Content/ItemServer").gameObject;

        // The template row stays hidden; it is passed to the grid together with the ItemServer
        // type as the row renderer.
        m_itemServer.gameObject.TrySetActive(false);
        m_dataGrid = m_serverList.transform.Find("Content").gameObject.GetComponent<DataGrid>();
        m_dataGrid.autoSelectFirst = false;
        m_dataGrid.SetItemRender(m_itemServer, typeof(ItemServer));

        m_imgLogo = m_tran.Find("Logo").GetComponent<Image>();
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(_contract_btn.transform).onPointerClick += OnContractBtnClick;
        UGUIClickHandler.Get(_change_account_btn.transform).onPointerClick += OnChangeAccountBtnClick;
        UGUIClickHandler.Get(_enter_btn.transform).onPointerClick += OnEnterGameBtnClick;
        // Clicking the server name label is what opens the server list.
        UGUIClickHandler.Get(_server_name_txt.gameObject).onPointerClick += onClickSelectServerHandler;
        m_dataGrid.onItemSelected = onServerListSelectedHandler;
        // Fills the account field once the platform SDK reports a finished login.
        AddEventListener("platform_login_completed", OnSDKLoginCompleted);
    }

    private void OnContractBtnClick(GameObject target, PointerEventData evt)
    {
        var url = Configtb_system_param.OfficialContract;
        // An empty or missing contract address does nothing.
        if (!string.IsNullOrEmpty(url))
        {
            Application.OpenURL(url);
        }
    }

    private void OnChangeAccountBtnClick(GameObject target, PointerEventData evt)
    {
        SdkManager.SwitchUser();
    }

    private void onClickSelectServerHandler(GameObject target, PointerEventData eventData)
    {
        if (_server_data == null || _server_data.Length == 0)
        {
            return;
        }
        // Data is assigned again on every opening, so the grid shows the latest loaded array.
        m_dataGrid.Data = _server_data;
        m_serverList.TrySetActive(true);
    }

    private void onServerListSelectedHandler(object renderData)
    {
        var data = renderData as Configtb_server_listLine;
        // A row that is not server data leaves the selection and label unchanged, but the list
        // still closes.
        if (data != null)
        {
            _selected_data = data;
            _server_name_txt.text = _selected_data.ServerName;
        }
        m_serverList.TrySetActive(false);
    }

    private void OnServerDataLoaded()
    {
        _data_loading = false;
        // The array is built once per load, so later changes to the model's list show only after
        // the next load.
        _server_data = Singleton<LoginModel>.Instance.runtime_server_data.ToArray();
        _selected_data = Singleton<LoginModel>.Instance.GetFirstChoice();

        // A saved server id is used only while the info canvas is visible; if GetServerData finds
        // no server for it, the model's first choice stays.
        if (_info_canvas.gameObject.activeSelf)
        {
            var pref_servet_id = PlayerPrefs.GetInt("login_server_id");
            _selected_data = Singleton<LoginModel>.Instance.GetServerData(pref_servet_id) ?? _selected_data;
        }
        // With no server at all, the label shows a placeholder name.
        _server_name_txt.text = _selected_data != null ? _selected_data.ServerName : "未知服务器";
    }

    public void ShowInfoCanvas()
    {
        if (transform == null)
        {
            return;
        }
        // Each call flips the canvas, so two calls hide it again.
        _info_canvas.gameObject.TrySetActive(!_info_canvas.gameObject.activeSelf);

        if (SdkManager.Enable)
        {
            // A null SDK user name shows as "-".
            _account_txt.text = SdkManager.m_userName ?? "-";
        }
    }

    public override void OnHide()
    {
        UIManager.m_uiCamera.clearFlags = CameraClearFlags.Depth;
        // Cancels a login still waiting out its 0.8 s delay and the pending unlock, then unlocks
        // at once so the button works when the panel reopens.
        TimerManager.RemoveTimeOut(Login);
        TimerManager.RemoveTimeOut(EnableBtn);
        _enter_btn.interactable = true;
    }

    public override void OnBack()
    {
    }

    public override void OnDestroy()
    {
        ResourceManager.ClearAtlas("Login");
        UIManager.m_uiCamera.clearFlags = CameraClearFlags.Depth;
    }

    public override void Update()
    {
    }

    void OnEnterGameBtnClick(GameObject target, PointerEventData eventData)
    {
        // No server chosen yet: show a tip and, unless a load is already running, request the
        // server data again with no delay.
        if (_selected_data == null)
        {
            TipsManager.Instance.showTips("服务器数据未加载完成");
            if (!_data_loading)
            {
                Logger.Log("[PanelLogin]: LoadServerData() redo");
                Driver.singleton.LoadServerData(OnServerDataLoaded, 0f);
            }
            return;
        }

        // Client test mode skips the network login and opens the hall panels directly.
        if (WorldManager.isClientTest)
        {
            UIManager.PopRootPanel<PanelBackground>();
            UIManager.PopPanel<PanelHall>(null, false, null, LayerType.ContentPop, 0.75f);
            UIManager.ShowPanel<PanelHallBattle>();
            return;
        }

        // Locks the button against repeat presses. For example, a press at t=0 starts the login at
        // 0.8 s and unlocks the button at 6 s; the RemoveTimeOut call keeps only one unlock
        // pending.
        if (_enter_btn.interactable)
        {
            _enter_btn.interactable = false;

            AudioManager.PlayUISound("startGame");
            TimerManager.SetTimeOut(0.8f, Login);
            TimerManager.RemoveTimeOut(EnableBtn);
            TimerManager.SetTimeOut(6f, EnableBtn);
        }
    }

    void EnableBtn()
    {
        // If the panel is closed, nothing is done here; OnHide has already unlocked the button.
        if (!IsOpen())
        {
            return;
        }
        _enter_btn.interactable = true;
    }

    /// <summary>
    /// 登录
    /// </summary>
    void Login()
    {
        // Reads the account text and selected server when the timer fires, not when the button was
        // pressed.
        Driver.singleton.LoginGame(_account_txt.text, _selected_data);
    }

    void Rec_test(protobuf.rec_test data)
    {
        Logger.Log("[PanelLogin]: data.m_OK " + data.m_OK);
    }

    private void OnSDKLoginCompleted()
    {
        // Only fills the account while the SDK is enabled and the info canvas is showing; a null
        // name becomes empty.
        if (!SdkManager.Enable || !_info_canvas.gameObject.activeSelf)
        {
            return;
        }
        _account_txt.text = SdkManager.m_userName ?? "";
    }
}
