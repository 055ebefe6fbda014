/*
 * Keeps the client-side state for the player's camp and answers the server's camp messages: the
 * totem charging, the gem-building task, elections, worship, celebrities and leaderboards. Most
 * features follow one pattern: a method sends a GAME_REQ request and stores a callback in a static
 * slot, and the matching On… handler later passes the server reply to that slot or updates a
 * panel. Init must run first, because it loads the shared CampConfig row into the static data
 * field and builds both Camp entries that CurCamp indexes into. CampTotem works with CampManager:
 * Charge records the totem in curTotem so that OnCampTotemCharge can send the server's reply back
 * to it.
 */
using Message.Server.Game.Protocol.ZC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static NET;
using Share;
using UnityEngine;

public class CampManager
{
    /// <summary>
    /// The totem whose charge request is pending. CampTotem.Charge sets it, and OnCampTotemCharge
    /// relies on it to deliver the server's result to that totem.
    /// </summary>
    public static CampTotem curTotem;
    /// <summary>
    /// The CampConfig row, which Init loads. Several getters reload it. EXPMaxCnt, ChangeCost,
    /// RandomReward and BuildOpenTime read it directly, so they need Init or one of those getters
    /// to have run first.
    /// </summary>
    private static DataProperty.Data data;
    public static int BlessingCount = 0;
    public static int AcquisitionCount = 0;
    public static int GemId = 0;
    /// <summary>
    /// The gem id from the previous acquisition message. SetGemTip compares it with the new GemId
    /// to decide whether the gem went up, went down or stayed the same. Reset sets it back to zero.
    /// </summary>
    public static int LastGemId = 0;
    public static string GemTip;
    /// <summary>
    /// Each request type has a single callback slot, so a second request made before the reply
    /// arrives replaces the first callback. CampJoin and Random share this slot.
    /// </summary>
    private static Callback_Request<PKS_ZC_JOININ_CAMP> selCallback = null;
    private static Callback_Request<PKS_ZC_REPLACE_CAMP> repCallback = null;

    /// <summary>
    /// Index into campAry for the player's camp, or -1 when the player has none. Init sets it from
    /// the camp type.
    /// </summary>
    private static int curCampIdx = -1;
    public static Camp CurCamp
    {
        get
        {
            if (curCampIdx != -1)
                return campAry[curCampIdx];
            return null;
        }
    }
    public static Camp[] campAry = new Camp[2];
    public static CampCandidates curCandidates;
    public static int TotalCandidatesCnt = 0;

    public static Dictionary<int, CampCandidates> Candidates = new Dictionary<int, CampCandidates>();

    public static bool isCelebrity = false;
    public static bool isGetCelebrityReward = false;
    public static int celebrityOffset = 0;
    public static int celebrityRank = 0;
    public static int curCampId;
    public static List<CampCelebrity> celebrityList = new List<CampCelebrity>();

    /// <summary>
    /// True when any totem of the current camp already holds enough of every material to be
    /// charged. It is false when the player has no camp.
    /// </summary>
    public static bool RedDot
    {
        get
        {
            if(CurCamp != null)
            {
                foreach (var totem in CurCamp.totemList)
                {
                    if (totem.CheckNeedMaterial())
                        return true;
                }
            }
            return false;
        }
    }
    /// <summary>
    /// Length of one energy bar in a totem. CampTotem divides and takes remainders by this value,
    /// so the configured value must not be zero.
    /// </summary>
    public static int EXPMaxCnt { get { return data.GetInt("TotemChargedCnt"); } }
    public static int ChangeCost { get { return data.GetInt("ReplaceCost"); } }
    public static int RandomReward { get { return data.GetInt("RandomReward"); } }
    public static int BlessingCntMax {
        get
        {
            var testData = DataProperty.DataListManager.inst.GetData("CampConfig", 1);
            return testData.GetInt("BlessingMaxCount");
        } 
    }
    /// <summary>
    /// Returns an empty string while the acquisition window is open. Otherwise it returns the
    /// configured open time, so the UI can show when the window opens.
    /// </summary>
    public static string BuildOpenTime
    {
        get
        {
            string str = data.GetString("AcquisitionOpenTime");
            if (CanReceiveBuildMession())
                return string.Empty;
            return str;
        }
    }

