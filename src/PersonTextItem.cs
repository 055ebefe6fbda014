/*
 * Defines the rows used in one-to-one chat: a text row that exposes its label, and a voice row
 * that shows duration, an unplayed dot, a download indicator and a playing animation. A click on a
 * voice row goes through AutoPlayQueue when the message is unplayed or auto-play is running, and
 * otherwise through AudioManager directly. Both paths report AudioState changes through callbacks
 * that toggle the downloading and playing state. A static current field tracks the manually played
 * row so that starting another one stops it.
 */
using UnityEngine;
using System;
using Util;
using YunvaIM;

public class PersonTextItem : MsgPersonItem 
{
    private PersonCustomLabel mCustomLabel;
    public string Text
    {
        get { return mCustomLabel.text; }
        set { mCustomLabel.text = value; }
    }
    protected override void OnInit()
    {
        base.OnInit();
        // Must run before Text is read or written, since both go through this label.
        mCustomLabel = transform.GetComponentInChildren<PersonCustomLabel>();
    }
}

//个人语音Item
public class PersonVoiceItem : MsgPersonItem
{
    /// <summary>
    /// Invoked once when the percent notification reaches 100 and then cleared. OnDataSet sets it
    /// to the auto handler and ManualBlock sets it to the manual one.
    /// </summary>
    private Action<AudioState> finishCallback;
    private PersonCustomLabel mCustomLabel;
    private UILabel timeDurationLabel;
    private UISprite redPoint;
    private AnimVoiceFillAmount mVoiceAnim;
    private bool mIsPlaying = false;

    private GameObject downloading;
    private bool mIsDownloading = false;

    private UISprite mDuration;

    private static int itemCount = 0;
    /// <summary>
    /// The row playing through manual play; ManualUpdateState replaces it and StopCurrent stops it.
    /// </summary>
    private static PersonVoiceItem current;

    /// <summary>
    /// Matches a notification to this row by comparing the voice URL with ext. Only at 100 percent
    /// does it fire the pending callback and mark the download finished.
    /// </summary>
    public void OnPlayPercentNotify(object data)
    {
        ImPlayPercentNotify obj = data as ImPlayPercentNotify;
        if (voiceData.voiceUrl == obj.ext && obj.percent == 100)
        {
            if (finishCallback != null)
            {
                finishCallback(new AudioState(true, false));
                finishCallback = null;
            }
            voiceData.downloadState = LoadSate.Downloaded;
            IsDownloading = false;
        }
    }

    public PersonVoiceItem()
    { }

    /// <summary>
    /// Null when the assigned data is not a VoiceMsgData.
    /// </summary>
    private VoiceMsgData voiceData
    {
        get
        {
            return mData as VoiceMsgData;
        }
    }

    /// <summary>
    /// Whoever invokes the message's autoCallBack updates this row through StateCallback and then
    /// AutoUpdateState.
    /// </summary>
    protected override void OnDataSet()
    {
        finishCallback = AutoUpdateState;
        voiceData.autoCallBack = (state) =>
        {
            if (StateCallback(state))
            {
                AutoUpdateState(state);
            }
        };
    }

    /// <summary>
    /// For a download-start state it subscribes to progress notifications and returns false, so
    /// callers skip the play-state update. Any other state hides the download indicator,
    /// unsubscribes and returns true.
    /// </summary>
    private bool StateCallback(AudioState state)
    {
        if (state.downloadStart)
        {
            voiceData.downloadState = LoadSate.Downloading;
            IsDownloading = true;
            //监听下载进度
            EventListenerManager.AddListener(ProtocolEnum.IM_RECORD_PLAY_PERCENT_NOTIFY, OnPlayPercentNotify);
            return false;
        }
        else
        {
            IsDownloading = false;
            //删除下载进度监听
            EventListenerManager.RemoveListener(ProtocolEnum.IM_RECORD_PLAY_PERCENT_NOTIFY, OnPlayPercentNotify);
            return true;
        }
    }

