/*
 * Turns server announcements and local events into scrolling on-screen notices and chat-channel
 * lines. AddMsg looks up the announcement's row by its type id and lets GetContentMsg fill the
 * row's text template from the message parameters. It then queues the result on AboveQue or
 * BelowQue, shows the matching panel, and routes a copy to family chat, system chat or, for
 * speaker messages, a player-styled notice line. ShowDailyNotice and AddSystemMsg post local
 * system-chat lines without queueing a scrolling notice. InitAnnounceList loads the announcement
 * table and filters it into AnnounceList by show flag and SDK channel, and Inst supplies one
 * shared instance.
 */
using System;
using System.Collections.Generic;
using DataProperty;
using Share;
using Message.Server.Game.Protocol.ZC;

public class NoticeManager
{
    /// <summary>
    /// Announce table, fetched by AddMsg on its first call and reused afterwards; rows are looked
    /// up by the server message's type id.
    /// </summary>
    private DataList mData;

    /// <summary>
    /// Every row of the Announcement table as loaded by InitAnnounceList, before the show and
    /// channel filter is applied.
    /// </summary>
    private List<AnnounceInfo> mAnnounceList = new List<AnnounceInfo>();
    /// <summary>
    /// Subset of mAnnounceList that passed GetShowAnnounce's filter, in load order; both lists are
    /// appended to and not cleared by this class, so loading again adds the entries a second time.
    /// </summary>
    public List<AnnounceInfo> AnnounceList = new List<AnnounceInfo>();

    /// <summary>
    /// Notices whose Announce row has type 1, each carrying a scroll speed; AddMsg enqueues here
    /// and makes Panel_NoticeAbove visible, and nothing in this class dequeues.
    /// </summary>
    public Queue<NoticeInfo> AboveQue = new Queue<NoticeInfo>();
    /// <summary>
    /// Notices whose Announce row has any type other than 1, each carrying a display duration from
    /// casting_time; AddMsg enqueues here and makes Panel_NoticeBelow visible.
    /// </summary>
    public Queue<NoticeInfo> BelowQue = new Queue<NoticeInfo>();

    static NoticeManager mInst;
    /// <summary>
    /// Created on first read; every later read returns that same object.
    /// </summary>
    public static NoticeManager Inst
    {
        get
        {
            if (mInst == null)
            {
                mInst = new NoticeManager();
            }
            return mInst;
        }
    }

    /// <summary>
    /// Formats a local daily notice from a message key and one parameter string and posts it to
    /// chat as a system line. Returns without posting when there is no current actor. The branch is
    /// picked by key prefix, and a key matching none of the five prefixes still posts, with empty
    /// text. Camp and Bag keys use the Daily_Show source, all others Daily_Normal.
    /// </summary>
    public void ShowDailyNotice(string type, string param)
    {
        //自动回流提示消息
        string str = string.Empty;

        if (PLAYER.CurrentActor == null)
            return;

        YunvaIM.MsgSouce msgSource = YunvaIM.MsgSouce.Daily_Normal;

        // Prefixes are tested in this order and the first match wins. Resource keys expect param
        // to be an integer, for example "250", which is formatted into the key's text; a
        // non-numeric param throws in int.Parse.
        if (type.StartsWith("Resource"))     //提示资源变化
        {
            string sss = TEXT.MESSAGE(type);
            str = string.Format(TEXT.MESSAGE(type), int.Parse(param));
        }
        else if (type.StartsWith("Card"))      //提示道具变化
        {
            // Card params are "name:count", e.g. "Potion:3" gives name Potion and count 3; a param
            // with no colon leaves strs with one element, so strs[1] throws.
            string[] strs = param.Split(new char[] { ':' });
            string name = strs[0];
            int num = int.Parse(strs[1]);
            str = string.Format(TEXT.MESSAGE(type), name, num);
        }
        else if (type.StartsWith("Camp"))      //提示龙晶变化
        {
            // For the three rock keys, param holds a gem id and is replaced by CampManager's
            // colour string for that id before formatting; other Camp keys format param as given.
            msgSource = YunvaIM.MsgSouce.Daily_Show;

            if (type == DailyNoticeType.CampRockGot)
            {
                int gemid = int.Parse(param);
                param = CampManager.GetGemColor(gemid);
            }
            else if (type == DailyNoticeType.CampRockUp)
            {
                int gemid = int.Parse(param);
                param = CampManager.GetGemColor(gemid);
            }
            else if (type == DailyNoticeType.CampRockDown)
            {
                int gemid = int.Parse(param);
                param = CampManager.GetGemColor(gemid);
            }

            str = string.Format(TEXT.MESSAGE(type), param);
        }
        else if (type.StartsWith("Pet"))      //提示宠物变化
        {
            str = string.Format(TEXT.MESSAGE(type), param);
        }
        else if (type.StartsWith("Bag"))      //提示背包变化
        {
            msgSource = YunvaIM.MsgSouce.Daily_Show;
            // Bag keys take no parameter; the message text is used unchanged.
            str = TEXT.MESSAGE(type);
        }

        //显示到系统消息
        SendDailyInfo(str, msgSource);
    }
    /// <summary>
    /// Wraps text as a system-type chat entry with a blank sender (ChatPlayer(0), empty name and
    /// camp), shown on the left with send and receive times set to now, and hands it to the channel
    /// data manager. Unlike SendSystemChat, it does not check ChatManager.Inst or its
    /// ChannelDataManager for null first.
    /// </summary>
    private void SendDailyInfo(string text, YunvaIM.MsgSouce type)
    {
        YunvaIM.TextMsgData youvaMsg = new YunvaIM.TextMsgData();
        youvaMsg.playerInfo = new YunvaIM.ChatPlayer(0);
        youvaMsg.playerInfo.NickName = string.Empty;
        youvaMsg.playerInfo.IsMySelf = false;
        youvaMsg.playerInfo.Camp = string.Empty;
        youvaMsg.isLeft = true;
        youvaMsg.SendTime = DateTime.Now;
        youvaMsg.ChatType = DEF_CHAT.Type.System;
        youvaMsg.RecTime = DateTime.Now;
        youvaMsg.text = text;
        youvaMsg.Source = type;

        ChatManager.Inst.ChannelDataManager.QueueNotify(youvaMsg, true);
    }