    /// <summary>
    /// Compares only the time of day, down to seconds, and ignores the date. Example with open
    /// 10:30:00 and close 22:00:00: 10:45 passes through the open-hour minute check and 15:00
    /// through the hour range, but exactly 10:30:00 and exactly 22:00:00 both return false. The
    /// result is true only strictly inside the window.
    /// </summary>
    public static bool CanReceiveBuildMession()
    {
        var data = DataProperty.DataListManager.inst.GetData("CampConfig", 1);
        string openTime = data.GetString("AcquisitionOpenTime");
        string closeTime = data.GetString("AcquisitionCloseTime");

        DateTime open = DateTime.Parse(openTime);
        DateTime close = DateTime.Parse(closeTime);

        // Uses the server-synchronised clock, so the window does not depend on the device's local
        // time.
        DateTime cur = RefreshTimer.inst.GetSyncTime();
        if ((cur.Hour > open.Hour && cur.Hour < close.Hour) ||
            (cur.Hour == open.Hour && cur.Minute > open.Minute) ||
            (cur.Hour == close.Hour && cur.Minute < close.Minute) ||
            (cur.Hour == open.Hour && cur.Minute == open.Minute && cur.Second > open.Second) ||
            (cur.Hour == close.Hour && cur.Minute == close.Minute && cur.Second < close.Second))
            return true;
        return false;
    }

    /// <summary>
    /// 领取建设6个任务时判断任务是否已被接受
    /// </summary>
    public static void OnReceiveBuildMession(PKS_ZC_GET_ACQUISITION_TASK msg)
    {
        // Any result other than NO_TIMES or SUCCESS shows nothing.
        if (msg.Result == PKS_ZC_GET_ACQUISITION_TASK.RESULT.NO_TIMES)
            UI.FloatingBox(TEXT.MESSAGE("CampBuildNoTimes"));
        else if (msg.Result == PKS_ZC_GET_ACQUISITION_TASK.RESULT.SUCCESS)
            UI.FloatingBox(TEXT.MESSAGE("CampBuildTime"));
    }

    /// <summary>
    /// Copies the counters and gem id from the server, updates the gem shown on the player's gauge
    /// bar, removes the build quest when it was deleted or committed, shows a reward panel if there
    /// is one, and then moves the battle assistant on.
    /// </summary>
    public static void OnAcquisitionTask(PKS_ZC_ACQUISITION_TASK msg)
    {
        BlessingCount = msg.BlessingCount;
        AcquisitionCount = msg.AcquisitionCount;
        GemId = msg.GemId;
       
        if(GemId > 0)
        {
            // SetGemTip has to run before LastGemId is overwritten, because it compares the old id
            // with the new one. If the order were swapped, every change would look like "not
            // changed".
            SetGemTip();
            LastGemId = GemId;
            if (PLAYER.CurrentActor)
                PLAYER.CurrentActor.m_gaugeBar.ShowGem(GemId.ToString());
        }
        else
        {
            LastGemId = 0;
            if (PLAYER.CurrentActor)
                PLAYER.CurrentActor.m_gaugeBar.HideGem();
        }

        // The quest is also removed once it is committed locally, even when the server did not
        // flag it as deleted.
        if (msg.IsDeleteTask == 1 || (QuestManager.campBuildQuest != null && QuestManager.campBuildQuest.isCommit) )//任务被删除
        {
            GameManager.inst.RemoveCampBuildQuest();//删除宝石建设的主线任务
        }

        if (msg.Reward != null)
        {
            var panel = UI.GetPanel<Panel_CampBuildRes>();
            panel.Init(msg.Reward);
            panel.SetVisible(true, false);
        }
        // Runs on every acquisition message, whatever the gem and reward outcome.
        BattleAssistManager.inst.DoNext();
    }

    /// <summary>
    /// Maps gem ids 1 to 4 to colour text. Any other id returns an empty string.
    /// </summary>
    public static string GetGemColor(int gemId)
    {
        string tip = string.Empty;
        if (gemId == 1)
            tip = TEXT.MESSAGE("White");
        else if (gemId == 2)
            tip = TEXT.MESSAGE("Green");
        else if (gemId == 3)
            tip = TEXT.MESSAGE("Blue");
        else if (gemId == 4)
            tip = TEXT.MESSAGE("Purple");
        return tip;
    }

