/*
 * Builds and manages a scrolling chat message list. Sending a message stamps its send time, queues
 * it in the All channel's unread queue, and shows it as a row instantiated from a prefab chosen by
 * message type. FillData binds the message to the row's item component, with separate paths for
 * family call messages and system messages, then sets player info and the time stamp. ShowMsg caps
 * the visible rows at the current channel's MaxShowCnt and destroys the oldest row once the cap is
 * reached, counting the drops so explicit insert positions can be shifted. OnInit must run before
 * ShowMsg, because it looks up the table and scroll view.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using YunvaIM;

/*
 * 消息View组件
 * **/
public class MsgView : WinItem {
    /// <summary>
    /// Timeout value passed to MonoTimer.TimeOut in DoSendMsg. If it fires before recognition
    /// returns, the voice-recognize message is sent without its recognized text.
    /// </summary>
    private const int max_time_out = 60;
    private const string vrTip = "正在语音识别..";
    protected bool mIsAutoPlay;
    /// <summary>
    /// Set in OnInit, which subscribes ChangeAutoPlay to this panel's AutoPlayCB so subclasses can
    /// react by overriding ChangeAutoPlay.
    /// </summary>
    protected Panel_ChatAbove chatPanel;
    /// <summary>
    /// Row templates assigned in the inspector. ShowMsg instantiates leftTextPrefab for text, and
    /// leftVoicePrefab for both voice types.
    /// </summary>
    public GameObject leftTextPrefab;
    public GameObject rightTextPrefab;
    public GameObject leftVoicePrefab;
    public GameObject rightVoicePrefab;
    public GameObject leftImagePrefab;
    public GameObject rightImagePrefab;
    public GameObject systemPrefab;

    protected Transform relative;
    protected UITable mTable;
    protected UIScrollView mScrollView;
    protected UIPanel mPanel;
    /// <summary>
    /// Read by the table's onReposition callback: while true, every reposition snaps the scroll
    /// view back to its reset position. ShowMsg sets it from the message's ShouldRestView before
    /// repositioning, so a message can leave the user's scroll position alone.
    /// </summary>
    private bool mResetView = true;

    public virtual void ChangeAutoPlay(bool enable) {
    }
    protected override void OnInit() {
        base.OnInit();

        // Rows are anchored left and right to this Channel transform in ShowMsg, so their width
        // follows it.
        relative = transform.Find("Channel").transform;
        mTable = transform.FindChild("Channel/Table").GetComponent<UITable>();
        mScrollView = relative.GetComponent<UIScrollView>();
        mTable.onReposition = delegate() {
            if (mResetView) {
                mScrollView.ResetPosition();
            }
        };

        // When the owning panel clips, the scroll view is fetched again from the panel object, and
        // the drag-finished handler is attached to that one.
        mPanel = mScrollView.panel;
        if (mPanel != null) {
            if (mPanel.clipping != UIDrawCall.Clipping.None) {
                mScrollView = mPanel.GetComponent<UIScrollView>();
                mScrollView.onDragFinished = new UIScrollView.OnDragFinished(onDragFinished);
            }
        }
        chatPanel = UI.GetPanel<Panel_ChatAbove>();
        chatPanel.AutoPlayCB += ChangeAutoPlay;
    }

    
    const int MAX_MSG_COUNT = 30;
    /// <summary>
    /// Rows counted toward the cap. It rises until it equals the current channel's MaxShowCnt.
    /// After that, each new row raises deletedCount instead.
    /// </summary>
    private int mMsgCount = 0;

    // 已删除消息数量
    private int deletedCount = 0;

    /// <summary>
    /// Asks the YunVa SDK to recognize speech from the message's voice URL, passing the current
    /// file time as the second argument. On either outcome it writes recognizeText and then calls
    /// back: the recognized text on result 0, otherwise the SDK message. A message containing
    /// "code=" is replaced by a fixed "cannot recognize" string.
    /// </summary>
    void startTextRecognize(VRMsgData data, Action<VRMsgData> callback) {
        ChatSingleton<YunVaImSDK>.instance.SpeechStartRequest(data.voiceUrl, DateTime.Now.ToFileTime().ToString(), delegate(ImSpeechStopResp reData) {
            uint reslutSDKCode = (uint)reData.result;
            string msg = reData.msg;
            if (reslutSDKCode == 0) {
                //识别成功
                string text = reData.text;
                string ext = reData.ext;

                data.recognizeText = text;
                callback(data);

            } else {
                //识别失败
                if (msg.Contains("code=")) {
                    msg = "语音无法识别";
                }
                data.recognizeText = msg;
                callback(data);
            }

        });
    }
    /// <summary>
    /// Hook that subclasses override to deliver the message. DoSendMsg calls it with the row item
    /// that ShowMsg returned, which may be null.
    /// </summary>
    protected virtual void SendMessage(MsgBaseItem item, MsgBase msg) {
    }

