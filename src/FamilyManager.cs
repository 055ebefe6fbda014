// The player's family (guild) state, its requests and what their replies change.
using System;
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;
using UnityEngine;

public class FamilyManager
{
    /// <summary>
    /// Holds the place where a member asked for help. GoToHelp sends that place to the server.
    /// </summary>
    public class FamilyHelp
    {
        int mapId, channel;
        float posX, posY;

        public void SetInfo(int mapId, int channel, float posX, float posY)
        {
            this.mapId = mapId;
            this.channel = channel;
            this.posX = posX;
            this.posY = posY;
        }

        /// <summary>
        /// Uses whatever SetInfo stored last. Before any call, all values are zero.
        /// </summary>
        public void GoToHelp()
        {
            NET.GAME_REQ.PKS_CZ_HELP_FAMILY_MEMBER(mapId, channel, posX, posY);
        }
    }

    private static FamilyManager mInst = null;
    /// <summary>
    /// Created on first access and shared from then on.
    /// </summary>
    public static FamilyManager Inst
    {
        get
        {
            if (mInst == null)
                mInst = new FamilyManager();
            return mInst;
        }
    }

    /// <summary>
    /// Family id as currently known. -1 means no family, and a successful quit sets it back to -1.
    /// </summary>
    public int RealTimeFamilyId = -1;
    /// <summary>
    /// The player's own title, stored as the int of FamilyMemberInfo.Type.
    /// </summary>
    public int RealTimeTitle;
    public int RealTimeLevel;
    /// <summary>
    /// True while the last known apply list is non-empty.
    /// </summary>
    public bool HasApplyEvent;
    public bool BlessOpenInQuest;

    /// <summary>
    /// The family last shown in detail. Member pages after the first are merged into it.
    /// </summary>
    public FamilyInfo CurInfo;
    /// <summary>
    /// The player's own entry in CurInfo.MemDic, found by the current actor's uid.
    /// </summary>
    public FamilyMemberInfo CurMemInfo;
    public List<FamilyInfo> FamilyList = new List<FamilyInfo>();
    public List<FamilyInfo> RankList = new List<FamilyInfo>();
    public FamilyInfo RankOwnInfo;
    public List<ApplyInfo> ApplyList = new List<ApplyInfo>();
    Dictionary<int, PracticeInfo> mPracticeList = new Dictionary<int, PracticeInfo>();
    /// <summary>The practices of the FamilyPractice table, read on first use.</summary>
    public Dictionary<int, PracticeInfo> PracticeList
    {
        get
        {
            // An empty dictionary means the table has not been read, so it is read once. If the
            // table is missing or empty, it is tried again on every access.
            if (mPracticeList.Count == 0)
            {
                var list = DataProperty.DataListManager.inst.GetDataList("FamilyPractice");
                for (int i = 0; list != null && i < list.Count; i++)
                {
                    var data = list.GetByIndex(i);
                    // Rows with the same id keep the last one.
                    mPracticeList[data.ID] = new PracticeInfo { Index = data.ID, Name = data.Name };
                }
            }
            return mPracticeList;
        }
    }
    public FamilyHelp Help = new FamilyHelp();
    /// <summary>
    /// Practice index that the next OnRecPractice reply applies to. SendPractice sets it.
    /// </summary>
    public int CurPractice = 1;
    /// <summary>
    /// Member page last requested. Open resets it to 0.
    /// </summary>
    int mMemberPage;

    public Action<List<ApplyInfo>> OnApplyList;
    public Action<string> OnSaveDeclaration;
    public Action<string> OnSaveAnnounce;
    public Action OnRefreshMat;

    /// <summary>
    /// Content type codes sent with an edit. OnRecEditContent treats any reply type other than
    /// ContentDeclaration as an announcement.
    /// </summary>
    public const int ContentDeclaration = 1;
    public const int ContentAnnounce = 2;

    public bool FunctionOpen()
    {
        return PLAYER.IsAlreadyJoin;
    }

    public bool PlayerIsTop()
    {
        return CurMemInfo != null && CurMemInfo.JobType == FamilyMemberInfo.Type.Top;
    }

    public bool IsSecond()
    {
        return CurMemInfo != null && CurMemInfo.JobType == FamilyMemberInfo.Type.Second;
    }

    public int GetCreateCost()
    {
        // Reads the CreateCost column of config row 1. Without that row the cost shows as 0.
        var data = DataProperty.DataListManager.inst.GetData("FamilyConfig", 1);
        return data == null ? 0 : data.GetInt("CreateCost");
    }

