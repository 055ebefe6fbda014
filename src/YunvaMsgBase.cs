/// <summary>
/// Turns a native command id and its parser handle into the matching response object. GetMsg
/// switches on the id and constructs one class per protocol value. In the response classes shown,
/// the constructor itself reads the fields and pushes the object onto YunVaImInterface.eventQueue,
/// so creating the object is what raises the event. Ids with no case produce no object and no
/// event.
/// </summary>
public class YunvaMsgBase
{
    public YunvaMsgBase()
    {
    }
    /// <summary>
    /// Returns the new object, or null for an unmapped CmdId. Parser is passed through untouched.
    /// The constructors shown unbox it as uint, so callers must pass a boxed uint rather than an
    /// int.
    /// </summary>
    public static YunvaMsgBase GetMsg(uint CmdId, object Parser)
    {

        // Each case label casts a ProtocolEnum value to uint to match CmdId. Two labels with the
        // same underlying value would not compile, so a new mapping needs a distinct enum value.
        switch (CmdId)
        {
            //请求添加好友
            case (uint)YunvaIM.ProtocolEnum.IM_FRIEND_ADD_RESP:
                return new YunvaIM.ImFriendAddResp(Parser);
            //别人请求加你
            case (uint)YunvaIM.ProtocolEnum.IM_FRIEND_ADD_NOTIFY:
                return new YunvaIM.ImFriendAddNotify(Parser);
            //同意请求添加请求回包
            case (uint)YunvaIM.ProtocolEnum.IM_FRIEND_ACCEPT_RESP:
                return new YunvaIM.ImFriendAcceptResp(Parser);
            //删除好友请求回包
            case (uint)YunvaIM.ProtocolEnum.IM_FRIEND_DEL_RESP:
                return new YunvaIM.ImFriendDelResp(Parser);
            //好友推荐
            case (uint)YunvaIM.ProtocolEnum.IM_FRIEND_RECOMMAND_RESP:
                // Recommendation and search replies share ImFriendSearchResp; the protocol value
                // passed as the second argument is what tells the two apart.
                return new YunvaIM.ImFriendSearchResp(Parser, YunvaIM.ProtocolEnum.IM_FRIEND_RECOMMAND_RESP);
            //搜索好友
            case (uint)YunvaIM.ProtocolEnum.IM_FRIEND_SEARCH_RESP:
                return new YunvaIM.ImFriendSearchResp(Parser, YunvaIM.ProtocolEnum.IM_FRIEND_SEARCH_RESP);
            //设置好友属性回包
            case (uint)YunvaIM.ProtocolEnum.IM_FRIEND_OPER_RESP:
                return new YunvaIM.ImFriendOperResp(Parser);
            //别人删除好友通知
            case (uint)YunvaIM.ProtocolEnum.IM_FRIEND_DEL_NOTIFY:
                return new YunvaIM.ImFriendDelNotify(Parser);
            //获取好友列表回包
            case (uint)YunvaIM.ProtocolEnum.IM_FRIEND_LIST_NOTIFY:
                return new YunvaIM.ImFriendListNotify(Parser);
            //获取黑名单列表回包
            case (uint)YunvaIM.ProtocolEnum.IM_FRIEND_BLACKLIST_NOTIFY:
                return new YunvaIM.ImFriendBlackListNotify(Parser);
            //获取附近好友通知
            case (uint)YunvaIM.ProtocolEnum.IM_FRIEND_NEARLIST_NOTIFY:
                return new YunvaIM.ImFriendNearListNotify(Parser);
            //位置上传回包
            case (uint)YunvaIM.ProtocolEnum.IM_UPLOAD_LOCATION_RESP:
                return new YunvaIM.ImUploadLocationResp(Parser);
            //获取位置回包
            case (uint)YunvaIM.ProtocolEnum.IM_GET_LOCATION_RESP:
                return new YunvaIM.ImGetLocationResp(Parser);
            //搜索周边位置信息回包
            case (uint)YunvaIM.ProtocolEnum.IM_SEARCH_AROUND_RESP:
                return new YunvaIM.ImSearchAroundResp(Parser);
            //共享地址回包
            case (uint)YunvaIM.ProtocolEnum.IM_SHARE_LOCATION_RESP:
                return new YunvaIM.ImShareLocationResp(Parser);
            //关于LBS sdk支持的语言回包
            case (uint)YunvaIM.ProtocolEnum.IM_LBS_GET_SPPORT_LANG_RESP:
                return new YunvaIM.ImLBSGetSpportLangResp(Parser);
            //频道新消息通知
            case (uint)YunvaIM.ProtocolEnum.IM_CHANNEL_MESSAGE_NOTIFY:
                return new YunvaIM.ImChannelMessageNotify(Parser);
            //获取频道属性列表回包
            case (uint)YunvaIM.ProtocolEnum.IM_CHANNEL_GET_INFO_RESP:
                return new YunvaIM.ImChannelGetInfoResp(Parser);
            // The channel send, history, volume, file transfer, play-percent, modify, push,
            // parameter and login replies below each map to their own class, with Motify and
            // DownLoad spelled as the classes are.
            case (uint)YunvaIM.ProtocolEnum.IM_CHANNEL_SEND_MSG_RESP:
                return new YunvaIM.ImChannelSendMsgResp(Parser);
            case (uint)YunvaIM.ProtocolEnum.IM_CHANNEL_HISTORY_MSG_RESP:
                return new YunvaIM.ImChannelHistoryMsgResp(Parser);
            case (uint)YunvaIM.ProtocolEnum.IM_RECORD_VOLUME_NOTIFY:
                return new YunvaIM.ImRecordVolumeNotify(Parser);
            case (uint)YunvaIM.ProtocolEnum.IM_UPLOAD_FILE_RESP:
                return new YunvaIM.ImUploadFileResp(Parser);
            case (uint)YunvaIM.ProtocolEnum.IM_DOWNLOAD_FILE_RESP:
                return new YunvaIM.ImDownLoadFileResp(Parser);
            case (uint)YunvaIM.ProtocolEnum.IM_RECORD_PLAY_PERCENT_NOTIFY:
                return new YunvaIM.ImPlayPercentNotify(Parser);
            case (uint)YunvaIM.ProtocolEnum.IM_CHANNEL_MODIFY_RESP:
                return new YunvaIM.ImChannelMotifyResp(Parser);
            case (uint)YunvaIM.ProtocolEnum.IM_CHANNEL_PUSHMSG_NOTIFY:
                return new YunvaIM.ImChannelPushMsgNotify(Parser);
            case (uint)YunvaIM.ProtocolEnum.IM_CHANNEL_GETPARAM_RESP:
                return new YunvaIM.ImChannelGetParamResp(Parser);
            case (uint)YunvaIM.ProtocolEnum.IM_CHANNEL_LOGIN_RESP:
                return new YunvaIM.ImChannelLoginResp(Parser);
            //收到新消息通知
            case (uint)YunvaIM.ProtocolEnum.IM_CLOUDMSG_MESSAGE_NOTIFY:
                return new YunvaIM.ImCloudMsgNotify(Parser);
            //发送云消息限制回包
            case (uint)YunvaIM.ProtocolEnum.IM_CLOUDMSG_LIMIT_RESP:
                return new YunvaIM.ImCloudMsgLimitResp(Parser);
            case (uint)YunvaIM.ProtocolEnum.IM_CLOUDMSG_MSGLIMIT_NOTIFY:
                return new YunvaIM.ImCloudmsgLimitNotify(Parser);
            //停止录音完成回包
            case (uint)YunvaIM.ProtocolEnum.IM_RECORD_SPEECHLIMIT_RESP:
                // The speech-limit reply is handled by ImRecordStopResp, whose name differs from
                // its protocol value.
                return new YunvaIM.ImRecordStopResp(Parser);
            //停止播放文件回包
            case (uint)YunvaIM.ProtocolEnum.IM_RECORD_FINISHPLAY_RESP:
                return new YunvaIM.ImRecordFinishPlayResp(Parser);
            //网络状态通知
            case (uint)YunvaIM.ProtocolEnum.IM_NET_STATE_NOTIFY:
                return new YunvaIM.ImNetStateNotify(Parser);
            // Reconnection, third-party bind info and the LBS locating-type and local-language
            // replies each map to a class of matching name.
            case (uint)YunvaIM.ProtocolEnum.IM_RECONNECTION_NOTIFY:
                return new YunvaIM.ImReconnectionNotify(Parser);
            case (uint)YunvaIM.ProtocolEnum.IM_GET_THIRD_BIND_INFO_RESP:
                return new YunvaIM.ImGetThirdBindInfoResp(Parser);
            case (uint)YunvaIM.ProtocolEnum.IM_LBS_SET_LOCATING_TYPE_RESP:
                return new YunvaIM.ImLBSSetLocatingTypeResp(Parser);
            case (uint)YunvaIM.ProtocolEnum.IM_LBS_SET_LOCAL_LANG_RESP:
                return new YunvaIM.ImLBSSetLocalLangResp(Parser);
            //好友聊天消息通知
            case (uint)YunvaIM.ProtocolEnum.IM_CHATFRIEND_MESSAGE_NOTIFY:
                return new YunvaIM.ImChatFriendNotify(Parser);
            // The friend-chat send reply pairs with the notify above but has its own class.
            case (uint)YunvaIM.ProtocolEnum.IM_CHATFRIEND_MESSAGE_RESP:
                return new YunvaIM.ImChatFriendResp(Parser);
            //第三方登陆回包
            case (uint)YunvaIM.ProtocolEnum.IM_THIRD_LOGIN_RESP:
                // Written without the YunvaIM prefix. This file has no using directives, so the
                // name resolves from the global namespace.
                return new ImThirdLoginResp(Parser);
            //获取用户信息回包
            case (uint)YunvaIM.ProtocolEnum.IM_USER_GET_INFO_RESP:
                return new YunvaIM.ImUserGetInfoResp(Parser);
            //IM停止语音识别回包
            case (uint)YunvaIM.ProtocolEnum.IM_CHANNEL_VOICERECOGNIZE_STOP_RESP:
                // Stopping channel voice recognition is answered by ImSpeechStopResp.
                return new YunvaIM.ImSpeechStopResp(Parser);
            //删除联系人请求回包
            case (uint)YunvaIM.ProtocolEnum.IM_REMOVE_CONTACTES_RESP:
                return new YunvaIM.ImRemoveContactesResp(Parser);
            //设置用户信息回包
            case (uint)YunvaIM.ProtocolEnum.IM_SET_USERINFO_RESP:
                return new YunvaIM.ImSetUserInfoResp(Parser);
            // Unknown ids fall through to null, so callers must check for it. Nothing is parsed or
            // enqueued for them.
            default:
                return null;
        }

    }
}
