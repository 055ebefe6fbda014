/*
 * Handles game-server chat, notice, speaker and team replies. Each handler reads its payload from
 * the stream with m_protocol.OnMessageParse into the matching PKS_ZC type. It then passes the
 * result to TeamManager, NoticeManager, GameManager or the UI. Chat payloads instead go through
 * PostChat, which builds a YunvaIM.TextMsgData and queues it with TabChannelDataManager. Every
 * handler returns true, even when it drops the message. Several team handlers check
 * TeamManager.myTeam first, so updates that arrive while the player has no team are parsed and
 * then discarded.
 */
using System.IO;
using Message.Server.Game.Protocol.ZC;
using UnityEngine;

public static partial class NET
{
    internal static partial class GAME_RES
    {
        #region 聊天
        private static bool OnChat(MemoryStream stream)
        {
            PKS_ZC_CHAT msg = m_protocol.OnMessageParse<PKS_ZC_CHAT>(stream);
            // A single chat message has no channel, camp or level, so it is posted to the All
            // channel with an empty camp and level 0.
            PostChat(DEF_CHAT.Type.All, msg.sender_uid, msg.sender_name, msg.sender_portrait_id, string.Empty, 0, msg.message);
            return true;
        }

        private static bool OnTextChatMsg(MemoryStream stream)
        {
            PKS_ZC_CHAT_LIST msg = m_protocol.OnMessageParse<PKS_ZC_CHAT_LIST>(stream);
            // Entries are posted one by one in list order, and an empty list posts nothing.
            foreach (PKS_ZC_CHAT_INFO info in msg.list)
            {
                // Channel numbers from 0 to (int)DEF_CHAT.Type.All are cast straight to the enum.
                // Anything outside that range falls back to All, so -1 or All+1 both become All.
                DEF_CHAT.Type type = info.chatChannel >= 0 && info.chatChannel <= (int)DEF_CHAT.Type.All ? (DEF_CHAT.Type)info.chatChannel : DEF_CHAT.Type.All;
                // Camp 1 maps to "camp1" and camp 2 to "camp2". Any other value, including 0,
                // gives an empty camp string.
                string camp = info.camp == 1 ? "camp1" : info.camp == 2 ? "camp2" : string.Empty;
                PostChat(type, info.uid, info.name, info.hardFace, camp, info.level, info.content);
            }
            return true;
        }

        // A game-server chat line goes into the channel queues like an IM channel message.
        static void PostChat(DEF_CHAT.Type type, int uid, string name, string hud, string camp, int level, string text)
        {
            // Lines whose uid matches the current actor are skipped, so only other players'
            // messages reach the queue.
            if (uid == PLAYER.CurrentActorInfo.uid)
                return;
            YunvaIM.TextMsgData data = new YunvaIM.TextMsgData();
            data.playerInfo = new YunvaIM.ChatPlayer(0);
            data.playerInfo.NickName = name;
            // The uid and level are stored as strings, so a uid of 1234 becomes "1234".
            data.playerInfo.GameUID = uid.ToString();
            data.playerInfo.HeadIcon = hud;
            data.playerInfo.Level = level.ToString();
            data.playerInfo.Camp = camp;
            // Every message that gets this far comes from another uid, so isLeft is always true
            // here.
            data.isLeft = true;
            data.text = text;
            data.ChatType = type;
            // Both timestamps use the local clock at the moment of arrival; no server time is read
            // from the payload.
            data.SendTime = data.RecTime = System.DateTime.Now;
            data.Source = YunvaIM.MsgSouce.Channel_Online;
            YunvaIM.ChatSingleton<TabChannelDataManager>.instance.QueueNotify(data, true);
        }

        private static bool OnForbitTalk(MemoryStream stream)
        {
            // The payload's fields are unused, but it is still parsed so the stream is consumed
            // before the fixed ForbidTalk text is shown.
            m_protocol.OnMessageParse<PKS_ZC_SILENCE>(stream);
            UI.FloatingBox(TEXT.MESSAGE("ForbidTalk"), 100, default(Color), 400);
            return true;
        }

        private static bool OnNotice(MemoryStream stream)
        {
            PKS_ZC_ANNOUNCEMENT msg = m_protocol.OnMessageParse<PKS_ZC_ANNOUNCEMENT>(stream);
            NoticeManager.Inst.AddMsg(msg);
            return true;
        }

