/*
 * Displays one-to-one chat by turning message objects into left or right text, voice or image rows
 * inside each contact's chat table. It caps how many rows stay alive and routes outgoing messages
 * through the overridable SendMessage. OnInit registers the view with ChatManager and finds the
 * scroll view, and AddTable must create a contact's table before ShowMsg can place rows in it. An
 * outgoing voice-recognition message starts a 60-second MonoTimer and a speech request side by
 * side, and whichever finishes first sends it. Offline notices wait in mOfflineMsg until a
 * subclass displays them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using YunvaIM;

public class PersonMsgView : WinItem
{
    //语音最长时间 秒
    private const int max_time_out = 60;
    //语音辨别中的提示
    private const string vrTip = "正在语音识别..";
    //最大显示消息数量
    private const int MAX_MSG_COUNT = 30;

    //文本和图片消息预设体
    public GameObject leftTextPrefab;
    public GameObject rightTextPrefab;
    public GameObject leftVoicePrefab;
    public GameObject rightVoicePrefab;
    public GameObject leftImagePrefab;
    public GameObject rightImagePrefab;
    //列表父对象
    protected Transform relative;
    //scrollView对象
    protected UIScrollView mScrollView;
    protected UIPanel mPanel;

    //发送的消息数量
    private int mMsgCount = 0;
    //离线提示消息列表
    protected List<MsgBase> mOfflineMsg = new List<MsgBase>();

    /// <summary>
    /// Counts messages shown after mMsgCount reached the personal channel's MaxShowCnt. Each of
    /// them removed one old row, and ShowMsg shifts requested indexes down by this amount.
    /// </summary>
    private int deletedCount = 0;//被删除的数量

    /// <summary>
    /// Records whether the most recently shown message asked for the view to be reset.
    /// </summary>
    private bool mResetView = true;
    
    protected override void OnInit()
    {
        // Registering first makes ChatManager.Inst.PersonView point at this view, which
        // TabP2P.Update uses to show offline notices.
        ChatManager.Inst.PersonView = this;

        base.OnInit();
        relative = transform.Find("Channel").transform;
        mScrollView = relative.GetComponent<UIScrollView>();
        mPanel = mScrollView.panel;
        
        // Only when the panel clips its content is the scroll view re-read from the panel object
        // and given the drag-finished handler; otherwise the one found on Channel is kept.
        if (mPanel != null && mPanel.clipping != UIDrawCall.Clipping.None)
        {
            mScrollView = mPanel.GetComponent<UIScrollView>();
            mScrollView.onDragFinished = onDragFinished;
        }
  
    }

    public void ReflushScrollView()
    {
        mScrollView.ResetPosition();
    }

    #region 新建移除聊天
    
    /// <summary>
    /// Finds Channel again in case OnInit has not run yet. The new table resets the scroll view
    /// whenever it repositions, and storing it on chat.ChatTable is what lets ShowMsg put that
    /// contact's messages into it.
    /// </summary>
    public void AddTable(PersonChat chat)
    {
        if (relative == null)
        {
            relative = transform.Find("Channel").transform;
        }

        Vector3 pos = new Vector3(0, 151.34f, 0);
        PersonChatTable chatTable = UI.CreateListItem<PersonChatTable>(relative, pos,null, "UI/ListItem/Chat/");
        chatTable.onReposition = () => { mScrollView.ResetPosition(); };
        chatTable.SetPerson(chat);
        chat.ChatTable = chatTable;
    }

    /// <summary>
    /// Clearing ChatTable makes ShowMsg return null for this contact's messages until AddTable runs
    /// again.
    /// </summary>
    public void RemoveTable(PersonChat chat)
    {
        GameObject.Destroy(chat.ChatTable.gameObject);
        chat.ChatTable = null;
    }

    #endregion


    #region 语音识别
    //语音转文字
    void startTextRecognize(VRMsgData data, Action<VRMsgData> callback)
    {
        // Sends the voice URL together with the current time as a file-time string. On result 0
        // the recognized text is stored; otherwise the error message is stored instead, swapped
        // for a fixed cannot-recognize text when it contains code=. The callback runs in both
        // cases.
        ChatSingleton<YunVaImSDK>.instance.SpeechStartRequest(data.voiceUrl, System.DateTime.Now.ToFileTime().ToString(), (reData) => 
        {
            var obj = reData as ImSpeechStopResp;
            uint res = (uint)obj.result;
            string msg = obj.msg;
            string text = obj.text;
            string ext = obj.ext;
            if (res == 0)
            {
                data.recognizeText = text;
                callback(data);
            }
            else
            {
                if (msg.Contains("code="))
                {
                    msg = "语音无法识别";
                }
                data.recognizeText = msg;
                callback(data);
            }
        });
    }
    #endregion

    /// <summary>
    /// Does nothing here; TabP2P overrides it to deliver the message.
    /// </summary>
    protected virtual void SendMessage(MsgBase msg) { }

    private void onDragFinished()
    { }

    #region 发送消息

    public virtual void OnSendMsg(MsgBase msg)
    {
        // Without a network, only text messages go through; other types show a floating notice and
        // return before they are displayed or sent.
        if (YunvaGlobal.netState == NetState.无网络 && msg.Type != MsgType.Text)
        { 
            //无网络弹框不能播放音效
            UI.FloatingBox(TEXT.MESSAGE("NetworkNotWork"),100, new Color(), 400, "UI", "Sound/system/button_click_2");
            return;
        }

        msg.SendTime = DateTime.Now;
        msg.ChatType = DEF_CHAT.Type.Personal;
        MsgPersonItem item = ShowMsg(msg);

        if (msg.Type == MsgType.VoiceRecognize)
        {
            var vrData = msg as VRMsgData;
            var voiceItem = item as PersonVoiceItem;

            // Lays out the contact's table again so the new voice row takes its place before
            // recognition fills in any text.
            ChatManager.Inst.CurPerson.ChatTable.Reposition();

            // The timer and the recognizer race each other. The first to finish sends the message,
            // and the timeOut flag plus StopTimer keep the other from sending it again. Example:
            // if recognition takes longer than 60 seconds, the message goes out without recognized
            // text and the late result is dropped.
            bool timeOut = false;
            //开启定时
            MonoTimer timer = new MonoTimer();
            DateTime begin = DateTime.Now;

            StartCoroutine(timer.TimeOut(max_time_out, () =>
            {
                ChatManager.Inst.CurPerson.ChatTable.Reposition();
                timeOut = true;
                SendMessage(vrData);
            }));

            //开启语音转文字
            startTextRecognize(vrData, (vrResult) =>
            {
                if (timeOut) return;

                // item is the row returned by ShowMsg, which is null when the contact has no table
                // or the index was trimmed away; the message is still sent in that case.
                if (item != null)
                {
                    voiceItem.Text = vrResult.recognizeText;
                    ChatManager.Inst.CurPerson.ChatTable.Reposition();
                }
                timer.StopTimer();
                SendMessage(vrResult);
            });
        }
        else
        {
            SendMessage(msg);
        }

        // Checked for every message type, so an offline contact gets a local notice queued after
        // each send.
        if (!ChatManager.Inst.CurPerson.IsOnline)
        {
            SendOfflineResponse(ChatManager.Inst.CurPerson);
        }
    }
    #endregion

    /// <summary>
    /// Builds a notice attributed to the contact rather than the player, so ShowMsg finds the
    /// contact through GameUID and places the notice in that contact's table. It is only queued,
    /// and TabP2P.Update shows it on a later frame.
    /// </summary>
    private void SendOfflineResponse(PersonChat chat)
    {
        MsgNotify msg = new MsgNotify();
        TextMsgData data = new TextMsgData();
        data.text = TEXT.MESSAGE("NoReply");//"TA不在线哦，离线后可能无法收到你的留言";
        data.isLeft = true;//对方不在线，提示永远在左边

        ChatPlayer player = new ChatPlayer((uint)chat.Uid);
        player.NickName = chat.Name;
        player.HeadIcon = chat.Hud;
        player.IsMySelf = false;
        player.Level = chat.Level.ToString();
        player.GameUID = chat.Uid.ToString();

        data.playerInfo = player;

        mOfflineMsg.Add(data);
    }

    public void AddOfflineMsg(MsgBase msg)
    {
        mOfflineMsg.Add(msg);
    }

    protected override void OnOpen(params object[] args)
    {
        base.OnOpen(args);
        mScrollView.ResetPosition();
    }

    #region 消息在列表中的具体显示功能

    /// <summary>
    /// Returns null when the type has no prefab, the speaker has no table, or a requested index
    /// falls among rows already trimmed. An index of -1 appends the row at the end; other values
    /// are sibling positions in the table.
    /// </summary>
    public MsgPersonItem ShowMsg(MsgBase info,int index=-1)
    {
        //根据消息的类型选择显示item
        GameObject youPrefab = null;
        switch (info.Type)
        {
            //文本
            case MsgType.Text:
                if (info.isLeft)
                {
                    youPrefab = leftTextPrefab;
                }
                else
                {
                    youPrefab = rightTextPrefab;
                }
                break;

            //原生语音
            case MsgType.Voice:
                if (info.isLeft)
                {
                    youPrefab = leftVoicePrefab;
                }
                else
                {
                    youPrefab = rightVoicePrefab;
                }
                break;

            //语音识别
            case MsgType.VoiceRecognize:
                // Recognition messages reuse the voice prefabs; FillData additionally sets their
                // text line.
                if (info.isLeft)
                {
                    youPrefab = leftVoicePrefab;
                }
                else
                {
                    youPrefab = rightVoicePrefab;
                }
                break;

            //图片
            case MsgType.Image:
                if (info.isLeft)
                {
                    youPrefab = leftImagePrefab;
                }
                else
                {
                    youPrefab = rightImagePrefab;
                }
                break;
        }
        if (youPrefab == null)
        {
            return null;
        }
        PersonChat speaker;

        //自己的消息
        if (info.playerInfo.IsMySelf)
        {
            // Own messages go to the currently open contact's table. Messages from others are
            // looked up by parsing GameUID as the ChatterList key.
            speaker = ChatManager.Inst.CurPerson;
        }
        else
        {
            speaker = ChatManager.Inst.ChatterList[int.Parse(info.playerInfo.GameUID)];
        }

        //当前频道还没有被显示出来，不需要将消息显示出来
        if (speaker.ChatTable == null)
        {
            return null;
        }

        // mMsgCount is shared by all contacts' tables and grows up to MaxShowCnt. After that,
        // every new message raises deletedCount and trims one old row below. Example: with
        // MaxShowCnt 30, the 32nd message leaves deletedCount at 2.
        if (mMsgCount < ChatManager.Inst.Dic[DEF_CHAT.Type.Personal].MaxShowCnt)
        {
            mMsgCount++;
        }
        else
        {
            deletedCount++;
        }
        // Example: with deletedCount 2, an index of 1 is dropped and an index of 5 becomes 3,
        // matching the rows still present.
        if (deletedCount > 0 && index >= 0)
        { //说明有内存清理操作，重新定位
            if (index < deletedCount)//不显示
                return null;
            else if (index >= deletedCount)
            {
                index = index - deletedCount;
            }
        }
        GameObject item = GameObject.Instantiate(youPrefab) as GameObject;
        MsgPersonItem itemClass = FillData(item, info);
        item.transform.parent = speaker.ChatTable.transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;

        if (relative != null)
        {
            var widget = item.GetComponent<UIWidget>();
            widget.leftAnchor = new UIRect.AnchorPoint() { target = relative };
            widget.rightAnchor = new UIRect.AnchorPoint() { target = relative, relative = 1f };
            // Activates this view's own object, not the new row.
            gameObject.SetActive(true);
        }

        // Once the cap has been passed, every call removes the speaker table's first child. The
        // child is detached before Destroy because Destroy takes effect only at the end of the
        // frame, and the Reposition below must not lay it out.
        if (deletedCount > 0)
        {//清除第一条数据显示内存
            Transform child = speaker.ChatTable.transform.GetChild(0);
            child.gameObject.SetActive(false);
            child.parent = null;
            GameObject.Destroy(child.gameObject);
        }
        // Applied after the trim so the shifted index matches the remaining children.
        if (index != -1)
        {
            item.transform.SetSiblingIndex(index);
        }
        if (info.ShouldRestView)
        {
            mResetView = true;
        }
        else
        {
            mResetView = false;
        }
        speaker.ChatTable.Reposition();
        return itemClass;
    }

    /// <summary>
    /// Configures the component that matches the message type and returns it. Image messages get no
    /// component, so for them the return value is null and no player info is set.
    /// </summary>
    private MsgPersonItem FillData(GameObject obj, MsgBase info)
    {
        MsgPersonItem itemClass = null;
        switch (info.Type)
        {
            case MsgType.Text:
                TextMsgData textData = info as TextMsgData;
                PersonTextItem textItem = obj.transform.GetComponent<PersonTextItem>();
                textItem.Init();
                textItem.Data = textData;
                // The text row shows the channel title followed by the text wrapped in an NGUI
                // color tag.
                textItem.Text = ChatManager.GetTitle(info.ChatType) + "[52483C]" + textData.text + "[-]";
                itemClass = textItem as MsgPersonItem;
                break;

            case MsgType.Image:
                break;

            //原生语音
            case MsgType.Voice:
                VoiceMsgData voiceData = info as VoiceMsgData;
                PersonVoiceItem voiceItem = obj.transform.GetComponent<PersonVoiceItem>();
                voiceItem.Init();
                voiceItem.Data = voiceData;
                voiceItem.TimeDurationLabel = voiceData.voiceDurationTime.ToString();
                // Local recordings and already played messages both hide the unplayed dot.
                if (voiceData.isLocalAudio)
                {
                    voiceItem.HasPlayed = true;
                }
                if (voiceData.hasPlayed)
                {
                    voiceItem.HasPlayed = true;
                }
                itemClass = voiceItem as MsgPersonItem;
                break;

            //语音识别
            case MsgType.VoiceRecognize:
                VRMsgData vrVoiceData = info as VRMsgData;
                PersonVoiceItem vrVoiceItem = obj.transform.GetComponent<PersonVoiceItem>();
                vrVoiceItem.Init();
                vrVoiceItem.Data = vrVoiceData;
                vrVoiceItem.TimeDurationLabel = vrVoiceData.voiceDurationTime.ToString();
                // Recognition rows start empty; PersonVoiceItem.Text ignores empty values, so the
                // label keeps the prefab's text until OnSendMsg fills in the result.
                vrVoiceItem.Text = string.Empty;
                if (vrVoiceData.isLocalAudio)
                {
                    vrVoiceItem.HasPlayed = true;
                }
                if (vrVoiceData.hasPlayed)
                {
                    vrVoiceItem.HasPlayed = true;
                }
                itemClass = vrVoiceItem as MsgPersonItem;
                break;
        }

        if (itemClass != null)
        {
            // For the player's own messages, level, icon and, once a side has been joined, a camp
            // key are refreshed from the current player before the row receives playerInfo.
            if (info.playerInfo.IsMySelf)
            {
                info.playerInfo.Level = PLAYER.CurrentActorInfo.level.ToString();
                info.playerInfo.HeadIcon = PLAYER.CurrentActorInfo.hudIcon;
                if (PLAYER.IsAlreadyJoin)
                {
                    if (PLAYER.campType == Util.CampType.红方)
                    {
                        info.playerInfo.Camp = "camp1";
                    }
                    else if (PLAYER.campType == Util.CampType.蓝方)
                    {
                        info.playerInfo.Camp = "camp2";
                    }
                }
            }
            
            itemClass.Player = info.playerInfo;

            // Rows for messages from the send box are shown as no longer sending.
            if (info.Source == MsgSourceType.SendBox)
            {
                itemClass.isSending = false;
            }
        }
        return itemClass;
    }
    #endregion

    #region 清除消息
    /// <summary>
    /// Copies the children into a list because DetachChildren leaves the parent with nothing to
    /// enumerate.
    /// </summary>
    private List<Transform> GetChildList(Transform parent)
    {
        List<Transform> res = new List<Transform>();
        foreach (Transform child in parent)
        {
            res.Add(child);
        }
        return res;
    }
    /// <summary>
    /// Detach the children first so the table stops counting them, then destroy them at once.
    /// mMsgCount and deletedCount both start again at 0.
    /// </summary>
    protected void clearList()
    {
        List<Transform> matchGoList;
        Transform curChannelTrans = ChatManager.Inst.CurPerson.ChatTable.transform;
        matchGoList = GetChildList(ChatManager.Inst.CurPerson.ChatTable.transform);
        curChannelTrans.DetachChildren();
        foreach (Transform trans in matchGoList)
        {
            trans.gameObject.SetActive(false);
        }
        foreach (Transform trans in matchGoList)
        {
            GameObject.DestroyImmediate(trans.gameObject);
        }
        mMsgCount = 0;
        deletedCount = 0;
    }
    #endregion
    protected virtual bool OnVoiceEnable() { return true; }
    protected virtual bool OnTextEnable() { return true; }
}
