// Stand-in for the Yunva IM SDK's API object YunVaImSDK: builds the commands for the IM service
// stand-in (stubs/Plugins/YunvaIM) and calls each request's callback once with its typed reply.
// Recording and playback have no device here: a recording is a small file, playback ends at once.
// A recording lasts as long as the engine's real time ran between start and stop (the frames of a held press).
using System;
using System.Collections.Generic;
using System.IO;

namespace YunvaIM
{
    public class YunVaImSDK : ChatSingleton<YunVaImSDK>
    {
        readonly Dictionary<ProtocolEnum, Queue<Action<object>>> pending = new Dictionary<ProtocolEnum, Queue<Action<object>>>();
        string recordPath;
        float recordStart;

        public override void Init()
        {
            YunVaImInterface.responseHandler = (cmd, parser) =>
            {
                if (YunvaMsgBase.GetMsg(cmd, parser) == null && cmd == (uint)ProtocolEnum.IM_LOGIN_RESP) new IMLoginResp(parser);
            };
            EventListenerManager.AddListener(ProtocolEnum.IM_NET_STATE_NOTIFY, data => YunvaGlobal.netState = ((ImNetStateNotify)data).netState);
            foreach (ProtocolEnum e in new[] { ProtocolEnum.IM_THIRD_LOGIN_RESP, ProtocolEnum.IM_CHANNEL_LOGIN_RESP, ProtocolEnum.IM_CHANNEL_MODIFY_RESP,
                ProtocolEnum.IM_CHANNEL_SEND_MSG_RESP, ProtocolEnum.IM_CHANNEL_HISTORY_MSG_RESP, ProtocolEnum.IM_CHATFRIEND_MESSAGE_RESP,
                ProtocolEnum.IM_CLOUDMSG_LIMIT_RESP, ProtocolEnum.IM_RECORD_STOP_RESP, ProtocolEnum.IM_RECORD_FINISHPLAY_RESP, ProtocolEnum.IM_SPEECH_STOP_RESP })
            {
                ProtocolEnum type = e;
                EventListenerManager.AddListener(type, data =>
                {
                    Queue<Action<object>> q;
                    if (pending.TryGetValue(type, out q) && q.Count > 0)
                    {
                        Action<object> cb = q.Dequeue();
                        if (cb != null) cb(data);
                    }
                });
            }
        }

        void Expect<T>(ProtocolEnum type, Action<T> cb) where T : class
        {
            Queue<Action<object>> q;
            if (!pending.TryGetValue(type, out q)) pending[type] = q = new Queue<Action<object>>();
            q.Enqueue(cb == null ? (Action<object>)null : o => cb(o as T));
        }

        void Send(CmdChannel channel, ProtocolEnum cmd, params object[] fields)
        {
            YunVaImInterface api = ChatSingleton<YunVaImInterface>.instance;
            uint parser = api.YVpacket_get_parser();
            for (int i = 0; i + 1 < fields.Length; i += 2)
            {
                if (fields[i + 1] is string[]) foreach (string s in (string[])fields[i + 1]) api.YVparser_set_string(parser, (int)fields[i], s);
                else api.YVparser_set_string(parser, (int)fields[i], Convert.ToString(fields[i + 1]));
            }
            api.YV_SendCmd(channel, (int)cmd, parser);
        }

        public void YunVaOnLogin(string tt, string gameServerID, string[] wildCard, int readstatus, Action<ImThirdLoginResp> Response, Action<ImChannelLoginResp> channelResp)
        {
            Expect(ProtocolEnum.IM_THIRD_LOGIN_RESP, Response);
            Expect(ProtocolEnum.IM_CHANNEL_LOGIN_RESP, channelResp);
            Send(CmdChannel.IM_LOGIN, ProtocolEnum.IM_THIRD_LOGIN_REQ, 1, tt, 2, gameServerID, 3, wildCard ?? new string[0], 4, readstatus);
        }

        public void YunVaLogOut()
        {
            Send(CmdChannel.IM_LOGIN, ProtocolEnum.IM_LOGOUT_REQ);
        }

        public void LoginChannel(int channel, string wildCard, Action<ImChannelMotifyResp> response)
        {
            Expect(ProtocolEnum.IM_CHANNEL_MODIFY_RESP, response);
            Send(CmdChannel.IM_CHANNEL, ProtocolEnum.IM_CHANNEL_MODIFY_REQ, 1, 0, 2, wildCard, 3, channel);
        }

        public void LogoutChannel(int channel, string wildCard, Action<ImChannelMotifyResp> response)
        {
            Expect(ProtocolEnum.IM_CHANNEL_MODIFY_RESP, response);
            Send(CmdChannel.IM_CHANNEL, ProtocolEnum.IM_CHANNEL_MODIFY_REQ, 1, 1, 2, wildCard, 3, channel);
        }

