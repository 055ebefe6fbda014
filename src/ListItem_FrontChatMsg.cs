/*
 * Renders one message in the front chat strip. Init caches widgets, binds the voice and background
 * clicks and calls GetText. GetText picks the display text by message type, sets a camp icon from
 * the sender's camp, and lays out the title, camp icon, content and voice button from measured
 * text widths. Tapping the background opens Panel_ChatAbove on a channel picked by a Verify check.
 * Tapping the voice icon marks matching queued voice messages as played and starts playback.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListItem_FrontChatMsg : MonoBehaviour
{
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    YunvaIM.MsgBase mInfo;
    FrontCustomLabel mContent;

    public YunvaIM.MsgBase Info
    {
        get 
        {
            return mInfo;
        }
    }

    private string CampIcon1 = "camp1";
    private string CampIcon2 = "camp2";

    public void Init(YunvaIM.MsgBase info)
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mContent = transform.FindChild("Text").GetComponent<FrontCustomLabel>();

        // mInfo must be set before GetText, which reads ChatType through the Info property.
        mInfo = info;

        UIEventListener.Get(this.mSprites["Voice"].gameObject).onClick = OnClickVoice;
        UIEventListener.Get(this.mSprites["BG"].gameObject).onClick = OnClickBG;
        GetText(info);
    }

    private void GetText(YunvaIM.MsgBase info)
    {
        string mText = string.Empty;
        // Text messages show their text, and Voice messages show the generic "RecVoiceMsg" text.
        // VoiceRecognize messages show the recognized text, or the generic text if it contains
        // "code=". Any other type leaves the text empty.
        if (info.Type == YunvaIM.MsgType.Text)
        {
            YunvaIM.TextMsgData data = info as YunvaIM.TextMsgData;
            mText = data.text;
        }
        else if (info.Type == YunvaIM.MsgType.Voice)
        {
            mText = TEXT.MESSAGE("RecVoiceMsg");
        }
        else if (info.Type == YunvaIM.MsgType.VoiceRecognize)
        {
            YunvaIM.VRMsgData data = info as YunvaIM.VRMsgData;
            mText = data.recognizeText;
            if (mText.Contains("code="))
            {
                mText = TEXT.MESSAGE("RecVoiceMsg");
            }
        }

        bool Enable = true;
        // An empty camp hides the icon and switches the layout to the no-camp branch below.
        // "camp1" and "camp2" map to their icons. Any other value keeps the current sprite name,
        // and the layout still uses the camp branch.
        if (info.playerInfo.Camp == string.Empty)
        {
            Enable = false;
            mSprites["Camp"].spriteName = string.Empty;
        }
        else if (info.playerInfo.Camp == "camp1")
        {
            mSprites["Camp"].spriteName = CampIcon1;
        }
        else if (info.playerInfo.Camp == "camp2")
        {
            mSprites["Camp"].spriteName = CampIcon2;
        }

        string nameStr = string.Empty;
        // Non-system messages are prefixed with the sender's name in yellow plus a colon. System
        // messages clear the camp icon but keep the layout flag set above.
        if (this.Info.ChatType != DEF_CHAT.Type.System)
        {
            nameStr = COLOR.Chat_NameYellow + info.playerInfo.NickName + ":" + COLOR.NEnd;
        }
        else
        {
            mSprites["Camp"].spriteName = string.Empty;
        }

        string contentStr = string.Empty;
          
        mSprites["Voice"].gameObject.SetActive(true);

        mLabels["Title"].text = ChatManager.GetTitle_Front(info.ChatType);
        
        // Voice messages keep the voice button and add no content text, so only the name prefix is
        // shown. Text messages hide the button and wrap the text in white.
        if (info.Type == YunvaIM.MsgType.Voice || info.Type == YunvaIM.MsgType.VoiceRecognize)
        {
            mSprites["Voice"].gameObject.SetActive(true);
        }
        else
        {
            mSprites["Voice"].gameObject.SetActive(false);
            contentStr = COLOR.Chat_ContentWhite + mText + COLOR.NEnd;
        }

        // The Content label is emptied and used only as a position anchor. The visible text goes
        // to mContent, which is moved onto that anchor at the end.
        mLabels["Content"].text = string.Empty;
        mContent.text = nameStr + contentStr;

        Vector2 vec = NGUIText.CalculatePrintedSize(mLabels["Title"].text);
        // With a camp, the icon sits at title + (titleWidth + 15, -9) and content at icon + (15,
        // 8.5). For example, a title 40 wide puts content at title + (70, -0.5). Without a camp,
        // content starts right after the title.
        if (Enable)
        {
            mSprites["Camp"].transform.localPosition = mLabels["Title"].transform.localPosition + new Vector3(vec.x + 15f, -9f, 0f);
            mLabels["Content"].transform.localPosition = mSprites["Camp"].transform.localPosition + new Vector3(15f, 8.5f, 0f);
        }
        else
        {
            mLabels["Content"].transform.localPosition = mLabels["Title"].transform.localPosition + new Vector3(vec.x, 0f, 0f);
        }

        Vector2 nameVec = NGUIText.CalculatePrintedSize(info.playerInfo.NickName);
        // The voice button is placed 35 units past the measured nickname width and 8 units lower
        // than the content anchor.
        mSprites["Voice"].transform.localPosition = mLabels["Content"].transform.localPosition + new Vector3(nameVec.x + 35f, -8f, 0f);
        mContent.transform.localPosition = mLabels["Content"].transform.localPosition;
    }
    #region 显示Panel_ChatAbove
    private void OnClickBG(GameObject go)
    {
        Panel_ChatAbove script = UI.GetPanel<Panel_ChatAbove>();
        // The panel opens on the All channel when this Verify check fails, and on the Camp channel
        // when it passes.
        bool close = !Util.Verification.Verify(23, PLAYER.CurrentActor, null);
         
        if (close)
        {
            script.Show(true, DEF_CHAT.Type.All);
        }
        else
        {
            script.Show(true, DEF_CHAT.Type.Camp );
        }
    }
    #endregion

    private void OnClickVoice(GameObject go)
    {
        DEF_CHAT.Type chatType = mInfo.ChatType;

        if (mInfo.Type == YunvaIM.MsgType.Voice || mInfo.Type == YunvaIM.MsgType.VoiceRecognize)
        {
            // Queued entries with the same RecTime as this message are flagged as played before
            // playback starts.
            foreach (YunvaIM.VoiceMsgData data in ChatManager.Inst.Dic[chatType].AutoPlayQ.AutoPlayCallback)
            {
                if (data.RecTime == mInfo.RecTime)
                {
                    data.hasPlayed = true;
                }
            }
            StartAudio();
        }
    }

    #region 开始播放语音
    private void StartAudio()
    {
        // The `as` cast yields null if the message is not a VoiceMsgData. The completion callback
        // passed to PlayAudio does nothing.
        YunvaIM.VoiceMsgData msg = this.mInfo as YunvaIM.VoiceMsgData;
        YunvaIM.ChatSingleton<AudioManager>.instance.PlayAudio(msg, (AudioState audioState) => { }, null);
    }
    #endregion
}
