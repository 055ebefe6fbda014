// A player in the friend, nearby or heart lists, with the friend requests.
using Message.Server.Game.Protocol.ZC;

/// <summary>
/// Four request and result pairs: each request takes a callback typed to the same reply message
/// that its matching Result method receives.
/// </summary>
public interface IFriend
{
    int Uid { get; }
    string Name { get; }
    string JobId { get; }
    int Level { get; }
    int Power { get; }
    /// <summary>
    /// Only the login time, login flag and the three relation flags can be set from outside;
    /// identity, level and power are read-only.
    /// </summary>
    string LastLoginTime { get; set; }
    bool IsLogin { get; set; }
    bool IsMyFriend { get; set; }
    bool IsSendHeart { get; set; }
    bool IsReceiveHeart { get; set; }

    void AddFriend(NET.Callback_Request<PKS_ZC_ADD_FRIEND> callback);
    void Remove(NET.Callback_Request<PKS_ZC_REMOVE_FRIEND> callback);
    void SendHeart(NET.Callback_Request<PKS_ZC_SEND_HEART> callback);
    void ReceiveHeart(NET.Callback_Request<PKS_ZC_RECEIVE_HEART> callback);
    /// <summary>
    /// AskFight and SetEquipProp take no callback.
    /// </summary>
    void AskFight();
    void SetEquipProp(PKS_ZC_PLAYER_DETAIL_INFO msg);

    void AddFriendResult(PKS_ZC_ADD_FRIEND msg);
    void RemoveResult(PKS_ZC_REMOVE_FRIEND msg);
    void SendHeartResult(PKS_ZC_SEND_HEART msg);
    void ReceiveHeartResult(PKS_ZC_RECEIVE_HEART msg);
}