        public void SendChannelTextMessage(string text, string wildCard, string ext1, string expand, Action<ImChannelSendMsgResp> response = null)
        {
            Expect(ProtocolEnum.IM_CHANNEL_SEND_MSG_RESP, response);
            Send(CmdChannel.IM_CHANNEL, ProtocolEnum.IM_CHANNEL_TEXTMSG_REQ, 1, text, 3, wildCard, 4, ext1, 5, expand);
        }

        public void SendChannelVoiceMessage(string voiceUrl, int voiceDuration, string wildCard, string attachText, string ext1, string expand, Action<ImChannelSendMsgResp> response = null)
        {
            Expect(ProtocolEnum.IM_CHANNEL_SEND_MSG_RESP, response);
            Send(CmdChannel.IM_CHANNEL, ProtocolEnum.IM_CHANNEL_VOICEMSG_REQ, 1, voiceUrl, 2, voiceDuration, 3, wildCard, 4, ext1, 5, expand, 6, attachText);
        }

        public void ChannelHistoryMsgRequest(int index, int count, string wildCard, Action<ImChannelHistoryMsgResp> response)
        {
            Expect(ProtocolEnum.IM_CHANNEL_HISTORY_MSG_RESP, response);
            Send(CmdChannel.IM_CHANNEL, ProtocolEnum.IM_CHANNEL_HISTORY_MSG_REQ, 1, index, 2, count, 3, wildCard);
        }

        public void SendP2PTextMessage(uint userId, string text, string ext1, string flag, Action<ImChatFriendResp> response = null)
        {
            Expect(ProtocolEnum.IM_CHATFRIEND_MESSAGE_RESP, response);
            Send(CmdChannel.IM_CHAT, ProtocolEnum.IM_CHAT_FRIEND_TEXT_REQ, 1, userId, 2, text, 5, ext1, 6, flag);
        }

        public void SendP2PVoiceMessage(uint userId, string voiceUrl, int voiceDuration, string attachText, string ext1, string flag, Action<ImChatFriendResp> response = null)
        {
            Expect(ProtocolEnum.IM_CHATFRIEND_MESSAGE_RESP, response);
            Send(CmdChannel.IM_CHAT, ProtocolEnum.IM_CHAT_FRIEND_AUDIO_REQ, 1, userId, 2, voiceUrl, 3, voiceDuration, 4, attachText, 5, ext1, 6, flag);
        }

        public void cloudMsgRequest(string source, int id, int index, int limit, Action<ImCloudMsgLimitResp> response)
        {
            Expect(ProtocolEnum.IM_CLOUDMSG_LIMIT_RESP, response);
            Send(CmdChannel.IM_CLOUND, ProtocolEnum.IM_CLOUDMSG_LIMIT_REQ, 1, source, 2, id, 3, index, 4, limit);
        }

        public void cloudMsgConfirmRequest(int id, string source)
        {
            Send(CmdChannel.IM_CLOUND, ProtocolEnum.IM_CLOUDMSG_READ_STATUS_REQ, 1, id, 2, source);
        }

        public void RecordSetInfoReq(bool isOpenVolume)
        {
        }

        public void RecordStartRequest(string filePath)
        {
            recordPath = filePath;
            recordStart = UnityEngine.Time.realtimeSinceStartup;
        }

        public void RecordStopRequest(Action<ImRecordStopResp> response, string ext = "")
        {
            Expect(ProtocolEnum.IM_RECORD_STOP_RESP, response);
            uint ms = (uint)((UnityEngine.Time.realtimeSinceStartup - recordStart) * 1000);
            if (!string.IsNullOrEmpty(recordPath)) File.WriteAllBytes(recordPath, BitConverter.GetBytes(ms));
            YunVaImInterface.LocalReply(ProtocolEnum.IM_RECORD_SPEECHLIMIT_RESP, ImService.F(1, ms, 2, recordPath ?? "", 3, ext, 4, 0, 5, ""));
        }

        public void RecordStartPlayRequest(string filePath, string url, string ext, Action<ImRecordFinishPlayResp> response)
        {
            Expect(ProtocolEnum.IM_RECORD_FINISHPLAY_RESP, response);
            YunVaImInterface.LocalReply(ProtocolEnum.IM_RECORD_PLAY_PERCENT_NOTIFY, ImService.F(1, 100, 2, ext));
            YunVaImInterface.LocalReply(ProtocolEnum.IM_RECORD_FINISHPLAY_RESP, ImService.F(1, 0, 2, "", 3, ext));
        }

        public void RecordStopPlayRequest()
        {
        }

        public void SpeechStartRequest(string filePath, string ext, Action<ImSpeechStopResp> response)
        {
            Expect(ProtocolEnum.IM_SPEECH_STOP_RESP, response);
            YunVaImInterface.LocalReply(ProtocolEnum.IM_CHANNEL_VOICERECOGNIZE_STOP_RESP, ImService.F(1, 0, 2, "", 3, "", 4, ext, 5, filePath));
        }
    }
}