    /// <summary>
    /// Builds the floating tip and the daily notice for the new gem. With no earlier gem it reports
    /// that a gem was got. Otherwise a lower id reports a drop, an equal id reports no change, and
    /// a higher id reports a rise. Example: going from 2 to 3 picks the "CampBuildGem3" text and
    /// the CampRockUp notice.
    /// </summary>
    private static void SetGemTip()
    {
        if (LastGemId > 0)
        {
            if (LastGemId > GemId)
            {
                GemTip = TEXT.MESSAGE("CampBuildGemDown");
                NoticeManager.Inst.ShowDailyNotice(DailyNoticeType.CampRockDown,GemId.ToString());
            }
            else if (LastGemId == GemId)
            {
                GemTip = TEXT.MESSAGE("CampBuildGemNotChange");
                NoticeManager.Inst.ShowDailyNotice(DailyNoticeType.CampRockNoChange, GemId.ToString());
            }
            else
            {
                switch (GemId)
                {
                    case 1:
                        GemTip = TEXT.MESSAGE("CampBuildGem1");
                        break;
                    case 2:
                        GemTip = TEXT.MESSAGE("CampBuildGem2");
                        break;
                    case 3:
                        GemTip = TEXT.MESSAGE("CampBuildGem3");
                        break;
                    case 4:
                        GemTip = TEXT.MESSAGE("CampBuildGem4");
                        break;
                }
                NoticeManager.Inst.ShowDailyNotice(DailyNoticeType.CampRockUp, GemId.ToString());
            }
        }
        else
        {
            NoticeManager.Inst.ShowDailyNotice(DailyNoticeType.CampRockGot, GemId.ToString());
            switch (GemId)
            {
                case 1:
                    GemTip = TEXT.MESSAGE("CampBuildGem1");
                    break;
                case 2:
                    GemTip = TEXT.MESSAGE("CampBuildGem2");
                    break;
                case 3:
                    GemTip = TEXT.MESSAGE("CampBuildGem3");
                    break;
                case 4:
                    GemTip = TEXT.MESSAGE("CampBuildGem4");
                    break;
            }
        }
        // Every tip ends with a line that shows the remaining blessing count.
        GemTip += "\n" + string.Format(TEXT.MESSAGE("RestBlessingCnt"), BlessingCount);
        UI.FloatingBox(GemTip);
    }

    public static string CampLvName
    {
        get
        {
            string curLvName = GetPeerage(PLAYER.Currrencise[CurrenciesType.Prestige]);
            return curLvName;
        }
    }

    /// <summary>
    /// Walks the CampTitle rows in list order and keeps the name of the last row whose Renown is at
    /// most the prestige. It stops at the first row that needs more, so the rows are expected in
    /// ascending Renown order. Example: with rows at 0, 100 and 500 and prestige 250, it returns
    /// the second row's name. If the first row already needs more, it returns an empty string.
    /// </summary>
    public static string GetPeerage(int prestige)
    {
        string peerage = string.Empty;
        DataProperty.DataList dataList = DataProperty.DataListManager.inst.GetDataList("CampTitle");
        for (int i = 0; i < dataList.Count; i++)
        {
            var titleData = dataList.GetByIndex(i);
            int needExp = titleData.GetInt("Renown");
            if (needExp > prestige)
            {
                break;
            }
            peerage = titleData.Name;
        }
        return peerage;
    }