    public string LastLoginTime(DateTime time)
    {
        // Measures against the synced time from RefreshTimer rather than the device clock.
        // Example: 26 hours shows 1 day, 90 minutes shows 1 hour, and 20 seconds still shows 1
        // minute.
        TimeSpan span = RefreshTimer.inst.GetSyncTime() - time;
        if (span.TotalDays >= 1)
            return string.Format(TEXT.LABEL("FamilyOfflineDay"), (int)span.TotalDays);
        if (span.TotalHours >= 1)
            return string.Format(TEXT.LABEL("FamilyOfflineHour"), (int)span.TotalHours);
        return string.Format(TEXT.LABEL("FamilyOfflineMinute"), Math.Max(1, (int)span.TotalMinutes));
    }

    /// <summary>Members in rank order (leader first), online before offline, then by history contribution.</summary>
    public List<FamilyMemberInfo> GetMemberList(Dictionary<int, FamilyMemberInfo> dic)
    {
        List<FamilyMemberInfo> list = new List<FamilyMemberInfo>(dic.Values);
        // Ranks compare by enum value. Example: two offline members of equal rank with 500 and 300
        // contribution sort 500 first. List.Sort is not stable, so full ties may swap.
        list.Sort(delegate(FamilyMemberInfo a, FamilyMemberInfo b)
        {
            if (a.JobType != b.JobType)
                return a.JobType.CompareTo(b.JobType);
            if (a.Online != b.Online)
                return a.Online ? -1 : 1;
            return b.HistoryContribution.CompareTo(a.HistoryContribution);
        });
        return list;
    }

    /// <summary>
    /// The server's contributed value fills both history and current contribution. An unparsable
    /// last-login time leaves OfflineTime at its default.
    /// </summary>
    public static FamilyMemberInfo GetMemberInfo(PKS_ZC_FAMILY_MEMBER_INFO tmp)
    {
        var mem = new FamilyMemberInfo();
        mem.Uid = tmp.uid;
        mem.Name = tmp.name;
        mem.Level = tmp.level;
        mem.JobID = tmp.job;
        mem.JobType = (FamilyMemberInfo.Type)tmp.title;
        mem.HistoryContribution = tmp.contributed;
        mem.Contribution = tmp.contributed;
        mem.Online = tmp.isOnline;
        DateTime.TryParse(tmp.lastLoginTime, out mem.OfflineTime);
        return mem;
    }

    #region requests
    /// <summary>Opens the family page: the server answers with the family list, or with the player's own family.</summary>
    public void Open()
    {
        // Page 0 restarts the member paging that RequestNextMemberPage continues.
        mMemberPage = 0;
        NET.GAME_REQ.FamilyInfo(0);
    }

    public void RequestNextMemberPage(FamilyInfo info)
    {
        // Asks for another page only while fewer members are known than the family total. The page
        // counter advances before the request is sent.
        if (info != null && info.MemDic.Count < info.TotalMemCnt)
            NET.GAME_REQ.FamilyInfo(++mMemberPage);
    }

    public void Search(string name)
    {
        // An empty or null name shows a message instead of sending a search.
        if (string.IsNullOrEmpty(name))
        {
            UI.FloatingBox(TEXT.MESSAGE("FamilySearchEmpty"), 100);
            return;
        }
        NET.GAME_REQ.FamilySearch(name);
    }

    public void RequsetApplyFamily(int id)
    {
        NET.GAME_REQ.FamilyJoin(id);
    }

    public void SendCreateInfo(string name, string declaration)
    {
        NET.GAME_REQ.FamilyCreate(name, declaration);
    }

    public void SendRequestApplyList()
    {
        NET.GAME_REQ.FamilyApplyList(0);
    }

    public void SendAcceptMsg(int uid)
    {
        NET.GAME_REQ.FamilyAcceptApply(uid, true);
    }

    public void SendAssign(int uid, FamilyMemberInfo.Type type)
    {
        NET.GAME_REQ.FamilyChangeTitle(uid, (int)type);
    }

    public void SendKick(int uid)
    {
        NET.GAME_REQ.FamilyKick(uid);
    }

    public void Quit()
    {
        // A leader whose family has other members gets the FamilyTopQuit text. Everyone else,
        // including a leader alone, gets the plain confirmation. The request is sent only after
        // the player confirms.
        string text = PlayerIsTop() && CurInfo != null && CurInfo.TotalMemCnt > 1 ? TEXT.MESSAGE("FamilyTopQuit") : TEXT.MESSAGE("FamilyQuitConfirm");
        UI.MessageBoxInfo1(text, "MESSAGE_YES", "MESSAGE_NO", false, "UI_Overstory", delegate(bool isYes)
        {
            if (isYes)
                NET.GAME_REQ.FamilyQuit();
        });
    }

    public void SendRank(int camp)
    {
        NET.GAME_REQ.FamilyRank(camp);
    }

