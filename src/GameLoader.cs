/*
 * Loads single files through WWW on coroutines, one request per AddLoadTask call, and passes the
 * finished request to the caller's success or error delegate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameLoader : MonoBehaviour {

    public class LoadInfo
    {
        public string strFileInfo;
        public OnFileLoaded monLoad;
        public OnFileError monError;
    }
    public delegate void OnFileLoaded(WWW www);
    public delegate void OnFileError(WWW www);

    private const string HTTP = "http:";

    private Queue<LoadInfo> mLoadQueue = new Queue<LoadInfo>();

    /// <summary>
    /// Each call enqueues one entry and starts one coroutine that dequeues the oldest entry, so
    /// requests start in the order of the calls.
    /// </summary>
    public void AddLoadTask(string strFilePath, OnFileLoaded onLoaded, OnFileError onError)
    {
        LoadInfo strInfo = new LoadInfo();
        strInfo.strFileInfo = strFilePath;
        strInfo.monLoad = onLoaded;
        strInfo.monError = onError;
        mLoadQueue.Enqueue(strInfo);
        StartCoroutine(DownloadFile());
    }

    /// <summary>
    /// Returns the current clock second, 0 to 59, as text; it serves as a query value that varies
    /// the URL.
    /// </summary>
    public static string getHttpReqPlus()
    {
        System.Text.StringBuilder tSB = new System.Text.StringBuilder();
        tSB.Append(System.DateTime.Now.Second);
        return tSB.ToString();
    }

    void Start()
    {

    }

    IEnumerator DownloadFile()
    {
        if (mLoadQueue.Count > 0)
        {
            LoadInfo strInfo = mLoadQueue.Dequeue();
            if (strInfo.strFileInfo.StartsWith(HTTP) || strInfo.strFileInfo.StartsWith("https:"))
            {
                strInfo.strFileInfo = strInfo.strFileInfo + "?p=" + getHttpReqPlus();
            }
            else
            {
                strInfo.strFileInfo = "file:///" + strInfo.strFileInfo;
            }
            WWW www = new WWW(strInfo.strFileInfo);
            yield return www;

            if (string.IsNullOrEmpty(www.error))
            {
                if (strInfo.monLoad != null)
                {
                    strInfo.monLoad(www);
                }
            }
            else
            {
                if (strInfo.monError != null)
                {
                    strInfo.monError(www);
                }
            }

            // Disposed as soon as the callback returns, so callbacks must take what they need from
            // the request during the call.
            www.Dispose();
        }
    }
}