    /// <summary>
    /// The Renown of the first title above the player's current prestige, or -1 when the player has
    /// reached every title.
    /// </summary>
    public static int NextPrestige
    {
        get
        {
            DataProperty.DataList dataList = DataProperty.DataListManager.inst.GetDataList("CampTitle");
            for (int i = 0; i < dataList.Count; i++)
            {
                var data = dataList.GetByIndex(i);
                int needExp = data.GetInt("Renown");
                if (needExp > PLAYER.Currrencise[CurrenciesType.Prestige])
                {
                    return needExp;
                }
            }
            return -1;
        }
    }
    /// <summary>
    /// Rebuilds both camps on every call, so earlier Camp objects and their totems are replaced.
    /// The list of totem counts only goes to the player's own camp.
    /// </summary>
    public static void Init(Util.CampType campType, List<int> totemCnt = null)
    {
        data = DataProperty.DataListManager.inst.GetData("CampConfig", 1);
        
        PLAYER.campType = campType;
        campAry[0] = new Camp(1);
        campAry[1] = new Camp(2);
        // Camp type values start at 1 for the first camp, matching the Camp(1) and Camp(2)
        // entries at index 0 and 1; NONE gives -1, no CurCamp.
        curCampIdx = (int)campType - 1;
        // With NONE the index is -1, so this check stops any access to campAry[-1].
        if (campType != Util.CampType.NONE)
            campAry[curCampIdx].SetTotemList(totemCnt);

        // Marks the charge red-dot event as changed so it is checked again against the new totems.
        Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Charge].Changed = true;
        ChatManager.Inst.UpdateCampChannel();
    }

    public static void UpdateCurCamp()
    {
        if(CurCamp != null)
        {
            CurCamp.UpdateTotems();
        }
    }

    public static int CampCelebrityCount
    {
        get {
            // Reloads the shared CampConfig row as a side effect, which is the same row Init
            // loads.
            data = DataProperty.DataListManager.inst.GetData("CampConfig", 1);
            return data.GetInt("CampCelebrityCount");
        }
    }
    public static int CampDiamondWorshipCount
    {
        get {
            data = DataProperty.DataListManager.inst.GetData("CampConfig", 1);
            return data.GetInt("CampDiamondWorshipCount"); 
        }
    }
    public static int CampWorshipCount
    {
        get {
            data = DataProperty.DataListManager.inst.GetData("CampConfig", 1);
            return data.GetInt("CampWorshipCount"); 
        }
    }

    /// <summary>
    /// Sends the join request and stores the callback. The reply arrives later through OnCampJoin.
    /// </summary>
    public static void CampJoin(int id, Callback_Request<PKS_ZC_JOININ_CAMP> callback)
    {
        GAME_REQ.Request_CampJoin(id);
        selCallback = callback;
    }

    /// <summary>
    /// The stored callback is not cleared after use, so a later reply of the same type calls it
    /// again.
    /// </summary>
    public static void OnCampJoin(PKS_ZC_JOININ_CAMP msg)
    {
        if(selCallback != null)
        {
            selCallback(msg);
        }
    }

    public static void ChangeCamp(int id, Callback_Request<PKS_ZC_REPLACE_CAMP> callback)
    {
        GAME_REQ.Request_CampChange(id);
        repCallback = callback;
    }

    public static void OnCampChange(PKS_ZC_REPLACE_CAMP msg)
    {
        if(repCallback != null)
        {
            repCallback(msg);
        }
    }

    /// <summary>
    /// Sends a join request with id 0 instead of a camp id, and uses the same reply path as
    /// CampJoin.
    /// </summary>
    public static void Random(Callback_Request<PKS_ZC_JOININ_CAMP> callback)
    {
        GAME_REQ.Request_CampJoin(0);
        selCallback = callback;
    }

    /// <summary>
    /// 充能结果
    /// </summary>
    public static void OnCampTotemCharge(PKS_ZC_TOTEM_CHARGED msg)
    {
        CampManager.curTotem.OnCharge(msg);
        CampManager.CurCamp.UpdateTotems();
    }

    /// <summary>
    /// True only when no build quest is held and no acquisitions are left.
    /// </summary>
    public static bool CampBuildQuestDone { get { return QuestManager.campBuildQuest == null && AcquisitionCount <= 0; } }
    /// <summary>
    /// Checks run in this order: acquisitions left, then a quest exists, then the quest is not
    /// complete-but-uncommitted. The first failing check shows its message and returns false.
    /// </summary>
    public static bool CanEnterCampBuildMap()//是否能进入宝石建设地图
    {
        if (AcquisitionCount <= 0)
        {
            UI.FloatingBox(TEXT.MESSAGE("AcquisitionCountNotEnough"));
            return false;
        }

        if(QuestManager.campBuildQuest == null)
        {
            UI.FloatingBox(TEXT.MESSAGE("CampBuildQuestIsNull"));
            return false;
        }

        if (QuestManager.campBuildQuest != null && QuestManager.campBuildQuest.IsComplete && !QuestManager.campBuildQuest.isCommit)
        {
            UI.FloatingBox(TEXT.MESSAGE("CampBuildQuestNeedCommit"));
            return false;
        }

        return true;
    }

    /// <summary>
    /// Refuses when a build quest is already held. Otherwise it sends the request and returns true
    /// before the server has replied.
    /// </summary>
    public static bool ReceiveCampBuildQuest()//接受宝石建设周常任务
    {
        if (QuestManager.campBuildQuest != null)
        {
            UI.FloatingBox(TEXT.MESSAGE("CampBuildQuestAlreadyExist"));
            return false;
        }

        GAME_REQ.Request_ReceiveCampBuildQuest();
        return true;
    }

    public static void Reset()
    {
        LastGemId = 0;
    }

    /// <summary>
    /// Page 1 starts a fresh list, so the cached candidates and the total are cleared first. Later
    /// pages add to the cache.
    /// </summary>
    public static void OpenElection(int page = 1)
    {
        if (page == 1)
        {
            Candidates.Clear();
            TotalCandidatesCnt = 0;
        }
        UI.Wait(true);
        GAME_REQ.Request_OpenElection(page);
    }

    /// <summary>
    /// Requests the next page only while fewer candidates are cached than the server's total. The
    /// page number is the cached count divided by 10, plus one. Example: 20 cached gives page 3,
    /// and 25 cached also gives page 3.
    /// </summary>
    public static void RequestNextElection()
    {
        if(Candidates.Count < TotalCandidatesCnt)
        {
            UI.Wait(true);
            int req_page = Candidates.Count/10;
            req_page++;
            GAME_REQ.Request_OpenElection(req_page);
        }
    }

    public static void RunFor()
    {
        GAME_REQ.Request_CampRunfor();
    }

    /// <summary>
    /// Saves the server's total and merges the page into Candidates by Uid, replacing any entry
    /// already there. It then passes every cached candidate to the panel: it redraws the panel if
    /// it is already open and shows it otherwise.
    /// </summary>
    public static void OnOpenElection(PKS_ZC_OPEN_ELECTION msg)
    {
        UI.ReleaseWait();
        var panel = UI.GetPanel<Panel_CampVote>();

        TotalCandidatesCnt = msg.Count;

        foreach (var cand in msg.PcList)
        {
            var c = new CampCandidates(cand);

            if(!Candidates.ContainsKey(c.Uid))
            {
                Candidates.Add(c.Uid, c);
            }
            else
            {
                Candidates[c.Uid] = c;
            }
        }

        List<CampCandidates> candAry = new List<CampCandidates>();
        foreach (var cand in Candidates.Values)
        {
            candAry.Add(cand);
        }

        panel.Init(candAry);
        if (panel.IsVisible())
        {
            panel.Invalidate();
        }
        else
        {
            panel.SetVisible(true);
        }
    }

    /// <summary>
    /// Votes are sent to curCandidates, which is set outside this class. The message is ignored
    /// when it is null.
    /// </summary>
    public static void OnCampVote(Message.Server.Game.Protocol.ZC.PKS_ZC_CAMP_VOTE msg)
    {
        if (curCandidates != null)
            curCandidates.OnVote(msg);
    }

    public static void OnCampRunFor(PKS_ZC_CAMP_RUNFOR msg)
    {
        if (msg.Result == PKS_ZC_CAMP_RUNFOR.RESULT.SUCCESS)
            UI.FloatingBox(TEXT.MESSAGE("CampRunForSuccess"));
        else if (msg.Result == PKS_ZC_CAMP_RUNFOR.RESULT.LEVEL_ERROR)
            UI.FloatingBox(TEXT.MESSAGE("CampRunForLevel"));
        else if (msg.Result == PKS_ZC_CAMP_RUNFOR.RESULT.NO_TIMES)
            UI.FloatingBox(TEXT.MESSAGE("CampRunForTimes"));
    }

    private static Callback_Request<PKS_ZC_CAMP_WORSHIP> worshipCallback = null;

    /// <summary>
    /// The callback can be null. In that case OnWorship does nothing with the reply.
    /// </summary>
    public static void Worship(bool isDiamond, Callback_Request<PKS_ZC_CAMP_WORSHIP> callback = null)
    {
        GAME_REQ.Request_CampWorship(isDiamond);
        worshipCallback = callback;
    }

    public static bool IsCampLeader
    {
        get { 
            return isCampLeader;
        }
        set { 
            isCampLeader = value;
        }
    }
    static bool isCampLeader;

    /// <summary>
    /// Both values come from the same verification id, so the open check and the level shown to the
    /// player match.
    /// </summary>
    public static bool VoteOpen { get { return Util.Verification.Verify(111, PLAYER.CurrentActor); } }
    public static int VoteOpenLevel { get { return Util.Verification.GetLimitLevel(111); } }

    public static void OnWorship(PKS_ZC_CAMP_WORSHIP msg)
    {
        if (worshipCallback != null)
        {
            worshipCallback(msg);
        }
    }

    private static Callback_Request<PKS_ZC_CAMP_CELEBRITY> celebrityCallback = null;

    public static void Celebrity(Callback_Request<PKS_ZC_CAMP_CELEBRITY> callback = null)
    {
        GAME_REQ.Request_CampCelebrity();
        celebrityCallback = callback;
    }

    public static void OnCelebrity(PKS_ZC_CAMP_CELEBRITY msg)
    {
        if (celebrityCallback != null)
        {
            celebrityCallback(msg);
        }
    }

    /// <summary>
    /// Checks the local verification before asking the server. When it fails, the player sees a
    /// message and no request is sent.
    /// </summary>
    public static void OpenWorship()
    {
        bool result =  Util.Verification.Verify(115, PLAYER.CurrentActor);
        if (!result)
        {
            UI.FloatingBox(TEXT.MESSAGE("NotWorShip"));
            return;
        }

        GAME_REQ.Request_CampOpenWorship();
    }

    public static void OpenCelebrity()
    {
        GAME_REQ.Request_CampOpenCelebrity();
    }

    public static void OnOpenWorship(PKS_ZC_OPEN_CAMP_WORSHIP msg)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6, false, null, 1f);

        var panel = UI.GetPanel<Panel_Worship>();
        panel.Init(msg);
        panel.SetVisible(true);
    }

    /// <summary>
    /// A player counts as a celebrity when the rank is at least 1 and below the configured
    /// CelebrityRank. The offset is rank minus that limit. Example: with a limit of 50, rank 30
    /// gives a celebrity and an offset of -20, while rank 0 gives no celebrity and an offset of
    /// -50.
    /// </summary>
    public static void OnOpenCelebrity(PKS_ZC_OPEN_CAMP_CELEBRITY msg)
    {
        celebrityRank = msg.Rank;
        DataProperty.Data data = DataProperty.DataListManager.inst.GetData("CampConfig", 1);
        int limitRank = data.GetInt("CelebrityRank");
        isCelebrity = msg.Rank > 0 && msg.Rank < limitRank;
        celebrityOffset = msg.Rank - limitRank;

        var panel = UI.GetPanel<Panel_CampCelebrity>();
        panel.Init(msg);
        panel.SetVisible(true);
    }

    /// <summary>
    /// Remembers which camp was asked for, so the code that reads the board can tell which camp the
    /// rows belong to.
    /// </summary>
    public static void LeaderBoard(int campId)
    {
        curCampId = campId;
        GAME_REQ.Request_CampLeaderBoard(campId);
    }

    /// <summary>
    /// Rebuilds celebrityList from scratch and passes each row its position in the list. It then
    /// redraws the rank panel and releases the wait set by the caller.
    /// </summary>
    public static void OnLeaderBoard(PKS_ZC_CAMP_LEADERBOARD msg)
    {
        celebrityList.Clear();
        for (int i = 0; i < msg.Ranking.PcList.Count; i++)
        {
            CampCelebrity cele = new CampCelebrity(i, msg.Ranking.PcList[i]);
            celebrityList.Add(cele);
        }

        UI.ReleaseWait();
        var panel = UI.GetPanel<Panel_RankList>();
        panel.Invalidate();
    }

    /// <summary>
    /// Changes the title at once when the actor's gauge bar is active. Otherwise it starts a
    /// coroutine on the actor to change it later. Unknown actors are ignored.
    /// </summary>
    public static void OnChangeTitle(PKS_ZC_CHANGE_TITLE msg)
    {
        var actor = CharacterManager.inst.GetActor(msg.InstanceId);
        if (actor)
        {
            if (actor.m_gaugeBar != null && actor.m_gaugeBar.gameObject != null && actor.m_gaugeBar.gameObject.activeSelf)
            {
                actor.ChangeTitle(msg.TItleId);
            }
            else
            {
                actor.StartCoroutine(actor.DelayChangeTitle(msg.TItleId));
            }
        }
    }
}

