// The IFriend built from a friend, stranger, heart or detail record.
using Message.Server.Game.Protocol.ZC;

public class Friend : IFriend
{
    public int Uid { get; private set; }
    public string Name { get; private set; }
    public string JobId { get; private set; }
    public int Level { get; private set; }
    public int Power { get; private set; }
    public string LastLoginTime { get; set; }
    public bool IsLogin { get; set; }
    public bool IsMyFriend { get; set; }
    public bool IsSendHeart { get; set; }
    public bool IsReceiveHeart { get; set; }

    NET.Callback_Request<PKS_ZC_ADD_FRIEND> addCallback;
    NET.Callback_Request<PKS_ZC_REMOVE_FRIEND> removeCallback;
    NET.Callback_Request<PKS_ZC_SEND_HEART> sendCallback;
    NET.Callback_Request<PKS_ZC_RECEIVE_HEART> receiveCallback;

    /// <summary>
    /// Every other constructor chains here, so Name and LastLoginTime start as empty strings before
    /// any record fields are copied.
    /// </summary>
    public Friend(int uid)
    {
        Uid = uid;
        Name = string.Empty;
        LastLoginTime = string.Empty;
    }

    public Friend(FRIEND_SIMPLE_INFO info) : this(info.uid)
    {
        Name = info.name;
        JobId = info.jobId;
        Level = info.level;
        Power = info.power;
        IsSendHeart = info.alreadySent;
        LastLoginTime = info.lastLogin;
        IsLogin = info.isOnline;
    }

    public Friend(STRANGE_SIMPLE_INFO info) : this(info.uid)
    {
        Name = info.name;
        JobId = info.jobId;
        Level = info.level;
        Power = info.power;
        // Strangers are always marked online.
        IsLogin = true;
    }

    /// <summary>
    /// A heart record gives only the name and heart flags. Job, level and power stay at their
    /// defaults.
    /// </summary>
    public Friend(PKS_ZC_HEART_LIST.HeartInfo info) : this(info.uid)
    {
        Name = info.name;
        SetHeartParam(info);
    }

    public Friend(PKS_ZC_PLAYER_DETAIL_INFO msg) : this(msg.uid)
    {
        SetEquipProp(msg);
        IsLogin = true;
    }

    /// <summary>
    /// sentBack is stored as IsSendHeart, so returning a received heart counts as having sent one.
    /// </summary>
    public void SetHeartParam(PKS_ZC_HEART_LIST.HeartInfo info)
    {
        IsReceiveHeart = info.received;
        IsSendHeart = info.sentBack;
    }

    /// <summary>
    /// Refreshes only the profile fields from a detail reply. Online state and heart flags keep
    /// their values.
    /// </summary>
    public void SetEquipProp(PKS_ZC_PLAYER_DETAIL_INFO msg)
    {
        Name = msg.name;
        JobId = msg.jobId;
        Level = msg.level;
        Power = msg.power;
    }

    /// <summary>
    /// Each request sets Friends.curFriend to this before sending, so the reply can be routed back
    /// to the matching result method. The stored callback is replaced by any later request of the
    /// same kind.
    /// </summary>
    public void AddFriend(NET.Callback_Request<PKS_ZC_ADD_FRIEND> callback)
    {
        Friends.curFriend = this;
        addCallback = callback;
        NET.GAME_REQ.Request_AddFriend(Uid);
    }

    public void Remove(NET.Callback_Request<PKS_ZC_REMOVE_FRIEND> callback)
    {
        Friends.curFriend = this;
        removeCallback = callback;
        NET.GAME_REQ.Request_RemoveFriend(Uid);
    }

    public void SendHeart(NET.Callback_Request<PKS_ZC_SEND_HEART> callback)
    {
        Friends.curFriend = this;
        sendCallback = callback;
        NET.GAME_REQ.Request_SendHeart(Uid);
    }

    public void ReceiveHeart(NET.Callback_Request<PKS_ZC_RECEIVE_HEART> callback)
    {
        Friends.curFriend = this;
        receiveCallback = callback;
        NET.GAME_REQ.Request_ReciveHeart(Uid);
    }

    /// <summary>
    /// Sends a challenge and shows the waiting message at once. No reply handler is kept here.
    /// </summary>
    public void AskFight()
    {
        NET.GAME_REQ.Request_PVPChallenge(Uid);
        UI.FloatingBox(TEXT.MESSAGE("WaitChallenge"), 100);
    }

    /// <summary>
    /// Runs the stored callback once and then clears it, so a second reply without a new request
    /// does nothing.
    /// </summary>
    public void AddFriendResult(PKS_ZC_ADD_FRIEND msg)
    {
        if (addCallback != null) addCallback(msg);
        addCallback = null;
    }

    public void RemoveResult(PKS_ZC_REMOVE_FRIEND msg)
    {
        if (removeCallback != null) removeCallback(msg);
        removeCallback = null;
    }

    public void SendHeartResult(PKS_ZC_SEND_HEART msg)
    {
        // Only success sets the flag. The callback still runs on failure.
        if (msg.result == PKS_ZC_SEND_HEART.RESULT.SUCCESS) IsSendHeart = true;
        if (sendCallback != null) sendCallback(msg);
        sendCallback = null;
    }

    public void ReceiveHeartResult(PKS_ZC_RECEIVE_HEART msg)
    {
        // Same as SendHeartResult: only success sets IsReceiveHeart, and the callback always runs
        // once and is then cleared.
        if (msg.result == PKS_ZC_RECEIVE_HEART.RESULT.SUCCESS) IsReceiveHeart = true;
        if (receiveCallback != null) receiveCallback(msg);
        receiveCallback = null;
    }
}
