/*
 * Runs the login screen: it picks a server, watches the barrack connection, asks for a version
 * check, and sends the login request with either typed credentials or an SDK login. OnAwake wires
 * up the widgets and hides the login button. OnOpen picks the current server through InitServer,
 * reconnects and starts the SDK login. OnUpdate polls NET.IsConnectedToBarrack and calls
 * Invalidate whenever it changes. OnInvalidate then refreshes the status text, requests a version
 * check while connected and not yet passed, and enables login once VersionPass is true.
 */
using UnityEngine;

public class Panel_Login : IPanel
{
	private UIButton m_button_login;
	private UILabel m_label_state;

	private UIInput m_input_id;
	private UIInput m_input_password;
	private UIGrid accGrid;
	
	private UIPopupList m_popupList_server;
	
	private bool m_connected;
	private bool m_isCorrectID;
	private bool m_enable_login;
	private GameObject annoBtn;
	private UILabel mServerTitle;
	private UISprite mServerBtn;
	private bool mVersionPassed;
    
    /// <summary>
    /// This is set from outside the panel. While it is false, OnInvalidate never enables login, and
    /// CheckVersion sends a new request on each invalidation while connected.
    /// </summary>
    public bool VersionPass
    {
        get
        {
            return mVersionPassed;
        }
        set
        {
            mVersionPassed = value;
        }
    }
	
	override protected void OnAwake()
	{		
		UI.AddPanel<Panel_Login>(this);

		m_button_login = transform.FindChild("Button_Login").GetComponent<UIButton>();
		m_label_state = transform.FindChild("Label_ConnectState").GetComponent<UILabel>();
		
		m_input_id = transform.FindChild("accGrid/Input_Id").GetComponent<UIInput>();
		m_input_password = transform.FindChild("accGrid/Input_Password").GetComponent<UIInput>();
		accGrid = transform.Find("accGrid").GetComponent<UIGrid>();

		m_popupList_server = transform.FindChild("Button_Server").GetComponent<UIPopupList>();
		annoBtn = transform.Find("Button_Anno").gameObject;
		UIEventListener.Get(annoBtn).onClick = AnnoBtnClick;
		
		mServerTitle = transform.Find("Server/title").GetComponent<UILabel>();
		mServerBtn = transform.Find("Server").GetComponent<UISprite>();
		
		UIEventListener.Get(mServerBtn.gameObject).onClick = ServerClick;
		m_input_id.onChange.Add(new EventDelegate(OnChangeLabel));
		m_button_login.onClick.Add(new EventDelegate(OnLoginClick));

		Texture2D texture = Singleton<ResManager>.inst.ResLoad("UI/Texture/login/login_bg",typeof(Texture2D)) as Texture2D;
		//背景图片
		transform.Find("Sprite_Background1").GetComponent<UITexture>().mainTexture = texture;
		BindServerList();

		
		Invalidate();

		
		// Login starts disabled, with the status label showing, until OnChangeState sees a
		// connection after the version has passed.
		m_enable_login = false;
		m_button_login.gameObject.SetActive(false);
		m_label_state.gameObject.SetActive(true);
		transform.Find("UserCenter").gameObject.SetActive(false);
	}

	override protected void OnOpen()
	{
		// The password field shows only when GameConfig EnablePassword has a default of 1.
		// Reposition lays out the grid again after that toggle. The check below can still hide
		// both fields outside debug and input modes.
		int defaultpasswrord = DataProperty.DataListManager.inst.GetData("GameConfig", "EnablePassword").GetInt("default");
		m_input_password.gameObject.SetActive(defaultpasswrord == 1);
		accGrid.Reposition();


		InitServer();
		UpdateServerIP();

		if (!CFG.DebugMode && !CFG.LoginInput)
		{
			m_input_password.gameObject.SetActive(false);
			m_input_id.gameObject.SetActive(false);
		}

		Singleton<SDKUtil>.inst.SendLogIn();
	}
	//sdk登陆成功调用
	public void ContinueGame()
	{
		// Sends the stored ID and the SDK token, with no password.
		NET.BARRACK_REQ.Request_Login(CFG.last_logined_id, Singleton<SDKUtil>.inst.Token, 1); //登陆服务器
		Debug.Log("login id "+CFG.last_logined_id+" server id "+CFG.last_logined_ip);
    }

	override protected void OnStart()
	{
		SetVisible(true);

		m_input_id.value = CFG.last_logined_id;

		m_input_password.value = CFG.last_logined_pw;

		BindServerList();

	}
	

	override protected void OnInvalidate()
	{
		if (!m_connected)
		{
			m_label_state.text = TEXT.MESSAGE("LOGIN_CONNECTING");
		}
		else
		{
			m_label_state.text = TEXT.MESSAGE("LOGIN_CONNECTED");
		}
		
		// The literal "ID" is treated the same as an empty field.
		if (m_input_id.value == "ID" || m_input_id.value == string.Empty)
		{
			m_isCorrectID = false;
		}
		else
		{
			m_isCorrectID = true;
		}

		CheckVersion();
		
		if(mVersionPassed){
			OnChangeState();
		}
		
	}
	
