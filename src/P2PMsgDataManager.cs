/*
 * Buffers incoming one-to-one friend chat messages for the UI. The friend-notify listener converts
 * each ImChatFriendNotify into a MsgBase. It drops the message when conversion yields null or the
 * non-friend filter hides it; otherwise it tags the message as online P2P traffic and queues it.
 * NotifyList drains the queue in arrival order.
 */
using System.Collections.Generic;
using YunvaIM;
public class P2PMsgDataManager : ChatSingleton<P2PMsgDataManager> {
    #region fields
    /// <summary>
    /// 未读消息的（通知消息，收到在线消息没显示，等待播放）
    /// </summary>
    private Queue<YunvaIM.MsgBase> notifyQueue = new Queue<YunvaIM.MsgBase>();
    #endregion
    /// <summary>
    /// Draining read that returns every queued message oldest first and leaves the queue empty.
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
        EventListenerManager.AddListener(ProtocolEnum.IM_CHAT_FRIEND_NOTIFY, OnP2PMessageNotify);
    }
    public void OnP2PMessageNotify(object data)
    {
        if (!(data is ImChatFriendNotify))
        {
            return;
        }
        ImChatFriendNotify im = (ImChatFriendNotify)data;
        YunvaChatFriendNotify friend= YunvaChatFriendNotify.GetChatFriendNotify(im.chatMsg);
        MsgBase msg = friend.GetMsgInfo();
        if (msg == null || IsHideMsg(msg))
        {
            return;
        }
        msg.Source = MsgSouce.P2P_Online;
        QueueNotify(msg, true);
    }  
    //是否是屏蔽消息的标示
    private bool IsHideMsg(MsgBase msg)
    {
        //需要屏蔽（除好友外）
        if (UI.GetPanel<Panel_ChatAbove>().HideNonFriendMsg)
        {
            bool hasFlag = false;
            int gameUid;
            // A GameUID that is not an integer cannot match a friend, so while the filter is on
            // that message is hidden. The default "0" from GetExtInformation does parse and is
            // compared normally.
            if (!int.TryParse(msg.playerInfo.GameUID, out gameUid))
            {
                return true;
            }
            // Linear scan: the message is shown only if some friend's Uid equals the parsed
            // GameUID; for example, GameUID "1024" with no friend of Uid 1024 is hidden.
            foreach (var item in Friends.allFriends)
            {
                if (gameUid == item.Uid)
                {
                    hasFlag = true;
                    break;
                }
            }
            if (hasFlag)
            {
                return false;
            }
            else 
            {
                return true;
            }
        }
        //不屏蔽消息，不需要进行任何的隐藏
        return false;
    }
}