    private void AutoUpdateState(AudioState state)
    {
        isPlaying = state.isPlaying;
        if (isPlaying && HasPlayed == false)
        {
            HasPlayed = true;
        }
    }

    /// <summary>
    /// 语音识别文字内容
    /// </summary>
    public string Text
    {
        get { return mCustomLabel.text; }
        set 
        {
            //数据格式错误的数据
            if (value == null || value == string.Empty || value.Contains("code=3301"))
            {
                return;
            }
            mCustomLabel.text = value; 
        }
    }
    /// <summary>
    ///  语音时长
    /// </summary>
    public string TimeDurationLabel
    {
        get { return timeDurationLabel.text; }
        // The value must parse as a float. The bubble is 50 wide, plus 20 per whole second between
        // 1 and 5 seconds, plus 20 per full 5 seconds beyond 5. Example: 12 gives T 4 and time5 7,
        // so fTime 4, tTime 1 and a width of 50+80+20=150.
        set 
        { 
            timeDurationLabel.text = value + "s";
            float timeFloat = float.Parse(value);
            float T = 0;
            float time5 = 0.0f;
            if (timeFloat > 1f && timeFloat <= 5f)
            {
                T = timeFloat - 1;
            }
            else if (timeFloat > 5f)
            {
                time5 = timeFloat - 5;
                T = 4f;
            }
            int fTime = (int)(T / 1f);
            int tTime = (int)(time5 / 5f);
            if (mDuration != null)
            {
                mDuration.width = 50 + fTime * 20 + tTime * 20;
            }
        }
    }

    /// <summary>
    /// 语音是否已经播放,赋值为true表示已经播放过了
    /// </summary>
    public bool HasPlayed
    {
        // Stored as the red dot's visibility. Setting it also writes hasPlayed back to the
        // message, so a row rebuilt from the same data keeps the state.
        get { return !redPoint.enabled; }
        set 
        {
            voiceData.hasPlayed = value;
            redPoint.enabled = !value;
        }
    }

    /// <summary>
    /// 是否正则播放
    /// </summary>
    public bool isPlaying
    {
        get { return mIsPlaying; }
        set 
        {
            mIsPlaying = value;
            if (mIsPlaying)
            {
                mVoiceAnim.Play();
            }
            else
            {
                mVoiceAnim.Stop();
            }
        }
    }

    private bool IsDownloading
    {
        get { return mIsDownloading; }
        set 
        { 
            mIsDownloading = value;
            downloading.SetActive(mIsDownloading);
        }
    }

    protected override void OnInit()
    {
        base.OnInit();

        mCustomLabel = transform.GetComponentInChildren<PersonCustomLabel>();
        // The prefab must contain children named Box, DuringTime, RedPoint, Downloading, Voice and
        // Voice/Sprite_VoiceDuration.
        GameObject box = transform.Find("Box").gameObject;
        UIEventListener.Get(box).onClick = OnAudioClick;
        timeDurationLabel = transform.Find("DuringTime").GetComponent<UILabel>();
        redPoint = transform.Find("RedPoint").GetComponent<UISprite>();
        downloading = transform.Find("Downloading").gameObject;
        mDuration = transform.Find("Voice").GetComponent<UISprite>();
        // Hides the indicator at start; it must come after downloading is found.
        IsDownloading = false;

        mVoiceAnim = transform.Find("Voice/Sprite_VoiceDuration").GetComponent<AnimVoiceFillAmount>();
        itemCount ++;
    }

    /// <summary>
    /// 暂停当前播放
    /// </summary>
    public static void StopCurrent()
    {
        if (current != null)
        {
            current.StopAudio();
        }
    }

