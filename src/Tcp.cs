// TCP 통신 담당 코드 

using System;
using System.Text;
using System.Net;
using System.Net.Sockets;

 class Tcp 
{

    /// <summary>
    /// A Tcp moves from IDLE to WAIT at connect, to RUN when connected and receiving, then to
    /// CLOSE. Connect needs IDLE, so a closed instance is never reconnected.
    /// </summary>
    public enum State
    {
        IDLE = 0,
        WAIT = 1,
        RUN = 2,
        CLOSE= 3,
    };

    // 
    private Socket socket;
    /// <summary>
    /// Also used as the lock object, so it must be assigned before Connect, ConnectComplete or
    /// Disconnect run.
    /// </summary>
    public Protocol protocol;                               


    /// <summary>
    /// Non-null while a write is in flight; Write refuses new data until SendComplete or a failed
    /// write clears it.
    /// </summary>
    private SocketShared.SocketData m_sendBuffer;

    private State   state = State.IDLE;

    /// <summary>
    /// Receive buffer. offset counts the bytes of an unfinished message kept at its start.
    /// </summary>
    private byte[] transferred;
    private int offset = 0;

    private bool m_isSending = false;
    
    //send 기능을 잠시 막았다 시작할때 사용.
    //IsSending이 true인 상황에서 짧은 시간에 패킷 두개가 들어오면 에러가 나고 튕겨서임시방편으로 막음
    //예쁜 코드 아니라는거 나도 안다.
    //내가 바보라서 제대로 판단을 못함
    float m_elapsed_send_time = 10f;
    float m_send_tick = 0.1f;

    //Data send 받은 쓰루풋 한게 끝나기 전에 다시 전송시 튕김. 이를 방지하기위해서 잠시 막았다가 푼다
    public bool IsSending
    {
        get
        {
            // After a Write, this is true only while no completion has arrived and under 0.1 s has
            // accumulated. At 0.1 s it reads false even if SendComplete has not come yet.
            return m_isSending && (m_elapsed_send_time < m_send_tick);
        }
    }

    //Send 가능여부 체크
    public bool CanSend()
    {
        lock (protocol)
        {
            return (m_sendBuffer == null);
        }
    }



    /// <summary>
    /// Returns false if a socket already exists or the state is not IDLE; otherwise it starts an
    /// async connect that finishes in ConnectComplete.
    /// </summary>
    public bool Connect(string address, int port,bool isDomain)
    {
        lock (protocol)
        {
            UnityEngine.Debug.Log("=========== Try Connect !!" + address + " port " + port) ;

			if (socket != null) return false;
			if (state != State.IDLE) return false;

			IPEndPoint remoteEP = null;
            IPAddress domainAddress = null;
                IPAddress[] addresses = null;

				try
                {
                if (isDomain)
                {
                    addresses = Dns.GetHostAddresses(address);
                    if(addresses != null && addresses.Length > 0)
                    {
                        domainAddress = addresses[0];
                    }
                }
                else
                {
                    domainAddress = IPAddress.Parse(address);
                }

                    AddressFamily adrFam = AddressFamily.InterNetwork;
                    string tempServerIp = string.Empty;
                    var orgServerIp = address;
                    IPv6SupportMidleware.getIPType(orgServerIp, port.ToString(), out tempServerIp, out adrFam);
                    // When the helper returns a non-empty address, that address and its family are
                    // used; otherwise the original string must parse as an IP.
                    if (!string.IsNullOrEmpty(tempServerIp))
                    {
                        orgServerIp = tempServerIp;
                    }

					socket = new Socket (adrFam, SocketType.Stream, ProtocolType.Tcp);
					 
                    UnityEngine.Debug.Log("Socket AddressFamily :" + adrFam.ToString() + "ServerIp:" + orgServerIp +  " port " + port );

                    // Set before BeginConnect so that a second Connect during the attempt returns
                    // false.
                    state = State.WAIT;
                    
                    IPAddress orgAddress = IPAddress.Parse(orgServerIp);
                    remoteEP = new IPEndPoint( orgAddress, port);

					socket.BeginConnect (remoteEP, ConnectComplete, null);
				} catch (Exception) 
				{
					// Any setup failure reports a failed connect to Protocol, then marks the
					// socket closed.
					protocol.OnConnect (this, false);
					Disconnect ();
					return false;		
				}
        }
        return true;
    }

     private void ConnectComplete(IAsyncResult ar)
    {
        UnityEngine.Debug.Log("OnConnectComplete");

        // NULL 이면 이미 Disconnect 가 되어서 처리 못함
        lock (protocol)
        {
            try
            {
                // A null socket means the connect completed after the socket was dropped, so
                // nothing is reported.
                if (socket == null)
                    return;

                socket.EndConnect(ar);
            }
            catch (Exception)
            {
                Disconnect();
                protocol.OnConnect(this, false);
                return;
            }

            try
            {
                transferred = new byte[32672];

                socket.BeginReceive(transferred, 0, transferred.Length, SocketFlags.None, RecvComplete, null);

                // RUN is set before OnConnect(true), so Protocol already sees IsConnected as true
                // when notified.
                state = State.RUN;

                protocol.OnConnect(this, true);
            }
            catch (Exception)
            {
                Disconnect();
                protocol.OnDisconnect();
            }
        }
    }