    void onDragFinished() {

    }

    public void OnSendMsg(MsgBase msg, ChannelInfo channel) {
        DoSendMsg(msg, channel);
    }

    
    /// <summary>
    /// Uses ChatManager's current channel. The other overload lets the caller choose the channel.
    /// </summary>
    public virtual void OnSendMsg(MsgBase msg) {
        DoSendMsg(msg, ChatManager.Inst.CurChannel);
    }
    private void DoSendMsg(MsgBase msg, ChannelInfo channel) {
        // With no network, only text messages continue. Other types get a floating notice and are
        // neither queued nor shown.
        if (YunvaGlobal.netState == YunvaNetState.NETWORK_NONE && msg.Type != MsgType.Text) {
            UI.FloatingBox(TEXT.MESSAGE("NetworkNotWork"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            return;
        }

        msg.SendTime = DateTime.Now;

        // 入缓冲队列
        ChatManager.Inst.Dic[DEF_CHAT.Type.All].Unread.Enqueue(msg);

        // Must be set before ShowMsg, because ShowMsg and FillData pick the system row and the
        // channel background from ChatType.
        msg.ChatType = channel.Type;
        MsgBaseItem item = ShowMsg(msg);
        // A voice-recognize row is shown at once with blank text. Sending then waits for
        // recognition or the timer; the timeOut flag, captured by both lambdas, makes a late
        // recognition result return without doing anything.
        if (msg.Type == MsgType.VoiceRecognize) {
            VRMsgData vrData = msg as VRMsgData;
            VoiceItem voiceItem = item as VoiceItem;
            mTable.Reposition();
            bool timeOut = false;
            MonoTimer timer = new MonoTimer();
            DateTime startRecordTime = DateTime.Now;
            // If the timer fires first, the message is sent with whatever recognizeText holds at
            // that moment.
            StartCoroutine(timer.TimeOut(max_time_out, () => {
                mTable.Reposition();
                timeOut = true;
                SendMessage(item, vrData);
            }));

            startTextRecognize(vrData, delegate(VRMsgData vrResult) {
                if (timeOut) {
                    return;
                }
                if (item != null) {
                    // Fills what FillData left blank: the channel title followed by the recognized
                    // text in markup tags, and the channel background sprite named from ChatType.
                    voiceItem.Text = ChatManager.GetTitle(vrResult.ChatType) + "[52483C]" + vrResult.recognizeText + "[-]";
                    var childTransform = voiceItem.transform.FindChild("Chanel_Bg");
                    UISprite textBg = childTransform.GetComponent<UISprite>();
                    textBg.spriteName = "chanel_bg_" + vrResult.ChatType;
                    mTable.Reposition();
                }

                timer.StopTimer();
                SendMessage(item, vrResult);
            });
        } else {
            SendMessage(item, msg);
        }
    }


    protected override void OnOpen(object[] args) {
        base.OnOpen(args);
        mScrollView.ResetPosition();
    }

    /// <summary>
    /// Creates a row and returns its item. It returns null when the type has no prefab (only Text,
    /// Voice and VoiceRecognize have one), when mTable is missing, or when an explicit index points
    /// at a row already dropped. Index -1 appends the row at the end.
    /// </summary>
    public MsgBaseItem ShowMsg(MsgBase info, int index = -1) {
        GameObject go = null;
        switch (info.Type) {
            case MsgType.Text: {
                    go = leftTextPrefab;
                }
                break;
            case MsgType.Voice:
            case MsgType.VoiceRecognize: {
                    go = leftVoicePrefab;
                }
                break;
        }


        if (go == null) {
            return null;
        }
        // This runs after the type check, so a system message still needs a Text or Voice type to
        // get a row.
        if (info.ChatType == DEF_CHAT.Type.System) {
            go = Singleton<ResManager>.inst.ResLoad("UI/ListItem/Chat/ListItem_ChatSystem", typeof(GameObject)) as GameObject;
        }
        if (mTable == null) {
            return null;
        }
        // 如果层数未达到最大消息数 则加一层,否则直接加载新消息
        bool countedDelete = mMsgCount >= ChatManager.Inst.CurChannel.MaxShowCnt;
        if (mMsgCount < ChatManager.Inst.CurChannel.MaxShowCnt) {
            mMsgCount++;
        } else {
            deletedCount++;
        }
        // An explicit index below deletedCount points at a row already removed, so nothing is
        // shown. A larger one is shifted down by deletedCount. With deletedCount 3, index 2 gives
        // null, index 3 gives 0 and index 5 gives 2.
        if (deletedCount > 0 && index >= 0) {
            if (index < deletedCount) {
                // No row is added on this path, so the increment made above by this call is taken
                // back.
                if (countedDelete) {
                    deletedCount--;
                }
                return null;
            }
            if (index >= deletedCount) {
                index = index - deletedCount;
            }
        }
        // The row is filled before it is parented, so FillData sees the fresh prefab copy.
        GameObject msgGo = Instantiate(go) as GameObject;
        MsgBaseItem msg = FillData(msgGo, info);
        // 设置显示层
        #region 1.1方案
        msgGo.transform.parent = mTable.transform;
        msgGo.transform.localPosition = Vector3.zero;
        msgGo.transform.localScale = Vector3.one;

        if (relative != null) {
            UIWidget widgetItem = msgGo.GetComponent<UIWidget>();
            widgetItem.leftAnchor = new UIRect.AnchorPoint() { target = relative, };
            widgetItem.rightAnchor = new UIRect.AnchorPoint() { target = relative, relative = 1f };
            // Activates this view's own object.
            gameObject.SetActive(true);
        }
        // Once any row has been dropped, each new row removes the table's first child. Detaching
        // before DestroyImmediate takes it out of the table's children at once. This runs before
        // SetSiblingIndex, so the new row is still last and is not the one removed.
        if (deletedCount > 0) {
            Transform tsItem = mTable.transform.GetChild(0);
            tsItem.gameObject.SetActive(false);
            tsItem.parent = null;
            DestroyImmediate(tsItem.gameObject);
        }
        if (index != -1) {
            // The sibling position sets the row's place in the table layout on the Reposition call
            // below.
            msgGo.transform.SetSiblingIndex(index);
        }
        #endregion
        if (info.ShouldRestView) {
            mResetView = true;
        } else {
            mResetView = false;
        }
        mTable.Reposition();
        return msg;
    }

    /// <summary>
    /// Binds the message to the item component on the row and returns it, or null for types no
    /// branch handles. The branches are tried in order: family call first, then system, then the
    /// per-type cases.
    /// </summary>
    private MsgBaseItem FillData(GameObject obj, MsgBase info) {
        MsgBaseItem item = null;
        bool isfamilycall = false;
        #region 家族召集令特殊处理
        // A family text message counts as a call when its text contains the "dec" string of the
        // Announce/family_help data entry.
        if (info.ChatType == DEF_CHAT.Type.Family && info.Type == MsgType.Text) {
            DataProperty.Data callfamily = DataProperty.DataListManager.inst.GetData("Announce", "family_help");
            TextMsgData textdata = info as TextMsgData;
            if (textdata.text.Contains(callfamily.GetString("dec"))) {
                isfamilycall = true;
            }
        }
        #endregion
        #region 对公会召集令特殊处理
        // A call row hides the plain Text child, shows the ChatCallMsg child, and keeps the
        // TextItem as the returned item, already marked as not sending.
        if (info.ChatType == DEF_CHAT.Type.Family && isfamilycall != false) {
            TextMsgData callfamilydata = info as TextMsgData;
            ChatCallMsg familyPro = obj.transform.FindChild("ChatCallMsg").GetComponent<ChatCallMsg>();    
            TextItem callfamilyitem = obj.transform.GetComponent<TextItem>();
            callfamilyitem.Init();
            callfamilyitem.Data = callfamilydata;

            Transform bg = obj.transform.FindChild("Text");
            bg.gameObject.SetActive(false);
            familyPro.gameObject.SetActive(true);

            familyPro.Init(info, true);


            item = callfamilyitem;
            item.isSending = false;
            // 调整背景
            var temp = obj.transform.FindChild("BG");
            UISprite sprite = temp.GetComponent<UISprite>();
            var child = familyPro.transform.FindChild("Label_Content");
            UILabel lablecontext = child.GetComponent<UILabel>();
            // The background is sized to the call label plus padding: a 200 by 40 label gives a
            // 225 by 60 background.
            sprite.width = lablecontext.width + 25;
            sprite.height = lablecontext.height + 20;
            var childTran = obj.transform.FindChild("Chanel_Bg");
            UISprite textBg = childTran.GetComponent<UISprite>();
            textBg.spriteName = "chanel_bg_" + info.ChatType;

        }
        #endregion
        #region 特殊处理系统消息问题
        else if (info.ChatType == DEF_CHAT.Type.System) {
            TextMsgData data = info as TextMsgData;
            ChatSystemMsg item1 = obj.transform.GetComponent<ChatSystemMsg>();
            item1.Init(ChatManager.GetTitle(info.ChatType), data.text, info.RecTime);

            var childTran = obj.transform.FindChild("BG");
            UISprite textBg = childTran.GetComponent<UISprite>();
            textBg.spriteName = "sys_tip";
        }
        #endregion
        else {
            // Hides any call child the prefab carries, so ordinary rows show no call content.
            if (obj.transform.FindChild("ChatCallMsg") != null) {
                ChatCallMsg familyPro = obj.transform.FindChild("ChatCallMsg").GetComponent<ChatCallMsg>();
                if (familyPro != null) {
                    familyPro.gameObject.SetActive(false);
                }
            }
            switch (info.Type) {
                case MsgType.Text: {
                        TextMsgData data = info as TextMsgData;
                        TextItem item1 = obj.transform.GetComponent<TextItem>();
                        item1.Init();
                        item1.Data = data;
                        item1.Text = ChatManager.GetTitle(info.ChatType) + "[52483C]" + data.text + "[-]";

                        var childTran = obj.transform.FindChild("Chanel_Bg");
                        UISprite textBg = childTran.GetComponent<UISprite>();
                        textBg.spriteName = "chanel_bg_" + info.ChatType;

                        item = item1;
                    }
                    break;
                case MsgType.Voice: {
                        VoiceMsgData data = info as VoiceMsgData;
                        VoiceItem item1 = obj.transform.GetComponent<VoiceItem>();
                        item1.Init();
                        item1.Data = data;
                        item1.TimeDurationLabel = data.voiceDurationTime.ToString();
                        // Local audio, or audio already played, starts marked as played.
                        if (data.isLocalAudio) {
                            item1.HasPlayed = true;
                        }
                        if (data.hasPlayed) {
                            item1.HasPlayed = true;
                        }
                        item = item1;
                    }
                    break;
                case MsgType.VoiceRecognize: {
                        VRMsgData data = info as VRMsgData;
                        VoiceItem item1 = obj.transform.GetComponent<VoiceItem>();
                        item1.Init();
                        item1.Data = data;
                        item1.TimeDurationLabel = data.voiceDurationTime.ToString();
                        // Text and channel background start empty. DoSendMsg fills them once
                        // recognition returns.
                        item1.Text = string.Empty;

                        var childTran = obj.transform.FindChild("Chanel_Bg");
                        UISprite textBg = childTran.GetComponent<UISprite>();
                        textBg.spriteName = string.Empty;

                        if (data.isLocalAudio) {
                            item1.HasPlayed = true;
                        }
                        if (data.hasPlayed) {
                            item1.HasPlayed = true;
                        }
                        item = item1;
                    }
                    break;
            }
        }
        if (item != null) {
            if (info.ChatType != DEF_CHAT.Type.System) {
                // 当消息是自己发的消息时,当前角色属性覆盖
                if (info.playerInfo.IsMySelf) {
                    info.playerInfo.Level = PLAYER.CurrentActorInfo.level.ToString();
                    info.playerInfo.HeadIcon = PLAYER.CurrentActorInfo.hudIcon;

                    // 当玩家已经加入游戏,覆盖阵营
                    if (PLAYER.IsAlreadyJoin) {
                        // Red maps to camp1 and blue to camp2. Any other camp keeps the received
                        // value.
                        if (PLAYER.campType == Util.CampType.RED_CAMP) {
                            info.playerInfo.Camp = "camp1";
                        } else if (PLAYER.campType == Util.CampType.BLUE_CAMP) {
                            info.playerInfo.Camp = "camp2";
                        }
                    }
                }
                // System rows get no player info.
                item.Player = info.playerInfo;
            }
            // Net messages are marked not sending and get no time stamp. Channel_Online messages
            // are marked not sending and stamped HH:mm. Other sources keep their sending state and
            // are stamped.
            if (info.Source == MsgSouce.Net) {
                item.isSending = false;
            } else {
                if (info.Source == MsgSouce.Channel_Online) {
                    item.isSending = false;
                }
                string time = info.RecTime.ToString("HH:mm");
                item.TimeStamp = time;
            }
        }
        return item;
    }

    // 获取子元素列表
    private List<Transform> GetChildList(Transform parent) {
        // Copies the children first, so detaching them afterwards does not disturb the
        // enumeration.
        List<Transform> list = new List<Transform>();
        foreach (Transform t in parent) {
            list.Add(t);
        }
        return list;
    }

    /// <summary>
    /// Destroys every row and resets both counters, so the next ShowMsg starts counting from zero
    /// with no shift.
    /// </summary>
    protected void clearList() {
        List<Transform> list;
        list = GetChildList(mTable.transform);
        mTable.transform.DetachChildren();
        foreach (var item in list) {
            item.gameObject.SetActive(false);
        }
        foreach (var item in list) {
            DestroyImmediate(item.gameObject);
        }
        mMsgCount = 0;
        deletedCount = 0;
    }

    /// <summary>
    /// Default hooks that allow voice and text input. Subclasses may override them to refuse.
    /// </summary>
    protected virtual bool OnVoiceEnable() {
        return true;
    }

    protected virtual bool OnTextEnable(string str = "") {
        return true;
    }
}