/// <summary>
/// One totem of a camp. It holds its energy, the properties for that energy level, the gain at the
/// next level, the four materials needed to charge it, and its energy split into bars. Update
/// recomputes all of these from the CampTotemCharged row for the current energy.
/// </summary>
public class CampTotem
{
    string name;
    string iconName;
    int energyCnt;
    public bool MatPass;
    public bool LevelMaxPass;
    Dictionary<string, int> propDic = new Dictionary<string, int>();
    Dictionary<string, int> propAddiDic = new Dictionary<string, int>();
    List<CardInfo> needMaterial = new List<CardInfo>();
    /// <summary>
    /// Energy split into bars, each EXPMaxCnt long, with the final bar holding the remainder.
    /// Update fills it.
    /// </summary>
    public List<int> expCnt = new List<int>();
    int totemIdx;

    /// <summary>
    /// The name and icon column names are built from the totem index. Example: totem 2 reads
    /// "Totem2Name" and "Totem2Icon" from the Camp row for campType.
    /// </summary>
    public CampTotem(int campType, int totemIdx, int energyCnt)
    {
        var campData = DataProperty.DataListManager.inst.GetData("Camp", campType);
        name = campData.GetString("Totem" + totemIdx + "Name");
        iconName = campData.GetString("Totem" + totemIdx + "Icon");
        this.energyCnt = energyCnt;
        this.totemIdx = totemIdx;
        Update();
    }

