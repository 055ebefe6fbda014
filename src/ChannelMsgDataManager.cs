/*
 * Buffers incoming channel chat messages until the UI drains them. Init registers a listener for
 * channel message notifications. Each notification is converted into a MsgBase, tagged as online
 * channel traffic and queued. NotifyList hands out everything queued at once, and UnReadCount
 * reports how many are waiting.
 */
using System.Collections.Generic;
using YunvaIM;
public class ChannelMsgDataManager : ChatSingleton<ChannelMsgDataManager>
{
    #region fields
    /// <summary>
    /// 未读消息的（通知消息，收到在线消息没显示，等待播放）
    /// </summary>
    private Queue<YunvaIM.MsgBase> notifyQueue = new Queue<YunvaIM.MsgBase>();
    #endregion
    /// <summary>
    /// Reading this property empties the queue. It dequeues exactly the count present on entry and
    /// returns those messages oldest first, so a second read straight after returns an empty list.
    /// </summary>
    public List<YunvaIM.MsgBase> NotifyList
    {
        get
        {
            List<YunvaIM.MsgBase> arr = new List<YunvaIM.MsgBase>();
            int length = notifyQueue.Count;
            while (length-- > 0)
            {
                YunvaIM.MsgBase item = notifyQueue.Dequeue();
                arr.Add(item);
            }
            return arr;
        }
    }

    public int UnReadCount
    {
        get
        {
            return notifyQueue.Count;
        }
    }

    public void QueueNotify(YunvaIM.MsgBase notify, bool addLast)
    {
        notifyQueue.Enqueue(notify);
    }

    public override void Init()
    {
        EventListenerManager.AddListener(ProtocolEnum.IM_CHANNEL_MESSAGE_NOTIFY, OnChannelMessageNotify);
    }
    public void OnChannelMessageNotify(object data)
    {
        ImChannelMessageNotify im = data as ImChannelMessageNotify;
        YunvaChannelMessageNotify message = YunvaChannelMessageNotify.GetNotifyByMessage(im);
        // Null comes back if the type is not Image, Voice or Text; such messages are
        // not queued.
        MsgBase msgBase = message.GetMsgInfo(true);
        if (msgBase == null) return;
        msgBase.Source=MsgSouce.Channel_Online;
        QueueNotify(msgBase, true);
    }  

}
