/*
 * Defines the chat message model and the conversion from raw notifications into it. MsgNotify
 * subclasses are filled from channel, history or friend payloads through their setters. Sender
 * details are parsed out of the colon-separated Ext1 field by GetExtInformation. GetMsgInfo then
 * builds a PicMsgData, VoiceMsgData or TextMsgData carrying a ChatPlayer and timestamps. MsgBase
 * holds per-message display and playback state plus a sequential id, and ChatRecord keeps a
 * history list that can slot new messages into send-time order.
 */
using System;
using System.Collections.Generic;
namespace YunvaIM
{
    /// <summary>
    /// 聊天消息基类
    /// </summary>
	public abstract class MsgBase
	{
        #region field
        /// <summary>
        /// Shared by every subclass, so ids count up across all message kinds in creation order.
        /// </summary>
        private static ulong idGen;
		
        private ulong mId;
        
		/// <summary>
		/// Set by the constructors of PicMsgData, TextMsgData, VoiceMsgData and VRMsgData; MsgBase
		/// itself never assigns it.
		/// </summary>
		protected MsgType mType;

        /// <summary>
        /// 发送时间
        /// </summary>
        private DateTime mSendTime;

        /// <summary>
        /// GetMsgInfo fills this from MsgNotify's msgIndex, which GetNotifyByHistory sets from the
        /// history record; the online factories leave it at 0.
        /// </summary>
        private uint mServerMsgIndex;
		
		private bool unReadFlag;

        /// <summary>
        /// GetMsgInfo sets this false for the player's own messages and true for everyone else's.
        /// </summary>
        public bool isLeft = true;
		   
		private MsgSouce mSouce;
                
		/// <summary>
		/// Stays at -1 until a caller assigns DisplayIndex.
		/// </summary>
		private int mDisplayIndex = -1;

        private bool mResetView = true;
		
		private bool mHasConfirmed;

        public DEF_CHAT.Type ChatType;

        public System.Action<SendState> sendCallback;

        /// <summary>
        /// Set by GetMsgInfo to a ChatPlayer built from the sender. P2PMsgDataManager reads its
        /// GameUID for the friend filter.
        /// </summary>
        public ChatPlayer playerInfo;
        #endregion
		
        public MsgBase()
        {
            // Pre-increment means ids start at 1; the first three messages created get 1, 2 and 3.
            this.mId = ++idGen;
        }


        /// <summary>
        /// Prefixes the numeric id, so mId 7 gives "msg7".
        /// </summary>
        public string Id
        {
            get
            {
                return string.Format("msg{0}", this.mId);
            }
        }


        public MsgType Type
        {
            get
            {
                return this.mType;
            }
        }


        public DateTime SendTime
        {
            get
            {
				return this.mSendTime;
            }
            set
            {
                this.mSendTime = value;
            }
        }


        /// <summary>
        /// Gives the 24-hour hour and minute of SendTime, for example 14:05; the date is not
        /// included.
        /// </summary>
        public string TimeStamp
        {
            get
            {
                return this.mSendTime.ToString("HH:mm");
            }
        }


        public int DisplayIndex
        {
            get
            {
                return this.mDisplayIndex;
            }
            set
            {
                this.mDisplayIndex = value;
            }
        }


        public bool ShouldRestView
        {
            get
            {
                return this.mResetView;
            }
            set
            {
                this.mResetView = value;
            }
        }


        public uint ServerMsgIndex
        {
            get
            {
                return this.mServerMsgIndex;
            }
            set
            {
                this.mServerMsgIndex = value;
            }
        }
		
        /// <summary>
        /// Filled from the friend notify's cloud fields. The channel factories never set these, so
        /// on channel messages they stay 0 and null.
        /// </summary>
        public uint CloudMsgId { get; set; }

        public string CloudMsgSouce { get; set; }

        /// <summary>
        /// Local arrival time, stamped with DateTime.Now inside GetMsgInfo.
        /// </summary>
        public DateTime RecTime { get; set; }
		