    /// <summary>
    /// Reads each Announcement row into an AnnounceInfo, appends it to mAnnounceList, then filters
    /// into AnnounceList. Rows are taken in the order the table's AllData values enumerate; the
    /// Order column is stored but not used for sorting here.
    /// </summary>
    public void InitAnnounceList()
    {
        DataList list = DataListManager.inst.GetDataList("Announcement");
        foreach (Data data in list.AllData.Values)
        {
            AnnounceInfo temp = new AnnounceInfo();
            temp.id = data.ID;
            temp.order = data.GetInt("Order");
            // Only the exact string "true" counts as shown; "True", "1" or an empty value give
            // false.
            temp.show = data.GetString("Show") == "true" ? true : false;
            temp.content = data.GetString("Content");
            temp.channel = data.GetString("Channel");
            mAnnounceList.Add(temp);
        }

        GetShowAnnounce();
    }
    /// <summary>
    /// Appends to AnnounceList each loaded entry whose show flag is set and whose channel fits the
    /// current SDK channel. It does not clear AnnounceList first, so running it twice lists entries
    /// twice.
    /// </summary>
    public void GetShowAnnounce()
    {
        for (int i = 0; i < mAnnounceList.Count; i++)
        {
            if (mAnnounceList[i].show)
            {
                // An entry fits when its channel is "all", when no SDK channel is set, or when the
                // two match exactly. Example: an entry with channel "abc" is kept under SDK
                // channel "abc" or "", and dropped under "xyz".
                if (mAnnounceList[i].channel == "all" || SDKUtil.inst.Channel == string.Empty || mAnnounceList[i].channel == SDKUtil.inst.Channel)
                {
                    AnnounceList.Add(mAnnounceList[i]);
                }
            }
        }
    }
    /// <summary>
    /// Handles one server announcement. The message's type id selects both the Announce row and
    /// NoticeInfo.Type via a direct cast, so the two numberings must agree. After GetContentMsg
    /// fills the row's dec template from msg.list, a notice marked not useful is dropped before
    /// anything is queued. Otherwise the notice is queued for a scrolling panel and then echoed to
    /// a chat channel according to its type.
    /// </summary>
    public void AddMsg(PKS_ZC_ANNOUNCEMENT msg)
    {
        if (mData == null)
        {
            mData = DataListManager.inst.GetDataList("Announce");
        }

        // msg.type must exist in the Announce table, since the row is read straight away.
        Data data = mData.Get(msg.type);

        NoticeInfo notice = new NoticeInfo();
        notice.type = (NoticeInfo.Type)msg.type;
        notice.text = data.GetString("dec");
        // GetContentMsg rewrites notice.text in place; only the lucky-draw cases can make it
        // return false.
        bool useful = GetContentMsg(notice, msg.list);

        if (!useful)
        {
            return;
        }

        // Column type 1 selects the top panel with a scroll speed; any other value selects the
        // bottom panel with a casting_time duration. Only the field for the chosen position is
        // set.
        if (data.GetInt("type") == 1)
        {
            notice.pos = NoticeInfo.PosType.Above;
            notice.speed = data.GetFloat("speed");
            AboveQue.Enqueue(notice);
            UI.GetPanel<Panel_NoticeAbove>().SetVisible(true);
        }
        else
        {
            notice.pos = NoticeInfo.PosType.Below;
            notice.duration = data.GetFloat("casting_time");
            BelowQue.Enqueue(notice);
            UI.GetPanel<Panel_NoticeBelow>().SetVisible(true);
        }

        // Each kept notice goes to exactly one chat route: FamilyParty to family chat, Speaker to
        // a player-styled notice line, and every other type to system chat.
        if (notice.type == NoticeInfo.Type.FamilyParty)
        {
            // The party's start (HH:mm) is today's entry; its line goes to the family chat, where a tap enters the bar.
            DateTime start = DateTime.Parse(msg.list[0]);
            // Keyed by day-of-week number, Sunday 0 through Saturday 6, so a later party on the
            // same weekday replaces the earlier entry.
            Singleton<GameManager>.inst.familyPartyDic[(int)start.DayOfWeek] = start;
            AddFamilyMsg(notice.text);
        }
        else if (notice.type != NoticeInfo.Type.Speaker)
        {
            SendSystemChat(notice); 
        }
        else
        {
            // Speaker parameters arrive in fixed positions: 0 camp code, 1 uid, 2 name, 3 level, 4
            // head icon, 5 content; the list needs at least six entries.
            string content = msg.list[5];
            string level = msg.list[3];
            string hud = msg.list[4];
            string uid = msg.list[1];
            string name = msg.list[2];
            string camp = msg.list[0];
            
            // The player's own speaker message is not echoed into chat, though its scrolling
            // notice was already queued above. uid must parse as an integer or this throws.
            if (int.Parse(uid) != PLAYER.CurrentActorInfo.uid)
            {
                SendSpeakerMsg(content, level, hud, uid, name, camp);
            }
 
        }
    }

