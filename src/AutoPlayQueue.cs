// Plays a channel's incoming voice messages one after another.
using System;
using System.Collections.Generic;
using YunvaIM;

public class AutoPlayQueue
{
    /// <summary>
    /// Incoming clips in arrival order; nothing here removes entries, so PlayIndex only walks
    /// forward through them.
    /// </summary>
    public List<VoiceMsgData> AutoPlayCallback = new List<VoiceMsgData>();
    public int PlayIndex = 0;
    public bool Pause = false;
    VoiceMsgData mCurrent;

    public VoiceMsgData CurrentAuto
    {
        get { return mCurrent; }
    }

    public bool IsAutoPlaying
    {
        get { return mCurrent != null; }
    }

    public void QueueToAutoPlay(VoiceMsgData data)
    {
        // The player's own recordings and clips already heard are never queued.
        if (data.isLocalAudio || data.hasPlayed) return;
        AutoPlayCallback.Add(data);
    }

    public void CheckAutoPlay(bool restart = false)
    {
        if (restart) Pause = false;
        // Nothing happens while paused or while a clip is playing; restart clears the pause first.
        if (Pause || mCurrent != null) return;
        // Clips heard by hand meanwhile are skipped, e.g. with [A played, B played, C] and
        // PlayIndex 0 the loop stops at 2 and C starts.
        while (PlayIndex < AutoPlayCallback.Count && AutoPlayCallback[PlayIndex].hasPlayed)
            PlayIndex++;
        if (PlayIndex < AutoPlayCallback.Count)
            StartAutoPlay(AutoPlayCallback[PlayIndex]);
    }

    public void StartAutoPlay(VoiceMsgData data)
    {
        Pause = false;
        mCurrent = data;
        int index = AutoPlayCallback.IndexOf(data);
        // A clip started out of order moves PlayIndex to its position, so the queue continues
        // after it.
        if (index >= 0) PlayIndex = index;
        ChatSingleton<AudioManager>.instance.PlayAudio(data, state =>
        {
            if (data.autoCallBack != null) data.autoCallBack(state);
            // Only the natural end of the current clip advances the index; the next clip starts
            // only when CheckAutoPlay is called again.
            if (!state.isPlaying && mCurrent == data)
            {
                mCurrent = null;
                if (index >= 0) PlayIndex = index + 1;
            }
        });
    }

    public void StopAutoPlay()
    {
        StopAutoPlay(true, null);
    }

    public void StopAutoPlay(bool pause, Action onStopped)
    {
        // PlayAudio already marked the clip hasPlayed, so after a stop the skip loop in
        // CheckAutoPlay passes over it instead of replaying it; a true pause blocks CheckAutoPlay
        // until restart.
        Pause = pause;
        VoiceMsgData current = mCurrent;
        mCurrent = null;
        if (current != null) ChatSingleton<AudioManager>.instance.StopAudio(current);
        if (onStopped != null) onStopped();
    }
}