    private void RecvComplete(IAsyncResult ar)
    {
        try
        {
            if (socket == null)
                return;

            int received_length = socket.EndReceive(ar);

            // Zero bytes means the peer closed; this case and every caught exception fall through
            // to Disconnect and OnDisconnect.
            if (received_length == 0)
            {

            }
            else
            {
                // ParsePacket posts the next receive itself, so this path returns without
                // disconnecting.
                ParsePacket(received_length);

                return;
            }
        }
        catch (ObjectDisposedException)
        {
        }
        catch (System.Net.Sockets.SocketException)
        {
        }
        catch (System.ArgumentNullException)
        {
        }
        catch (System.ArgumentException)
        {
        }
        catch (System.InvalidOperationException)
        {
        }
        catch (System.Exception)
        {
        }

        Disconnect();
        protocol.OnDisconnect();
    }



    /// <summary>
    /// Returns at once when the state is idle or closed or no socket exists. Otherwise it closes
    /// the socket and marks CLOSE.
    /// </summary>
    public bool Disconnect()
    {
        lock (protocol)
        {
            // 소켓이 종료되었거나 초기상태일경우 다시 요청 하지 않음
            if (state == State.IDLE || state == State.CLOSE || socket == null)
                return true;

            try
            {
                socket.Close();
            }
            catch (Exception)
            {
            }

            state = State.CLOSE;
        }

        return true;
    }

    // 연결 되었는 지 확인
    internal  bool IsConnected() { return (state == State.RUN); }

    // 연결이 끊겼거나 초기상태인지 확인
    internal bool IsClosed() { return (state == State.CLOSE || state == State.IDLE); }

    /// <summary>
    /// 현재 경과된 시간 갱신
    /// </summary>
    /// <param name="deltaTime"></param>
    public void UpdateTime(float deltaTime)
    {
        m_elapsed_send_time += deltaTime;
    }

    // 서버로 패킷 전송  
    public bool Write(SocketShared.SocketData socketData)
    {
        // Only one write may be in flight at a time.
        if (m_sendBuffer != null)
        {
            // 아직 이전 데이타 대기중 
            return false;
        }

        if (state != State.RUN)
        {
            // send not connected server 
            return false;
        }

        lock (this)
        {
            m_elapsed_send_time = 0f;
            m_isSending = true;


            m_sendBuffer = socketData;
        }

        try
        {
            // Frame layout: the ushort length and the uint id in BitConverter's machine byte
            // order, then the payload at SocketHeader.Size.
            ushort messageSize = socketData.header.length;
            uint msg = socketData.header.msg;
            int buffer_size = SocketShared.SocketHeader.Size + messageSize;
            byte[] buffer = new byte[buffer_size];

            byte[] size_bytes = BitConverter.GetBytes(messageSize);
            byte[] id_bytes = BitConverter.GetBytes(msg);
            Buffer.BlockCopy(size_bytes, 0, buffer, 0, size_bytes.Length);
            Buffer.BlockCopy(id_bytes, 0, buffer, size_bytes.Length, id_bytes.Length);
            Buffer.BlockCopy(socketData.data, 0, buffer, SocketShared.SocketHeader.Size, messageSize);

            socket.BeginSend(buffer, 0, buffer_size, SocketFlags.None, SendComplete, null);
        }
        catch (Exception)
        {
            m_sendBuffer = null;
            return false;
        }

        return true;
    }

    // 메세지 전송 성공 처리 
    private void SendComplete(IAsyncResult ar)
    {
        SocketError errorCode;
        // Flags are cleared before notifying Protocol, so its Flush sees IsSending false and can
        // write the next queued message.
        socket.EndSend(ar, out errorCode);

        lock (this)
        {
            m_isSending = false;
            m_sendBuffer = null;
        }

        // 전송 완료 응답 
        protocol.OnSendComplete();
    }

    //받은 패킷을 분석한다.
    public void ParsePacket(int received_length)
    {
        // Adding the leftover from the last receive gives the number of valid bytes counted from
        // index 0.
        received_length += offset;
        offset = 0;
        //하나의 tcp버퍼안에 여러 프로토콜이 들어있을수 있다 그것을 분석한다.
        while (received_length > 2)
        {
            int proto_offset = 0;

            ushort message_length = BitConverter.ToUInt16(transferred, offset);
            proto_offset += 2;

            // For example, if a frame declares 10 payload bytes but only 7 follow the header,
            // proto_length is 7. The loop stops and keeps those bytes for the next receive.
            int proto_length = (received_length - SocketShared.SocketHeader.Size);
            if (message_length > proto_length)
            {
                // 버퍼에 데이터 없음 
                break;
            }


            uint msg_id = BitConverter.ToUInt32(transferred, offset +  proto_offset);
            proto_offset += 4;

            // 수신 메세지 발송 
            byte[] proto = new byte[message_length];
            Buffer.BlockCopy(transferred, offset + proto_offset, proto, 0, message_length);

            SocketShared.SocketData socketData = new SocketShared.SocketData(new SocketShared.SocketHeader(message_length, msg_id), proto);
            protocol.OnMessage(socketData);
            
            // Moves past this frame's header and payload to the next frame in the same buffer.
            offset += proto_offset + message_length;
            received_length -= (SocketShared.SocketHeader.Size + message_length);
        }

        #region  안본 message 버퍼처리

        // 처리 못본 버퍼 처리 
        byte[] backup = new byte[32768];
        if (received_length > 0)
        {
            Array.Copy(transferred, offset, backup, 0, received_length);
        }

        offset = received_length;
        transferred = backup;
        #endregion

        // Starts the next receive after the leftover bytes and waits on its handle before
        // returning.
        IAsyncResult ar = socket.BeginReceive(transferred, offset, transferred.Length - offset, SocketFlags.None, RecvComplete, null);
        ar.AsyncWaitHandle.WaitOne();
    }

}
