/*
 * Shared base for tabbed chat channels. A subclass binds mChannelInfo, then OnInit wires the
 * shared TabChannelDataManager and the button-state, voice and text checks into it. Each frame,
 * notified messages are shown and voice ones are queued for auto-play, which pauses while the
 * voice button is held. Outgoing messages go through the data manager.
 */
using UnityEngine;
using YunvaIM;

public class BaseChannel : MsgView
{
    protected ChannelInfo mChannelInfo;
    protected TabChannelDataManager dataManager;
    protected Panel_Chat mWidgetChat;
    public AutoPlayQueue AutoPlayQ
    {
        get
        {
            return mChannelInfo.AutoPlayQ;
        }
    }

    /// <summary>
    /// Subclasses must assign mChannelInfo before calling this, since it is dereferenced here.
    /// OnUpdate stays idle until dataManager is set.
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();
        dataManager = ChatSingleton<TabChannelDataManager>.instance;
        mChannelInfo.DataManager = dataManager;
        IsAutoPlay = false;
        // Routing button state here lets a press stop running auto-play and the release restore
        // it.
        mChannelInfo.BtnStateChanged = onBtnVoiceStateChange;
        mChannelInfo.VoiceCheck = OnVoiceEnable;
        mChannelInfo.TextCheck = OnTextEnable;
        mWidgetChat = UI.GetPanel<Panel_Chat>();
    }

    /// <summary>
    /// True only after a press stopped auto-play that was actually playing, so a release re-enables
    /// it only in that case.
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

    /// <summary>
    /// The message is recorded in the chat panel's sendMsgList when that panel exists, then sent.
    /// The data manager's completion state is handed on to the message's own sendCallback.
    /// </summary>
    protected override void SendMessage(MsgBaseItem item, MsgBase msg)
    {
        if (mWidgetChat != null)
        {
            mWidgetChat.sendMsgList.Add(msg);
        }
        dataManager.SendChannelMessage(msg, true, string.Empty, state => { msg.sendCallback(state); });
    }

    protected override void OnOpen(params object[] args)
    {
        base.OnOpen(args);
    }

    public void QueueToAutoPlay(MsgBase target)
    {
        if ((target.Type == YunvaIM.MsgType.Voice || target.Type == YunvaIM.MsgType.VoiceRecognize))
        {
            VoiceMsgData mikeData = (VoiceMsgData)target;
            mChannelInfo.AutoPlayQ.QueueToAutoPlay(mikeData);
        }
    }

    void Update()
    {
        OnUpdate();
    }

    /// <summary>
    /// Virtual so subclasses can add per-frame work; Update only forwards here.
    /// </summary>
    protected virtual void OnUpdate()
    {
        if (dataManager == null)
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
        // Recording holds back queued playback. SafeRestoreAutoPlay only sets the flag, and this
        // call is what resumes playing.
        if (IsAutoPlay && !isRecording)
        {
            AutoPlayQ.CheckAutoPlay();
        }
    }
}
