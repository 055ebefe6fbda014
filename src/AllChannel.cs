/*
 * Drives the All chat channel view. It binds to the All entry of ChatManager.Inst.Dic, shows each
 * notified message, and queues voice ones for auto-play. Auto-play pauses while the voice button
 * is held. Both send checks it installs always refuse and show the ChatForbidden message.
 */
using UnityEngine;
using System;
using DataProperty;

public class AllChannel : MsgView
{
    protected ChannelInfo mChannelInfo;

    public AutoPlayQueue AutoPlayQ
    {
        get
        {
            return mChannelInfo.AutoPlayQ;
        }
    }

    protected override void OnInit()
    {
        // The channel entry is bound before base.OnInit runs. Until it is set, Update returns
        // early and does nothing.
        mChannelInfo = ChatManager.Inst.Dic[DEF_CHAT.Type.All];
        mChannelInfo.VoiceCheck = OnVoiceCheck;
        mChannelInfo.TextCheck = OnTextCheck;
        base.OnInit();
        IsAutoPlay = false;
    }

    /// <summary>
    /// Set only when a button press stopped playback that was actually running, so a release turns
    /// auto-play back on only if the press turned it off.
    /// </summary>
    bool AutoPlayRestore = false;

    private void SafeStopAutoPlay()
    {
        if (IsAutoPlay)
        {
            if (!AutoPlayQ.Pause)
            {
                AutoPlayRestore = true;
                IsAutoPlay = false;
                AutoPlayQ.StopAutoPlay();
            }
        }
    }

    private void SafeRestoreAutoPlay()
    {
        if (AutoPlayRestore)
        {
            AutoPlayRestore = false;
            // Only the flag is set here. The next Update call, once isRecording is false, resumes
            // playback through CheckAutoPlay.
            IsAutoPlay = true;
        }
    }

    bool isRecording = false;
    public void onBtnVoiceStateChange(InputModule.State state)
    {
        switch (state)
        {
            case InputModule.State.Normal:
                SafeRestoreAutoPlay();
                isRecording = false;
                break;
            case InputModule.State.Pressed:
                SafeStopAutoPlay();
                isRecording = true;
                break;
            default:
                break;
        }
    }

    public override void ChangeAutoPlay(bool enable)
    {
        mIsAutoPlay = enable;
        if (mIsAutoPlay)
        {
            AutoPlayQ.CheckAutoPlay(true);
        }
        else
        {
            AutoPlayQ.StopAutoPlay();
        }
    }

    /// <summary>
    /// Unlike ChangeAutoPlay, the setter only stores the flag and neither starts nor stops the
    /// queue.
    /// </summary>
    public bool IsAutoPlay
    {
        get
        {
            return mIsAutoPlay;
        }
        set
        {
            mIsAutoPlay = value;
        }
    }

    protected override void OnOpen(params object[] args)
    {
        base.OnOpen(args);
    }

    public void QueueToAutoPlay(YunvaIM.MsgBase target)
    {
        // Only voice and recognized-voice messages are queued; text and other types are ignored.
        if ((target.Type == YunvaIM.MsgType.Voice || target.Type == YunvaIM.MsgType.VoiceRecognize))
        {
            YunvaIM.VoiceMsgData mikeData = (YunvaIM.VoiceMsgData)target;
            mChannelInfo.AutoPlayQ.QueueToAutoPlay(mikeData);
        }
    }

    void Update()
    {
        if (mChannelInfo == null)
        {
            return;
        }
        var NotifyList = mChannelInfo.NotifyList;

        if (NotifyList.Count > 0)
        {
            foreach (var msg in NotifyList)
            {
                QueueToAutoPlay(msg);
                ShowMsg(msg, msg.DisplayIndex);
            }
        }
        // While the voice button is held, queued playback is held back even if auto-play is on.
        if (IsAutoPlay && !isRecording)
        {
            AutoPlayQ.CheckAutoPlay();
        }
    }

    public override void OnSendMsg(YunvaIM.MsgBase msg)
    {
    }

    protected bool OnVoiceCheck()
    {
        UI.FloatingBox(TEXT.MESSAGE("ChatForbidden"), 100);
        return false;
    }

    protected bool OnTextCheck(string str = "")
    {
        UI.FloatingBox(TEXT.MESSAGE("ChatForbidden"), 100);
        return false;
    }
}
