// Plays and stops voice clips through the IM SDK.
using System;
using YunvaIM;

public class AudioManager : ChatSingleton<AudioManager>
{
    /// <summary>
    /// The single clip now playing, compared by reference; null when idle.
    /// </summary>
    VoiceMsgData mPlaying;

    public void PlayAudio(VoiceMsgData data, Action<AudioState> callback, Action onFinish = null)
    {
        if (data == null) return;
        // Starting a different clip first stops the old one, which fires the old clip's
        // autoCallBack with a stopped state.
        if (mPlaying != null && mPlaying != data) StopAudio(mPlaying);
        mPlaying = data;
        data.hasPlayed = true;
        if (callback != null) callback(new AudioState(true, false));
        // Local recordings are passed as a file path; remote ones pass an empty path and play from
        // the URL.
        string path = data.isLocalAudio ? data.voiceUrl : string.Empty;
        ChatSingleton<YunVaImSDK>.instance.RecordStartPlayRequest(path, data.voiceUrl, data.voiceUrl, resp =>
        {
            // A finish that arrives after this clip was stopped or replaced is ignored, so it
            // cannot clear the newer clip or fire callbacks twice.
            if (mPlaying != data) return;
            mPlaying = null;
            if (callback != null) callback(new AudioState(false, false));
            if (onFinish != null) onFinish();
        });
    }

    public void StopAudio(VoiceMsgData data)
    {
        // Stopping a clip that is not the current one does nothing.
        if (mPlaying != data) return;
        mPlaying = null;
        ChatSingleton<YunVaImSDK>.instance.RecordStopPlayRequest();
        if (data.autoCallBack != null) data.autoCallBack(new AudioState(false, false, true));
    }
}
