using System;
using System.Collections.Generic;
namespace YunvaIM
{
    /// <summary>
    /// State for one private conversation: its history, unread queue, offline fetching and paging
    /// through older history.
    /// </summary>
    public class P2PSession
    {
        class MsgOperation
        {
            public MsgBase msg;
            public bool addLast;
        }

        private const string P2P_SOURSE = "P2P";
        /// <summary>
        /// 对方的信息
        /// </summary>
        private ChatPlayer mUserInfo;

        /// <summary>
        /// 未读取消息frist，离线消息列表中
        /// </summary>
        private CloundNotify mOfflineNotify;

        /// <summary>
        /// 与对方的历史消息
        /// </summary>
        private ChatRecord chatHistory = new ChatRecord();

        /// <summary>
        /// 未读消息的（通知消息，收到在线消息没显示，等待播放）
        /// </summary>
        private Queue<MsgBase> notifyQueue = new Queue<MsgBase>();

        private bool hasOnlineNotifyFirst;

        private bool mHasRequestFirst;

        /// <summary>
        /// Online messages that arrive while offline messages are still loading wait here, so that
        /// they end up after the offline batch.
        /// </summary>
        private Queue<MsgOperation> onlineCache = new Queue<MsgOperation>();

        /// <summary>
        /// Paging cursor: 0 means not started, -1 means there is nothing older, and any other value
        /// is the next end index to request.
        /// </summary>
        private long endIndex;

        private bool offlineInsertBefore = true;

        private Action<bool> onOfflineConfirmed;

        public P2PSession(uint yunvaId)
        {
            this.mUserInfo = new ChatPlayer(yunvaId);
        }

        public ChatPlayer PlayerInfo
        {
            get
            {
                return this.mUserInfo;
            }
        }

        public void SaveToHistory(MsgBase msg)
        {
            this.chatHistory.SaveToHistory(msg, false);
        }

        public List<MsgBase> GetHistory()
        {
            return this.chatHistory.History;
        }
        
