/*
 * Shows a short chat notice with the sender's name, a gender icon, a voice icon and the message
 * text cut to ten characters, then fades it out and destroys it. Init caches the widgets, wires
 * the clicks and starts the fade clock. Until Init runs, StartFade is false and Update does
 * nothing. Clicking the background opens the chat panel on this message's channel and removes the
 * notice. Clicking the voice icon plays a voice message.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using YunvaIM;

/// <summary>
/// 聊天消息Item
/// </summary>
public class ListItem_ChatMsg : MonoBehaviour
{
    DEF_CHAT.Type mMsgType;
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    UIWidget mTrans;
    MsgBase mInfo;

    public float FadeOutTime = 3;
    public float StartFadeOutTime = 3;
    private float StartFadeTime;
    public bool StartFade;
    public float TweenTime = 0.3f;
    public int Index = -1;
    /// <summary>
    /// Target local position for TweenStart, reached over TweenTime seconds.
    /// </summary>
    public Vector3 TweenToPosition = new Vector3(143, 120, 0);
    static Action<AudioState> aae;

    
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="info">聊天消息。多态类</param>
    /// <param name="type">消息所属的聊天频道</param>
    public void Init(MsgBase info, DEF_CHAT.Type type = DEF_CHAT.Type.All)
    {

        mMsgType = type;

        mTrans = GetComponent<UIWidget>();
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);

        mInfo = info;

        UIEventListener.Get(mSprites["BG"].gameObject).onClick = OnClickBG;
        UIEventListener.Get(mSprites["Voice"].gameObject).onClick = OnClickVoice;

        StartFade = true;
        StartFadeTime = Time.time;

        GetName(info);
        GetGender(info);
        GetVoiceIcon(info);
        GetText(info);
    }

    /// <summary>
    /// 获取角色名字
    /// </summary>
    /// <param name="info"></param>
    void GetName(MsgBase info)
    {
        mLabels["Name"].text = info.playerInfo.NickName + ":";
        mLabels["Name"].color = COLOR.Chat_NormalName;
    }

    /// <summary>
    /// 获取角色性别
    /// </summary>
    /// <param name="info"></param>
    void GetGender(MsgBase info)
    {
        // The gender is taken from whether the sender's HeadIcon string contains a capital "M";
        // any other icon counts as female.
        if (info.playerInfo.HeadIcon.Contains("M"))
        {
            mSprites["Gender"].spriteName = "male";
        }
        else
        {
            mSprites["Gender"].spriteName = "female";
        }
    }

    /// <summary>
    /// 获取声音icon图标
    /// </summary>
    /// <param name="info"></param>
    void GetVoiceIcon(MsgBase info)
    {
        if (info.Type == MsgType.Voice || info.Type == MsgType.VoiceRecognize)
        {
            // The voice icon is hidden with alpha zero, not deactivated, so it stays in the layout
            // and keeps its click handler.
            mSprites["Voice"].alpha = 1;
        }
        else
        {
            mSprites["Voice"].alpha = 0;
        }
    }

    /// <summary>
    /// 获取文本内容
    /// </summary>
    /// <param name="info"></param>
    void GetText(MsgBase info)
    {
        int height = 0;
        string num = string.Empty;
        if (info.Type == MsgType.Text)
        {
            TextMsgData tmd = info as TextMsgData;
            num = tmd.text;
        }
        else if (info.Type == MsgType.Voice)
        {
            num = TEXT.MESSAGE("RecVoiceMsg");
        }
        else if (info.Type == MsgType.VoiceRecognize)
        {
            VRMsgData tmd = info as VRMsgData;
            num = tmd.recognizeText;
            // Recognised text containing "code=" is replaced by the generic voice-message text.
            if (num.Contains("code="))
            {
                num = TEXT.MESSAGE("RecVoiceMsg");
            }
        }
        height = num.Length;
        int l = 10;
        // Text longer than ten characters is cut to ten and "..." is added. For example, a
        // 14-character message shows its first 10 characters followed by "...". Any other message
        // type leaves the text empty.
        if (height > l)
        {
            num = num.Substring(0, l);
            num += "...";
        }
        mLabels["Text"].text = num;
    }

    /// <summary>
    /// 单击消息的时候转场
    /// </summary>
    /// <param name="go"></param>
    void OnClickBG(GameObject go)
    {
        UI.GetPanel<Panel_ChatAbove>().Show(true, mMsgType);
        // DestroyImmediate removes the notice in this same frame, before the next Update.
        DestroyImmediate(gameObject);
    }

    /// <summary>
    /// 单击语音的响应事件
    /// </summary>
    /// <param name="go"></param>
    void OnClickVoice(GameObject go)
    {
        if (mInfo.Type == MsgType.Voice || mInfo.Type == MsgType.VoiceRecognize)
        {
            // Entries in the current channel's auto-play queue with the same RecTime are flagged
            // as played, since this click plays that message.
            foreach (VoiceMsgData item in ChatManager.Inst.CurChannel.AutoPlayQ.AutoPlayCallback)
            {
                if (item.RecTime == mInfo.RecTime)
                {
                    item.hasPlayed = true;
                }
            }
            StartAudio();
        }
    }

    /// <summary>
    /// 逐渐隐藏的方式
    /// </summary>
    /// <param name="alpha"></param>
    public void FadeOut(float alpha)
    {
        mTrans.alpha = alpha;
    }

    /// <summary>
    /// 开始Tween
    /// </summary>
    public void TweenStart()
    {
        TweenPosition.Begin(gameObject, TweenTime, TweenToPosition);
    }

    /// <summary>
    /// 开始播放
    /// </summary>
    void StartAudio()
    {
        // The completion callback is empty, so nothing on this item reacts when playback ends.
        VoiceMsgData info = mInfo as VoiceMsgData;
        ChatSingleton<AudioManager>.instance.PlayAudio(info, delegate (AudioState audioState)
        {

        },
        null);
    }

    /// <summary>
    /// 物体消失前的一段过程
    /// </summary>
    void Update()
    {
        if (StartFade)
        {

            // The notice stays fully visible for StartFadeOutTime seconds, then alpha falls in a
            // straight line over FadeOutTime. With both set to 3, at 4.5 seconds alpha is 1 -
            // 1.5/3 = 0.5, and at 6 seconds it reaches 0 and the object is destroyed.
            float dt = Time.time - StartFadeTime;
            if (dt < StartFadeOutTime)
            {
                return;
            }
            FadeOut(1 - (dt - StartFadeOutTime) / FadeOutTime);
            if (mTrans.alpha <= 0)
            {
                Destroy(gameObject);
            }
        }
    }
}