        private static bool OnSpeaker(MemoryStream stream)
        {
            PKS_ZC_USE_SPEAKER msg = m_protocol.OnMessageParse<PKS_ZC_USE_SPEAKER>(stream);
            // A result of 1 shows SpeakerSuccess; any other value, including 0, shows SpeakerFail.
            UI.FloatingBox(TEXT.MESSAGE(msg.result == 1 ? "SpeakerSuccess" : "SpeakerFail"), 100, default(Color), 400);
            return true;
        }
        #endregion

        #region 队伍
        private static bool OnInviteJoinTeam(MemoryStream stream)
        {
            TeamManager.OnInviteJoinTeam(m_protocol.OnMessageParse<PKS_ZC_INVITE_JOIN_TEAM>(stream));
            return true;
        }

        private static bool OnAskInviteJoinTeam(MemoryStream stream)
        {
            TeamManager.OnAskInviteJoinTeam(m_protocol.OnMessageParse<PKS_ZC_ASK_INVITE_JOIN_TEAM>(stream));
            return true;
        }

        private static bool OnAnswerInviteJoinTeam(MemoryStream stream)
        {
            TeamManager.OnAnswerInviteJoinTeam(m_protocol.OnMessageParse<PKS_ZC_ANSWER_INVITE_JOIN_TEAM>(stream));
            return true;
        }

        // Runs through the UI delay queue, which waits until the actor exists.
        private static bool OnCreateTeam(MemoryStream stream)
        {
            UI.DelayReflushUIMsg delay = new UI.DelayReflushUIMsg(UI.DelayType.UPDATE_CREATETEAM, null);
            // The payload is parsed now and stored in Param, so the delayed entry carries the
            // already-decoded message rather than the stream.
            delay.Param = m_protocol.OnMessageParse<PKS_ZC_CREATE_TEAM>(stream);
            UI.DelayReflushQue.Enqueue(delay);
            return true;
        }

        private static bool OnAskJoinTeam(MemoryStream stream)
        {
            TeamManager.OnAskJoinTeam(m_protocol.OnMessageParse<PKS_ZC_ASK_JOIN_TEAM>(stream));
            return true;
        }

        private static bool OnJoinTeam(MemoryStream stream)
        {
            TeamManager.OnJoinTeam(m_protocol.OnMessageParse<PKS_ZC_JOIN_TEAM>(stream));
            return true;
        }

        private static bool OnAnswerJoinTeam(MemoryStream stream)
        {
            TeamManager.OnAnswerJoinTeam(m_protocol.OnMessageParse<PKS_ZC_ANSWER_ASK_JOIN_TEAM>(stream));
            return true;
        }

        private static bool OnAnswerCaptain(MemoryStream stream)
        {
            TeamManager.OnAnswerCaptain(m_protocol.OnMessageParse<PKS_ZC_ANSWER_JOIN_TEAM>(stream));
            return true;
        }

        private static bool OnTeamMember(MemoryStream stream)
        {
            PKS_ZC_TEAM_MEMBER msg = m_protocol.OnMessageParse<PKS_ZC_TEAM_MEMBER>(stream);
            // The member is added only when the player has a team and the uid is not already in
            // it. A repeated notice for the same uid therefore leaves the list unchanged.
            if (TeamManager.myTeam != null && !TeamManager.myTeam.IsContainsMember(msg.uid))
                TeamManager.OnTeamMember(msg);
            return true;
        }

        private static bool OnQuitTeam(MemoryStream stream)
        {
            TeamManager.OnQuitTeam(m_protocol.OnMessageParse<PKS_ZC_QUIT_TEAM>(stream));
            return true;
        }

        private static bool OnMemberQuitTeam(MemoryStream stream)
        {
            PKS_ZC_MEMBER_QUIT_TEAM msg = m_protocol.OnMessageParse<PKS_ZC_MEMBER_QUIT_TEAM>(stream);
            // Without a team of its own, the player ignores member-quit notices after parsing
            // them.
            if (TeamManager.myTeam != null)
                TeamManager.OnMemberQuitTeam(msg);
            return true;
        }

