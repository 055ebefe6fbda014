using UnityEngine;

namespace YunvaIM
{
    /// <summary>
    /// A single-argument callback, used for typed results.
    /// </summary>
    public delegate void Callback<T>(T arg1);

    /// <summary>
    /// 回调回去的底层命令
    /// </summary>
    public delegate void YvCallBack(CmdChannel type, uint cmdid,
                                  uint parser, uint context);

    /// <summary>
    /// 网络状态
    /// </summary>
    public enum YvNet
    {
        /// <summary>
        /// Explicit 0 and 1, so a default value means disconnected.
        /// </summary>
        YvNetDisconnect = 0,  //！与服务器断开
        YvNetConnect = 1,  //！已经与服务器连接
    }

    public enum YvlogLevel
    {
        LOG_LEVEL_OFF = 0,  //！关闭日志
        LOG_LEVEL_DEBUG = 1,  //！DEBUG日志
        LOG_LEVEL_INFO = 2,  //！INFO日志
        LOG_LEVEL_ERROR = 3,  //！ERROR日志
    }

    public enum yvspeech
    {
        speech_file = 0,  //！本语音文件名为文件路径名
        speech_file_and_url = 1,  //！本语音文件上传成功后有返回语音文件的url，可用于语音消息分享
        speech_url = 2,  //！本语音文件为url字符串，可用于播放分享语音
        speech_live = 3,  //！实时说话产生的语音
    }

    /// <summary>
    /// 播放语音的状态机
    /// </summary>
    public enum LoadSate
    {
        /// <summary>
        /// 没有下载
        /// </summary>
        UnLoaded = 0,

        /// <summary>
        /// 正在下载
        /// </summary>
        Downloading = 1,

        /// <summary>
        /// 已经下载
        /// </summary>
        Downloaded = 2
    }


    /// <summary>
    /// 消息发送的状态机
    /// </summary>
    public enum SendState
    {
        /// <summary>
        /// 未发送
        /// </summary>
        UnSend = 0,

        /// <summary>
        /// 发送中...
        /// </summary>
        Sending = 1,

        /// <summary>
        /// 网络超时
        /// </summary>
        NetError = 2,

        /// <summary>
        /// 接口超时
        /// </summary>
        TimeOut = 3,

        /// <summary>
        /// 重发
        /// </summary>
        Resended = 4,

        /// <summary>
        /// 发送消息成功
        /// </summary>
        Success = 5
    }


    public enum Yvimspeech_language
    {
        /// <summary>
        /// Starts at 1, so 0 is not a valid recognition language.
        /// </summary>
        im_speech_zn = 1,  //！中文
        im_speech_ct = 2,  //！粤语
        im_speech_en = 3,  //！英文
    }

    public enum yvimspeech_outlanguage
    {
        im_speechout_simplified = 0,  //！简体
        im_speechout_traditional = 1,  //！繁体
    }

    public enum MsgSouce
    {
        /// <summary>
        /// Unkown is 0, so an unset source reads as unknown.
        /// </summary>
        Unkown = 0,

        /// <summary>
        /// P2P消息 Offline
        /// </summary>
        P2P_Offline = 1,

        /// <summary>
        /// P2P消息 Online
        /// </summary>
        P2P_Online = 2,

        P2P_History = 3,

        /// <summary>
        /// 频道消息
        /// </summary>
        Channel_Online = 4,

        Daily_Normal = 5,

        Daily_Show = 6,

        Net = 7,
    }

    /// <summary>
    /// 发送频道
    /// </summary>
    public enum SendChannel
    {
        CHANNEL = 0,

        P2P = 1,
    }

    /// <summary>
    /// 消息类型
    /// </summary>
    public enum MsgType : byte
    {
        Image = 0,
        Voice = 1,
        Text = 2,
        VoiceRecognize = 12,
    }


    public enum e_addfriend_affirm
    {
        af_refuse = 0,      // 拒绝
        af_agree = 1,       // 同意 
        af_agree_add = 2,   // 同意且添加
    }

    //! 删除好友
    public enum e_delfriend
    {
        /// <summary>
        /// 0 keeps the contact in the list, while 1 removes the friendship entirely.
        /// </summary>
        df_exit_in_list = 0,   //< 删除后该好友仍在名单里
        df_remove_from_list = 1,   //< 彻底删除好友（即将好友关系解除）
    }

    //! 操作好友操作
    public enum e_oper_friend_act
    {
        /// <summary>
        /// The values start at 3, and no members are declared for 0 to 2.
        /// </summary>
        oper_add_blacklist = 3,	            //! 加入黑名单 
        oper_del_blacklist = 4,	            //! 移除黑名单 
    }

}
