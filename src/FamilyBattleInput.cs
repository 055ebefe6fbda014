/*
 * Runs a press-and-hold voice recorder on this object's own button and sends the clip to the
 * family chat channel. A press passes the config gate and the optional check callbacks, then
 * starts recording, shows a timed recording toast and subscribes to EasyTouch swipe events. A long
 * upward swipe switches to ReleaseToCancel, and any swipe end discards the clip. A normal release
 * over the button stops recording instead. OnAudioRecordStop then drops canceled or sub-second
 * clips, converts the rest to whole seconds and sends them to the family channel, while each state
 * change is reported through onBtnVoiceStateChanged.
 */
using System;
using UnityEngine;
using YunvaIM;


public class FamilyBattleInput : WinItem
{
    public enum InputTab
    {
        NONE,
        FACESYBOL,
        ADD
    }

    public bool ChannelMode = true;
  
    public Transform toastAnchor;

    FamilyBattleInput.State mState;

    GameObject btnVoice;
    UILabel     btnVoiceLabel;
    ChatPlayer mySelf = null;
    Camera cachedCamera;

    Vector3 touchDownPosition = new Vector3();

    public State BtnState
    {
        get { return mState; }
    }

    /// <summary>
    /// Builds the local ChatPlayer once from the login user id and the current actor's name, icon,
    /// level and uid; it is attached as playerInfo to every message this component sends.
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();
        InitItem();

        YunvaUserInfo userinfo = LoginDataManager.userInfo;