        public List<MsgBase> NotifyList
        {
            get
            {
                List<MsgBase> arr = new List<MsgBase>();
                int length = notifyQueue.Count;
                while (length-- > 0)
                {
                    MsgBase item = notifyQueue.Dequeue();
                    item.UnReadFlag = false;
                    arr.Add(item);
                }
                // Reading this drains the queue and clears each unread flag, so a second read
                // returns an empty list.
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

        private void QueueNotify(MsgBase notify, bool addLast)
        {
            // Messages inserted at the front are marked so the view is not reset.
            notify.ShouldRestView = addLast;
            int index = chatHistory.SaveToHistory(notify, false, addLast);
            notify.DisplayIndex = index;
            notify.UnReadFlag = true;
            notifyQueue.Enqueue(notify);
        }

        public void QueueOnline(MsgBase msg)
        {
            msg.Source = MsgSouce.P2P_Online;
            if (mWaitForOffline)
            {
                MsgOperation op = new MsgOperation();
                op.msg = msg;
                op.addLast = true;
                this.onlineCache.Enqueue(op);
            }
            else
            {
                QueueNotify(msg, true);
            }
            
        }

        public void SingleConfirm(MsgBase msg)
        {
            msg.hasConfirmed = true;
            // Tells the server this message was received, so it is not delivered again as offline.
            ChatSingleton<YunVaImSDK>.instance.cloudMsgConfirmRequest((int)msg.CloudMsgId, msg.CloudMsgSouce);
        }

        public void MultiConfirm()
        {
            int l = onlineCache.Count;
            while (l-- > 0)
            {
                MsgOperation op = onlineCache.Dequeue();
                QueueNotify(op.msg, op.addLast);
                SingleConfirm(op.msg);
            }
        }

        public CloundNotify OfflineNotify
        {
            get
            {
                return this.mOfflineNotify;
            }
        }

        public void OnCloundMsgNotif(CloundNotify notify)
        {
            this.mOfflineNotify = notify;
        }

        public bool HasOnlineNotifyFirst
        {
            get
            {
                return hasOnlineNotifyFirst;
            }
            set
            {
                this.hasOnlineNotifyFirst = value;
            }
        }

        public bool HasRequestFirst
        {
            get
            {
                return mHasRequestFirst;
            }
            set
            {
                mHasRequestFirst = value;
            }
        }

        public void RequestOfflineMsg(bool insertBefore,Action<bool> onOfflineConfirmed)
        {
            this.onOfflineConfirmed = onOfflineConfirmed;
            CloundNotify notify=this.mOfflineNotify;
            this.mOfflineNotify = null;
            // Reads the stored notice and clears it; this throws if OnCloundMsgNotif has not been
            // called first.
            if (notify.endid != 0 && notify.unread != 0)
            {
                if (insertBefore && this.endIndex == 0)
                {

                    // A start id of 0 or 1 means nothing older exists, so uint.MaxValue is used as
                    // the cursor; its cast to int makes it -1.
                    this.endIndex = (int)(notify.beginId <= 1 ? uint.MaxValue : notify.beginId);
                }
                this.offlineInsertBefore = insertBefore;
                this.mWaitForOffline = true;
                // A negative limit asks for the unread count of messages counting back from endid.
                GetCloundMsg(P2P_SOURSE, this.mUserInfo.YunvaId, notify.endid, -(int)notify.unread);
                return;
            }
            else
            {
                onOfflineConfirmed(false);
            }
        }

        private List<MsgBase> cacheList = new List<MsgBase>();

        private long lastEndIndex=long.MinValue;

        private void GetCloundMsg(string source,uint yunvaId, uint endId, int limit)
        {
            
            this.cacheList = new List<MsgBase>();
            ChatSingleton<YunVaImSDK>.instance.cloudMsgRequest(source, (int)yunvaId, (int)endId, limit,
                (obj) =>
                {
                    ImCloudMsgLimitResp resp = (ImCloudMsgLimitResp)obj;
                    uint num = (uint)resp.results;
                });
        }

        public void RequestCloundMsg(int refreshCount,bool skipIfEndIdZero=false)
        {
            if (skipIfEndIdZero && this.endIndex == 0)
            {
                this.endIndex = -1;
                return;
            }
            if (this.endIndex == -1)
            {
                return;
            }
            // Stops the same page being asked for twice before its reply has moved the cursor.
            if (this.lastEndIndex == this.endIndex)
            {
                return;
            }

            uint yunvaId = this.mUserInfo.YunvaId;
            GetCloundMsg(P2P_SOURSE, yunvaId, (uint)endIndex, refreshCount);
            this.lastEndIndex = this.endIndex;
        }

        private int count=0;

        /// <summary>
        /// Gathers messages until total have come in; if total is 0 or larger than the number
        /// delivered, the batch is never processed.
        /// </summary>
        public void QueueLimitNotify(MsgBase notify, uint total)
        {
            cacheList.Add(notify);
            count++;
            if (count == total)
            {
                count = 0;
                cacheList.Sort((a, b) =>
                {
                    // Subtracting two uint values and casting to int gives the right order only
                    // while the indexes are less than 2^31 apart.
                    return (int)(a.ServerMsgIndex - b.ServerMsgIndex);
                });
                if (mWaitForOffline)
                {
                    int i;
                    MsgBase item;
                    if (offlineInsertBefore)
                    {
                        // Walks from newest to oldest while inserting at the front, so the history
                        // ends up in ascending order.
                        for (i = cacheList.Count - 1; i >= 0; i--)
                        {
                            item = cacheList[i];
                            QueueNotify(item, false);

                            item.Source = MsgSouce.P2P_Offline;
                            SingleConfirm(item);
                        }
                    }
                    else
                    {
                        for (i = 0; i < cacheList.Count; i++)
                        {
                            item = cacheList[i];
                            QueueNotify(item, true);
                            item.Source = MsgSouce.P2P_Offline;
                            SingleConfirm(item);
                        }
                    }
                    if (this.onOfflineConfirmed != null)
                    {
                        this.onOfflineConfirmed(true);
                    }
                    // Cleared before MultiConfirm, so that online messages arriving from now on go
                    // straight to the queue.
                    mWaitForOffline = false;
                    MultiConfirm();
                }
                else
                {
                    // Starts at int.MaxValue, so the lowest index in the batch wins.
                    uint first = int.MaxValue;
                    for (int i = cacheList.Count - 1; i >= 0; i--)
                    {
                        MsgBase item = cacheList[i];
                        QueueNotify(item, false);

                        item.Source = MsgSouce.P2P_History;
                        if (item.ServerMsgIndex < first)
                        {
                            first = item.ServerMsgIndex;
                        }
                    }
                    // The next page ends just before the oldest message received; reaching 0 means
                    // the start has been reached.
                    this.endIndex = first - 1;
                    if (this.endIndex == 0)
                    {
                        this.endIndex = -1;
                    }
                }
            }
        }

        private bool mWaitForOffline = false;
    }
}