    public string Name { get { return name; } }
    public string IconName { get { return iconName; } }
    public int EnergyCnt { get { return energyCnt; } }
    /// <summary>
    /// Energy above 200 counts as over. At 200, Update computes no next-level gain.
    /// </summary>
    public bool EnergyOver { get { return energyCnt > 200; } }
    public Dictionary<string, int> PropDic { get { return propDic; } }
    public Dictionary<string, int> PropAddiDic { get { return propAddiDic; } }
    public List<CardInfo> NeedMaterial { get { return needMaterial; } }
    /// <summary>
    /// Energy still needed to fill the current bar. Example with a bar length of 10: energy 23
    /// gives 7, and energy 20 gives a full 10 because the remainder is 0.
    /// </summary>
    public int RestEnergyCnt { get { return CampManager.EXPMaxCnt - energyCnt % CampManager.EXPMaxCnt; } }

    /// <summary>
    /// Clears and rebuilds all derived data. It must run after any change to energyCnt, which is
    /// why the constructor and OnCharge call it.
    /// </summary>
    public void Update()
    {
        propDic.Clear();
        propAddiDic.Clear();
        needMaterial.Clear();
        var curData = DataProperty.DataListManager.inst.GetData("CampTotemCharged", energyCnt);
        string[] nStrAry = curData.GetString("Nature" + totemIdx).Split('|');
        SetPropDic(propDic, nStrAry);

        // At 200 energy or more there is no next row to compare, so propAddiDic stays empty.
        if (energyCnt < 200)
        {
            var nextdata = DataProperty.DataListManager.inst.GetData("CampTotemCharged", energyCnt + 1);
            string[] naStrAry = nextdata.GetString("Nature" + totemIdx).Split('|');
            SetPropDic(propAddiDic, naStrAry, nStrAry);
        }

        int needCnt = curData.GetInt("Num");
        // Reads four material ids, with column names made from the totem index and slot. Example:
        // totem 2, slot 3 reads "Id23". Each material needs the same count, taken from Num.
        for (int i = 1; i < 5; i++)
        {
            int id = curData.GetInt("Id" + totemIdx+ i);
            var cardInfo = PLAYER.GetCardByID(id);

            // When the player does not own the card, a placeholder is made from the Card table
            // with a pile of zero, so the material still shows up as missing.
            if(cardInfo == null)
            {
                var cdata = DataProperty.DataListManager.inst.GetData("Card", id);
                cardInfo = new CardInfo(cdata);

                cardInfo.pileNum = 0;
            }
            
            cardInfo.CombineNeedCnt = needCnt;
            needMaterial.Add(cardInfo);
        }

        // Integer ceiling division that gives the number of bars. Example with a bar length of 10:
        // energy 23 gives 3 bars, [10, 10, 3]. Energy 20 gives [10, 10], because a zero remainder
        // fills the last bar. Energy 0 gives no bars, and the check below then adds a single 0.
        int eCnt = (energyCnt + CampManager.EXPMaxCnt - 1) / CampManager.EXPMaxCnt;

        expCnt.Clear();
        for (int n = 0; n < eCnt; n++)
        {
            if(n == eCnt - 1)
            {
                int v = energyCnt % CampManager.EXPMaxCnt;
                if (v == 0)
                    expCnt.Add(CampManager.EXPMaxCnt);
                else
                expCnt.Add(v);
                continue;
            }
            expCnt.Add(CampManager.EXPMaxCnt);
        }
        if (expCnt.Count == 0)
            expCnt.Add(0);
    }