	void ServerClick(GameObject obj)
	{
		OpenServerList();
	}
	
	
	/// <summary>
	/// With no recent servers, this asks the server for the last login and shows the wait indicator
	/// instead of opening the server list panel.
	/// </summary>
	void OpenServerList()
	{
		//Check Local Info
		if (ServerManager.Instance.RecentList.Count < 1)
		{
		NET.BARRACK_REQ.Request_LastLoginServer();
			UI.Wait();
			return ;
		}

		Panel_ServerList panel = UI.GetPanel<Panel_ServerList>();
			panel.InitUI();
			panel.SetVisible(true);
		
	}

	public void ShowAnno()
	{		
		Panel_Announcement panel =  UI.GetPanel<Panel_Announcement>();
		panel.Init(NoticeManager.Inst.AnnounceList);
		panel.SetVisible(true);		
	}

	void AnnoBtnClick(GameObject go)
	{
		ShowAnno();
	}
	override protected void OnUpdate()
	{
		bool cconnected = NET.IsConnectedToBarrack;
		
		// Invalidate runs only when the connection state changes, not on every frame.
		if (m_connected != cconnected)
		{
			m_connected = cconnected;
			Invalidate();
		}
	}

	//--ServerList------------------------------------------------

	void BindServerList()
	{
		//serverList
		m_popupList_server.items.Clear();
		// The popup items are the keys of HOST.server_list. Selecting current_server_key then
		// syncs the IP through UpdateCurrentServer.
		foreach(var item in HOST.server_list)
		{
			m_popupList_server.items.Add(item.Key);
		}

		m_popupList_server.value = HOST.current_server_key;

		UpdateCurrentServer() ;
	}

	public void OnChangeServer()
	{
		UpdateCurrentServer();
		NET.Reconnect();
        
	}

	void UpdateCurrentServer()
	{
		HOST.current_server_key = m_popupList_server.value;
		
		// A key that is not in the list leaves current_server_ip unchanged.
		if (HOST.server_list.ContainsKey(HOST.current_server_key) )
			HOST.current_server_ip = HOST.server_list[HOST.current_server_key];
	}


	public void OnChangeLabel()
	{	
		Invalidate();
	}

	/// <summary>
	/// 选择一个已经选定的服务器
	/// </summary>
	private void UpdateServerInfo()
	{
		// Copies the chosen server's IP, name and chat, pay and game server IDs into HOST and
		// PLAYER. With no current server, a placeholder title and a fixed loopback IP are set
		// instead.
		if (ServerManager.Instance.CurServer != null)
		{
			HOST.current_server_ip = ServerManager.Instance.CurServer.IP;
			mServerTitle.text = ServerManager.Instance.CurServer.Name;
			PLAYER.ChatServerID = ServerManager.Instance.CurServer.ChatServerID;
			PLAYER.PayServerID = ServerManager.Instance.CurServer.PayServerID;
            PLAYER.GameServerID= ServerManager.Instance.CurServer.ID;
            PLAYER.GameServerName = ServerManager.Instance.CurServer.Name;
            Debug.Log("Cur Server IP "+ServerManager.Instance.CurServer.IP);
			mServerTitle.transform.localPosition = new Vector3(0, 0, 0);
		}
		else
		{
			mServerTitle.text = TEXT.LABEL("ServerItem");
			mServerTitle.transform.localPosition = Vector3.zero;
			HOST.current_server_ip = "127.0.0.1";
			Debug.Log("Cur Server IP Is None");
		}
		
	}
	
	/// <summary>
	/// 切换服务器
	/// </summary>
	public void UpdateServerIP()
	{
		UpdateServerInfo();
		NET.Reconnect();
	}

	/// <summary>
	/// 默认连接推荐服务器
	/// </summary>
	void UpdateRecommandServer()
	{
		
		// Items is indexed directly by RecommandId, so that ID must be a key in Items.
		ServerItem recommandserver = ServerManager.Instance.Items[ServerManager.Instance.RecommandId];
		ServerManager.Instance.CurServer = recommandserver;
		UpdateServerInfo();
	}
	