    public void SendGoldBless()
    {
        NET.GAME_REQ.FamilyBless(false);
    }

    public void SendDiamondBless()
    {
        NET.GAME_REQ.FamilyBless(true);
    }

    public void SendUnlcok()
    {
        NET.GAME_REQ.FamilyUnlockContribution();
    }

    public void SendDeclaration(string str)
    {
        NET.GAME_REQ.FamilyEditContent(ContentDeclaration, str);
    }

    public void SendAnnounce(string str)
    {
        NET.GAME_REQ.FamilyEditContent(ContentAnnounce, str);
    }

    public void SendPracticeInfo()
    {
        NET.GAME_REQ.FamilyPracticeInfo();
    }

    public void SendPractice(int index, bool useItem, bool single)
    {
        // Stored before sending, so OnRecPractice knows which practice the reply's exp belongs to.
        CurPractice = index;
        NET.GAME_REQ.FamilyPractice(index, useItem, single);
    }
    #endregion

    #region replies
    public void OnRecList(List<FamilyInfo> list)
    {
        FamilyList = list;
        Panel_Camp panel = UI.GetPanel<Panel_Camp>();
        // The list is stored even when the panel is hidden. It is only drawn while the panel is
        // visible.
        if (panel.IsVisible())
            panel.ShowFamilyList(list);
    }

    public void OnRecDetail(PKS_ZC_FAMILY_DETAIL_INFO msg)
    {
        FamilyInfo info = NET.GAME_RES.GetSimpleInfo(msg.info);
        // A later page of the same family merges its members into CurInfo instead of replacing it.
        // Page 0, or another family, starts from a fresh info. The announcement, online count and
        // next-level contribution are overwritten either way.
        if (msg.page > 0 && CurInfo != null && CurInfo.ID == info.ID)
            info = CurInfo;
        info.Announcement = msg.announcement;
        info.OnlineCnt = msg.onlineCount;
        info.NextLevelContribution = msg.nextLevelContribution;
        foreach (var tmp in msg.memberList)
        {
            var mem = GetMemberInfo(tmp);
            info.MemDic[mem.Uid] = mem;
            // The member with the Top title becomes TopOne. If several have it, the last one in
            // the page wins.
            if (mem.JobType == FamilyMemberInfo.Type.Top)
                info.TopOne = mem;
        }
        CurInfo = info;
        RealTimeFamilyId = info.ID;
        RealTimeLevel = info.Level;
        FamilyMemberInfo own;
        // CurMemInfo and RealTimeTitle change only when the player appears in the received pages.
        // Otherwise they keep their earlier values.
        if (info.MemDic.TryGetValue(PLAYER.CurrentActorInfo.uid, out own))
        {
            CurMemInfo = own;
            RealTimeTitle = (int)own.JobType;
        }
        Panel_Camp panel = UI.GetPanel<Panel_Camp>();
        if (panel.IsVisible())
            panel.ShowFamilyDetail(CurInfo);
    }

    public void OnRecJoin(PKS_ZC_JOIN_FAMILY msg)
    {
        // Any result other than 1 counts as a failure.
        if (msg.result != 1)
        {
            UI.FloatingBox(TEXT.MESSAGE("FamilyApplyFailed"), 100);
            return;
        }
        UI.FloatingBox(TEXT.MESSAGE("FamilyApplySuccess"), 100);
        // Marks the matching family in the stored list as applied. Other entries keep their state.
        foreach (var info in FamilyList)
        {
            if (info.ID == msg.fid)
                info.Applied = true;
        }
        if (UI.IsPanelVisible<Panel_FamilyInfo>())
            UI.GetPanel<Panel_FamilyInfo>().SetVisible(false, false);
    }

    public void OnRecCreate(PKS_ZC_CREATE_FAMILY msg)
    {
        if (msg.result != 1)
        {
            // Result 25 has its own message. All other failures share one.
            UI.FloatingBox(TEXT.MESSAGE(msg.result == 25 ? "FamilyCreateNoMoney" : "FamilyCreateFailed"), 100);
            return;
        }
        UI.FloatingBox(TEXT.MESSAGE("FamilyCreateSuccess"), 100);
        // The creator is set as leader at once. Then the family chat channel is refreshed and Open
        // reloads the page.
        RealTimeFamilyId = msg.fid;
        RealTimeTitle = (int)FamilyMemberInfo.Type.Top;
        UI.GetPanel<Panel_FamilyCreate>().SetVisible(false, false);
        ChatManager.Inst.UpdateFamilyChannel();
        Open();
    }

    public void OnRecApplyList(List<ApplyInfo> list)
    {
        ApplyList = list;
        HasApplyEvent = list.Count > 0;
        if (OnApplyList != null)
            OnApplyList(list);
    }

