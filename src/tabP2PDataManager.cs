// Private messages through the IM SDK; incoming ones go to
// their sender's conversation (created on the first message).
using System;
using YunvaIM;

public class tabP2PDataManager : ChatSingleton<tabP2PDataManager>
{
    public override void Init()
    {
        EventListenerManager.AddListener(ProtocolEnum.IM_CHAT_FRIEND_NOTIFY, OnP2PMessageNotify);
    }

    void OnP2PMessageNotify(object data)
    {
        ImChatFriendNotify im = data as ImChatFriendNotify;
        // Payloads of another type, null messages and senders whose GameUID is not a number are
        // all dropped without notice.
        if (im == null) return;
        MsgBase msg = YunvaChatFriendNotify.GetChatFriendNotify(im.chatMsg).GetMsgInfo();
        if (msg == null) return;
        int uid;
        if (!int.TryParse(msg.playerInfo.GameUID, out uid)) return;
        Panel_ChatAbove above = UI.GetPanelExist<Panel_ChatAbove>();
        // The friend filter applies only when a Panel_ChatAbove already exists and has
        // HideNonFriendMsg set.
        if (above != null && above.HideNonFriendMsg && Friends.GetFriend(uid) == null) return;
        msg.Source = MsgSouce.P2P_Online;
        msg.ChatType = DEF_CHAT.Type.Personal;
        // The indexer below needs AddChatter to have added an entry under this uid.
        if (!ChatManager.Inst.ChatterList.ContainsKey(uid))
            ChatManager.Inst.AddChatter(msg);
        PersonChat chat = ChatManager.Inst.ChatterList[uid];
        chat.TimeStamp = DateTime.Now;
        chat.IsOnline = true;
        // The counter rises only while the conversation is not focused; the message is queued as
        // unread either way.
        if (!chat.IsFocus) chat.EventNum++;
        chat.Unread.Enqueue(msg);
    }

    public void SendP2PMessage(ChatPlayer target, MsgBase msg, bool addHistory, string flag, Action<SendState> callback)
    {
        string ext = TabChannelDataManager.GetExt(msg, DEF_CHAT.Type.Personal);
        Action<ImChatFriendResp> resp = r =>
        {
            // A null response, or any result other than 0, reports NetError.
            if (callback != null) callback(r != null && r.result == 0 ? SendState.Success : SendState.NetError);
        };
        // Only text and voice messages are sent. Any other type sends nothing, and the callback is
        // never called.
        if (msg.Type == MsgType.Text)
        {
            ChatSingleton<YunVaImSDK>.instance.SendP2PTextMessage(target.YunvaId, ((TextMsgData)msg).text, ext, msg.Id, resp);
        }
        else if (msg is VoiceMsgData)
        {
            VoiceMsgData voice = (VoiceMsgData)msg;
            // Recognised text is sent only for VRMsgData; other voice messages send an empty
            // string.
            VRMsgData vr = msg as VRMsgData;
            ChatSingleton<YunVaImSDK>.instance.SendP2PVoiceMessage(target.YunvaId, voice.voiceUrl, (int)voice.voiceDurationTime,
                vr != null ? vr.recognizeText : string.Empty, ext, msg.Id, resp);
        }
    }
}
