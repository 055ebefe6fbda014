// Sends channel messages through the IM SDK and sorts
// the incoming ones into the channels' unread queues and the front chat widget's queue.
using System;
using System.Collections.Generic;
using YunvaIM;

public class TabChannelDataManager : ChatSingleton<TabChannelDataManager>
{
    /// <summary>
    /// Messages waiting for the front chat widget, kept apart from each channel's own Unread queue.
    /// </summary>
    private Queue<MsgBase> notifyQueue = new Queue<MsgBase>();

    public override void Init()
    {
        // Incoming channel messages arrive through this listener.
        EventListenerManager.AddListener(ProtocolEnum.IM_CHANNEL_MESSAGE_NOTIFY, OnChannelMessageNotify);
        // Private messages are received from sign-in on, before the private chat window exists.
        tabP2PDataManager p2p = tabP2PDataManager.instance;
    }

    public int UnReadCount
    {
        get { return notifyQueue.Count; }
    }

    public List<MsgBase> NotifyList
    {
        // Reading drains the queue: the first read returns every pending message and the next one
        // returns an empty list.
        get
        {
            List<MsgBase> list = new List<MsgBase>(notifyQueue);
            notifyQueue.Clear();
            return list;
        }
    }

    public void QueueNotify(MsgBase msg, bool addLast = true)
    {
        // The message always enters the widget queue, even when its channel is unknown.
        notifyQueue.Enqueue(msg);
        ChannelInfo channel;
        if (ChatManager.Inst.Dic.TryGetValue(msg.ChatType, out channel))
        {
            channel.MsgList.Add(msg);
            channel.Unread.Enqueue(msg);
        }
        // A message for the All channel is queued only once. Any other type is also queued to
        // All's Unread, and the indexer throws KeyNotFoundException if no All channel exists.
        if (msg.ChatType != DEF_CHAT.Type.All)
            ChatManager.Inst.Dic[DEF_CHAT.Type.All].Unread.Enqueue(msg);
    }

    void OnChannelMessageNotify(object data)
    {
        ImChannelMessageNotify im = data as ImChannelMessageNotify;
        // Anything that isn't an ImChannelMessageNotify is ignored.
        if (im == null) return;
        MsgBase msg = YunvaChannelMessageNotify.GetNotifyByMessage(im).GetMsgInfo(true);
        // The sender already shows its own message when it sends it.
        if (msg == null || msg.playerInfo.IsMySelf) return;
        msg.Source = MsgSouce.Channel_Online;
        QueueNotify(msg, true);
    }

    public static string GetExt(MsgBase msg, DEF_CHAT.Type type)
    {
        ChatPlayer p = msg.playerInfo;
        // Colon-joined sender fields followed by the channel type number, e.g. level 30, icon 5,
        // uid 1234, camp 1 and type 2 give "30:5:1234:1:2".
        return p.Level + ":" + p.HeadIcon + ":" + p.GameUID + ":" + p.Camp + ":" + (int)type;
    }

    public void SendChannelMessage(MsgBase msg, ChannelInfo channel)
    {
        SendChannelMessage(msg, true, string.Empty, null, channel);
    }

    public void SendChannelMessage(MsgBase msg, bool addHistory, string expand, Action<SendState> callback, ChannelInfo channel = null)
    {
        // A null channel falls back to ChatManager's current channel, and the message is stamped
        // with that channel's type and wildcard.
        if (channel == null) channel = ChatManager.Inst.CurChannel;
        msg.ChatType = channel.Type;
        msg.WildCard = channel.WildCard;
        if (addHistory) channel.MsgList.Add(msg);
        string ext = GetExt(msg, channel.Type);
        Action<ImChannelSendMsgResp> resp = r =>
        {
            // Success only for a non-null response with result 0; anything else is reported as
            // NetError. A null callback is skipped.
            if (callback != null) callback(r != null && r.result == 0 ? SendState.Success : SendState.NetError);
        };
        // Only text and voice messages reach the SDK. VRMsgData also sends its recognised text and
        // other voice messages send an empty string.
        if (msg.Type == MsgType.Text)
        {
            ChatSingleton<YunVaImSDK>.instance.SendChannelTextMessage(((TextMsgData)msg).text, channel.WildCard, ext, msg.Id, resp);
        }
        else if (msg is VoiceMsgData)
        {
            VoiceMsgData voice = (VoiceMsgData)msg;
            VRMsgData vr = msg as VRMsgData;
            ChatSingleton<YunVaImSDK>.instance.SendChannelVoiceMessage(voice.voiceUrl, (int)voice.voiceDurationTime, channel.WildCard,
                vr != null ? vr.recognizeText : string.Empty, ext, msg.Id, resp);
        }
    }
}