        /// <summary>
        /// Set only on the channel path of GetMsgInfo, from the channel notify's wild card.
        /// </summary>
        public string WildCard { get; set; }

        public bool UnReadFlag
        {
            get
            {
                return this.unReadFlag;
            }
            set
            {
                this.unReadFlag = value;
            }
        }
		
        public MsgSouce Source
        {
            get
            {
                return this.mSouce;
            }
            set
            {
                this.mSouce = value;
            }
        }

        public bool hasConfirmed
        {
            get
            {
                return this.mHasConfirmed;
            }
            set
            {
                this.mHasConfirmed = value;
            }
        }


        public bool FamilyPartyFlag { get; set; }
	}


    /// <summary>
    /// 消息发送者
    /// </summary>
    public class MsgSender
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public uint UserId { get; set; }        


        /// <summary>
        /// 用户的昵称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 签名
        /// </summary>
        public string Signature { get; set; }
        /// <summary>
        /// 头像地址
        /// </summary>
        public string HeadUrl { get; set; }
        /// <summary>
        /// 等级
        /// </summary>
        public string Level { get; set; }

        /// <summary>
        /// 游戏UID
        /// </summary>
        public string GameUID { get; set; }
        /// <summary>
        /// 关系（对方的）
        /// </summary>
        public string FDegree { get; set; }
        /// <summary>
        /// 关系(对自己的)
        /// </summary>
        public string FDegreeForMe { get; set; }

        /// <summary>
        /// 阵营
        /// </summary>
        public string Camp { get; set; }