    /// <summary>
    /// For an unplayed message, playback goes through AutoPlayQueue. Clicking the item auto-play
    /// holds stops running auto-play or starts it from here, and clicking another item stops
    /// running auto-play and restarts it from this message. For a played message, unpaused running
    /// auto-play is stopped, and if it was on another item this row then plays manually. Every
    /// other case falls through to ManualBlock.
    /// </summary>
    private void OnAudioClick(GameObject go)
    {
        AutoPlayQueue manager = ChatManager.Inst.PersonAutoPlayQ;
        //点击的项目处于未播放状态
        if (voiceData.hasPlayed == false)
        {
            VoiceMsgData currentAuto = manager.CurrentAuto;
            //当前正在播放项目为空，赋值为点击项
            if (currentAuto == null)
            {
                // With nothing queued, the click is handled as a click on the current auto item,
                // so auto-play starts from this message.
                currentAuto = this.voiceData;
            }

            if (currentAuto != null)
            {
                if (currentAuto == this.voiceData)
                {
                    //自动语音没有暂停，可以转为手动播放
                    if (manager.Pause == false)
                    {
                        //自动播放自动停止
                        if(manager.IsAutoPlaying)
                        {
                            manager.StopAutoPlay(true, null);
                        }
                        else
                        {
                            manager.StartAutoPlay(voiceData);
                        }
                    }
                    else
                    {//自动语音暂停了，进行手动语音
                        manager.StartAutoPlay(voiceData);
                    }
                }
                else
                {//当前播放和点击项目不一样
                    //自动语音没有暂停，可以转为手动播放
                    if (manager.Pause == false)
                    {
                        if(manager.IsAutoPlaying)
                        {
                            manager.StopAutoPlay(true, () => { manager.StartAutoPlay(voiceData); });
                        }
                        else
                        {
                            manager.StartAutoPlay(voiceData);
                        }
                    }
                    else
                    {
                        manager.StartAutoPlay(voiceData);
                    }
                }
            }//end currentAuto != null
            return;

        }//end if(voiceData.hasPlayed == false)
        else
        {
            if (manager.IsAutoPlaying)
            {
                VoiceMsgData ads = manager.CurrentAuto;
                if (ads != null)
                {
                    if (ads == this.voiceData)
                    {
                        if (manager.Pause == false)
                        {
                            manager.StopAutoPlay(true, null);
                            return;
                        }
                    }
                    else
                    {
                        if (manager.Pause == false)
                        {
                            manager.StopAutoPlay(true, () => { ManualBlock(); });
                            //自动让这一条直接播放，然后else最后面调用一次确保正常播放
                            return;
                        }
                    }
                }
            }
        }
        ManualBlock();
    }

    /// <summary>
    /// Ignores clicks while the audio is downloading. Otherwise a playing row is stopped and an
    /// idle one asks AudioManager to play, with finishCallback switched to the manual handler so a
    /// finished download is reported as manual play.
    /// </summary>
    private void ManualBlock()
    {
        //正常下载时，listener内部也有这个判断条件，放置点击条目时PC客户端会出现问题
        if (voiceData.downloadState == LoadSate.Downloading)
        {
            return;
        }
        if (isPlaying)
        {
            StopAudio();
        }
        else
        {
            finishCallback = ManualUpdateState;
            ChatSingleton<AudioManager>.instance.PlayAudio(voiceData, (state) =>
            {
                if (StateCallback(state))
                {
                    ManualUpdateState(state);
                }
            });
        }
    }

    /// <summary>
    /// On play, it stops the previous current row before claiming current. A non-playing state that
    /// is not an explicit stop clears current.
    /// </summary>
    private void ManualUpdateState(AudioState state)
    {
        isPlaying = state.isPlaying;
        if (isPlaying)
        {
            StopCurrent();
            current = this;
            if (HasPlayed == false)
            {
                HasPlayed = true;
            }
        }
        else if (state.isStopped == false)
        {
            current = null;
        }
    }

    /// <summary>
    /// Resets the animation and current before asking AudioManager to stop the audio.
    /// </summary>
    private void StopAudio()
    {
        isPlaying = false;
        current = null;

        ChatSingleton<AudioManager>.instance.StopAudio(voiceData);
    }
}
