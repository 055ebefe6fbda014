/*
 * Runs a chat input bar with a text mode and a hold-to-talk voice mode, and hands each finished
 * message to ActionSendOnClick as a MsgBase. OnInit must run before any handler: it finds the
 * child widgets, wires their clicks and presses, and builds the local ChatPlayer that every
 * outgoing message carries. Text sends pass through optional hook checks and a length limit, and
 * each sent text is kept in a short recent-words list. A voice press starts a recording and
 * subscribes to EasyTouch swipe events. Release, a swipe, or the record timeout then stops it, and
 * the canceled and ignoreFinishEvent flags decide whether the audio is sent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DataProperty;
using YunvaIM;

public class InputModule : WinItem
{

    public delegate bool CheckType();    
    public delegate bool TextCheck(string str="");

    public delegate bool SendDelta();

    public Transform toastAnchor;

    public delegate void BtnVoiceStateChanged(State state);

    public enum State
    {
        Normal,
        Pressed,
        ReleaseToCancel,
    }

    /// <summary>
    /// Tracks the voice-button gesture: Pressed while recording, ReleaseToCancel after an upward
    /// drag, and Normal otherwise. Release is handled only while the state is Pressed.
    /// </summary>
    private State mState = State.Normal;

    private TweenPosition tween;
    private UISprite nextInputSprite;
    private GameObject textInputGo;
    private UIInput textInput;
    private GameObject btnSend;
    private GameObject voiceInputGo;
    private GameObject btnVoice;
    private UILabel btnVoiceLabel;   
    private ChatPlayer mySelf;
   
    public bool ChannelMode = true;

    private Camera cachedCamera;
    private Vector3 touchDownPosition = new Vector3();
    /// <summary>
    /// Longest recording in seconds. It sets the recording toast's duration and is the upper clamp
    /// for the reported length.
    /// </summary>
    private uint MAX_RECORD_TIME = 60;   

    /// <summary>
    /// Chooses the message type built from a finished recording: VRMsgData when true, VoiceMsgData
    /// when false. InitItem sets it to true.
    /// </summary>
    private bool _isVoiceRecogOn;
    private float btnVoiceUpBorder;
    private GameObject mEmotion;

    /// <summary>
    /// Recently sent texts, oldest first. Reading them back through mRecentIndex starts from the
    /// newest.
    /// </summary>
    private List<string> mRecentWords = new List<string>();
    /// <summary>
    /// Time.time of the last recent-button press that reset the cycle. It changes only when that
    /// reset happens.
    /// </summary>
    private float mLastRecentPress = 0;
    private GameObject mRecentBtn;
    private int mRecentIndex = 0;
    public UIFont faceFont;
    public List<BMSymbol> symbolList = new List<BMSymbol>();


    public UIInput TextInput
    {
        get {
            return textInput;
        }
    }

    public bool IsVoiceRecogOn
    {
        get { return _isVoiceRecogOn; }
        set { _isVoiceRecogOn = value; }
    }
    #region symbol
    /// <summary>
    /// Loads and instantiates the emoticon font prefab and keeps its UIFont symbols. If the prefab
    /// has no UIFont, it logs an error and symbolList stays as it was.
    /// </summary>
    public void InitSymbol()
    {
        UnityEngine.Object symbol = ResManager.inst.ResLoad("UI/Emoticon/Atlas/emotion_font", typeof(UnityEngine.Object));
        GameObject obj = UnityEngine.Object.Instantiate(symbol) as GameObject;
        faceFont = obj.GetComponent<UIFont>();
        if (faceFont == null)
        {
            Debug.LogError("Face Symbols is Null ,Please check it out!");
        }
        else
        {
            symbolList = faceFont.symbols;
        }
    }
    #endregion
    protected override void OnInit()
    {
        base.OnInit();
        // InitItem has to run first, because the handlers and the IsTextInput setter depend on the
        // widget references it stores.
        InitItem();
        InitSymbol();
        YunvaUserInfo info = LoginDataManager.userInfo;
        // Builds the local sender once, from the login user id and the current actor's name, icon,
        // level and uid. Every text and voice message is tagged with it.
        mySelf = new ChatPlayer((uint)info.UserId);
        mySelf.NickName = PLAYER.CurrentActorInfo.name;
        mySelf.HeadIcon = PLAYER.CurrentActorInfo.hudIcon;
        mySelf.IsMySelf = true;
        mySelf.Level = PLAYER.CurrentActorInfo.level.ToString();
        mySelf.GameUID = PLAYER.CurrentActorInfo.uid.ToString();
    }
    protected override void OnOpen(object[] args)
    {
        base.OnOpen(args);
    }

    void InitItem()
    {
        tween = transform.GetComponent<TweenPosition>();

        textInputGo = transform.FindChild("TextInput").gameObject;
        voiceInputGo = transform.FindChild("VoiceInput").gameObject;

        mRecentBtn = transform.FindChild("Sprite_Recent").gameObject;
        // The child paths must match the prefab hierarchy, because FindChild returns null for a
        // missing child and the following .gameObject would then throw.
        UIEventListener.Get(mRecentBtn).onClick = OnRecnetClick;

        mEmotion = transform.FindChild("Sprite_Emotion").gameObject;
        UIEventListener.Get(mEmotion).onClick = OnEmotionClick;


        nextInputSprite = transform.FindChild("Sprite_Switch").GetComponent<UISprite>();

        textInput = transform.FindChild("TextInput").FindChild("Sprite_Input").GetComponent<UIInput>();
        textInput.OnPressEvent = ChatManager.Inst.HideEmoticon;

        btnSend = transform.Find("TextInput/Sprite_SendBtn").gameObject;      
        UIEventListener.Get(btnSend).onClick = BtnSendOnClick;

        btnVoice = transform.Find("Sprite_Switch").gameObject;
        // The switch sprite doubles as the hold-to-talk button, so press and release both come
        // through BtnVoiceOnPress.
        UIEventListener.Get(btnVoice).onPress = BtnVoiceOnPress;
      
        toastAnchor = this.transform.FindChild("Toast");

        UIRoot root = NGUITools.FindInParents<UIRoot>(this.gameObject);

        cachedCamera = UICamera.mainCamera;
        btnVoiceUpBorder = btnVoice.GetComponent<UIWidget>().worldCorners[1].y;

        IsVoiceRecogOn = true;
    }

    /// <summary>
    /// Switches which input panel is active and shows the icon for the other mode. Going to voice
    /// mode also closes the position tween.
    /// </summary>
    public bool IsTextInput
    {
        get {
            return isTextInput;
        }

        set {
            isTextInput = value;

            if (isTextInput)
            {
                textInputGo.SetActive(true);
                voiceInputGo.SetActive(false);
                nextInputSprite.spriteName = "voice";
            }
            else
            {
                textInputGo.SetActive(false);
                voiceInputGo.SetActive(true);
                nextInputSprite.spriteName = "keyboard";
                TweenOpen = false;
            }
        }
    }

    /// <summary>
    /// Plays the TweenPosition forward when set to true and in reverse when set to false, then
    /// stores the value.
    /// </summary>
    public bool TweenOpen
    {
        get { return mTweenOpen; }
        set
        {
            if (value)
            {
                (tween as TweenPosition).Play(true);
            }
            else
            {
                (tween as TweenPosition).Play(false);
            }
            mTweenOpen = value;
        }
    }

    /// <summary>
    /// Appends a sent text to the recent list after dropping the oldest entry once more than five
    /// are stored, so the list tops out at six. It restarts the cycle at the newest entry.
    /// </summary>
    private void SetRecent(string str)
    {        
        if (mRecentWords.Count > 5)
        {
            mRecentWords.RemoveAt(0);
        }
        mRecentWords.Add(str);
        mRecentIndex = 0;
    }

    /// <summary>
    /// Each click puts the next-older recent text into the input box. If more than 5 seconds have
    /// passed since the stored press time, the cycle restarts at the newest entry.
    /// </summary>
    private void OnRecnetClick(GameObject obj)
    {
        if (Time.time - mLastRecentPress > 5)
        {
            mRecentIndex = 0;
            mLastRecentPress = Time.time;
        }

        int index = 0;
        string str = string.Empty;
        // Walks from the newest entry toward the oldest and stops at position mRecentIndex. For
        // ["a","b","c"], index 0 gives "c" and index 2 gives "a".
        for (int i = mRecentWords.Count - 1; i >= 0; i--)
        {
            if (index == mRecentIndex)
            {
                str = mRecentWords[i];
                break;
            }
            index++;
        }

        // With no entry found, a tip is shown, and the input box is still overwritten with the
        // empty string.
        if (str == string.Empty)
        {
           UI.FloatingBox(TEXT.MESSAGE("NoRecord"), 100, new Color(), 400, "UI", "Sound/system/button_click_2");
        }
        textInput.value = str;
        mRecentIndex++;
        // The index wraps to the newest entry after five steps or after passing the oldest entry.
        // With three words, the index goes 0, 1, 2 and then back to 0.
        if (mRecentIndex >= 5 || mRecentIndex >= mRecentWords.Count)
        {
            mRecentIndex = 0;
        }

        ChatManager.Inst.HideEmoticon();
    }
    void OnEmotionClick(GameObject go)
    {

        // Toggles the emoticon panel. When opening it, the show mode follows ChannelMode.
        Panel_ChatEmoticon face = UI.GetPanel<Panel_ChatEmoticon>();
        if (face.IsVisible())
        {
            face.SetVisible(false, false);
        }
        else
        {
            if (ChannelMode)
            {
                face.SetShowMode(true);                
            }
            else
            {
                face.SetShowMode(false);
            }
            face.SetVisible(true, false);
           
        }
    }
  
    /// <summary>
    /// Clears the input box and wraps the text as an outgoing TextMsgData from mySelf. Only
    /// text-type messages are added to the recent list. The send callback is skipped when no
    /// listener is set.
    /// </summary>
    public void SendTextDirect(string str)
    {
        textInput.value = string.Empty;

        TextMsgData data = new TextMsgData();
        data.text = str;
        data.isLeft = false;
        data.playerInfo = mySelf;
        if (data.Type == YunvaIM.MsgType.Text) 
        {
            SetRecent(str);
        }
        if (this.ActionSendOnClick != null)
        {
            this.ActionSendOnClick(data);
        }
    }

    /// <summary>
    /// Text send path: newlines become spaces, then the hook check runs, then the empty check, then
    /// the configured length limit, then the rate hook. Any failure stops the send before
    /// SendTextDirect.
    /// </summary>
    private void BtnSendOnClick(GameObject go)
    {        
        ChatManager.Inst.HideEmoticon();
        string str = textInput.value;
        if (str.Contains("\n")) 
        {
            str = str.Replace("\n", " ");
        }
        bool check = false;
        // A rejected hook check also clears the input. None of the later failures clear it.
        if (onTextCheck != null)
        {
            check = onTextCheck(str);
            if (!check)
            {                
                textInput.value = string.Empty;
                return;
            }
        }
        if (string.IsNullOrEmpty(str))
        {
            UI.FloatingBox(TEXT.MESSAGE("InputTip"), 100, new Color(), 400, "UI", "Sound/system/button_click_2"); 
            return;
			
        }
        // The maximum length comes from the ChatConfig table's MaxShowCnt row, field showCnt, and
        // is compared with the character count after the newline replacement.
        Data data = DataListManager.inst.GetData("ChatConfig","MaxShowCnt");
        int maxLen = data.GetInt("showCnt");
        if (str.Length > maxLen)
        {
             UI.FloatingBox(TEXT.MESSAGE("WordCntLimit"), 100, new Color(), 400, "UI", "Sound/system/button_click_2"); 
            return;
        }

        if (onSendDelta != null) 
        {
            bool flag = onSendDelta();
            if (!flag) 
            {
                return;
            }
        }      
        SendTextDirect(str);
    }

    /// <summary>
    /// Stores the new gesture state and notifies the onBtnVoiceStateChanged listener if one is set.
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
            onBtnVoiceStateChanged(mState);
        }
    }

    public delegate bool VoiceCheck();   
    private bool mTweenOpen;
    public Action<MsgBase> ActionSendOnClick;      
    public enum InputTab
    {
        NONE ,    /// 没有选中
        FACESYBOL ,/// 表情选项
        ADD ,    /// 插入选项
    }

  
    /// <summary>
    /// On press, recording is gated by the voice config, then onVoiceCheck, then onSendDelta. A
    /// failed gate returns before the recording starts.
    /// </summary>
    private void BtnVoiceOnPress(GameObject go, bool isPress)
    {
        if (isPress)
        {
            bool flag = CFG.IsVoiceEnable();
            if (!flag)
            {
                 UI.FloatingBox(TEXT.MESSAGE("VoiceEnable"), 100, new Color(), 400, "UI", "Sound/system/button_click_2"); 
                return;

            }
            if (onVoiceCheck != null)
            {
                bool f =onVoiceCheck();
                if (!f) 
                {
                    return;
                }
            }
            if (onSendDelta != null) 
            {
                bool delta = onSendDelta();
                if (!delta)
                {
                    return;
                }
            }
            
        }
        if (isPress)  
        {
            // A press starts recording only from Normal, so a second press during a recording does
            // nothing.
            if (mState == State.Normal)  
            {

                // Clearing the flag lets the coming release finish this recording. A timeout or a
                // swipe end sets it again, so that the later release does not stop the recording
                // twice.
                ignoreFinishEvent = false;
                OnRecordStart();
                SubscribeEvent();
            }
        }
        else
        {
            // A release counts only when the touch is still on the voice button and the recording
            // has not already been stopped.
            if (UICamera.currentTouch.current == btnVoice.gameObject) 
            {
                if (!ignoreFinishEvent && mState == State.Pressed) 
                {
                    UnsubscribeEvent();                    
                    OnFinished();
                }
            }
        }
    }
	/// <summary>
	/// Turns off EasyTouch's NGUI mode while the button is held so that drags arrive as swipe
	/// gestures. UnsubscribeEvent turns it back on after removing the same handlers.
	/// </summary>
	private void SubscribeEvent() {
		EasyTouch.instance.enabledNGuiMode = false;
		EasyTouch.On_SwipeStart += this.On_SwipeStart;
		EasyTouch.On_Swipe += On_Swipe;
		EasyTouch.On_SwipeEnd += On_SwipeEnd;

		EasyTouch.On_TouchStart += On_TouchStart;
	}

	private void UnsubscribeEvent() {
		EasyTouch.On_SwipeStart -= On_SwipeStart;
		EasyTouch.On_Swipe -= On_Swipe;
		EasyTouch.On_SwipeEnd -= On_SwipeEnd;
		EasyTouch.On_TouchStart -= On_TouchStart;
		EasyTouch.instance.enabledNGuiMode = true;
	}
	/// <summary>
	/// Stores the touch point in world space at depth 5. Later swipe positions are measured against
	/// it.
	/// </summary>
	private void On_TouchStart(Gesture gesture) {
		touchDownPosition = cachedCamera.ScreenToWorldPoint(new Vector3(gesture.position.x, gesture.position.y, 5));
	}
	private int frameCount;
	private void On_SwipeStart(Gesture gesture) {		
		frameCount = Time.frameCount;
		isCanceling = false;	
	}

	private void On_Swipe(Gesture gesture) {
		Vector3 pos = cachedCamera.ScreenToWorldPoint(new Vector3(gesture.position.x, gesture.position.y, 5));

		// An upward swipe of more than 0.2 world units switches to ReleaseToCancel and shows the
		// cancel toast. isCanceling makes this happen once per swipe.
		if (!isCanceling && Vector3.Distance(pos, touchDownPosition) > 0.2f && gesture.swipe == EasyTouch.SwipeType.Up) {
			SetState(State.ReleaseToCancel);
			ChatSingleton<ToastManager>.instance.Show(toastAnchor, Toast.ReleaseToCancel, null, 0);
			isCanceling = true;
		}
	}

	/// <summary>
	/// Any swipe that ends while the handlers are subscribed discards the recording. Setting
	/// canceled first makes OnAudioRecordStop return without sending.
	/// </summary>
	private void On_SwipeEnd(Gesture gesture) {
		UnsubscribeEvent();
		ChatSingleton<ToastManager>.instance.Hide();
		canceled = true;
		StopRecord();
	}

    //处理开始录音事件
    private void OnRecordStart()
    {
        // Resets canceled for this new take. It also stops any voice item that is playing and
        // starts a toast that runs for MAX_RECORD_TIME seconds. When that toast finishes, the
        // recording is stopped and kept.
        canceled = false;
        SetState(State.Pressed);
        PlainSingleton<RecordManager>.instance.startAudioRecord();
        VoiceItem.StopCurrent();

        ChatSingleton<ToastManager>.instance.Show(toastAnchor, Toast.RecordAnim, null, (float)MAX_RECORD_TIME, () =>
        {
            UnsubscribeEvent();
            StopRecord();            
        });
    }

    void StopRecord() {
        SetState(State.Normal);
        // Set before stopping, so a release that arrives after a timeout or a swipe is ignored by
        // BtnVoiceOnPress.
        ignoreFinishEvent = true;
        PlainSingleton<RecordManager>.instance.stopAudioRecord(OnAudioRecordStop);
    }

    private bool isCanceling;
    private bool canceled;
    //处理结束录音事件
    private void OnFinished()
    {
        // Normal release path: hides the recording toast and stops the recording, with canceled
        // still false, so the audio is sent.
        ChatSingleton<ToastManager>.instance.Hide();
        SetState(State.Normal);
        PlainSingleton<RecordManager>.instance.stopAudioRecord(OnAudioRecordStop);
    }

    //处理停止录音完成监听
    public void OnAudioRecordStop(uint voiceDurationTime, string filePath)
    {
        // Runs when the recorder reports the take. Takes canceled by a swipe are dropped.
        if (canceled)
            return;
        // Reports under 1000 count as too short. Only a brief toast is shown and nothing is sent.
        if (voiceDurationTime < 1000)
        {
            ChatSingleton<ToastManager>.instance.Show(toastAnchor, Toast.ShortTime, null,  0.5f, new Action(() =>
            {
                return;
            }));
        }
        else
        {
            // Converts to whole seconds by rounding up and clamps to MAX_RECORD_TIME. For example,
            // 2300 becomes 3, and 75000 becomes 75 and is then clamped to 60.
            voiceDurationTime = (uint)Mathf.CeilToInt(voiceDurationTime / 1000f);
            if (voiceDurationTime > MAX_RECORD_TIME)
            {
                voiceDurationTime = MAX_RECORD_TIME;
            }
            if (IsVoiceRecogOn)
            {
                VRMsgData data = new VRMsgData();
                data.isLeft = false;
                data.playerInfo = mySelf;
                data.voiceDurationTime = voiceDurationTime;
                data.voiceUrl = filePath;
                data.isLocalAudio = true;
                ActionSendOnClick(data);
            }
            else
            {
                VoiceMsgData data = new VoiceMsgData();
                data.isLeft = false;
                data.playerInfo = mySelf;
                data.voiceDurationTime = voiceDurationTime;
                data.voiceUrl = filePath;
                data.isLocalAudio = true;
                ActionSendOnClick(data);
            }
           
        }
    }
    private bool ignoreFinishEvent;
    private bool isTextInput;
    /// <summary>
    /// Optional hooks set by the owner. onTextCheck and onVoiceCheck veto a send by returning
    /// false, onSendDelta vetoes both text and voice sends, and onBtnVoiceStateChanged receives
    /// every state change.
    /// </summary>
    public BtnVoiceStateChanged onBtnVoiceStateChanged;
    public VoiceCheck onVoiceCheck;
    public TextCheck onTextCheck;
    public SendDelta onSendDelta;
}