	/// <summary>
	/// Posts a speaker message as a Notice-type chat entry styled with the sender's name, head
	/// icon, uid and level, using the Channel_Online source.
	/// </summary>
	public void SendSpeakerMsg(string content, string level, string hud, string uid, string name, string camp)
	{
        YunvaIM.TextMsgData youvaMsg = new YunvaIM.TextMsgData();
        youvaMsg.playerInfo = new YunvaIM.ChatPlayer(0);
        youvaMsg.playerInfo.NickName = name;
        youvaMsg.playerInfo.IsMySelf = false;
        youvaMsg.playerInfo.HeadIcon = hud ;
        youvaMsg.playerInfo.GameUID = uid;
        youvaMsg.playerInfo.Level = level;
        // Camp codes %M01 and %M02 map to camp1 and camp2; any other code leaves the camp blank.
        if (camp == "%M01")
        {
            youvaMsg.playerInfo.Camp = "camp1";
        }
        else if (camp == "%M02")
        {
            youvaMsg.playerInfo.Camp = "camp2";
        }
        else
        {
            youvaMsg.playerInfo.Camp = string.Empty;
        }
        youvaMsg.isLeft = true;
        youvaMsg.SendTime = DateTime.Now;
        youvaMsg.ChatType = DEF_CHAT.Type.Notice;
        youvaMsg.RecTime = DateTime.Now;
        youvaMsg.text = content;
        youvaMsg.Source = YunvaIM.MsgSouce.Channel_Online ;

        ChatManager.Inst.ChannelDataManager.QueueNotify(youvaMsg, true);
	}

    /// <summary>
    /// Posts a plain string as a system chat line with no scrolling notice; the NoticeInfo only
    /// carries the text.
    /// </summary>
    public void AddSystemMsg(string str)
    {
        NoticeInfo notice = new NoticeInfo();
        notice.text = str;

        SendSystemChat(notice);
    }
    /// <summary>
    /// Builds a sender-less, system-type chat entry from info.text with the Channel_Online source.
    /// If ChatManager.Inst or its ChannelDataManager is not yet available, the entry is dropped
    /// rather than queued.
    /// </summary>
    private void SendSystemChat(NoticeInfo info)
    {
        YunvaIM.TextMsgData youvaMsg = new YunvaIM.TextMsgData();
        youvaMsg.playerInfo = new YunvaIM.ChatPlayer(0);
        youvaMsg.playerInfo.NickName = string.Empty;
        youvaMsg.playerInfo.IsMySelf = false;
        youvaMsg.playerInfo.Camp = string.Empty;
        youvaMsg.isLeft = true;
        youvaMsg.SendTime = DateTime.Now;
        youvaMsg.ChatType = DEF_CHAT.Type.System;
        youvaMsg.RecTime = DateTime.Now;
        youvaMsg.text = info.text;
        youvaMsg.Source = YunvaIM.MsgSouce.Channel_Online;

        if (ChatManager.Inst == null)
            return;

        if(ChatManager.Inst.ChannelDataManager == null)
            return;

        ChatManager.Inst.ChannelDataManager.QueueNotify(youvaMsg, true);
    }

    /// <summary>
    /// 添加家族消息
    /// </summary>
    /// <param name="str"></param>
    public void AddFamilyMsg(string str)
    {
        NoticeInfo notice = new NoticeInfo();
        notice.text = str;

        SendFamilyChat(notice);
    }

    /// <summary>
    /// Posts text to family chat attributed to the current player. The entry carries the player's
    /// name and level, a head icon built from hud_face_ plus the Job row's type for the player's
    /// job id, and FamilyPartyFlag set. PLAYER.CurrentActor must be non-null, since it is read
    /// before the chat-manager checks. After queueing, the method opens the chat panel, refreshes
    /// its family widget and shows the text as a tip. An early return on a missing chat manager
    /// skips these panel steps too.
    /// </summary>
    private void SendFamilyChat(NoticeInfo info)
    {
        YunvaIM.TextMsgData youvaMsg = new YunvaIM.TextMsgData();
        youvaMsg.playerInfo = new YunvaIM.ChatPlayer(0);
        youvaMsg.playerInfo.NickName = PLAYER.CurrentActor.Info.name;
        youvaMsg.playerInfo.Level = PLAYER.CurrentActor.Info.level.ToString();
        youvaMsg.playerInfo.HeadIcon = "hud_face_"+ DataListManager.inst.GetData("Job", PLAYER.CurrentActor.Info.jobID).GetString("type");
        youvaMsg.playerInfo.IsMySelf = false;
        youvaMsg.playerInfo.Camp = string.Empty;
        youvaMsg.isLeft = true;
        youvaMsg.SendTime = DateTime.Now;
        youvaMsg.ChatType = DEF_CHAT.Type.Family;
        youvaMsg.RecTime = DateTime.Now;
        youvaMsg.text = info.text;
        youvaMsg.Source = YunvaIM.MsgSouce.Channel_Online;
        youvaMsg.FamilyPartyFlag = true;

        if (ChatManager.Inst == null)
            return;

        if (ChatManager.Inst.ChannelDataManager == null)
            return;

        ChatManager.Inst.ChannelDataManager.QueueNotify(youvaMsg, true);

        Panel_Chat chatPanel = UI.GetPanel<Panel_Chat>();
        chatPanel.SetVisible(true);
        chatPanel.UpdateFamilyWidget();
        chatPanel.ShowTip(info.text);
    }

