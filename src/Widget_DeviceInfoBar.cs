/*
 * Runs a status bar with connection-quality icons, a battery display and a clock. Update reads the
 * synced server time and does nothing unless the second has moved at least 5 away from the last
 * run. When it runs, it starts a ping to the server, refreshes the battery display, and refreshes
 * the clock only when the minute has changed. PingConnect maps the round-trip time to a level from
 * 0 to 3, which colors the four icons.
 */
using DataProperty;
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// 设备info类
/// 展示 wifi-质量 battery-电量 
/// </summary>
public class Widget_DeviceInfoBar : MonoBehaviour
{
    private int lastShowTipTime;
    /// <summary>
    /// wifi
    /// </summary>
    private UISprite icon1;
    /// <summary>
    /// wifi
    /// </summary>
    private UISprite icon2;
    /// <summary>
    /// wifi
    /// </summary>
    private UISprite icon3;
    /// <summary>
    /// wifi
    /// </summary>
    private UISprite icon4;
    /// <summary>
    /// 电池前景
    /// </summary>
    private UISprite battery;
    /// <summary>
    /// 时间
    /// </summary>
    private UILabel time;
    /// <summary>
    /// 没电了
    /// </summary>
    private UISprite batteryEmpty;
    /// <summary>
    /// 电池背景
    /// </summary>
    private UISprite batteryBG;
    private AndroidJavaClass jc;
    private AndroidJavaObject jo;
    private Ping ping;
    /// <summary>
    /// 电量提示
    /// </summary>
    public int showTipDelayTime = 5;
    /// <summary>
    /// Starting at -1 makes the first run that passes the seconds check also set the clock.
    /// </summary>
    private int lastUpdateMin = -1;
    private int wifiLevel = 1;
    private int lastSecond = -1;

    private void Awake()
    {
        jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
        icon1 = transform.Find("Icon1").GetComponent<UISprite>();
        icon2 = transform.Find("Icon2").GetComponent<UISprite>();
        icon3 = transform.Find("Icon3").GetComponent<UISprite>();
        icon4 = transform.Find("Icon4").GetComponent<UISprite>();
        battery = transform.Find("BatteryImage").GetComponent<UISprite>();
        batteryEmpty = transform.Find("BatteryLabel").GetComponent<UISprite>();
        time = transform.Find("TimeLabel").GetComponent<UILabel>();
        batteryBG = transform.Find("BatteryBG").GetComponent<UISprite>();
    }

    private void Close()
    {

    }

    private void Update()
    {
        var now = Singleton<RefreshTimer>.inst.GetSyncTime();
        // Seconds wrap from 59 to 0, and the absolute difference still lets that through; for
        // example 58 then 2 gives 56. With lastSecond at -1, the first run happens once the second
        // reaches at least 4.
        if (Mathf.Abs(lastSecond - now.Second) < 5)
        {
            return;
        }
       
        CheckResServerNetWorkReady();

        lastSecond = now.Second;
        //防止过于频繁读取电量影响性能
        SetBattery();
        // A changed second is enough to refresh the ping and battery, but the clock text only
        // changes once a minute.
        if (lastUpdateMin == now.Minute)
        {
            return;
        }
        //防止过于频繁读取时间影响性能
        lastUpdateMin = now.Minute;
        SetTime();
    }
    /// <summary>
    /// 获取电池电量
    /// </summary>
    private int GetBatteryLevel()
    {
        try
        {
            // android 中代表当前电量的文件
            string batteryCommand = "/sys/class/power_supply/battery/capacity";
            string str = File.ReadAllText(batteryCommand);
            return int.Parse(str);
        }
        catch (Exception)
        {

        }
        return -1;
    }

    private void SetBattery()
    {
        int now = -1;
        string color = "Green";
        if (now != -1)
        {
            if (now < 10)
            {
                color = "Red";
            }
            else if (now < 20)
            {
                color = "Yellow";
            }
            battery.fillAmount = now / 100;
            battery.spriteName = color;
            battery.enabled = true;
            batteryEmpty.enabled = false;
        }
        else
        {
            battery.enabled = false;
            batteryEmpty.enabled = true;
        }
    }

    private void SetReachabe()
    {
    }

  

    /// <summary>
    /// 检测与资源服务器网络连接性
    /// <para>判断网络是否超时</para>
    /// </summary>
    private void CheckResServerNetWorkReady()
    {
        StopCoroutine(PingConnect());
        // Each check starts a new PingConnect coroutine against the current server.
        StartCoroutine(PingConnect());
    }

    private System.Collections.IEnumerator PingConnect()
    {
        Ping ping = new Ping(HOST.current_server_ip);
        int nTime = 0;
        while (!ping.isDone)
        {
            yield return new WaitForSeconds(0.1f);
            // The coroutine polls every 0.1 seconds. After more than 20 polls (about 2.1 seconds)
            // it gives up, sets level 0 and shows only the first icon in red.
            if (nTime > 20)
            {
                nTime = 0;
                wifiLevel = 0;
                icon1.spriteName = "Red";
                icon2.spriteName = "White";
                icon3.spriteName = "White";
                icon4.spriteName = "White";
                yield break;
            }
            ++nTime;
        }
        if (ping.isDone)
        {
            yield return ping.time;
            int pingValue = ping.time;
            // The thresholds work like this: a negative time or anything over 250 ms gives 0, up
            // to 100 ms gives 3, up to 150 ms gives 2, and up to 250 ms gives 1. For example, 120
            // ms gives level 2, which shows three green icons.
            if(pingValue < 0)
            {
                wifiLevel = 0;
            }
            else if (pingValue <= 100)
            {
                wifiLevel = 3;
            }
            else if (pingValue <= 150)
            {
                wifiLevel = 2;
            }
            else if (pingValue <= 250)
            {
                wifiLevel = 1;
            }
            else
            {
                wifiLevel = 0;
            }

            // The level sets the number of colored icons: level 0 shows one red, 1 shows two
            // yellow, 2 shows three green and 3 shows four green; the rest stay white.
            switch (wifiLevel)
            {
                case 0:
                    icon1.spriteName = "Red";
                    icon2.spriteName = "White";
                    icon3.spriteName = "White";
                    icon4.spriteName = "White";
                    break;
                case 1:
                    icon1.spriteName = "Yellow";
                    icon2.spriteName = "Yellow";
                    icon3.spriteName = "White";
                    icon4.spriteName = "White";
                    break;
                case 2:
                    icon1.spriteName = "Green";
                    icon2.spriteName = "Green";
                    icon3.spriteName = "Green";
                    icon4.spriteName = "White";
                    break;
                case 3:
                    icon1.spriteName = "Green";
                    icon2.spriteName = "Green";
                    icon3.spriteName = "Green";
                    icon4.spriteName = "Green";
                    break;
            }
        }
    }

    private void SetTime()
    {
        DateTime now = Singleton<RefreshTimer>.inst.GetSyncTime();
        // The synced time is formatted as "yyyy-MM-dd HH:mm" and inserted into the localized
        // DeviceInfoTime label.
        time.text = string.Format(TEXT.LABEL("DeviceInfoTime"), now.ToString("yyyy-MM-dd HH:mm"));
    }
}