	/// <summary>
	/// 进入登录时，初始化服务器
	/// 分支1：玩家开启游戏，没有登录任何服务器（判定标准：player.ini无登录记录）
	/// 分支2：玩家玩过游戏，但是该服务器无客户端数据
	/// 分支3：正常玩家
	/// </summary>
	public void InitServer(){
		// CFG.last_logined_ip holds a server ID: it is parsed as an int and looked up in Items,
		// and a non-numeric value makes int.Parse throw. An empty value takes the recommended
		// server and clears LastLogin. An ID not in Items also takes the recommended server but
		// leaves LastLogin as it was.
		if (CFG.last_logined_ip == string.Empty)
		{		
			ServerItem recommandServer = ServerManager.Instance.GetRecommand() ;
			ServerManager.Instance.CurServer = recommandServer;
			ServerManager.Instance.LastLogin =null;
		}
		else if (ServerManager.Instance.Items.ContainsKey(int.Parse(CFG.last_logined_ip)))
		{
			ServerManager.Instance.CurServer = ServerManager.Instance.Items[int.Parse(CFG.last_logined_ip)];
			ServerManager.Instance.LastLogin = ServerManager.Instance.CurServer;
		}
		else //BS的资料里面，服务器列表不能为空，所以采用列表为空的服务器ID
		{
			ServerItem recommandServer = ServerManager.Instance.GetRecommand() ;
			ServerManager.Instance.CurServer = recommandServer;
		}
	    HOST.current_server_ip = ServerManager.Instance.CurServer.IP;
    }
	
	
		
    public void OnLoginClick()
    {
			

		// The checks run in this order: if the server list is not open, the current server's note
		// is shown. If the server's status is CLOSE, a floating message is shown. Only after both
		// checks pass is the wait indicator shown.
		if (!ServerManager.Instance.IsOpen)
		{
			Panel_MessageConfirm panel = UI.GetPanel<Panel_MessageConfirm>();
			panel.Init(ServerManager.Instance.CurServer.Note);
			panel.SetVisible(true);
			return ;
		}

		if (ServerManager.Instance.CurServer.StateInfo == SERVER_STATUS.CLOSE)
		{
			UI.FloatingBox(TEXT.MESSAGE("ServerStop"),100,default(Color), 400, "UI", "Sound/system/button_click_2");
			return ;
		}
				
		UI.Wait();
		// Debug or input mode logs in with the typed ID and the SDK token, and adds the password
		// only when its field is visible. Otherwise the SDK path below is used.
		if (true == m_enable_login)
		{
            // 调试模式.同时设置是否输入账号的时候，跳过sdk 检查
			if (CFG.DebugMode || CFG.LoginInput)
			{
                if (m_input_password.gameObject.activeSelf == true)
                {
                    // In debug or input mode a visible password field needs at least 6 characters;
                    // the login request sends the typed password with the SDK token.
                    if (m_input_password.value.Length < 6)
                    {
                        UI.FloatingBox("密码太短",99, default(Color), 400, "UI", "Sound/system/button_click_2");

                    }
                    else
                    {
                        CFG.last_logined_id = m_input_id.value;
                        CFG.last_logined_pw = m_input_password.value;
						NET.BARRACK_REQ.Request_Login(CFG.last_logined_id, Singleton<SDKUtil>.inst.Token, 1, CFG.last_logined_pw); //登陆服务器
					}
                }
                else
                {
                    CFG.last_logined_id = m_input_id.value;
					NET.BARRACK_REQ.Request_Login(CFG.last_logined_id, Singleton<SDKUtil>.inst.Token, 1); //登陆服务器
				}

				
			}
			else
            {
                // If the SDK is not logged in, SendLogIn is tried. When it returns false, the
                // barrack login goes ahead at once through ContinueGame; when it returns true,
                // nothing more is sent here.
                if (!Singleton<SDKUtil>.inst.IsLogged())
                {
                    bool retSdkLogin = Singleton<SDKUtil>.inst.SendLogIn();
                    if(retSdkLogin==false)
                    {
                        ContinueGame();
                    }
                }
                else
                {
                    ContinueGame();
                }
            }
				
		}        
	}

	/// <summary>
	/// 准备发送协议：请求检查游戏版本
	/// </summary>
	void CheckVersion()
	{
		if (m_connected && !mVersionPassed)
		{
			// The config version is read first but is then replaced by CFG.Version, which is the
			// value that gets sent.
			string curVersion = DataProperty.DataListManager.inst.GetData("GameConfig", "Version").GetString("version");
            curVersion = CFG.Version;
			NET.BARRACK_REQ.Request_CheckVersion(curVersion);
		}
	}


	void OnChangeState()
	{
		// Enabling depends only on the connection, and the status label is hidden while login is
		// enabled. The login button itself is shown or hidden separately through SetLoginBtn.
		bool enable =  m_connected == true ;
		if (m_enable_login != enable)
		{
			m_enable_login = enable;
			m_label_state.gameObject.SetActive(!m_enable_login);
		}
	}
	public void SetLoginBtn(bool enable)
	{
		m_button_login.gameObject.SetActive(enable);
	}

    /// <summary>
    /// 退出
    /// </summary>
	public void OnQuitGame()
	{
		Application.Quit();
	}
}
