// The game's facade over the platform SDK (stubs/Plugins PlatformSDK): channel,
// sign-in, device id, payment and the role reports. Without a channel there is no SDK sign-in or exit dialog.
using PlatformSDK;
using UnityEngine;

public class SDKUtil : Singleton<SDKUtil>
{
    public string LastFBTime = string.Empty;

    public string Channel
    {
        get { return PlatformSdk.Channel; }
    }

    public int Token
    {
        get
        {
            if (!PlatformSdk.IsLogged) return 0;
            int h = 17;
            foreach (char c in PlatformSdk.Account.Token) h = h * 31 + c;
            return h & 0x7fffffff;
        }
    }

    protected override void InitAwake()
    {
        PlatformSdk.OnPayResult += OnPayResult;
        PlatformSdk.OnLogout += NET.GAME_REQ.RequestConnectToLogin;
        PlatformSdk.OnLogin += OnLogin;
    }

    public void InitSDK(System.Action callback)
    {
        PlatformSdk.Init(Channel == string.Empty ? null : callback);
    }

    public bool IsLogged()
    {
        return PlatformSdk.IsLogged;
    }

    public bool IsVisitor()
    {
        return !PlatformSdk.IsLogged || PlatformSdk.Account.IsGuest;
    }

    // Opens the channel's sign-in; when it is done, the signed-in account continues the game login. False when there is no channel.
    public bool SendLogIn()
    {
        if (Channel == string.Empty) return false;
        PlatformSdk.ShowLogin();
        return true;
    }

    void OnLogin(SdkAccount account)
    {
        CFG.last_logined_id = account.UserId;
        if (UI.IsPanelVisible<Panel_Login>()) UI.GetPanel<Panel_Login>().ContinueGame();
    }

    // Signs out of the platform, whose answer takes the game back to the login.
    public bool Logout()
    {
        PlatformSdk.Logout();
        return true;
    }

    public bool SendExit()
    {
        return false;
    }

    public string GetAdTrackDeviceId()
    {
        return PlatformSdk.DeviceId;
    }

    public void PayForProduct(string productId, string productName, int productPrice, string serverId, int restDiamond,
        string playerName, int playerId, int playerLevel, int buyCnt, string coinName, int rate)
    {
        PlatformSdk.Pay(productId, productName, productPrice, serverId, playerId);
    }

    void OnPayResult(PayOrder order)
    {
        if (order.State == PayState.Paid) VIPManager.Inst.SendOrderId(order.OrderId);
    }

    // True while today's share reward is still to take.
    public bool FBRedEvent()
    {
        System.DateTime last;
        return !System.DateTime.TryParse(LastFBTime, out last) || last.Date != Singleton<RefreshTimer>.inst.GetSyncTime().Date;
    }

    public void SaveRoleId(string name, int uid, int level) { }

    public void SubmitGameInfo(string type, int uid, string name, int level, int serverId, string serverName, long createTime, string balance, int vipLevel) { }

    public void AdTrackingOnLogin(int uid, int serverId, string name, int level) { }

    public void NewRole(string name, int uid) { }

    public void ShowToolBar() { }

    public void UserCenter(string name)
    {
        PlatformSdk.UserCenter(name);
    }

    public void BindGuestUser()
    {
        if (Channel != string.Empty) PlatformSdk.Login(PlatformSdk.Account != null ? PlatformSdk.Account.UserId : null);
    }

    public void Release() { }
}