    public void OnRecAcceptMsg(List<int> removeApplyList, List<FamilyMemberInfo> newMemberList)
    {
        // Removes handled applicants and adds accepted ones. TotalMemCnt grows only for uids not
        // yet known, so a repeated reply does not count a member twice.
        ApplyList.RemoveAll(a => removeApplyList.Contains(a.Uid));
        HasApplyEvent = ApplyList.Count > 0;
        if (CurInfo != null)
        {
            foreach (var mem in newMemberList)
            {
                if (!CurInfo.MemDic.ContainsKey(mem.Uid))
                    CurInfo.TotalMemCnt++;
                CurInfo.MemDic[mem.Uid] = mem;
            }
        }
        if (UI.IsPanelVisible<Panel_FamilyApplyList>())
            UI.GetPanel<Panel_FamilyApplyList>().Init(ApplyList);
        RefreshDetail();
    }

    /// <summary>
    /// Applies both titles from one reply: the target member's and the player's own. RealTimeTitle
    /// is updated even when the member is not in MemDic.
    /// </summary>
    public void OnRecAssign(int memberUid, int memberTitle, int myTitle)
    {
        if (CurInfo == null)
            return;
        FamilyMemberInfo mem;
        if (CurInfo.MemDic.TryGetValue(memberUid, out mem))
        {
            mem.JobType = (FamilyMemberInfo.Type)memberTitle;
            if (mem.JobType == FamilyMemberInfo.Type.Top)
                CurInfo.TopOne = mem;
        }
        if (CurMemInfo != null)
            CurMemInfo.JobType = (FamilyMemberInfo.Type)myTitle;
        RealTimeTitle = myTitle;
        RefreshDetail();
    }

    public void OnRecKick(int memberUid)
    {
        // The member count drops only when the uid was actually present.
        if (CurInfo != null && CurInfo.MemDic.Remove(memberUid))
            CurInfo.TotalMemCnt--;
        RefreshDetail();
    }

    public void OnRecQuit(PKS_ZC_QUIT_FAMILY msg)
    {
        if (msg.result != 1)
        {
            UI.FloatingBox(TEXT.MESSAGE("FamilyQuitFailed"), 100);
            return;
        }
        UI.FloatingBox(TEXT.MESSAGE("FamilyQuitSuccess"), 100);
        // Resets to the no-family state: id -1, normal title, level 0 and no current info. Then
        // chat is refreshed and the page is reloaded.
        RealTimeFamilyId = -1;
        RealTimeTitle = DEF_FAMILY.TitleNormal;
        RealTimeLevel = 0;
        CurInfo = null;
        CurMemInfo = null;
        ChatManager.Inst.UpdateFamilyChannel();
        Open();
    }

    public void OnRecEditContent(int type, string content)
    {
        if (CurInfo == null)
            return;
        if (type == ContentDeclaration)
        {
            CurInfo.Declaration = content;
            if (OnSaveDeclaration != null)
                OnSaveDeclaration(content);
        }
        else
        {
            CurInfo.Announcement = content;
            if (OnSaveAnnounce != null)
                OnSaveAnnounce(content);
        }
    }

    public void OnRecRank()
    {
        // Releases the wait overlay before the rank panel redraws.
        UI.ReleaseWait();
        UI.GetPanel<Panel_Ranks>().Refresh();
    }

    public void OnRecPracticeInfo()
    {
        Panel_FamilyPractice panel = UI.GetPanel<Panel_FamilyPractice>();
        // Passes a new list built from the dictionary values.
        panel.Init(new List<PracticeInfo>(PracticeList.Values));
        panel.SetVisible(true);
    }

    public void OnRecPractice(int exp, int multiple)
    {
        PracticeInfo info;
        // The exp goes to the practice chosen by the last SendPractice, and an unknown index is
        // ignored. Only a multiple above 1 is announced.
        if (PracticeList.TryGetValue(CurPractice, out info))
            info.Exp = exp;
        if (multiple > 1)
            UI.FloatingBox(string.Format(TEXT.MESSAGE("FamilyPracticeMultiple"), multiple), 100);
        if (UI.IsPanelVisible<Panel_FamilyPractice>())
            UI.GetPanel<Panel_FamilyPractice>().Init(new List<PracticeInfo>(PracticeList.Values));
    }
    #endregion

    /// <summary>
    /// Redraws the detail panel only when it is open and a family is loaded.
    /// </summary>
    void RefreshDetail()
    {
        if (CurInfo != null && UI.IsPanelVisible<Panel_FamilyDetail>())
            UI.GetPanel<Panel_FamilyDetail>().Init(CurInfo);
    }
}
