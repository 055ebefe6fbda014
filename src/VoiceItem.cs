// A voice row of a chat channel (duration, played dot, recognised text).
using UnityEngine;
using YunvaIM;

public class VoiceItem : MsgBaseItem
{
    private CustomLabel mCustomLabel;
    private UILabel timeDurationLabel;
    private UISprite redPoint;
    /// <summary>
    /// The row playing now, shared by every VoiceItem so only one voice plays at a time.
    /// </summary>
    private static VoiceItem current;

    private VoiceMsgData voiceData
    {
        get { return mData as VoiceMsgData; }
    }

    protected override void OnInit()
    {
        base.OnInit();
        mCustomLabel = transform.GetComponentInChildren<CustomLabel>();
        timeDurationLabel = transform.Find("DuringTime").GetComponent<UILabel>();
        redPoint = transform.Find("RedPoint").GetComponent<UISprite>();
        UIEventListener.Get(transform.Find("Box").gameObject).onClick = OnAudioClick;
    }

    protected override void OnDataSet()
    {
        VoiceMsgData data = voiceData;
        VRMsgData vr = mData as VRMsgData;
        // Recognised text replaces the label only when present; Text's setter also drops empty
        // values.
        if (vr != null && !string.IsNullOrEmpty(vr.recognizeText)) Text = vr.recognizeText;
        // Playback that starts through the data's auto callback marks the row played.
        data.autoCallBack = state => { if (state.isPlaying) HasPlayed = true; };
    }

    public string Text
    {
        get { return mCustomLabel.text; }
        set
        {
            // Empty text and text containing "code=3301" leave the label unchanged.
            if (string.IsNullOrEmpty(value) || value.Contains("code=3301")) return;
            mCustomLabel.text = value;
        }
    }

    public string TimeDurationLabel
    {
        get { return timeDurationLabel.text; }
        // Appends the seconds unit: "12" shows as "12s".
        set { timeDurationLabel.text = value + "s"; }
    }

    public bool HasPlayed
    {
        // Read from the dot: hidden dot means played. The setter keeps the data's hasPlayed and
        // the dot in step.
        get { return !redPoint.enabled; }
        set
        {
            voiceData.hasPlayed = value;
            redPoint.enabled = !value;
        }
    }

    public static void StopCurrent()
    {
        // Stops the shared current row's audio and clears it; does nothing when no row plays.
        if (current != null)
        {
            ChatSingleton<AudioManager>.instance.StopAudio(current.voiceData);
            current = null;
        }
    }

    private void OnAudioClick(GameObject go)
    {
        // Clicking the row that is playing stops it, so the row works as a toggle.
        if (current == this)
        {
            StopCurrent();
            return;
        }
        // Any other playing row is stopped before this one claims current.
        StopCurrent();
        current = this;
        HasPlayed = true;
        ChatSingleton<AudioManager>.instance.PlayAudio(voiceData, state =>
        {
            // Clears current only if it is still this row, so a row that finishes late does not
            // release a newer row's claim.
            if (!state.isPlaying && current == this) current = null;
        });
    }
}
