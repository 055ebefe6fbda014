// Voice recording through the IM SDK into the data folder.
using System;
using UnityEngine;
using YunvaIM;

/// <summary>
/// Starts a voice recording into a file named by the current time under
/// Application.persistentDataPath, and on stop passes the response's time and file path to the
/// caller.
/// </summary>
public class RecordManager
{
    public void startAudioRecord()
    {
        string path = Application.persistentDataPath + "/" + DateTime.Now.ToFileTime() + ".amr";
        ChatSingleton<YunVaImSDK>.instance.RecordStartRequest(path);
    }

    public void stopAudioRecord(Action<uint, string> onStop)
    {
        ChatSingleton<YunVaImSDK>.instance.RecordStopRequest(resp =>
        {
            // A null callback or null response means nothing is reported.
            if (onStop != null && resp != null) onStop(resp.time, resp.strfilepath);
        });
    }
}
