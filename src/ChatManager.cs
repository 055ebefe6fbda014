/*
 * Keeps the client's chat state: one ChannelInfo per chat type in a static dictionary, the private
 * chat partners keyed by uid, and the current private chat target. The Inst getter creates the
 * single instance and fills the channel table with display limits from the "ChatConfig" data list.
 * UpdateChatChannel must then run to compute each channel's topic wildcard and ID and to fetch the
 * TabChannelDataManager, which stays null until then. Setting CurType switches which channel view
 * is active and rebinds the shared InputModule to that channel's checks. Private chat partners
 * arrive through UpdateChatter or AddChatter, are listed newest first for display, and
 * ChangeChatter moves the focus and the target among them.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using YunvaIM;

public class ChatManager
{
    /// <summary>
    /// Target of private messages; ChangeTarget changes this object's fields in place and only
    /// creates a new one when it is null.
    /// </summary>
    public YunvaIM.ChatPlayer CurrentTarget = new YunvaIM.ChatPlayer(0);
    /// <summary>
    /// Auto-play queue for the private chat view, separate from the AutoPlayQ that each ChannelInfo
    /// holds.
    /// </summary>
    public AutoPlayQueue PersonAutoPlayQ = new AutoPlayQueue();
    /// <summary>
    /// Set only by UpdateChatChannel and null before that call, so SendMessage and the
    /// ChannelDataManager property depend on it having run.
    /// </summary>
    TabChannelDataManager mChannelDataManager;
    DEF_CHAT.Type mCurType;

    /// <summary>
    /// Shared input box for the channel tabs; the CurType setter reassigns its send and check
    /// callbacks to whichever channel becomes current.
    /// </summary>
    public InputModule Input;
    public InputModule PersonInput;

    public PersonMsgView PersonView;

    /// <summary>
    /// Focused private chat partner, set by ChangeChatter when an entry's uid matches.
    /// </summary>
    public PersonChat CurPerson;

    ///////////////////////////////////////////////////////////////////////////////////////////////

    static ChatManager mInst = null;
    /// <summary>
    /// Lazily builds the single instance. The static channel table is filled only on this first
    /// access, because later accesses find mInst already set, which also keeps the Add calls from
    /// hitting duplicate keys.
    /// </summary>
    public static ChatManager Inst
    {
        get
        {
            if (mInst == null)
            {
                mInst = new ChatManager();

                //初始化频道
                mDic.Add(DEF_CHAT.Type.Camp, new ChannelInfo(DEF_CHAT.Type.Camp));
                mDic.Add(DEF_CHAT.Type.System, new ChannelInfo(DEF_CHAT.Type.System));
                mDic.Add(DEF_CHAT.Type.Notice, new ChannelInfo(DEF_CHAT.Type.Notice));
                mDic.Add(DEF_CHAT.Type.Team, new ChannelInfo(DEF_CHAT.Type.Team));
                mDic.Add(DEF_CHAT.Type.Family, new ChannelInfo(DEF_CHAT.Type.Family));
                mDic.Add(DEF_CHAT.Type.Map, new ChannelInfo(DEF_CHAT.Type.Map));
                mDic.Add(DEF_CHAT.Type.All, new ChannelInfo(DEF_CHAT.Type.All));
                mDic.Add(DEF_CHAT.Type.Personal, new ChannelInfo(DEF_CHAT.Type.Personal));

                //读取频道信息限制
                DataProperty.DataList chatData = DataProperty.DataListManager.inst.GetDataList("ChatConfig");

                // Display limits come from the "ChatConfig" rows named after each channel; a
                // missing row falls back to 30, or 120 for All. When the whole list is missing,
                // every MaxShowCnt stays at its field default of 0.
                if (chatData != null)
                {
                    if (chatData.Get("Camp") != null)
                        mDic[DEF_CHAT.Type.Camp].MaxShowCnt = chatData.Get("Camp").GetInt("showCnt");
                    else
                        mDic[DEF_CHAT.Type.Camp].MaxShowCnt = 30;

                    if (chatData.Get("System") != null)
                        mDic[DEF_CHAT.Type.System].MaxShowCnt = chatData.Get("System").GetInt("showCnt");
                    else
                        mDic[DEF_CHAT.Type.System].MaxShowCnt = 30;

                    if (chatData.Get("Notice") != null)
                        mDic[DEF_CHAT.Type.Notice].MaxShowCnt = chatData.Get("Notice").GetInt("showCnt");
                    else
                        mDic[DEF_CHAT.Type.Notice].MaxShowCnt = 30;

                    if (chatData.Get("Team") != null)
                        mDic[DEF_CHAT.Type.Team].MaxShowCnt = chatData.Get("Team").GetInt("showCnt");
                    else
                        mDic[DEF_CHAT.Type.Team].MaxShowCnt = 30;

                    if (chatData.Get("Family") != null)
                        mDic[DEF_CHAT.Type.Family].MaxShowCnt = chatData.Get("Family").GetInt("showCnt");
                    else
                        mDic[DEF_CHAT.Type.Family].MaxShowCnt = 30;

                    if (chatData.Get("Map") != null)
                        mDic[DEF_CHAT.Type.Map].MaxShowCnt = chatData.Get("Map").GetInt("showCnt");
                    else
                        mDic[DEF_CHAT.Type.Map].MaxShowCnt = 30;

                    if (chatData.Get("All") != null)
                        mDic[DEF_CHAT.Type.All].MaxShowCnt = chatData.Get("All").GetInt("showCnt");
                    else
                        mDic[DEF_CHAT.Type.All].MaxShowCnt = 120;

                    // The Personal channel reads the row named "Person", not "Personal".
                    if (chatData.Get("Person") != null)
                        mDic[DEF_CHAT.Type.Personal].MaxShowCnt = chatData.Get("Person").GetInt("showCnt");

                    else
                        mDic[DEF_CHAT.Type.Personal].MaxShowCnt = 30;



                }


            }

            return mInst;
        }
    }

    /// <summary>
    /// Private chat partners keyed by game uid; UpdateChatter and AddChatter are the methods here
    /// that add to it.
    /// </summary>
    public Dictionary<int, PersonChat> ChatterList = new Dictionary<int, PersonChat>();

    public TabChannelDataManager ChannelDataManager
    { 
        get { return mChannelDataManager; }
    }
    const string SPLIT = ":";
    
    //获取 通配符
    static string GetWildCard(DEF_CHAT.Type channelType, int serverID)
    {
        // Builds a topic string from the channel type number, the server ID and a channel-specific
        // suffix, joined by ":". For example Team on server 12 with team 345 gives
        // "<type>:12:345", and with no team "<type>:12:-1".
        string wildStr = string.Empty;
        string channelTypeStr = ((int)channelType).ToString() + SPLIT;
        string serverIDStr = serverID.ToString() + SPLIT;
        string competeStr = string.Empty;
        
        if (channelType == DEF_CHAT.Type.Camp)
		{
            // The Camp suffix is 1 for blue, 2 for red and -1 for any other camp; a player who has
            // not joined gets an empty suffix, so the string ends with ":".
            if (PLAYER.IsAlreadyJoin)
            {
              
                int tmp = -1;
                if (PLAYER.campType == Util.CampType.blue)
                {
                    tmp = 1;
                }
                if (PLAYER.campType == Util.CampType.red)
                {
                    tmp = 2;
                }
                competeStr = tmp.ToString();
            }      
		}
		else if (channelType == DEF_CHAT.Type.Notice)
        {
            
            competeStr = "1";
        }
        else if (channelType == DEF_CHAT.Type.Team)
        {
            if (TeamManager.myTeam != null)
                competeStr = TeamManager.myTeam.teamID.ToString();
            else
                competeStr = "-1";
        }
        else if (channelType == DEF_CHAT.Type.Family)
        {
            // Falls back to RealTimeFamilyId when no family info object is loaded.
            if (FamilyManager.Inst.CurInfo != null)
                competeStr = FamilyManager.Inst.CurInfo.ID.ToString();
            else
                competeStr = FamilyManager.Inst.RealTimeFamilyId.ToString();
        }
        else if (channelType == DEF_CHAT.Type.Map)
        {
            //获取 玩家所操作的英雄所在在地图上的编号 然后获取频道编号  

            competeStr += Singleton<MapManager>.inst.zoneID + SPLIT;
            // The Map suffix has two parts, zone and channel, so zone 8 with channel 2 gives
            // "<type>:<server>:8:2".
            competeStr += PLAYER.Channel; 
        }



        wildStr = channelTypeStr + serverIDStr + competeStr;
        return wildStr;
    }

    /// <summary>
    /// Each of the three Update*Channel methods only enqueues a delayed UI refresh message of the
    /// matching type; the rework happens when that queue is processed.
    /// </summary>
    public void UpdateTeamChannel()
    {
        UI.DelayReflushUIMsg msg = new UI.DelayReflushUIMsg(UI.DelayType.UPDATE_TEAM_CHANNEL, null);
        UI.DelayReflushQue.Enqueue(msg);
        
    }


    public void UpdateFamilyChannel()
    {
        UI.DelayReflushUIMsg msg = new UI.DelayReflushUIMsg(UI.DelayType.UPDATE_FAMILY_CHANNEL, null);
        UI.DelayReflushQue.Enqueue(msg);
    }

	public void UpdateCampChannel()
	{
		UI.DelayReflushUIMsg msg = new UI.DelayReflushUIMsg(UI.DelayType.UPDATE_CAMP_CHANNEL, null);
		UI.DelayReflushQue.Enqueue(msg);
	}


    //send message
    public void SendMessage(MsgBase msg)
    {
        // Sends through the channel data manager with the Family channel's info and an empty
        // callback; UpdateChatChannel has to have run first to set mChannelDataManager.
        mChannelDataManager.SendChannelMessage(msg, true, string.Empty, state => { },mDic[DEF_CHAT.Type.Family]);
    }


    //刷新频道信息
    public void UpdateChatChannel()
    { 
        // System, All and Personal get no wildcard or ID here and keep an empty WildCard and
        // ChannelID 0. Each wildcard is a snapshot of the player's team, family, camp and map at
        // call time, so this has to run again after those change.
        mDic[DEF_CHAT.Type.Camp].WildCard = GetWildCard(DEF_CHAT.Type.Camp,PLAYER.ChatServerID);
        mDic[DEF_CHAT.Type.Notice].WildCard = GetWildCard(DEF_CHAT.Type.Notice,PLAYER.ChatServerID);
        mDic[DEF_CHAT.Type.Team].WildCard = GetWildCard(DEF_CHAT.Type.Team,PLAYER.ChatServerID);
        mDic[DEF_CHAT.Type.Family].WildCard = GetWildCard(DEF_CHAT.Type.Family,PLAYER.ChatServerID);
        mDic[DEF_CHAT.Type.Map].WildCard = GetWildCard(DEF_CHAT.Type.Map,PLAYER.ChatServerID);

        mDic[DEF_CHAT.Type.Camp].ChannelID = 0;
        mDic[DEF_CHAT.Type.Notice].ChannelID = 2;
        mDic[DEF_CHAT.Type.Team].ChannelID = 3;
        mDic[DEF_CHAT.Type.Family].ChannelID = 4;
        mDic[DEF_CHAT.Type.Map].ChannelID = 5;

        mChannelDataManager = ChatSingleton<TabChannelDataManager>.instance;
    }


    ///////////////////频道数据///////////////////////////////////////////////////////

    public static Dictionary<DEF_CHAT.Type, ChannelInfo> mDic = new Dictionary<DEF_CHAT.Type, ChannelInfo>();
    /// <summary>
    /// Instance view of the static table; the same channel objects are seen through every access.
    /// </summary>
    public Dictionary<DEF_CHAT.Type, ChannelInfo> Dic
    {
        get { return mDic; }
    }

    //当前选择的标签类型
    public DEF_CHAT.Type CurType
    {
        get { return mCurType; }
        // Shows only the chosen channel's view and hides the rest; channels without a View are
        // skipped. Input must be set before selecting a channel that has a view.
        set
        {
            mCurType = value;

            foreach (ChannelInfo channel in mDic.Values)
            {
                if (channel.View != null)
                {
                    if (mCurType != channel.Type)
                    {
                        if (channel.View != null)
                            channel.View.gameObject.SetActive(false);
                    }
                    else
                    {
                        if (channel.View != null)
                        {
                            channel.View.gameObject.SetActive(true);
                            Input.ActionSendOnClick = new System.Action<MsgBase>(channel.View.OnSendMsg);
                            Input.onBtnVoiceStateChanged = channel.BtnStateChanged;
                            Input.onTextCheck = channel.TextCheck;
                            Input.onVoiceCheck = channel.VoiceCheck;
                            Input.onSendDelta = channel.DeltaCheck;
                            Input.ChannelMode = true;
                            // Setting PlayIndex to the current callback count puts it past every
                            // entry queued so far.
                            if (channel.AutoPlayQ!=null)
                                channel.AutoPlayQ.PlayIndex = channel.AutoPlayQ.AutoPlayCallback.Count;
                        }
                    }
                }
            }
            
            // Every tab switch also closes the emoticon panel.
            HideEmoticon();
        }
    }

    /// <summary>
    /// Returns the localized prefix label; types not handled here, such as All and Personal, get an
    /// empty string. GetTitle follows the same rule with the full title labels.
    /// </summary>
    public static string GetTitle_Front(DEF_CHAT.Type type)
    {
        string name = string.Empty;
        if (type == DEF_CHAT.Type.Camp)
        {
            name = TEXT.LABEL("CampTitleFront");
        }
        else if (type == DEF_CHAT.Type.Notice)
        {
            name = TEXT.LABEL("NoticeTitleFront");
        }
        else if (type == DEF_CHAT.Type.System)
        {
            name = TEXT.LABEL("SystemTitleFront");
        }
        else if (type == DEF_CHAT.Type.Team)
        {
            name = TEXT.LABEL("TeamTitleFront");
        }
        else if (type == DEF_CHAT.Type.Family)
        {
            name = TEXT.LABEL("FamilyTitleFront");
        }
        else if (type == DEF_CHAT.Type.Map)
        {
            name = TEXT.LABEL("MapTitleFront");
        }

        return name;
    }

    public static string GetTitle(DEF_CHAT.Type type)
    {
        string name = string.Empty;
        if (type == DEF_CHAT.Type.Camp)
        {
            name = TEXT.LABEL("CampTitle");
        }
        else if (type == DEF_CHAT.Type.Notice)
        {
            name = TEXT.LABEL("NoticeTitle");
        }
        else if (type == DEF_CHAT.Type.System)
        {
            name = TEXT.LABEL("SystemTitle");
        }
        else if (type == DEF_CHAT.Type.Team)
        {
            name = TEXT.LABEL("TeamTitle");
        }
        else if (type == DEF_CHAT.Type.Family)
        {
            name = TEXT.LABEL("FamilyTitle");
        }
        else if (type == DEF_CHAT.Type.Map)
        {
            name = TEXT.LABEL("MapTitle");
        }

        return name;
    }

    /// <summary>
    /// Indexes the table by the current tab; every chat type added in Inst has an entry.
    /// </summary>
    public ChannelInfo CurChannel
    {
        get { return mDic[mCurType]; }
        
    }


    public bool IsAutoPlay
    {
        get { return CurChannel.AutoPlayVoice; }
    }

    /// <summary>
    /// 获取所有标签类型的话题名称
    /// </summary>
    public string[] GetWildCardArray()
    {
        // The order is fixed as Camp, Notice, Team, Family, Map, the five channels that
        // UpdateChatChannel fills.
        string[] wildcardArray = new string[]
        {
            mDic[DEF_CHAT.Type.Camp].WildCard,
            mDic[DEF_CHAT.Type.Notice].WildCard,
            mDic[DEF_CHAT.Type.Team].WildCard,
            mDic[DEF_CHAT.Type.Family].WildCard,
            mDic[DEF_CHAT.Type.Map].WildCard
        };

        return wildcardArray;
    }

    //隐藏表情栏
    public void HideEmoticon()
    {
        if (UI.IsPanelVisible<Panel_ChatEmoticon>())
        {
            UI.GetPanel<Panel_ChatEmoticon>().SetVisible(false, false);
        }
    }


    #region 私聊处理

    
    /// <summary>
    /// 获取私聊列表
    /// </summary>
    /// <returns></returns>
    public List<PersonChat> GetRecentChatter()
    {
        // The cap comes from the "Save" row of "ChatConfig".
        DataProperty.Data chatCfg = DataProperty.DataListManager.inst.GetData("ChatConfig", "Save"); 
        int cnt = chatCfg.GetInt("showCnt");



        List<PersonChat> chatList = new List<PersonChat>();
        foreach (PersonChat chat in Inst.ChatterList.Values)
        {
            chatList.Add(chat);
        }

        //降序排列
        chatList.Sort((c1, c2) =>
        {
            // Newest first: a later TimeStamp sorts earlier.
            if (c1.TimeStamp > c2.TimeStamp)
                return -1;
            else if (c1.TimeStamp == c2.TimeStamp)
                return 0;
            else
                return 1;
        });

        List<PersonChat> showList = new List<PersonChat>();
        // Takes the first cnt entries, or all of them when fewer exist; for example 5 chatters
        // with cnt 3 keeps the three newest, and a cnt of 0 or less yields an empty list.
        int count = cnt;
        if (chatList.Count<=count)
        {
            count = chatList.Count;
        }
        for (int i = 0; i < count; i ++)    
        {
            showList.Add(chatList[i]);
        }

        return showList;
    }


    
    /// <summary>
    /// 选择聊天对象
    /// </summary>
    /// <param name="uid"></param>
    public void ChangeChatter(int uid)
    {
       
        // The matching uid is focused, has its unread count reset and becomes the target; every
        // other entry is unfocused. With no match, CurPerson and the target keep their previous
        // values.
        foreach (PersonChat chat in ChatterList.Values)
        {
            if (chat.Uid == uid)
            {
                chat.IsFocus = true;
                chat.OnChange(true);
                CurPerson = chat;
                CurPerson.EventNum = 0;
                ChangeTarget(chat);
            }
            else
            {
                chat.IsFocus = false;
                chat.OnChange(false);
            }
        }

        // The panel redraw uses CurPerson's table, so CurPerson must be set by this point.
        Panel_ChatPerson panel = UI.GetPanel<Panel_ChatPerson>();

        panel.SetChatter();
        panel.StartCoroutine(panel.ReflushTableDelay(CurPerson.ChatTable));
        PersonView.ReflushScrollView();
    }



    public void UpdateChatter(PersonChat chat)
    {
        // A new uid stores the passed object itself and adds a panel entry; a known uid keeps its
        // stored object and has the fields copied over. Level is not copied here.
        if (!ChatterList.ContainsKey(chat.Uid))
        {
            ChatterList.Add(chat.Uid, chat);
            UI.GetPanel<Panel_ChatPerson>().AddChatter(chat);
        }

        PersonChat currentChatter = ChatterList[chat.Uid];
        currentChatter.IsOnline = chat.IsOnline;
        currentChatter.IsKnown = chat.IsKnown;
        currentChatter.TimeStamp = chat.TimeStamp;
        currentChatter.EventNum = chat.EventNum;
        currentChatter.Name = chat.Name;
        currentChatter.Hud = chat.Hud;

        // Pushes the updated state to the bound UI handlers.
        currentChatter.UpdateChatter();
    }


    /// <summary>
    /// Status-only update; unknown uids are ignored rather than added.
    /// </summary>
    public void UpdateChatter(int uid, int level, bool onLine)
    {
        if (!ChatterList.ContainsKey(uid))
        {
            return;
        }


        PersonChat currentChatter = ChatterList[uid];
        currentChatter.IsOnline = onLine;
        currentChatter.Level = level;
        currentChatter.UpdateChatter();
    }

    public void AddChatter(MsgBase msg)
    {
        PersonChat chat = new PersonChat();
        // Level and GameUID arrive as strings and are parsed with int.Parse, which throws on
        // non-numeric text. Dictionary.Add throws if the uid is already present, so this suits
        // only new partners.
        chat.Level = int.Parse(msg.playerInfo.Level);
        chat.Hud = msg.playerInfo.HeadIcon;
        chat.Uid = int.Parse(msg.playerInfo.GameUID);
        chat.Name = msg.playerInfo.NickName;

        ChatterList.Add(chat.Uid, chat);
        UI.GetPanel<Panel_ChatPerson>().AddChatter(chat);
    }


    public PersonChat GetNewestChatter()
    {
        // Returns null when there are no chatters, otherwise the first entry of the time-sorted,
        // capped list.
        PersonChat newChat = null;
        if (ChatterList.Count > 0)
        {
            List<PersonChat> list = GetRecentChatter();
            newChat = list[0];
        }

        return newChat;
    }


    public void ChangeTarget(PersonChat person)
    {
        // Reuses the existing CurrentTarget object, creating one only when it is null, and
        // overwrites its fields from the chosen partner; the IM id is derived from the game uid
        // through PLAYER.GetChatID.
        YunvaIM.ChatPlayer ChatPlayer = ChatManager.Inst.CurrentTarget;
        if (ChatPlayer == null)
            ChatPlayer = new YunvaIM.ChatPlayer(0);
        ChatPlayer.HeadIcon = person.Hud;
        ChatPlayer.IsMySelf = false;
        ChatPlayer.Level = person.Level.ToString();
        ChatPlayer.GameUID = person.Uid.ToString();
        ChatPlayer.YunvaId = PLAYER.GetChatID(int.Parse(ChatPlayer.GameUID));
        ChatPlayer.NickName = person.Name;

        ChatManager.Inst.CurrentTarget = ChatPlayer;
    }


    public List<int> GetChatterList()
    {
        // Uids in dictionary enumeration order, not sorted by time.
        List<int> chatList = new List<int>();
        foreach (PersonChat person in ChatterList.Values)
        {
            chatList.Add(person.Uid);
        }

        return chatList;
    }


    #endregion
}


/// <summary>
/// One private chat partner: data fields plus UI callbacks that the HUD item and the message table
/// attach to.
/// </summary>
public class PersonChat
{
    public PersonChatTable ChatTable;
    public ListItem_Chater ChatItem;

    public int Uid;
    public string Name;
    public int Level;
    public DateTime TimeStamp;
    public string Hud;

    public bool IsFocus = false;
    public bool IsKnown = false;
    public bool IsOnline = false;
    public int EventNum = 0;
    public Queue<YunvaIM.MsgBase> NotifyQueue = new Queue<YunvaIM.MsgBase>();
    public Queue<YunvaIM.MsgBase> Unread = new Queue<YunvaIM.MsgBase>();

    /// <summary>
    /// Each read drains Unread and returns its messages oldest first, so a second read straight
    /// after returns an empty list.
    /// </summary>
    public List<MsgBase> NotifyList
    {
        get
        {
            List<MsgBase> list = new List<MsgBase>();

            int count = Unread.Count;
            while (--count >= 0)
            {
                MsgBase msg = Unread.Dequeue();
                list.Add(msg);
            }
            return list;
        }
    }

    #region handle
  

    public delegate void Focus(bool enable);
    public delegate void OnLine(bool enable);
    public delegate void SetTimeStamp(string str);
    public delegate void Known(bool enable);
    public delegate void SetEventNum();
    public delegate void SetHud();

    public Focus OnHudFocus;
    public Focus OnTableFocus;

    public OnLine OnHudOnLine;

    public SetTimeStamp OnHudSetTime;

    public Known OnHudKnow;

    public SetEventNum OnSetEvent;

    public SetHud OnSetHud;

    #endregion
    /// <summary>
    /// Null-checked notifications; the known flag is sent again with the focus change so the HUD
    /// item can redraw both.
    /// </summary>
    public void OnChange(bool enable)
    {
        if (OnHudFocus != null)
            OnHudFocus(enable);
        if (OnHudKnow != null)
            OnHudKnow(IsKnown);
        if (OnTableFocus != null)
            OnTableFocus(enable);
    }

    /// <summary>
    /// Calls five handlers without null checks, so OnHudOnLine, OnHudKnow, OnHudSetTime, OnSetHud
    /// and OnSetEvent must all be bound before this runs.
    /// </summary>
    public void UpdateChatter()
    {
        OnHudOnLine(IsOnline);
        OnHudKnow(IsKnown);
        OnHudSetTime(TimeStamp.ToString());
        OnSetHud();
        OnSetEvent();

    }

}


/// <summary>
/// Per-tab state: messages, the unread queue, the view, the input check delegates that
/// ChatManager.CurType hands to InputModule, and the topic wildcard and ID set by
/// UpdateChatChannel.
/// </summary>
public class ChannelInfo
{
    public bool Lock = true;
    public DEF_CHAT.Type Type;
    public List<YunvaIM.MsgBase> MsgList = new List<YunvaIM.MsgBase>();
    public Queue<YunvaIM.MsgBase> Unread = new Queue<YunvaIM.MsgBase>();
    public TabChannelDataManager DataManager;
    public MsgView View;
    public InputModule.BtnVoiceStateChanged BtnStateChanged;
    public InputModule.VoiceCheck VoiceCheck;
    public InputModule.TextCheck TextCheck;
    public InputModule.CheckType TypeCheck;
    public InputModule.SendDelta DeltaCheck;
    public AutoPlayQueue AutoPlayQ = new AutoPlayQueue();
    public bool AutoPlayVoice = false;

    /// <summary>
    /// Display limit read from ChatConfig in ChatManager.Inst; 0 until then.
    /// </summary>
    public int MaxShowCnt = 0;
    public string WildCard = string.Empty;

    public int ChannelID = 0;


    /// <summary>
    /// Draining read that works the same way as PersonChat.NotifyList.
    /// </summary>
    public List<MsgBase> NotifyList
    {
        get 
        {
            List<MsgBase> list = new List<MsgBase>();

            int count = Unread.Count;
            while (--count >= 0)
            {
                MsgBase msg = Unread.Dequeue();
                list.Add(msg);
            }
            return list;
        }
    }

    public ChannelInfo(DEF_CHAT.Type type)
    {
        Type = type;
    }
}