        ChatPlayer mine = new ChatPlayer((uint)userinfo.UserId);
        mine.NickName = PLAYER.CurrentActorInfo.name;
        mine.HeadIcon = PLAYER.CurrentActorInfo.hudIcon;
        mine.IsMySelf = true;
        mine.Level = PLAYER.CurrentActorInfo.level.ToString();
        mine.GameUID = PLAYER.CurrentActorInfo.uid.ToString();
        mySelf = mine;
    }
    TabChannelDataManager  dataManager;
    /// <summary>
    /// dataManager is resolved on open and later used by OnAudioRecordStop to send the finished
    /// clip.
    /// </summary>
    protected override void OnOpen(object[] args)
    {
        dataManager = ChatSingleton<TabChannelDataManager>.instance;
        base.OnOpen(args);
    }

    /// <summary>
    /// The component's own GameObject is the voice button, and voice recognition messages are the
    /// default send type.
    /// </summary>
    void InitItem()
    {
        btnVoice = gameObject;
        
        UIEventListener.Get(btnVoice).onPress = BtnVoiceOnPress;

        toastAnchor = transform.FindChild("Toast");
       
        UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
        cachedCamera = UICamera.mainCamera;

        btnVoiceUpBorder = btnVoice.GetComponent<UIWidget>().worldCorners[1].y;
        IsVoiceRecogOn = true;
    }

    /// <summary>
    /// Disabling clears the press handler entirely; enabling reattaches the same BtnVoiceOnPress
    /// handler.
    /// </summary>
    public void SetVoiceEnable( bool enable)
    {
        if (enable)
        {
            UIEventListener.Get(btnVoice).onPress = BtnVoiceOnPress;
        }
        else
        {
            UIEventListener.Get(btnVoice).onPress = null;
        }
    }

    /// <summary>
    /// No state has extra work in the switch, and the callback fires on every call, even when the
    /// state is unchanged.
    /// </summary>
    void SetState(State currentstate)
    {
        mState = currentstate;
        switch (mState)
        {
            case State.Normal:
                break;
            case State.Pressed:
                break;
            case State.ReleaseToCancel:
                
                break;
        }
        if (onBtnVoiceStateChanged != null)
        {
            onBtnVoiceStateChanged.Invoke(mState);
        }
    }

    #region Press - Record Voice | Cancel Record Voice

    public bool IsVoiceRecogOn
    {
        set { isVoiceRecogOn = value; }
        get { return isVoiceRecogOn; }
    }

    bool ignoreFinishEvent;
    bool isVoiceRecogOn;

    float btnVoiceUpBorder;
    float mLastRecentPress;

    /// <summary>
    /// The gates run only on press, in order: the config check shows a floating message, then
    /// onVoiceCheck and onSendDelta may each veto by returning false, and a null callback lets the
    /// press through.
    /// </summary>
    void BtnVoiceOnPress(GameObject go, bool isPress)
    {
        if (isPress)
        {
            bool canvoice = CFG.IsVoiceEnable();
            if (!canvoice)
            {
                UI.FloatingBox(TEXT.MESSAGE("VoiceEnable"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
                return;
            }

            if (onVoiceCheck!=null)
            {
                bool checkResult = onVoiceCheck.Invoke();
                if (!checkResult)
                {
                    return;
                }
            }

            if (onSendDelta !=null)
            {
                bool checkFast = onSendDelta.Invoke();
                if (!checkFast)
                {
                    return;
                }
            }
        }
        if (isPress)
        {
            // Recording starts only from Normal, so a repeated press while recording or canceling
            // is ignored.
            if (mState == State.Normal)
            {
                ignoreFinishEvent = false;
                OnRecordStart();
                SubscribeEvent();
            }
        }
        else
        {
            if (UICamera.currentTouch.current == btnVoice.gameObject)
            {
                // The release sends only if StopRecord has not already run (it sets
                // ignoreFinishEvent) and the state is still Pressed, so releasing during
                // ReleaseToCancel leaves the stop to On_SwipeEnd.
                if (!ignoreFinishEvent && mState == State.Pressed)
                {
                    UnsubscribeEvent();
                    OnFinished();
                }
            }
        }
    }

    private void SubscribeEvent()
    {
        // NGUI mode is turned off while recording so swipes over the UI reach these handlers;
        // UnsubscribeEvent turns it back on.
        EasyTouch.instance.enabledNGuiMode = false;
        EasyTouch.On_SwipeStart += On_SwipeStart;
        EasyTouch.On_Swipe += On_Swipe;
        EasyTouch.On_SwipeEnd += On_SwipeEnd;
        EasyTouch.On_TouchStart += On_TouchStart;
    }

    void UnsubscribeEvent()
    {
        EasyTouch.On_SwipeStart -= On_SwipeStart;
        EasyTouch.On_Swipe -= On_Swipe;
        EasyTouch.On_SwipeEnd -= On_SwipeEnd;
        EasyTouch.On_TouchStart -= On_TouchStart;

		EasyTouch.instance.enabledNGuiMode = true;
    }

    void On_TouchStart(Gesture gesture)
    {
        // The fixed depth of 5 matches the one in On_Swipe, so both points lie on the same plane
        // and their distance can be compared.
        touchDownPosition = cachedCamera.ScreenToWorldPoint(
                new Vector3(gesture.position.x, gesture.position.y, 5f));
    }

    int frameCount;

    void On_SwipeStart(Gesture gesture)
    {
        frameCount = Time.frameCount;
        isCanceling = false;
    }

    void On_Swipe(Gesture gesture)
    {
        Vector3 touchPoint = cachedCamera.ScreenToWorldPoint(
                                new Vector3(gesture.position.x, gesture.position.y, 5f));

        // isCanceling makes this fire once per swipe; for example, a touch down at y=0 that moves
        // up to y=0.25 gives a distance of 0.25, which is over 0.2 and switches to
        // ReleaseToCancel.
        if (!isCanceling &&
            Vector3.Distance(touchPoint, touchDownPosition) > 0.2f &&
            gesture.swipe == EasyTouch.SwipeType.Up)
        {
            SetState(State.ReleaseToCancel);
            ChatSingleton<ToastManager>.instance.Show(toastAnchor, Toast.ReleaseToCancel, null, 0f, null);
            isCanceling = true;
        }
    }

    bool isCanceling;
    bool canceled;

    /// <summary>
    /// This runs for every swipe end, whatever its direction, and setting canceled makes
    /// OnAudioRecordStop discard the clip.
    /// </summary>
    void On_SwipeEnd(Gesture gesture)
    {
        UnsubscribeEvent();
        ChatSingleton<ToastManager>.instance.Hide();

        canceled = true;
        StopRecord();
    }

    /// <summary>
    /// The limit is in seconds and serves both as the recording toast's duration and as the cap on
    /// the reported duration.
    /// </summary>
    uint MAX_RECORD_TIME = 60;
    void OnRecordStart()
    {
        canceled = false;
        SetState(State.Pressed);
        PlainSingleton<RecordManager>.instance.startAudioRecord();
        VoiceItem.StopCurrent();

        // When the toast times out, recording stops with canceled still false, so the clip is
        // sent; ignoreFinishEvent then stops the later release from stopping it again.
        ChatSingleton<ToastManager>.instance.Show(toastAnchor, Toast.RecordAnim, null, MAX_RECORD_TIME, () =>
        {
            UnsubscribeEvent();
            StopRecord();    
        });
    }

    /// <summary>
    /// Unlike OnFinished, this leaves hiding the toast to its callers and blocks the pending
    /// release from finishing a second time.
    /// </summary>
    void StopRecord()
    {
        SetState(FamilyBattleInput.State.Normal);
        ignoreFinishEvent = true;
        PlainSingleton<RecordManager>.instance.stopAudioRecord(OnAudioRecordStop);
    }

    void OnFinished()
    {
        ChatSingleton<ToastManager>.instance.Hide();

        SetState(FamilyBattleInput.State.Normal);
        PlainSingleton<RecordManager>.instance.stopAudioRecord(OnAudioRecordStop); 
    }

    public void OnAudioRecordStop(uint voiceDurationTime, string filePath)
    {
        if (canceled)
        {
            return;
        }

        // The duration arrives in milliseconds; anything under one second shows the short-time
        // toast and is dropped.
        if (voiceDurationTime < 1000)
        {
            ChatSingleton<ToastManager>.instance.Show(toastAnchor, Toast.ShortTime, null, 0.5f, () =>
            {
            });
            return;
        }

        // For example, 2300 ms becomes ceil(2.3) = 3 seconds, and 60500 ms becomes 61, which the
        // cap below reduces to 60.
        voiceDurationTime = (uint)Mathf.CeilToInt(((float)voiceDurationTime) / 1000f);

        if (voiceDurationTime > MAX_RECORD_TIME)
        {
            voiceDurationTime = MAX_RECORD_TIME;
        }
        // IsVoiceRecogOn selects the message type: VRMsgData when on, plain VoiceMsgData when off;
        // both carry the same fields.
        if (IsVoiceRecogOn)
        {
            var data = new VRMsgData();
            data.isLeft = false;
            data.playerInfo = mySelf;
            data.voiceDurationTime = voiceDurationTime;
            data.voiceUrl = filePath;
            data.isLocalAudio = true;

            dataManager.SendChannelMessage(data, ChatManager.Inst.Dic[DEF_CHAT.Type.Family]);
        }
        else
        {
            var data = new VoiceMsgData();
            data.isLeft = false;
            data.playerInfo = mySelf;
            data.voiceDurationTime = voiceDurationTime;
            data.voiceUrl = filePath;
            data.isLocalAudio = true;

            dataManager.SendChannelMessage(data, ChatManager.Inst.Dic[DEF_CHAT.Type.Family]);
        }
    }

    #endregion

    public Action<MsgBase> ActionSendOnClick;

    #region 
    public delegate void BtnVoiceStateChanged(State state);

    /// <summary>
    /// Invoked from SetState with the new state after every state change.
    /// </summary>
    public BtnVoiceStateChanged onBtnVoiceStateChanged;
    #endregion

    #region Detect Approch Delta

    public enum State
    {
        Normal,
        Pressed,
        ReleaseToCancel,
    }

    public delegate bool VoiceCheck();

    /// <summary>
    /// Returning false aborts the press before recording starts, without any message.
    /// </summary>
    public VoiceCheck onVoiceCheck;

    public delegate bool CheckType();

    public delegate bool SendDelta();
    /// <summary>
    /// Checked after onVoiceCheck; returning false also aborts the press silently.
    /// </summary>
    public SendDelta onSendDelta;
    #endregion
}
