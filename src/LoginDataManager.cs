/*
 * Drives the two login flows of the chat layer and records the signed-in user in the shared static
 * userInfo. AccountLogin packs uid, password and wild card into a parser and sends an IM_LOGIN
 * command. CPLogin builds a JSON profile string and hands it to the SDK login call. Each flow
 * stores a caller callback that its response handler invokes once and then clears, after copying
 * user fields into userInfo on a zero result. Init registers the response listener that
 * AccountLogin depends on.
 */
using System;
using YunvaIM;
public class LoginDataManager : ChatSingleton<LoginDataManager> {
    #region fields
    /// <summary>
    /// MsgNotify.GetMsgInfo reads UserId from this shared record to decide whether a message is the
    /// player's own.
    /// </summary>
    public static YunvaUserInfo userInfo = new YunvaUserInfo();
    public Action<IMLoginResp> AccountLoginCallBack;
    private Action<ImThirdLoginResp> CPLoginCallBack;
    private Action<ImChannelLoginResp> LoginCallBack;
    private const uint RecordVolumeNotifyEvent = 102421;
    #endregion
    public override void Init()
    {
        base.Init();
        //账户登录服务器返回回调监听回复设置
        EventListenerManager.AddListener(ProtocolEnum.IM_LOGIN_RESP, AccountLoginEventCb);
        //账户渠道登录回调设置
        EventListenerManager.AddListener(ProtocolEnum.IM_THIRD_LOGIN_RESP, CPLoginEventCb);
        //音量监控
        ChatSingleton<YunVaImSDK>.instance.RecordSetInfoReq(true);
        EventListenerManager.AddListener((ProtocolEnum)RecordVolumeNotifyEvent,(data)=> 
        { 
            ImRecordVolumeNotify obj =(ImRecordVolumeNotify)data;
        });
    }

    public void AccountLogin(int uid,string Pwd,string whildCard, Action<IMLoginResp> cb=null)
    {
        // Only one pending account-login callback is held, so a second call before the response
        // replaces the first.
        AccountLoginCallBack = cb;
        uint parser = ChatSingleton<YunVaImInterface>.instance.YVpacket_get_parser();
        ChatSingleton<YunVaImInterface>.instance.YVparser_set_integer(parser, 1, uid);
        ChatSingleton<YunVaImInterface>.instance.YVparser_set_string(parser, 2, Pwd);
        ChatSingleton<YunVaImInterface>.instance.YVparser_set_string(parser, 4, whildCard);
        ChatSingleton<YunVaImInterface>.instance.YV_SendCmd(CmdChannel.IM_LOGIN, 0x00011000, parser);
    }

    private void AccountLoginEventCb(object  obj)
    {
        IMLoginResp value = obj as IMLoginResp;
        // Profile fields are copied only on a zero result, but the callback still fires on failure
        // so the caller sees the result code.
        if (value.result == 0)
        {
            userInfo.NickName = value.nickName;
            userInfo.UserId = value.userId;
            userInfo.IconUrl = value.iconUrl;
        }
        if (AccountLoginCallBack != null)
        {
            AccountLoginCallBack(value);
            // Cleared after use, so a later response with no new AccountLogin call reaches no
            // callback.
            AccountLoginCallBack = null;
        }
    }
    public void CPLogin(Share.Actor_Info playerInfo,Action<ImThirdLoginResp> cb, Action<ImChannelLoginResp> loginCb)
    {
        this.CPLoginCallBack = cb;

        this.LoginCallBack = loginCb;
        uint chatid = PLAYER.GetChatID(playerInfo.uid);
        // Doubled braces are literal braces for string.Format, so the result is a JSON object.
        // Level and vip go in unquoted as numbers; for example, level 12 gives "level":12.
        string nick = "{{\"nickname\":\"{0}\",\"uid\":\"{1}\",\"iconUrl\":\"{2}\",\"level\":{3},\"vip\":{4},\"ext\":\"{5}\"}}";
        string ext = string.Format(nick, playerInfo.name, chatid, playerInfo.hudIcon, playerInfo.level, 0, string.Empty);
        ChatSingleton<YunVaImSDK>.instance.YunVaOnLogin(ext, PLAYER.ChatServerID.ToString(),ChatManager.Inst.GetWildCardArray(),1,new Action<ImThirdLoginResp>(CPLoginEventCb), LoginCallBack);
    }
    /// <summary>
    /// Objects of any other type are ignored and do not invoke the callback.
    /// </summary>
    private void CPLoginEventCb(object obj)
    {
        if (obj !=null && !(obj is ImThirdLoginResp))
        {
            return;
        }
        ImThirdLoginResp thirdLoginResp = obj as ImThirdLoginResp;
        if (thirdLoginResp.result == 0)
        {
            userInfo.ThirdUserId = thirdLoginResp.thirdUserId;
            userInfo.UserId = thirdLoginResp.userId;
            userInfo.NickName = thirdLoginResp.nickName;
            userInfo.ThirdUserName = thirdLoginResp.thirdUseName;
            userInfo.IconUrl = thirdLoginResp.iconUrl;
        }
        if (CPLoginCallBack != null)
        {
            CPLoginCallBack(thirdLoginResp);
            CPLoginCallBack = null;
        }
    }
}