    /// <summary>
    /// Each entry has the form "propertyId:value". When targetAry is given, entries are paired by
    /// position and the current value is subtracted, which gives the gain. Example: next "5:30"
    /// against current "5:20" stores 10. If the current value is zero or less, the raw next value
    /// is kept. Two ids that map to the same name would make Add throw.
    /// </summary>
    private void SetPropDic(Dictionary<string, int> dic, string[] nStrAry, string[] targetAry = null)
    {
        int count = 0;
        foreach (var str in nStrAry)
        {
            string[] pStr = str.Split(':');
            int targetVal = 0;
            if (targetAry != null && targetAry.Length > count)
            {
                string[] pStr2 = targetAry[count].Split(':');
                targetVal = pStr2[1].ToInt();
                count++;
            }

            string n = PLAYER.GetPropCNNameByID(pStr[0].ToInt());
            int v = targetVal <= 0 ? pStr[1].ToInt() : pStr[1].ToInt() - targetVal;
            dic.Add(n, v);
        }
    }

    /// <summary>
    /// Returns false as soon as any material has less than its required count. An empty list
    /// returns true.
    /// </summary>
    public bool CheckNeedMaterial()
    {
        bool result = true;
        foreach (var c in needMaterial)
        {
            if (c.CurrentCount < c.CombineNeedCnt)
                return false;
        }
        return result;
    }

    /// <summary>
    /// 请求充能(1n)
    /// </summary>
    public void Charge(Callback_Request<PKS_ZC_TOTEM_CHARGED> callback)
    {
        if (CheckNeedMaterial())
        {
            UI.Wait(true);
            CampManager.curTotem = this;
            GAME_REQ.Request_CampTotemCharged(totemIdx);
            charCallback = callback;
        }
        else
            UI.FloatingBox(TEXT.MESSAGE("TotemMatNotEnough"));
    }
    private Callback_Request<PKS_ZC_TOTEM_CHARGED> charCallback = null;
    /// <summary>
    /// 充能结果(1n)
    /// </summary>
    public void OnCharge(PKS_ZC_TOTEM_CHARGED msg)
    {
        UI.ReleaseWait();
        if (msg.Result == PKS_ZC_TOTEM_CHARGED.RESULT.SUCCESS)
        {
            energyCnt = msg.Num;
            Update();

            if (charCallback != null)
            {
                charCallback(msg);
            }

            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Charge].Changed = true;
        }
        else if (msg.Result == PKS_ZC_TOTEM_CHARGED.RESULT.NOT_FINISH_QUEST)
            UI.FloatingBox(TEXT.MESSAGE("TotemQuestTip"));
    }
}