        // The kick notice goes to the team channel while the kicked member is still in the list.
        private static bool OnKickTeamMember(MemoryStream stream)
        {
            PKS_ZC_KICK_TEAM_MEMBER msg = m_protocol.OnMessageParse<PKS_ZC_KICK_TEAM_MEMBER>(stream);
            // With no team, the kick notice is parsed and dropped, and neither the chat notice nor
            // the removal runs.
            if (TeamManager.myTeam == null)
                return true;
            TeamManager.SendKickChatMsg(msg.kickUid, msg.captainCamp);
            TeamManager.OnKickMember(msg);
            // myTeam is checked again after OnKickMember. If it is now null, the team chat channel
            // is refreshed.
            if (TeamManager.myTeam == null)
                ChatManager.Inst.UpdateTeamChannel();
            return true;
        }

        private static bool OnPublishTeam(MemoryStream stream)
        {
            TeamManager.OnPublishTeam(m_protocol.OnMessageParse<PKS_ZC_PUBLISH_TEAM>(stream));
            return true;
        }

        private static bool OnTeamTypeList(MemoryStream stream)
        {
            TeamManager.OnTeamTypeList(m_protocol.OnMessageParse<PKS_ZC_TEAM_TYPE_LIST>(stream));
            return true;
        }

        private static bool OnUnpublishTeam(MemoryStream stream)
        {
            TeamManager.OnUnpublishTeam(m_protocol.OnMessageParse<PKS_ZC_UNPUBLISH_TEAM>(stream));
            return true;
        }

        private static bool OnASKTransferCaptain(MemoryStream stream)
        {
            TeamManager.OnASKTransferCaptain(m_protocol.OnMessageParse<PKS_ZC_ASK_TRANSFER_CAPTAIN>(stream));
            return true;
        }

        private static bool OnTransferCaptain(MemoryStream stream)
        {
            PKS_ZC_TRANSFER_CAPTAIN msg = m_protocol.OnMessageParse<PKS_ZC_TRANSFER_CAPTAIN>(stream);
            // Captain transfer is applied only while the player has a team.
            if (TeamManager.myTeam != null)
                TeamManager.OnTransferCaptain(msg);
            return true;
        }

        private static bool OnTeamMemberOnline(MemoryStream stream)
        {
            PKS_ZC_TEAM_MEMBER_ONLINE msg = m_protocol.OnMessageParse<PKS_ZC_TEAM_MEMBER_ONLINE>(stream);
            // Online and offline notices are applied only while the player has a team.
            if (TeamManager.myTeam != null)
                TeamManager.OnTeamMemberOnline(msg);
            return true;
        }

        private static bool OnTeamMemberOffline(MemoryStream stream)
        {
            PKS_ZC_TEAM_MEMBER_OFFLINE msg = m_protocol.OnMessageParse<PKS_ZC_TEAM_MEMBER_OFFLINE>(stream);
            if (TeamManager.myTeam != null)
                TeamManager.OnTeamMemberOffline(msg);
            return true;
        }

        private static bool OnTeamMemberHP(MemoryStream stream)
        {
            TeamManager.OnTeamMemberHP(m_protocol.OnMessageParse<PKS_ZC_TEAM_MEMBER_HP>(stream));
            return true;
        }

        private static bool OnFollowCaptain(MemoryStream stream)
        {
            PKS_ZC_FOLLOW_CAPTAIN msg = m_protocol.OnMessageParse<PKS_ZC_FOLLOW_CAPTAIN>(stream);
            // Success (result 1) is silent; any other result shows TeamFollowFail.
            if (msg.result != 1)
                UI.FloatingBox(TEXT.MESSAGE("TeamFollowFail"), 100, default(Color), 400);
            return true;
        }

        private static bool OnNeedTeamHelp(MemoryStream stream)
        {
            PKS_ZC_NEED_TEAM_HELP msg = m_protocol.OnMessageParse<PKS_ZC_NEED_TEAM_HELP>(stream);
            // A step greater than 0 sets the flag, and 0 or a negative step clears it. The flag
            // must be set before CheckTeamHelp runs, since that call follows immediately.
            PLAYER.isNeedTeamHelp = msg.step > 0;
            Singleton<GameManager>.inst.CheckTeamHelp();
            return true;
        }
        #endregion
    }
}