        /// <summary>
        /// 聊天内容的标识：（对自己的）
        /// </summary>
        public string ChatType { get; set; }
    }

    /// <summary>
    /// Base for raw notifications. Subclasses write the protected fields through set-only
    /// properties, and GetMsgInfo reads them back into a MsgBase.
    /// </summary>
    public class MsgNotify
    {
        /// <summary>
        /// One sender per notify; the write-only properties of this class and its subclasses all
        /// write into it.
        /// </summary>
        protected MsgSender mSender = new MsgSender();

        protected DateTime send_time;

        protected MsgType messageType;

        protected string messageBody;

        protected uint voiceDuration;

        protected string attachText;

        protected string smallPicture;

        protected uint cloudmsg_id;

        protected string cloudmsg_souce;

        public MsgSender Sender
        {
            get
            {
                return mSender;
            }
        }
        /// <summary>
        /// 头像地址
        /// </summary>
        public string HeadUrl
        {
            set
            {
                mSender.HeadUrl = value;
            }
        }
        /// <summary>
        /// 等级
        /// </summary>
        public string Level
        {
            set
            {
                mSender.Level = value;
            }
        }

        /// <summary>
        /// 游戏UID
        /// </summary>
        public string GameUID
        {
            set
            {
                mSender.GameUID = value;
            }
        }
        /// <summary>
        ///  关系（对方的）
        /// </summary>
        public string FDegree
        {
            set
            {
                mSender.FDegree = value;
            }
        }
        /// <summary>
        /// 关系(对自己的)
        /// </summary>
        public string FDegreeForMe
        {
            set
            {
                mSender.FDegreeForMe = value;
            }
        }

        private uint msgIndex;
        /// <summary>
        /// Write-only; GetMsgInfo copies the value into ServerMsgIndex.
        /// </summary>
        public uint MsgIndex { set { msgIndex = value; } }

        /// <summary>
        /// 获取消息信息
        /// </summary>
        /// <returns></returns>
        public MsgBase GetMsgInfo(bool channel = false)
        {
            MsgBase vo = null;

            // Only Image, Voice and Text produce a message. Any other type leaves vo null, so the
            // method returns null without building a ChatPlayer.
            switch (messageType)
            {
                case MsgType.Image:
                    {
                        PicMsgData image = new PicMsgData();
                        image.imageUrl = messageBody;
                        // For images the body carries the full image URL and smallPicture the
                        // thumbnail. Of the factories here, only the friend one sets smallPicture.
                        image.thumbnailUrl = smallPicture;
                        vo = image;
                        break;
                    }
                case MsgType.Voice:
                    {
                        if (string.IsNullOrEmpty(attachText))
                        {
                            VoiceMsgData voice = new VoiceMsgData();
                            voice.voiceUrl = messageBody;
                            // Duration is passed through as received, with no unit conversion.
                            voice.voiceDurationTime = voiceDuration;
                            vo = voice;
                        }
                        else
                        {
                            VoiceMsgData voice = new VoiceMsgData();
                            voice.voiceUrl = messageBody;
                            voice.voiceDurationTime = voiceDuration;
                            vo = voice;
                        }

                        break;
                    }
                case MsgType.Text:
                    {
                        TextMsgData text = new TextMsgData();
                        text.text = messageBody;
                        vo = text;
                        break;
                    }
            }
            if (vo != null)
            {
                // The player is built from the sender's UserId, and its YunvaId is the value the
                // own-message check below compares.
                ChatPlayer player = new ChatPlayer(mSender.UserId);
                player.NickName = this.mSender.Name;
                player.HeadIcon = this.mSender.HeadUrl;
                player.Level = this.mSender.Level;
                player.GameUID = this.mSender.GameUID;

                player.FDegree = this.mSender.FDegree;
                player.FDegreeForMe = this.mSender.FDegreeForMe;
                player.Camp = mSender.Camp;
                player.ChatType = mSender.ChatType;
                YunvaUserInfo userInfo = LoginDataManager.userInfo;
                // Compares against the static LoginDataManager.userInfo, so the result depends on
                // a login response having filled UserId.
                if (player.YunvaId == userInfo.UserId)
                {
                    player.IsMySelf = true;
                }
                else
                {
                    player.IsMySelf = false;
                }
                vo.playerInfo = player;
                // Own messages are laid out on the right and others on the left.
                vo.isLeft = !vo.playerInfo.IsMySelf;
                vo.SendTime = this.send_time;
                vo.ServerMsgIndex = this.msgIndex;
                // SendTime comes from the notify and RecTime from now. For channel notifies both
                // are DateTime.Now readings taken moments apart.
                vo.RecTime = DateTime.Now;
                vo.CloudMsgId = this.cloudmsg_id;
                vo.CloudMsgSouce = this.cloudmsg_souce;
                if (channel)
                {
                    // ChannelMsgDataManager passes true with a YunvaChannelMessageNotify, while
                    // the P2P path uses the default false.
                    YunvaChannelMessageNotify vcNotify = this as YunvaChannelMessageNotify;
                    vo.WildCard = vcNotify.WildCard;
                    int chatTypeValue;
                    // A sender ChatType that is not an integer falls back to 5, the same default
                    // GetExtInformation uses. For example, "3" gives type 3 and "" gives 5.
                    if (!int.TryParse(vo.playerInfo.ChatType, out chatTypeValue))
                    {
                        chatTypeValue = 5;
                    }
                    vo.ChatType = (DEF_CHAT.Type)chatTypeValue;
                }
            }
            return vo;
        }

        /// <summary>
        /// 从扩展字段中获取等些信息
        /// </summary>
        /// <param name="input"></param>
        /// <param name="level"></param>
        /// <param name="headUrl"></param>
        /// <param name="uid"></param>
        /// <param name="camp"></param>
        /// <param name="chatType"></param>
        public static void GetExtInformation(string input, out string level,out string headUrl, out string uid,out string camp,out string chatType)
        {
            // These are the values returned for any field missing from input: level "99", empty
            // head URL, uid "0", empty camp and chat type "5".
            level = "99";
            headUrl = string.Empty;
            uid = "0";
            camp = string.Empty;
            chatType = "5";
            // Fields are positional: level, headUrl, uid, camp, chatType. For example,
            // "30::1024:2:1" gives level 30, empty headUrl, uid 1024, camp 2 and chatType 1, and
            // "30" alone gives level 30 with defaults for the rest. Parts beyond the fifth are
            // ignored.
            string[] parts = input.Split(':');
            if (parts.Length <= 0)
            {
                return;
            }
            if (parts.Length >= 1)
            {
                level = parts[0];
            }
            if (parts.Length >= 2)
            {
                headUrl = parts[1];
            }
            if (parts.Length >= 3)
            {
                uid = parts[2];
            }
            if (parts.Length >= 4)
            {
                camp = parts[3];
            }
            if (parts.Length >= 5)
            {
                chatType = parts[4];
            }
        }
    }

    /// <summary>
    /// 用户状态通知
    /// </summary>
    public class YunvaChatFriendNotify : MsgNotify
    {
        /// <summary>
        /// 用户名
        /// </summary>
        public uint UserId
        {
            set
            {
                mSender.UserId = value;
            }
        }
        
        /// <summary>
        /// 消息的发送者（好友的昵称）
        /// </summary>
        public string Name
        {
            set
            {
                mSender.Name = value;
            }
        }

        /// <summary>
        /// 签名
        /// </summary>
        public string Signature
        {
            set
            {
                 mSender.Signature = value;

            }
        }
        /// <summary>
        /// 发送时间
        /// </summary>
        public uint SendTime
        {
            set
            {
                DateTime tempTime = DateTime.MinValue;
                // Takes seconds since the Unix epoch, shifts the epoch to local time and then adds
                // the seconds; a value of 60 gives one minute past the local epoch.
                tempTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(value);
                
                send_time = tempTime;
            }
        }
        /// <summary>
        /// 发送消息的类型
        /// </summary>
        public byte Type
        {
            set
            {
                // The raw byte is cast straight to MsgType, and values other than Image, Voice and
                // Text make GetMsgInfo return null.
                messageType = (MsgType)value;
            }
        }

        /// <summary>
        /// 发送的消息内容
        /// </summary>
        public string Data
        {
            set
            {
                messageBody = value;
            }
        }
        
        /// <summary>
        /// 发送的小图片
        /// </summary>
        public string ImageUrl
        {
            set
            {
                smallPicture = value;
            }
        }

        /// <summary>
        /// 发送的语音的时长
        /// </summary>
        public uint AudioTime
        {
            set
            {
                voiceDuration = value;
            }
        }

        /// <summary>
        /// 需要传的附加字段
        /// </summary>
        public string Attach
        {
            set
            {
                attachText = value;
            }
        }
        /// <summary>
        /// 扩展字段
        /// </summary>
        public string Ext1 { get; set; }
        
        /// <summary>
        /// 消息标号
        /// </summary>
        public uint CloudMsgId
        {
            set
            {
                cloudmsg_id = value;
            }
        }

        /// <summary>
        /// 消息来源
        /// </summary>
        public string CloudMsgSouce
        {
            set
            {
                cloudmsg_souce = value;
            }
        }

        /// <summary>
        /// 阵营
        /// </summary>
        public string Camp { set { mSender.Camp = value; } }
        
        /// <summary>
        /// 聊天内容的标识：（对自己的）
        /// </summary>
        public string ChatType { set { mSender.ChatType = value; } }

        /// <summary>
        /// Copies a P2PChatMsg into a new notify, narrowing numeric fields with casts.
        /// </summary>
        public static YunvaChatFriendNotify GetChatFriendNotify(P2PChatMsg msg)
        {
            YunvaChatFriendNotify chatFriendNotify = new YunvaChatFriendNotify();
            chatFriendNotify.UserId=(uint)msg.userID;
            chatFriendNotify.Name=msg.name;
            chatFriendNotify.Signature=msg.signature;
            chatFriendNotify.HeadUrl=msg.headUrl;
            chatFriendNotify.SendTime=(uint)msg.sendTime;
            chatFriendNotify.Type = (byte)msg.type;
            chatFriendNotify.Data = msg.data;
            chatFriendNotify.ImageUrl = msg.imageUrl;
            chatFriendNotify.AudioTime = (uint)msg.audioTime;
            chatFriendNotify.Attach = msg.attach;
            chatFriendNotify.Ext1 = msg.ext1;
            chatFriendNotify.CloudMsgId = (uint)msg.cloudMsgID;
            chatFriendNotify.CloudMsgSouce = msg.cloudResource;
            chatFriendNotify.Level = chatFriendNotify.Ext1;

            string level, headUrl, uid, camp, chatType;
            // Fields parsed from Ext1 replace the HeadUrl and Level assigned above. For example,
            // an Ext1 of "12" leaves HeadUrl empty even when msg.headUrl had a value.
            GetExtInformation(chatFriendNotify.Ext1, out level, out headUrl, out uid, out camp, out chatType);
            chatFriendNotify.Level = level;
            chatFriendNotify.HeadUrl = headUrl;
            chatFriendNotify.GameUID = uid;
            chatFriendNotify.Camp = camp;
            chatFriendNotify.ChatType = chatType;
            
            return chatFriendNotify;
        }
    }

    /// <summary>
    /// 频道消息推送通知
    /// </summary>
    public class YunvaChannelMessageNotify : MsgNotify
    {
        /// <summary>
        /// 发送时间
        /// </summary>
        public string ctime { set { } }
        public uint UserId
        {
            set
            {
                mSender.UserId = value;
            }
        }
        public string NickName
        {
            set
            {
                mSender.Name = value;
            }
        }

        public uint Message_Type
        {
            set
            {
                // Narrowed to byte before the enum cast, so only the low 8 bits count; for
                // example, 258 becomes 2.
                messageType=(MsgType)(byte)value;
            }
        }

        public string Message_Body
        {
            set
            {
                messageBody = value;
            }
        }
        
        /// <summary>
        ///语音时长
        /// </summary>
        public uint VoiceDuration
        {
            set
            {
                voiceDuration = value;
            }
        }

        /// <summary>
        /// 需要传的附加字段
        /// </summary>
        public string Attach
        {
            set
            {
                attachText = value;
            }
        }

        public string Ext1 { get; set; }

        public string Ext2 { get; set; }

        public byte Channel { get; set; }

        public string WildCard { get; set; }

        /// <summary>
        /// 阵营
        /// </summary>
        public string Camp { set { mSender.Camp = value; } }

        /// <summary>
        /// 聊天内容的标识：（对自己的）
        /// </summary>
        public string ChatType { set { mSender.ChatType = value; } }

        public DateTime SendTime { set { send_time = value; } }

        /// <summary>
        /// Builds a notify from a live channel push. The send time is the local moment of
        /// conversion, not a value from the payload.
        /// </summary>
        public static YunvaChannelMessageNotify GetNotifyByMessage(ImChannelMessageNotify notify)
        {
            YunvaChannelMessageNotify cmNotify = new YunvaChannelMessageNotify();

            cmNotify.UserId = notify.userId;
            cmNotify.Message_Body = notify.messageBody;
            cmNotify.NickName = notify.nickname;
            cmNotify.SendTime = DateTime.Now;
            cmNotify.Ext1 = notify.ext1;
            cmNotify.Ext2 = notify.ext2;
            cmNotify.Channel = (byte)notify.channel;
            cmNotify.WildCard = notify.wildcard;
            cmNotify.Message_Type = notify.messageType;
            cmNotify.VoiceDuration = notify.voiceDuration;
            cmNotify.Attach = notify.attach;

            string level, headUrl, uid, camp, chatType;
            GetExtInformation(cmNotify.Ext1, out level, out headUrl, out uid, out camp, out chatType);
            cmNotify.Level = level;
            cmNotify.HeadUrl = headUrl;
            cmNotify.GameUID = uid;
            cmNotify.Camp = camp;
            cmNotify.ChatType = chatType;

            return cmNotify;
        }

        /// <summary>
        /// Same mapping as GetNotifyByMessage for a history record, plus the record's index into
        /// MsgIndex. SendTime is still DateTime.Now, so history messages carry the load time.
        /// </summary>
        public static YunvaChannelMessageNotify GetNotifyByHistory(HistoryMsgInfo notify)
        {
            YunvaChannelMessageNotify cmNotify = new YunvaChannelMessageNotify();
            cmNotify.MsgIndex = notify.index;
            cmNotify.UserId = notify.userId;
            cmNotify.Message_Body = notify.messageBody;
            cmNotify.NickName = notify.nickName;
            cmNotify.SendTime = DateTime.Now;
            cmNotify.Ext1 = notify.ext1;
            cmNotify.Ext2 = notify.ext2;
            cmNotify.Channel = (byte)notify.channel;
            cmNotify.WildCard = notify.wildCard;
            cmNotify.Message_Type = notify.messageType;
            cmNotify.VoiceDuration = notify.voiceDuration;
            cmNotify.Attach = notify.attach;

            string level, headUrl, uid, camp, chatType;
            MsgNotify.GetExtInformation(cmNotify.Ext1, out level, out headUrl, out uid, out camp, out chatType);
            
            cmNotify.Level = level;
            cmNotify.HeadUrl = headUrl;
            cmNotify.GameUID = uid;
            cmNotify.Camp = camp;
            cmNotify.ChatType = chatType;
            return cmNotify;
        }
    }

    /// <summary>
    /// Describes a run of unread cloud notifies: beginId and endid bound it, and unread counts the
    /// batches.
    /// </summary>
    public class CloundNotify
    {
        /// <summary>
        /// 起始notify
        /// </summary>
        private uint mBeginId;
        public uint beginId
        {
            get { return mBeginId; }
            set
            {
                mBeginId = value;               
            }
        }

        /// <summary>
        /// 结束消息的notify
        /// </summary>
        public uint endid { get; set; }

        /// <summary>
        /// 未读取消息批数（一批最多20条，超过20条继续回调recvUnReadNotif）
        /// </summary>
        public uint unread { get; set; }

        public override string ToString()
        {
            return string.Format("[CloundNotify: beginId={0}, endid={1}, unread={2}]", beginId, endid, unread);
        }
    
    }


    /// <summary>
    /// Holds a message list that SaveToHistory keeps in SendTime order when called with reSort.
    /// </summary>
    public class ChatRecord
    {
        private List<MsgBase> msgHistory = new List<MsgBase>();

        public int SaveToHistory(MsgBase msg, bool reSort, bool addLast = true)
        {
            // Prepending does no sorting and returns 0, the new message's index.
            if (!addLast)
            {
                msgHistory.Insert(0, msg);
                return 0;
            }
            msgHistory.Add(msg);
            if (reSort)
            {
                // One insertion-sort pass: the new message moves toward the front while it is
                // older than its predecessor, and the pass stops at the first predecessor with an
                // equal or earlier time. The return value is the final index. For example, with
                // times 10, 20, 30 and a new 15, it swaps past 30 and 20 and returns 1. It returns
                // 0 on reaching the front, including for a one-element list.
                for (int i = msgHistory.Count - 1; i > 0; i--)
                {
                    DateTime? dt1 = msgHistory[i].SendTime;
                    DateTime? dt2 = msgHistory[i - 1].SendTime;
                    if (dt1 < dt2)
                    {
                        MsgBase temp = msgHistory[i];
                        msgHistory[i] = msgHistory[i - 1];
                        msgHistory[i - 1] = temp;
                    }
                    else if (dt1 >= dt2)
                    {
                        return i;
                    }
                }
                return 0;
            }
            // -1 means the message was appended without sorting, so no index is reported.
            return -1;
        }

        /// <summary>
        /// Returns the live list, not a copy, and the setter replaces it outright.
        /// </summary>
        public List<MsgBase> History
        {
            get
            {
                return this.msgHistory;
            }
            set
            {
                this.msgHistory = value;
            }
        }
    }
}
