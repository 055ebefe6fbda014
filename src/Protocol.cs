/*
 * Keeps one TCP link to either the barrack or the zone server and drives it from Process, which is
 * called with each frame's deltaTime. Tcp runs on socket callback threads and reports back through
 * OnConnect, OnDisconnect, OnSendComplete and OnMessage. These set flags or fill a locked queue
 * that Process drains on the caller's thread, firing the connected callbacks and the registered
 * responsers. Outgoing protobuf messages pass through Send, which writes at once or queues them
 * while Tcp reports it is sending; each send completion flushes one queued message. When the link
 * is closed, the current scene, is_connecting and host decide whether to retry, reconnect to the
 * zone, or return to Login.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using static NET;
using SocketShared;

public class Protocol
{
    // 연결 종류 
    public enum HOST_TYPE
    {
        BARRACK = 0,
        ZONE = 1
    };


    // 콜백 타입들 
    public delegate void ServerConnected();
    public delegate void ServerDisconnected();
    public delegate void ReconnetCB();
    /// <summary>
    /// The bool a Responser returns is not read by the dispatch code in this class.
    /// </summary>
    public delegate bool Responser(System.IO.MemoryStream stream);

    public ServerConnected Callback_OnBarrackServerConnected { get; set; }
    public ServerConnected Callback_OnZoneServerConnected { get; set; }
    public ServerDisconnected Callback_OnZoneServerDisconnected { get; set; }

    // 현재 어디에 연결되어 있는 지
    private HOST_TYPE host;
    /// <summary>
    /// host picks the address and port in TryConnect, the connected flag OnConnect raises, and the
    /// branch Process takes after a drop.
    /// </summary>
    public HOST_TYPE Host { get { return host; }}

    // ip & port
    public string Ip { get; set; }
    public int Port { get; set; }

    /// <summary>
    /// Null means closed. IsClosed nulls it once Tcp reports closed, and TryConnect puts a fresh
    /// instance in its place.
    /// </summary>
    private Tcp tcp;

    /// <summary>
    /// Cleared by OnConnect whether the connect succeeded or failed, and by the 60-second timeout
    /// in Process.
    /// </summary>
    private bool is_connecting;

    /// <summary>
    /// Written by OnConnect on a socket thread, whether or not the connect succeeded; read and
    /// cleared by ProcessResponse on the Process thread.
    /// </summary>
    private bool m_isOnConnectedBarrack;
    private bool m_isOnConnectedZone = false;

    private bool m_isConnected = false;

    private Queue<SocketData> m_send_queue;

    /// <summary>
    /// Starting at the cycle length makes the first TryConnect call Connect at once. After that, at
    /// most one attempt is made per second of accumulated deltaTime.
    /// </summary>
    private float m_tryConnectTime = 1f;
    private float m_tryCycleTime = 1f;
    /// <summary>
    /// Set true on every successful connect and cleared once the drop has been handled, so the
    /// disconnect handling runs once per session.
    /// </summary>
    private bool is_wait_changescene = true;
    /// <summary>
    /// Milliseconds spent retrying while is_connecting is set; past 60000 the retry gives up.
    /// </summary>
    private double disconnecttime;

    public ReconnetCB OnReconnect;
    /// <summary>
    /// TryReconnectTime counts reconnect-info sends against TryReconnectMaxTime.
    /// mMaxTryReconnectTime is the number of seconds of zone reconnect attempts before returning to
    /// the barrack.
    /// </summary>
    private int TryReconnectTime;
    private int TryReconnectMaxTime = 5;
    private System.DateTime mLastSendReconnectTime;
    private System.DateTime mStartReconnectTime;
    private int mMaxTryReconnectTime = 240;

    // 대할 메세지 등록
    private Dictionary<uint, Responser> m_responsers = new Dictionary<uint, Responser>();

    // 유닛이 보낸 메세지에 대해 전송처리후 callback 호출할 때 로직
    private uint m_callback_msg_id;
    /// <summary>
    /// Only one pending request callback exists; a later Send with a callback overwrites it.
    /// </summary>
    private Callback_Request m_callback;

    // 수신 메세지 큐 
    private Queue<SocketData> messageQueue = new Queue<SocketData>();

    // 현재 메세지 id 
    private uint msg_id = 1;

    public Protocol()
    {
        is_connecting = true;
        m_send_queue = new Queue<SocketData>(); 
    }

    // 프로세스 초기화 
    public void Initialize()
    {
    }

    // 프로세스 종료 
    public void Close()
    {
        // The lock is on this object, and Tcp locks on its protocol field, so Close serialises
        // with Tcp's connect and disconnect paths.
        lock (this)
        {
            if (tcp != null)
            {
                tcp.Disconnect();
            }
        }
    }

    // 연결 해제 true 면 연결 시도 
    public void SetConnecting(bool isConnecting)
    {
        is_connecting = isConnecting;
    }

    ///
    /// 갱신
    ///
    public void Process(float deltaTime)
    {
        if( tcp != null )
            tcp.UpdateTime(deltaTime);

        // Messages that arrived before a drop are dispatched before the closed check runs.
        ProcessResponse();

        if (IsClosed())
        {
            #region Login에서는 Barrack 접속 시도
            // On the Login scene the barrack connection is retried regardless of is_connecting.
            if (Singleton<GameManager>.inst.CurrentScene() == "Login")
            {
                TryConnect(deltaTime);
            }
            #endregion

            #region Connecting
            else if (is_connecting)
            {
                TryConnect(deltaTime);

                // For example, at 60 frames per second each frame adds about 16.7 ms, so the
                // timeout fires after roughly 3600 frames.
                if (this.disconnecttime > 60000)
                {
                    // Cleared before the message box opens so the box appears once; confirming it
                    // resets host to the barrack.
                    is_connecting = false;
                    UI.MessageBox("DISCONNECTED", delegate()
                    {
                        host = HOST_TYPE.BARRACK;
                        Singleton<GameManager>.inst.ClearSaveInfo();
                        Singleton<GameManager>.inst.ChangeScene("Login");
                    });
                    this.disconnecttime = 0;
                }
                else
                {
                    this.disconnecttime += deltaTime * 1000;
                }
            }
            #endregion
             
            else if (is_wait_changescene)
            {
                if (host == HOST_TYPE.BARRACK)
                {
                    is_wait_changescene = false;
                    UI.MessageBox("DISCONNECTED", delegate()
                    {
                        Singleton<GameManager>.inst.ClearSaveInfo();
                        Singleton<GameManager>.inst.ChangeScene("Login");
                    });
                }
                else if (host == HOST_TYPE.ZONE)
                {
                    // A null OnReconnect marks the first frame of a zone drop. It is set here, so
                    // later frames skip this setup and only retry.
                    if (this.OnReconnect == null)
                    {
                        if (Callback_OnZoneServerDisconnected != null)
                        {
                            Callback_OnZoneServerDisconnected();
                        }
                        UI.Wait(true);
                        TryReconnectTime = 0;
                        OnReconnect = SendReconnectInfo;
                        mStartReconnectTime = System.DateTime.Now;
                    }


                    TryConnect(deltaTime);

                    // Counted from the first frame of the drop; after 240 seconds BackToBarrack
                    // clears is_wait_changescene, which ends this branch.
                    var tempTime = System.DateTime.Now - mStartReconnectTime;

                    if (tempTime.TotalSeconds > mMaxTryReconnectTime)
                    {
                        BackToBarrack();
                    }
                }
            }
        }
        else
        {
            //재접속평션델리게이트가 설정되어있으면 재접속프로세스 시작
            if (OnReconnect != null)
            {
                // Reconnected with a reconnect handler set: the first send happens at once, then
                // one more every second. Traced, sends go out at roughly 0, 1, 2, 3 and 4 seconds
                // (count 1..5); at 5 seconds the count is 5, so it returns to the barrack and
                // clears the handler.
                if (TryReconnectTime == 0)
                {
                    Singleton<CharacterManager>.inst.RemoveExceptPlayerAndNPC();
                    mLastSendReconnectTime = System.DateTime.Now;
                    OnReconnect();
                    TryReconnectTime++;
                }


                if ((System.DateTime.Now - mLastSendReconnectTime).TotalSeconds >= 1)
                {
                    if (TryReconnectTime >= TryReconnectMaxTime)
                    {
                        BackToBarrack();
                        OnReconnect = null;
                    }
                    else
                    {
                        OnReconnect();
                    }

                    mLastSendReconnectTime = System.DateTime.Now;
                    TryReconnectTime++;
                }
            }
        }
    }

    void SendReconnectInfo()
    {
        // Sends an offline-login request for the current actor's uid.
        GAME_REQ.SendOfflineLogin(PLAYER.CurrentActorInfo.uid);
    }

    /// <summary>
    /// Releases the wait UI and stops the zone-reconnect branch. It shows the disconnect box, whose
    /// confirm switches host to the barrack and loads Login.
    /// </summary>
    public void BackToBarrack()
    {
        UI.ReleaseWait();
        is_wait_changescene = false;
        UI.MessageBox("DISCONNECTED", delegate()
        {

            host = HOST_TYPE.BARRACK;
            Singleton<GameManager>.inst.ClearSaveInfo();
            Singleton<GameManager>.inst.ChangeScene("Login");
        });

        // If the arena panel is visible, the new message box is positioned through it.
        var panel_arena = UI.GetPanelExist<Panel_Arena>();
        if (panel_arena && panel_arena.IsVisible() == true)
        {
            panel_arena.MatchMsgBoxTransform("Panel_MessageBox(Clone)");
        }
    }


    /// <summary>
    /// 수신 seaerver로부 메세지 처리 
    /// </summary>
    private void ProcessResponse()
    {
        // The connected callbacks fire once: each is nulled after use, so a later connect needs a
        // new ConnectTo call.
        if (m_isOnConnectedBarrack)
        {
            m_isOnConnectedBarrack = false;
            if (Callback_OnBarrackServerConnected != null)
            {
                Callback_OnBarrackServerConnected();
                Callback_OnBarrackServerConnected = null;
            }
        }

        if (m_isOnConnectedZone)
        {
            m_isOnConnectedZone = false;
            if( Callback_OnZoneServerConnected != null )
            {
                Callback_OnZoneServerConnected();
                Callback_OnZoneServerConnected = null;
            }
        }

        // 수신 할 내용 처리 
        OnProcessMessageQueue();
    }

    /// <summary>
    /// 연결  되어 있는 지 
    /// </summary>
    /// <returns></returns>
    private bool IsClosed()
    {
        // A Tcp that is idle or closed is discarded, so an instance that never started connecting
        // also counts as closed.
        if (tcp != null && tcp.IsClosed() == true) 
            tcp = null;

        bool close = (tcp == null);

        return ( close );
    }

    /// <summary>
    /// 서버 연결
    /// </summary>
    /// <returns></returns>
    private void TryConnect(float deltaTime)
    {
        // Accumulates on every call, including calls that return before reaching Connect.
        m_tryConnectTime += deltaTime;

        // A fresh Tcp is created on each call. If Connect is not invoked, it stays idle and the
        // next IsClosed discards it.
        tcp = new Tcp();
        tcp.protocol = this;        // to call the callback function on connected server  

        // 서버 주소와 포트번호로 연결 시도 
        if (host == HOST_TYPE.BARRACK)
        {
            // With no selected server, barrack mode makes no attempt this frame.
            if (ServerManager.Instance.CurServer == null)   
                return;

        	Ip = ServerManager.Instance.CurServer.IP;           
            Port = HOST.barrack_port;                        
        }
        else
        {
            Ip = HOST.current_server_ip;                      
            Port = HOST.zone_port;  
        }

        if (tcp == null)
            return;

        // With m_tryCycleTime at 1, Connect runs at most once per second.
        if (m_tryConnectTime >= m_tryCycleTime)
        {
            m_tryConnectTime = 0;
			tcp.Connect( Ip, Port, HOST.isDomain);
        }
    }

    /// <summary>
    /// 연결 끊기 
    /// </summary>
    private void Disconnect()
    {
        lock (this)
        {
            if (tcp != null)
                tcp.Disconnect();
        }
    }


    public void ConnectToBarrack( ServerConnected callback)
    {
        // Closing the current link makes the next Process see it closed and call TryConnect
        // against the new host.
        Disconnect();

        host = HOST_TYPE.BARRACK;
        is_connecting = true;

        Callback_OnBarrackServerConnected = callback;
    }

    public void ConnectToZoneServer(ServerConnected callback)
    {
        Disconnect();

        host = HOST_TYPE.ZONE;
        is_connecting = true;

        Callback_OnZoneServerConnected = callback;
    }

    public bool IsConnected()
    {
        if (tcp == null) return false;

        return (tcp.IsConnected());
    }

    //-------------------------------------------------------
    // 연결  
    //-------------------------------------------------------

    internal void OnConnect(Tcp tcp, bool ret)
    {
        // Called from Tcp's connect completion on a socket thread, or from its Connect error path.
        m_isConnected = ret;

        if (ret)
        {
            m_tryConnectTime = 0;
            this.disconnecttime = 0;
            // Re-arms the one-time disconnect handling for this new session.
            is_wait_changescene = true;
        }
        if (host == HOST_TYPE.BARRACK)
        {
            m_isOnConnectedBarrack = true;
        }
        else if (host == HOST_TYPE.ZONE)
        {
            m_isOnConnectedZone = true;
        }

        // Cleared on failure as well; the next closed frame then falls through to the post-session
        // branches unless the scene is Login.
        is_connecting = false;
    }

    internal void OnDisconnect()
    {
        lock (this)
        {
            m_isConnected = false;
        }
    }
    internal void OnSendComplete()
    {
        Flush();
    }

    //-------------------------------------------------------
    // 통신 
    //-------------------------------------------------------
    internal void Send<T>(T pks, Callback_Request callback = null) where T : global::ProtoBuf.IExtensible
    {
        // Messages are dropped silently when there is no Tcp.
        if (tcp == null)
            return;

        // While the local battle server runs, ids it does not forward are handed to its client and
        // never reach the socket.
        if (ServerBattle.ServerEntry.inst.IsStart)
        {
            uint sid = Engine.Foundation.Id<T>.Value;
            if (!ServerBattle.ServerEntry.inst.Client.NeedSendServer(sid))
            {
                ServerBattle.ServerEntry.inst.Client.Read(sid, pks);
                return;
            }
        }

        try
        {
            var ms = new System.IO.MemoryStream();
            ProtoBuf.Serializer.Serialize<T>(ms, pks);

            // The length is taken from ms.Length, not from the size of GetBuffer, because
            // GetBuffer can return a longer backing array. Tcp.Write copies only the header
            // length.
            SocketData socketData = new SocketData(new SocketHeader((ushort)ms.Length, global::Engine.Foundation.Id<T>.Value), ms.GetBuffer());

            //마지막으로 보낸 패킷이 오지 않았을때는 바로보내지 않고 큐에 저장후 다음에 보낸다.
            //안그러면 서버에서 패킷 순서가 꼬여서 처리하면서 오류나는 경우가 있었다..
            //tcp.IsSending 는 마지막으로 패킷을 보낸 후 서버에서 패킷을 받았는지 여부를 담고 있음.
            if (tcp.IsSending)
            {
                // Queued messages are sent later by Flush, one per send completion, in the order
                // they were queued.
                m_send_queue.Enqueue(socketData);
            }
            else
            {
                tcp.Write(socketData);
            }

            if( callback != null)
            {
                // The callback is keyed to this request's id and fires when a received message
                // carries the same id.
                m_callback_msg_id = socketData.header.msg;
                m_callback = callback;
            }
        }
        catch (System.Exception)
        {
        }
    }

    //SendComplete 이벤트가 오면 큐 데이터를 전송한다.
    private void Flush()
    {
        // Runs from Tcp's send completion, after its sending flag is cleared. It writes at most
        // one queued message, and that message's completion triggers the next.
        if (m_isConnected == false || tcp == null) return;

        // 대기중일때는 보내지 않는다.
        if (tcp.IsSending) return;

        // 전송할 데이타가 없으면 보내지 않는다.
        if (m_send_queue.Count == 0) return;


        SocketData socketData = m_send_queue.Dequeue();
        tcp.Write(socketData);
    }

    // 메세지 처리 등록  
    public void AddResponser(uint id, Responser responser)
    {
        // Dictionary.Add throws if the id already has a responser.
        m_responsers.Add(id, responser);
    }

    //리시브 프로토콜-----------------------------------------
    public T OnMessageParse<T>(System.IO.MemoryStream stream)
    {
        return ProtoBuf.Serializer.Deserialize<T>(stream);
    }

    /// <summary>
    /// Dispatches synchronously to a registered responser and reports whether one existed.
    /// </summary>
    public bool OnParseServerMsg(uint id, System.IO.MemoryStream stream)
    {
        bool ok = false;
        Responser r = null;
        if (m_responsers.TryGetValue(id, out r))
        {
            ok = true;
            r(stream);
        }

        return ok;
    }

    // 서버로부터 온 메세지 처리 
    //----------------------------------------------------------
    // 메세지 처리 모듈 
    //----------------------------------------------------------

    internal void OnMessage(SocketData msg)
    {
        // Called from Tcp's receive thread; the lock pairs with the draining loop in
        // OnProcessMessageQueue.
        lock (messageQueue)
        {
            messageQueue.Enqueue(msg);
        }
    }

    private void OnProcessMessageQueue()
    {
        // The lock is held while every handler runs, so a receive thread that tries to enqueue
        // waits until draining ends.
        lock (messageQueue)
        {
            try
            {
                while (messageQueue.Count > 0)
                {
                    var socketData = messageQueue.Dequeue();

                    msg_id = socketData.header.msg;

                    // The request callback runs before the id's responser. Each gets its own
                    // stream over the same payload.
                    if (m_callback_msg_id > 0 && m_callback != null && m_callback_msg_id == msg_id )
                    {
                        var stream = new System.IO.MemoryStream(socketData.data);

                        m_callback(stream);

                        m_callback_msg_id = 0;
                        m_callback = null;
                    }

                    Responser responser = null;
                    if (m_responsers.TryGetValue(msg_id, out responser))
                    {
                        var stream = new System.IO.MemoryStream(socketData.data);
                        responser(stream);
                    }
                }
            }
            catch (System.Exception e)
            {
                UnityEngine.Debug.Log("[Network] MSG_ID :0x" + msg_id.ToString("X"));
                UnityEngine.Debug.Log("[Network] Error !! " + e.Message);
                UnityEngine.Debug.Log("[Network] help lnk: " + e.HelpLink);
                UnityEngine.Debug.Log("[Network] To String: " + e.ToString());
            }
        }
    }
}