    /// <summary>
    /// Fills the notice's format template from the server's parameter list according to its type,
    /// and reports whether the notice should be kept. Each case reads fixed indices, so param must
    /// be long enough for its type. Ids are parsed with int.Parse and must exist in their data
    /// tables, since most rows are read directly. Item and pet names get a quality colour prefix
    /// from COLOR_CARD. Types with a bare break, and unlisted types, keep the template unformatted.
    /// </summary>
    public bool GetContentMsg(NoticeInfo info, List<string> param)
    {
        bool useful = true;

        switch (info.type)
        {
            // Fills the template with camp code, name and content (positions 0, 2 and 5); AddMsg
            // later reads the same list for the speaker chat line.
            case NoticeInfo.Type.Speaker: info.text = string.Format(info.text, param[0], param[2], param[5]); break;
            case NoticeInfo.Type.JJCWin: break;
            case NoticeInfo.Type.JJCWinEnd: break;
            case NoticeInfo.Type.JJCFir: info.text = string.Format(info.text, param[0], param[1], param[2], param[3]); break;
            // param[2] is a Pet table id, and its placeholder gets the pet name prefixed with its
            // quality colour; positions 0 and 1 pass through as text. PetQuality, TreasurePet and
            // KillBoss follow the same pattern.
            case NoticeInfo.Type.PetOrange:
                {
                    int id = int.Parse(param[2]);
                    Data d = DataListManager.inst.GetData("Pet", id);
                    string name = d.GetString("PetName");
                    string color = COLOR_CARD.NQualityColor(d.GetInt("Quality"));
                    string petName = color + name;
                    info.text = string.Format(info.text, param[0], param[1], petName); break;
                }
            // Two pet ids, at positions 2 and 3, are each resolved to a coloured name.
            case NoticeInfo.Type.PetRevive:
                {
                    int id1 = int.Parse(param[2]);
                    int id2 = int.Parse(param[3]);
                    Data d1 = DataListManager.inst.GetData("Pet", id1);
                    Data d2 = DataListManager.inst.GetData("Pet", id2);
                    string name1 = d1.GetString("PetName");
                    string name2 = d2.GetString("PetName");
                    string color1 = COLOR_CARD.NQualityColor(d1.GetInt("Quality"));
                    string color2 = COLOR_CARD.NQualityColor(d2.GetInt("Quality"));
                    string petName1 = color1 + name1;
                    string petName2 = color2 + name2;
                    info.text = string.Format(info.text, param[0], param[1], petName1, petName2); break;
                }
            // The monster key is passed to GetData as the raw string, not parsed to an integer as
            // in the other Monster lookups.
            case NoticeInfo.Type.BossDead: //boss击杀 [uid]剑士[guid]在龙渊窟[副本名称]击败了[怪物ID].
                Data monsterData = DataListManager.inst.GetData("Monster", param[2]);
                info.text = string.Format(info.text, param[0], param[1], monsterData.GetString("MonsterName")); break;
            // Builds the card's coloured name and a star string whose colour follows a tier of
            // card.Star / 8 with integer division; e.g. star 17 gives tier 2 and star 7 gives tier
            // 0.
            case NoticeInfo.Type.EquipStarOrange:
                {
                    int id = int.Parse(param[2]);
                    int star = int.Parse(param[3]);
                    Data d = DataListManager.inst.GetData("Card", id);
                    string color = COLOR_CARD.NQualityColor(d.GetInt("Quality"));
                    CardInfo card   = new CardInfo(d);
                    card.Star       = star;
                    string starStr  = PLAYER.GetStarName(card.Star);  
                    int level       = card.Star / 8;
                    string starColor = COLOR_CARD.NQualityColor(level);
                    string equipName = color + card.Name;
                    starColor += starStr;
                    info.text = string.Format(info.text, param[0], param[1], equipName, starColor); break;
                }
            case NoticeInfo.Type.EquipOrange:
                {
                    Data d = DataListManager.inst.GetData("Card", int.Parse(param[2]));
                    string color = COLOR_CARD.NQualityColor(d.GetInt("Quality"));
                    // The pattern from GetPetQualiyStr is filled with the Equipment label plus an
                    // opening bracket; the coloured item name and "][-]" are then appended to
                    // close it.
                    string colorQu = string.Format(COLOR_CARD.GetPetQualiyStr(d.GetInt("Quality")), TEXT.LABEL("Equipment") + "[");
                    string equipName = colorQu + color + d.GetString("ItemName") + "][-]";
                    info.text = string.Format(info.text, param[0], param[1], equipName);
                    break;
                }
            case NoticeInfo.Type.JewelQuality: 
                {
                    Data d = DataListManager.inst.GetData("Card", int.Parse(param[2]));
                    string color = COLOR_CARD.NQualityColor(d.GetInt("Quality"));
                    string jewelName = color + d.GetString("ItemName");
                    info.text = string.Format(info.text, param[0], param[1], jewelName); 
                    break;
                }
            case NoticeInfo.Type.PetQuality: 
                {
                    int id = int.Parse(param[2]);
                    Data d = DataListManager.inst.GetData("Pet", id);
                    string name = d.GetString("PetName");
                    string color = COLOR_CARD.NQualityColor(d.GetInt("Quality"));
                    string petName = color + name;
                    info.text = string.Format(info.text, param[0], param[1], petName);
                    break;
                }
            case NoticeInfo.Type.Collect: info.text = string.Format(info.text, param[0], param[1]); break;
            case NoticeInfo.Type.System: info.text = string.Format(info.text, param[0]); break;
            case NoticeInfo.Type.CustomSystem: info.text = string.Format(info.text, param[0]); break;
            case NoticeInfo.Type.CreateFamily: info.text = string.Format(info.text, param[0], param[1], param[2]); break;
            case NoticeInfo.Type.LeaderCome: info.text = string.Format(info.text, param[0], param[1], param[2]); break;
            // param[2] is a CampTitle id, and the placeholder gets that row's Name.
            case NoticeInfo.Type.CampLevelUp: string titleStr = DataListManager.inst.GetData("CampTitle", int.Parse(param[2])).Name;
                info.text = string.Format(info.text, param[0], param[1], titleStr); break;
            case NoticeInfo.Type.KillLeader: info.text = string.Format(info.text, param[0], param[1], param[2], param[3]); break;
            case NoticeInfo.Type.KillFamous: info.text = string.Format(info.text, param[0], param[1], param[2], param[3]); break;
            case NoticeInfo.Type.TreasurePet: 
                {
                    int id = int.Parse(param[2]);
                    Data d = DataListManager.inst.GetData("Pet", id);
                    string name = d.GetString("PetName");
                    string color = COLOR_CARD.NQualityColor(d.GetInt("Quality"));
                    string petName = color + name;
                    info.text = string.Format(info.text, param[0], param[1], petName);
                    break;
                }
            case NoticeInfo.Type.TreasureItem:
                {
                    Data d = DataListManager.inst.GetData("Card", int.Parse(param[2]));
                    string color = COLOR_CARD.NQualityColor(d.GetInt("Quality"));
                    string jewelName = color + d.GetString("ItemName");
                    info.text = string.Format(info.text, param[0], param[1], jewelName);
                    break;
                }
            case NoticeInfo.Type.EncounterBoss: 
                {
                    // The pet id in param[3] is replaced by the quality-coloured pet name in the
                    // text.
                    int id = int.Parse(param[3]);
                    Data d = DataListManager.inst.GetData("Pet", id);
                    string name = d.GetString("PetName");
                    string color = COLOR_CARD.NQualityColor(d.GetInt("Quality"));
                    string petName = color + name;
                    info.text = string.Format(info.text, param[0], param[1], param[2], petName);
                    break;
                }
            case NoticeInfo.Type.KillBoss: 
                {
                    int id = int.Parse(param[2]);
                    Data d = DataListManager.inst.GetData("Pet", id);
                    string name = d.GetString("PetName");
                    string color = COLOR_CARD.NQualityColor(d.GetInt("Quality"));
                    string petName = color + name;
                    info.text = string.Format(info.text, param[0], param[1], petName);
                    break;
                }
            case NoticeInfo.Type.LeaderOnline: info.text = string.Format(info.text, param[0], param[1]); break;
            case NoticeInfo.Type.LeaderVote: 
                {
                    string str = string.Empty;
                    // A vote value of 1 or 2 selects one of two labels; any other value fills the
                    // placeholder with an empty string.
                    int id = int.Parse(param[1]);
                    if (id == 1)
                    {
                        str = TEXT.LABEL("ZYLM");
                    }
                    else if (id == 2)
                    {
                        str = TEXT.LABEL("HJWD");
                    }
                    info.text = string.Format(info.text, param[0], str);
                    break;
                }
            case NoticeInfo.Type.GoddessPool: info.text = string.Format(info.text, param[0], param[1], param[2]); break;
            case NoticeInfo.Type.HonorFirNotify:
            case NoticeInfo.Type.HonorSecNotify:
            case NoticeInfo.Type.HonorThirdNotify: break;
            case NoticeInfo.Type.HonorTotalKill1:
            case NoticeInfo.Type.HonorTotalKill2:
            case NoticeInfo.Type.HonorTotalKill3:
            case NoticeInfo.Type.HonorTotalKill4:
            case NoticeInfo.Type.HonorTotalKill5:
            case NoticeInfo.Type.HonorTotalKill6:
            case NoticeInfo.Type.HonorTotalKill7:
            case NoticeInfo.Type.HonorTotalKill8:
            case NoticeInfo.Type.HonorContinueKill1:
            case NoticeInfo.Type.HonorContinueKill2:
            case NoticeInfo.Type.HonorContinueKill3:
            case NoticeInfo.Type.HonorContinueKill4:
            case NoticeInfo.Type.HonorContinueKill5:
            case NoticeInfo.Type.HonorContinueKill6:
            case NoticeInfo.Type.HonorContinueKill7:
            case NoticeInfo.Type.HonorContinueKill8:
                info.text = string.Format(info.text, param[0], param[1], param[2]);
                break;
            case NoticeInfo.Type.HonorStopKill: info.text = string.Format(info.text, param[0], param[1], param[2], param[3], param[4]); break;
            // The four lucky-draw types share this block. param[2] is a reward key passed to
            // LuckDraw for name, id and description, param[1] is the player name and param[3] the
            // count. When the reward is marked for panel display and the matching draw panel is
            // visible, a LuckDrawMsg is recorded in that type's list. If the panel is also on the
            // matching tab, a delayed reward-list refresh starts with key 1 to 4.
            case NoticeInfo.Type.LuckyDraw: 
            case NoticeInfo.Type.LuckyAdvancedDraw:
            case NoticeInfo.Type.LuckyDimaondNormal:
            case NoticeInfo.Type.LuckyDiamondAdvanced: 
                {
                var lucyDrawInst    = LuckDraw.Inst;
                int type1           = int.Parse(param[2]);
                string type1Str     = lucyDrawInst.GetRewardName(type1);
                string playName     = param[1];
                int num             = int.Parse(param[3]);
                int id              = lucyDrawInst.GetRewardId(type1);
                string dec          = lucyDrawInst.GetRewardDec(type1);
                // The count is formatted from the raw param[3] string; the parsed num is used only
                // for the panel message.
                info.text           = string.Format(info.text, param[0], playName, type1Str, param[3]);
                var showInPanel     = lucyDrawInst.ShowInPanel(type1);

                if (showInPanel)            //显示到界面
                {
                    if (info.type == NoticeInfo.Type.LuckyDraw)  //普通抽奖
                    {
                        if (UI.IsPanelVisible<Panel_LuckyDraw>() == true)
                        {
                            var msg = new LuckDrawMsg(playName, id, num, dec, showInPanel);
                            lucyDrawInst.MsgNormalList.Add(msg.Token, msg);

                            var panel = UI.GetPanel<Panel_LuckyDraw>();
                            if (panel.StateInfo == Panel_LuckyDraw.State.Normal)
                            {
                                panel.StartCoroutine(panel.DelayUpdateRewardList(1));
                            }
                        }
                    }
                    else if (info.type == NoticeInfo.Type.LuckyAdvancedDraw)
                    {
                        if (UI.IsPanelVisible<Panel_LuckyDraw>() == true)
                        {
                            var msg = new LuckDrawMsg(playName, id, num, dec, showInPanel);
                            lucyDrawInst.MsgAdvancedList.Add(msg.Token, msg);
                            
                            var panel = UI.GetPanel<Panel_LuckyDraw>();
                            if (panel.StateInfo == Panel_LuckyDraw.State.Advanced)
                            {
                                panel.StartCoroutine(panel.DelayUpdateRewardList(2));
                            }
                        }
                    }
                    else if (info.type == NoticeInfo.Type.LuckyDimaondNormal)//钻石普通
                    {
                        if (UI.IsPanelVisible<Panel_DiamondLuckyDraw>() == true)
                        {
                            var msg = new LuckDrawMsg(playName, id, num, dec, showInPanel);
                            lucyDrawInst.MsgDiamondNormalList.Add(msg.Token, msg);

                            var panel = UI.GetPanel<Panel_DiamondLuckyDraw>();
                            if (panel.StateInfo == Panel_DiamondLuckyDraw.State.Normal)
                            {
                                panel.StartCoroutine(panel.DelayUpdateRewardList(3));
                            }
                        }
                    }
                    else if (info.type == NoticeInfo.Type.LuckyDiamondAdvanced)//钻石高级
                    {
                        if (UI.IsPanelVisible<Panel_DiamondLuckyDraw>() == true)
                        {
                            var msg = new LuckDrawMsg(playName, id, num, dec, showInPanel);
                            lucyDrawInst.MsgDiamondAdvancedList.Add(msg.Token, msg);

                            var panel = UI.GetPanel<Panel_DiamondLuckyDraw>();
                            if (panel.StateInfo == Panel_DiamondLuckyDraw.State.Advanced)
                            {
                                panel.StartCoroutine(panel.DelayUpdateRewardList(4));
                            }
                        }
                    }
                }

                // LuckDraw.Show alone decides whether the scrolling notice is kept. The panel
                // bookkeeping above has already run even when this returns false.
                useful = lucyDrawInst.Show(type1); 
                break;
                }
            case NoticeInfo.Type.CampBattleStart: break;
            // Camp code %M01 or %M02 picks one of two labels, and any other code leaves it empty.
            // RedPackWall, CardEffect, WeddingTrumpet and WeddingRewardFir use the same mapping.
            case NoticeInfo.Type.CampBattleEnd:
                {
                string campStr = string.Empty;
                if (param[0] == "%M01")
                {
                        campStr = TEXT.LABEL("ZYLM");
                }
                else if (param[0] == "%M02")
                {
                        campStr = TEXT.LABEL("HJWD");
                }

                info.text = string.Format(info.text, campStr);
                break;
                }
            case NoticeInfo.Type.ActivityMount:
                {
                    int id = int.Parse(param[2]);
                    Data d = DataListManager.inst.GetData("PetMounts", id);
                    string name = d.GetString("PetName");
                    string color = COLOR_CARD.NQualityColor(d.GetInt("Quality"));
                    string petName = color + name;
                    info.text = string.Format(info.text, param[0], param[1], petName);
                    break;
                }
            case NoticeInfo.Type.PVPExpTotalKill1:
            case NoticeInfo.Type.PVPExpTotalKill2:
            case NoticeInfo.Type.PVPExpTotalKill3:
            case NoticeInfo.Type.PVPExpTotalKill4:
            case NoticeInfo.Type.PVPExpTotalKill5:
            case NoticeInfo.Type.PVPExpTotalKill6:
            case NoticeInfo.Type.PVPExpTotalKill7:
            case NoticeInfo.Type.PVPExpTotalKill8:
            case NoticeInfo.Type.PVPExpContinueKill1:
            case NoticeInfo.Type.PVPExpContinueKill2:
            case NoticeInfo.Type.PVPExpContinueKill3:
            case NoticeInfo.Type.PVPExpContinueKill4:
            case NoticeInfo.Type.PVPExpContinueKill5:
            case NoticeInfo.Type.PVPExpContinueKill6:
            case NoticeInfo.Type.PVPExpContinueKill7:
            case NoticeInfo.Type.PVPExpContinueKill8:
                {
                    // Position 0 is a Zone id, replaced by its mapName; positions 1 to 3 pass
                    // through.
                    int mapId   = int.Parse(param[0]);
                    Data mapD   = DataListManager.inst.GetData("Zone", mapId);
                    //[qid]暗杀[zone]击败了[target].击杀数量[num]
                    info.text   = string.Format(info.text, mapD.GetString("mapName"), param[1], param[2], param[3]);
                    break;
                }
            case NoticeInfo.Type.PVPExpStopKill:
                {
                    // Same zone lookup as above, followed by five pass-through values, so the list
                    // needs six entries.
                    int mapId   = int.Parse(param[0]);
                    Data mapD   = DataListManager.inst.GetData("Zone", mapId);
                    //[qid]暗杀[zone]击败了[target].截断了[target].总共击杀[num].
                    info.text   = string.Format(info.text, mapD.GetString("mapName"), param[1], 
                        param[2], param[3], param[4], param[5]);
                    break;
                }
            case NoticeInfo.Type.OpenRewardBox:
                {
                    //恭喜[uid]打开开服宝箱,获得了"[Card]"3个,获得了"[Card]"5个获得了"[Resource]".
                    int num         = int.Parse(param[2]);
                    // The first reward, param[2], is always treated as a Card id.
                    Data d          = DataListManager.inst.GetData("Card", num);
                    string miniColor= COLOR_CARD.NQualityColor(d.GetInt("Quality"));
                    string n1       = miniColor + d.GetString("ItemName") + COLOR.NEnd;

                    string itemName2 = string.Empty;
                    num              = int.Parse(param[3]);
                    // The second reward id picks its table by range: 1000 to 40000000 inclusive is
                    // a card, above 40000000 a pet, and below 1000 a camp gem. E.g. 50000000
                    // resolves as a pet and 500 as a camp gem.
                    if (num >= 1000 && num <= 40000000)//道具
                    {
                        d           = DataListManager.inst.GetData("Card", num);
                        // Cards with Type 2 and ItemType 4 take their colour from GetJewelGrade
                        // instead of NQualityColor.
                        if (d.GetInt("Type") == 2 && d.GetInt("ItemType") == 4)
                        {
                            miniColor = COLOR_CARD.GetJewelGrade(d.GetInt("Quality"));
                        }
                        else
                        {
                            miniColor = COLOR_CARD.NQualityColor(d.GetInt("Quality"));
                        }
                        itemName2 = miniColor + DataListManager.inst.QueryName(ItemType.CARD, num) + COLOR.NEnd;
                    }
                    else if (num > 40000000)//宠物
                    {
                        d           = DataListManager.inst.GetData("Pet", num);
                        miniColor   = COLOR_CARD.NQualityColor(d.GetInt("Quality"));
                        itemName2   = miniColor + DataListManager.inst.QueryName(ItemType.Pet, num) + COLOR.NEnd;
                    }
                    else   //龙晶
                    {
                        // Camp gems use this fixed prefix string instead of a quality lookup.
                        miniColor   = "[D99C03]";
                        itemName2   = miniColor + DataListManager.inst.QueryName(ItemType.CAMPGEM, num) + COLOR.NEnd;
                    }

                    // Both names are closed with COLOR.NEnd; param[4] passes through as the fifth
                    // value.
                    info.text       = string.Format(info.text, param[0], param[1], n1, itemName2, param[4]);
                    break;
                }
            case NoticeInfo.Type.JewelSet: 
                {
                    //恭喜[uid]完成12个[seq]宝石卡片的收集获得1.跑马灯内容：恭喜[Uid]完成12个[Seq]宝石卡片的收集获得3
                    int num = int.Parse(param[2]);
                    // param[2] is a Card id coloured by jewel grade. param[3] is parsed to an
                    // integer, so a non-numeric count throws.
                    Data d  = DataListManager.inst.GetData("Card", num);
                    string color = COLOR_CARD.GetJewelGrade(d.GetInt("Quality"));
                    string jewelName = color + d.GetString("ItemName") + COLOR.NEnd;

                    int num2    = int.Parse(param[3]);
                    info.text   = string.Format(info.text, param[0], param[1], jewelName, num2);
                    break;
                }
            case NoticeInfo.Type.StarSet: 
                {
                    //[uid]剑士[guid]完成12个+8星以上装备，获得2,000点魔钻奖励
                    int num = int.Parse(param[2]);
                    // param[2] is a star count, turned into display text by GetEquipStarStr.
                    string starStr = COLOR_CARD.GetEquipStarStr(num, true);
                    info.text = string.Format(info.text, param[0], param[1], starStr);
                    break;
                }
            case NoticeInfo.Type.CampChiefMount:
                {
                    int id = int.Parse(param[2]);
                    Data d = DataListManager.inst.GetData("PetMounts", id);
                    string name = d.GetString("PetName");
                    string color = COLOR_CARD.NQualityColor(d.GetInt("Quality"));
                    string petName = color + name;
                    info.text = string.Format(info.text, param[0], param[1], petName);
                    break;
                }
            case NoticeInfo.Type.PVPBoss: 
                {
                    //夺旗战场BOSS [Monster]出现在吉尔米柯山口，消灭后可获得大量龙晶！
                    int num = int.Parse(param[0]);
                    Data d = DataListManager.inst.GetData("Monster", num);
                    info.text = string.Format(info.text, d.GetString("MonsterName"));
                    break;
                }
            case NoticeInfo.Type.PVPBossKilled: 
                {
                    //[uid]剑士[guid]成功击杀夺旗战场BOSS[Monster]，
                    int num = int.Parse(param[2]);
                    Data d = DataListManager.inst.GetData("Monster", num);
                    info.text = string.Format(info.text, param[0], param[1], d.GetString("MonsterName"));
                    break;
                }
            case NoticeInfo.Type.SingleMapItem://单机副本通关大奖广播“恭喜剑士[uid]通关了[mapname]并获得了”[itemname]”！！！。
                {
                    int num = int.Parse(param[2]);
                    Data d = DataListManager.inst.GetData("Card", num);
                    string miniColor = COLOR_CARD.NQualityColor(d.GetInt("Quality"));
                    string itemName = miniColor + d.GetString("ItemName");
                    info.text = string.Format(info.text, param[0], param[1], itemName);
                    break;
                }
            case NoticeInfo.Type.FamilyDungeon: 
                {
                    // param[1] is a DungeonText id, and its NameCHS replaces it in the text.
                    int mapId = int.Parse(param[1]);
                    Data mapD = DataListManager.inst.GetData("DungeonText", mapId);
                    info.text = string.Format(info.text, param[0], mapD.GetString("NameCHS"), param[2]);
                    break;
                }
            // FamilyParty formats only param[0]; AddMsg parses the same value as a time for the
            // party schedule.
            case NoticeInfo.Type.FamilyParty: info.text = string.Format(info.text, param[0]); break;
            case NoticeInfo.Type.FamilyWarSemifinalsReady: break;
            case NoticeInfo.Type.FamilyWarSemifinalsStart: break;
            case NoticeInfo.Type.FamilyWarSemifinalsEnd: info.text = string.Format(info.text, param[0]); break;
            case NoticeInfo.Type.FamilyWarFinalsReady: break;
            case NoticeInfo.Type.FamilyWarFinalsStart: break;
            case NoticeInfo.Type.FamilyWarFinalsEnd: info.text = string.Format(info.text, param[0]); break;
            case NoticeInfo.Type.RedPackWall://恭喜%s阵营%s剑士抢到壁咚大红包%s
                {
                    string campStr = string.Empty;
                    if (param[0] == "%M01")
                    {
                        campStr = TEXT.LABEL("ZYLM");
                    }
                    else if (param[0] == "%M02")
                    {
                        campStr = TEXT.LABEL("HJWD");
                    }
                    // Unlike the Parse calls elsewhere, this id is converted with
                    // ZALVEROUtil.ToInt.
                    Data d = DataListManager.inst.GetData("RedPacket", ZALVEROUtil.ToInt(param[2]));
                    string s = d.GetString("ItemName");

                    info.text = string.Format(info.text, campStr ,param[1], s);
                    break;
                }
            case NoticeInfo.Type.CardEffect://恭喜%s阵营%s剑士在冰天雪地使用雪花结晶得到大量经验
                {
                    string campStr = string.Empty;
                    if (param[0] == "%M01")
                    {
                        campStr = TEXT.LABEL("ZYLM");
                    }
                    else if (param[0] == "%M02")
                    {
                        campStr = TEXT.LABEL("HJWD");
                    }

                    // Missing Zone or Card rows are tolerated here: a null row gives an empty
                    // string instead of failing.
                    Data d1 = DataListManager.inst.GetData("Zone", int.Parse(param[2]));
                    Data d2 = DataListManager.inst.GetData("Card", ZALVEROUtil.ToInt(param[3]));

                    info.text = string.Format(info.text, campStr, param[1], d1 == null ? string.Empty : d1.GetString("mapName"),
                        d2 == null ? string.Empty : d2.GetString("ItemName"));
                    break;
                }
            case NoticeInfo.Type.WeddingTrumpet://世界公告-婚礼喜帖 
                {
                    string campStr = string.Empty;
                    if (param[0] == "%M01")
                    {
                        campStr = TEXT.LABEL("ZYLM");
                    }
                    else if (param[0] == "%M02")
                    {
                        campStr = TEXT.LABEL("HJWD");
                    }

                    // param[2] must contain a colon. E.g. "20:30" yields "20" and "30" for the
                    // WeddingDateFormat label; a value without a colon throws on arrStr[1].
                    string[] arrStr = param[2].Split(new char[] { ':' });
                    info.text = string.Format(info.text, campStr, param[1], string.Format(TEXT.LABEL("WeddingDateFormat"), arrStr[0], arrStr[1]));

                    break;
                }
            case NoticeInfo.Type.WeddingRewardFir://世界公告-婚礼概率获得一等奖
                {
                    string campStr = string.Empty;
                    if (param[0] == "%M01")
                    {
                        campStr = TEXT.LABEL("ZYLM");
                    }
                    else if (param[0] == "%M02")
                    {
                        campStr = TEXT.LABEL("HJWD");
                    }
                    info.text = string.Format(info.text, campStr, param[1], param[2]);
                    break;
                }
            // Unlisted types keep the raw template and count as useful.
            default: break;
        }

        // False only when a lucky-draw reward's Show check fails; every other path returns true.
        return useful;
    }
}
