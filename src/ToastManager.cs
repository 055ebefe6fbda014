/*
 * Shows one temporary voice-recording toast at a time. Init loads four prefabs keyed by Toast, and
 * Show instantiates the chosen one under an anchor and fills in its message. A positive timeout
 * adds a MonoTimer countdown that writes the remaining seconds into a TimeOut label and hides the
 * toast when time runs out. Hide stops the timer and destroys the current instance, and a new Show
 * hides the previous toast first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using YunvaIM;

public class ToastManager : ChatSingleton<ToastManager>
{
    /// <summary>
    /// Example: 5 seconds left is shown as 5seconds.
    /// </summary>
    private const string timeOutFormat = "{0}seconds";

    private Dictionary<Toast, GameObject> toastCache = new Dictionary<Toast, GameObject>();
    private Toast lastToast;
    private GameObject lastToastGo;
    private MonoTimer timer;

    public override void Init()
    {
        base.Init();
        GameObject record = Singleton<ResManager>.inst.ResLoad("UI/ListItem/Chat/RecordToast", typeof(GameObject)) as GameObject;
        toastCache.Add(Toast.RecordAnim, record);
        GameObject shortRecord = Singleton<ResManager>.inst.ResLoad("UI/ListItem/Chat/ShortTimeToast", typeof(GameObject)) as GameObject;
        toastCache.Add(Toast.ShortTime, shortRecord);
        GameObject cancel = Singleton<ResManager>.inst.ResLoad("UI/ListItem/Chat/CancelToast", typeof(GameObject)) as GameObject;
        toastCache.Add(Toast.ReleaseToCancel, cancel);
        GameObject finish = Singleton<ResManager>.inst.ResLoad("UI/ListItem/Chat/FinishToast", typeof(GameObject)) as GameObject;
        toastCache.Add(Toast.FinishRecord, finish);
    }

    public void Show(Transform anchor, Toast toast, string msg, float timeOut, Action onTimeOut = null)
    { 
        GameObject go;

        //非目标对象
        if(!toastCache.TryGetValue(toast, out go))
        {
            return;
        }

        //需要先隐藏掉老对象
        if (lastToast != Toast.None)
        {
            Hide();
        }

        lastToast = toast;
        lastToastGo = GameObject.Instantiate(go) as GameObject;
        Transform goTransform = lastToastGo.transform;
        goTransform.parent = anchor;
        goTransform.transform.localPosition = Vector3.zero;
        goTransform.transform.localScale = Vector3.one;

        if(toast == Toast.RecordAnim)
        {
            goTransform.FindChild("Sprite").GetComponent<AnimVoiceFillAmount>().Play();
        }

        //内容
        Transform content = goTransform.transform.Find("Message");
        if (content != null && !string.IsNullOrEmpty(msg))
        {
            content.GetComponent<UILabel>().text = msg;
        }

        //计时
        if (timeOut > 0.0f)
        {
            UILabel timeOutLabel = null;
            Transform timeOutTransform = goTransform.transform.Find("TimeOut");
            if (timeOutTransform != null)
            {
                timeOutLabel = timeOutTransform.GetComponent<UILabel>();
            }
            timer = new MonoTimer();

            //开启定时
            StartCoroutine(timer.TimeOut(timeOut, () =>
            {
                Hide();
                if (onTimeOut != null)
                {
                    onTimeOut();
                }
            }, (timing) => 
            {
                if (timeOutLabel != null)
                {
                    timeOutLabel.text = string.Format(timeOutFormat, timing);
                }
            }));
        }
    }

    public void Hide()
    {
        if (timer != null)
        {
            timer.StopTimer();
        }
        if (lastToastGo != null)
        {
            // Deactivating first hides the toast this frame, because Destroy takes effect only at
            // the end of the frame.
            lastToastGo.SetActive(false);
            GameObject.Destroy(lastToastGo);
        }
    }
}
