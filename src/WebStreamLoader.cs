/*
 * Fetches text over HTTP in a coroutine and passes the UTF-8 decoded body to a callback.
 * ReadStream starts the coroutine, which builds the URL, waits for the Unity WWW download, reports
 * success or error, then disposes the request.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;
using System.IO;

public class WebStreamLoader : MonoBehaviour
{
	public WebStreamLoader()
	{
	}

	void Awake()
	{
		Instance.Set<WebStreamLoader>(this, true);
	}

	static public string getHttpReqEnd()
	{
		DateTime dt = DateTime.Now;
		StringBuilder sb = new StringBuilder();
		sb.Append(dt.Second);
		
		return sb.ToString();
	}
	static public string getHttpReqPlus()
	{
		string str = "http://";

		return str;
	}

	public void ReadStream(string strUrl, OnWebReqCallBack oncallback)
	{
		StartCoroutine(StartStreamReader(strUrl,  oncallback));
	}

	// Use this for initialization
	void Start()
	{
	}

	private static string GetDynamicStr()
	{
		int msec = DateTime.Now.Millisecond;
		return msec.ToString();
	}

	public delegate void OnWebReqCallBack(string strUrl, WebLoadStatus eLoadStatus, string strContent);
	/// <summary>
	/// 从服务器读取内容，并通过回调返回读取结果。
	/// </summary>
	/// <param name="strUrl"></param>
	/// <param name="onCallBack"></param>
	/// <returns></returns>
	IEnumerator StartStreamReader(string strUrl,OnWebReqCallBack onCallBack)
	{
		string url =  getHttpReqPlus() + strUrl + "?p=" + GetDynamicStr();
		Debug.Log("Start Stream Reader " + url);

		WWW www = new WWW(url);

		yield return www;

		if (onCallBack != null)
		{
			if (!string.IsNullOrEmpty(www.error))
			{
				Debug.Log("WebStreamLoader www error " + www.error);
				// The callback gets the unprefixed strUrl and an empty string, not null.
				onCallBack(strUrl, WebLoadStatus.WLS_ERROR, string.Empty);
			}
			else
			{
				string strContent = Encoding.UTF8.GetString(www.bytes);
				onCallBack(strUrl, WebLoadStatus.WLS_SUCCESS, strContent);
				Debug.Log("WebStreamLoader www success " + www.url);
			}
		}

		// Runs even when no callback was given.
		www.Dispose();
	}
}
