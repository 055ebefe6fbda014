// The player's lover and wedding state (WeddingConfig row 1), the wedding requests and the ceremony's barrage.
using System.Collections.Generic;
using DataProperty;
using Message.Server.Game.Protocol.CZ;
using UnityEngine;

/// <summary>
/// One shared instance holds the wedding state. Request methods only send. The reply methods store
/// what arrives and refresh a panel only when that panel is already visible; ShowWeddingStartNotify
/// and OnGetWeddingResult also open panels themselves.
/// </summary>
public class WeddingManager
{
    public class RankingInfo
    {
        public string name1, name2, job1, job2;
        public int rank, happyValue;

        public RankingInfo(string name1, string name2, string job1, string job2, int rank, int happyValue)
        {
            this.name1 = name1;
            this.name2 = name2;
            this.job1 = job1;
            this.job2 = job2;
            this.rank = rank;
            this.happyValue = happyValue;
        }
    }

    /// <summary>
    /// frame holds -1 for an item selection and the firework's index for a firework, as
    /// OnGetWeddingItemSelect and OnGetFirework set it.
    /// </summary>
    public class BarrageInfo
    {
        public string name, msg;
        public int camp, frame;
    }

    public class LoverInfo
    {
        public int loverUid;
        public string name;
        public string jobId;
        public bool isOnline;
        public int level;
    }

    /// <summary>
    /// The strings start as empty strings, not null.
    /// </summary>
    public class WeddingInfo
    {
        public string weddingTime = string.Empty;
        public string loverName = string.Empty;
        public string loverCardId = string.Empty;
        public string jobID = string.Empty;
        public int happinessValue;
        public bool isGiftBagAlreadyOpen;
        public bool canInvite;
    }

    static WeddingManager mInst;
    /// <summary>
    /// The instance is made on the first read and is always the same object after that. Nothing in
    /// this class clears its fields, so values carry over until a later reply overwrites them.
    /// </summary>
    public static WeddingManager inst
    {
        get
        {
            if (mInst == null)
                mInst = new WeddingManager();
            return mInst;
        }
    }

    /// <summary>
    /// This is a property, not a cache: every read looks up WeddingConfig row 1 again, so
    /// ConfigList and ShowWeddingStartNotify read the table afresh each time.
    /// </summary>
    public Data weddingConfig { get { return DataListManager.inst.GetData("WeddingConfig", 1); } }
    /// <summary>
    /// Empty until the player confirms a time.
    /// </summary>
    public string weddingTime = string.Empty;
    public List<string> weddingTimes = new List<string>();
    public WeddingInfo weddingInfo = new WeddingInfo();
    public bool isEffectOn = true;
    public List<int> myNums = new List<int>();
    public RankingInfo myRankingInfo;
    public List<RankingInfo> rankings = new List<RankingInfo>();
    /// <summary>
    /// Grows with each AddToBarrageQueue call, and this class never dequeues from it.
    /// </summary>
    public Queue<BarrageInfo> barrageQueue = new Queue<BarrageInfo>();
    public string[] coupleNames = new string[2];
    public int rewardDiamond;
    /// <summary>
    /// Starts as a blank LoverInfo, so GetLoverInfo never returns null. SetLoverInfo replaces the
    /// object rather than changing it, so a reference taken earlier keeps the old values.
    /// </summary>
    LoverInfo loverInfo = new LoverInfo();

    /// <summary>
    /// UnityEngine.Random.Range with ints leaves out its upper bound, so max + 1 makes both ends
    /// possible: GetRandomInt(1, 3) gives 1, 2 or 3.
    /// </summary>
    public int GetRandomInt(int min, int max)
    {
        return Random.Range(min, max + 1);
    }

    public void SetLoverInfo(int loverUid, string name, string jobId, bool isOnline, int level)
    {
        loverInfo = new LoverInfo { loverUid = loverUid, name = name, jobId = jobId, isOnline = isOnline, level = level };
    }

    public LoverInfo GetLoverInfo()
    {
        return loverInfo;
    }

    /// <summary>
    /// Both sides go through the current actor's GetSex: the member's job is compared with the
    /// player's own jobID, and the result is true when the two values are equal.
    /// </summary>
    public bool CheckSameGender(TeamMember member)
    {
        var info = PLAYER.CurrentActorInfo;
        return info.GetSex(member.job) == info.GetSex(info.jobID);
    }

    /// <summary>
    /// String.Split keeps empty parts. An empty cell gives one empty string rather than an empty
    /// array, and "a||b" gives three entries.
    /// </summary>
    string[] ConfigList(string key)
    {
        return weddingConfig.GetString(key).Split('|');
    }

    /// <summary>
    /// The stage number is appended to the key, so stage 2 reads GroomGift2.
    /// </summary>
    public string[] GetGroomGiftList(int stage) { return ConfigList("GroomGift" + stage); }
    public string[] GetBrideGiftList(int stage) { return ConfigList("BrideGift" + stage); }
    public string[] GetHostGiftCostList(int stage) { return ConfigList("HostGiftCost" + stage); }

    #region requests
    public void GetWeddingTime()
    {
        NET.GAME_REQ.Request_GetWeddingTimes();
    }

    public void ChooseWeddingTime(string time)
    {
        // The time is stored before the request is sent. OnChooseWeddingTime empties it again if
        // the choice fails, so after a success it still holds the chosen time.
        weddingTime = time;
        NET.GAME_REQ.Request_ChooseWeddingTimes(time);
    }

    public void GetMarriedRequest(int loverUid, string time)
    {
        NET.GAME_REQ.Request_GetMarriedRequest(loverUid, time);
    }

    /// <summary>The hall is entered alone: in a team the team is left first, and TeamManager.OnQuitTeam asks again once it is.</summary>
    public void Request_EnterMarriageDungeon()
    {
        if (TeamManager.InTeam)
        {
            // The flag is raised before QuitTeam, so it is already set whatever QuitTeam sets off.
            // Returning here means no enter request goes out while the player is still in a team.
            TeamManager.joinWeddingFlag = true;
            TeamManager.QuitTeam();
            return;
        }
        NET.GAME_REQ.Request_EnterMarriageDungeon();
    }

    public void GetCurrentWeddingStatus()
    {
        NET.GAME_REQ.Request_GetWeddingCurrentIdentity();
    }

    public void SendSelectWeddingItem(int index)
    {
        NET.GAME_REQ.Request_SelectWeddingItem(index);
    }

    public void SendWeddingTrumpet()
    {
        NET.GAME_REQ.Request_SendWeddingTrumpet();
    }

    public void SendBarrage(string text)
    {
        // Null or empty text sends nothing; text made only of spaces is still sent.
        if (string.IsNullOrEmpty(text))
            return;
        NET.GAME_REQ.Request_SendBarrage(text);
    }

    public void SendFirework(int index)
    {
        NET.GAME_REQ.Request_SendFirework(index);
    }
    #endregion

    #region replies
    public void OnGetWeddingTimes(string times)
    {
        // A null or empty string gives an empty list rather than one empty entry. For example,
        // "20:00|21:00" keeps both entries.
        weddingTimes = new List<string>(string.IsNullOrEmpty(times) ? new string[0] : times.Split('|'));
        if (weddingTimes.Count == 0)
        {
            // With no times offered, nothing is chosen and weddingTime keeps its old value.
            UI.FloatingBox(TEXT.MESSAGE("WeddingTimeChooseFail"), 100, default(Color));
            return;
        }
        // Only the first offered time is put to the player. The local copy means the confirm
        // callback chooses that same value even if weddingTimes is replaced before the player
        // answers.
        string time = weddingTimes[0];
        UI.MessageBoxInfo1(string.Format(TEXT.MESSAGE("WeddingTimeConfirm"), time), "MESSAGE_YES", "MESSAGE_NO", false, "UI_Overstory", delegate(bool isYes)
        {
            if (isYes)
                ChooseWeddingTime(time);
        });
    }

    public void OnChooseWeddingTime(bool success)
    {
        if (!success)
        {
            // Undoes the value that ChooseWeddingTime stored before sending.
            weddingTime = string.Empty;
            UI.FloatingBox(TEXT.MESSAGE("WeddingTimeChooseFail"), 100, default(Color));
        }
        // The priest check panel is refreshed on success and on failure alike.
        if (UI.IsPanelVisible<Panel_WeddingPriestCheck>())
            UI.GetPanel<Panel_WeddingPriestCheck>().UpdatePanel();
    }

    /// <summary>The partner is asked; the answer goes back with the same wedding time.</summary>
    public void OnProposal(string name, string time)
    {
        UI.MessageBoxInfo1(string.Format(TEXT.MESSAGE("WeddingProposal"), name, time), "MESSAGE_YES", "MESSAGE_NO", false, "UI_Overstory", delegate(bool isYes)
        {
            NET.GAME_REQ.Request_GetMarriedAnswer(isYes ? PKS_CZ_LOVER_GET_MARRIED_ANSWER.ANSWER.AGREE : PKS_CZ_LOVER_GET_MARRIED_ANSWER.ANSWER.REFUSE, time);
        });
    }

    /// <summary>
    /// Opens no panel: after UI.ReleaseWait it only refreshes Panel_Ranks, and only when that panel
    /// is already visible.
    /// </summary>
    public void OpenLoverRanking()
    {
        UI.ReleaseWait();
        if (UI.IsPanelVisible<Panel_Ranks>())
            UI.GetPanel<Panel_Ranks>().Refresh();
    }

    public void SetCurrentWeddingStatus(string name1, string name2, string sex1, string sex2)
    {
        // The names are kept even while Panel_Wedding is hidden; a visible Panel_Wedding is also
        // told at once.
        coupleNames[0] = name1;
        coupleNames[1] = name2;
        if (UI.IsPanelVisible<Panel_Wedding>())
            UI.GetPanel<Panel_Wedding>().SetCouple(name1, name2);
    }

    public void OnGetWeddingItemSelect(int identity, string name, int selectIndex, int state, List<string> args, int camp)
    {
        // The item text is args[0] when args has entries, and otherwise the index as digits. For
        // example, args null with selectIndex 2 gives "2". A frame of -1 marks the entry as not a
        // firework.
        string item = args != null && args.Count > 0 ? args[0] : selectIndex.ToString();
        AddToBarrageQueue(name, string.Format(TEXT.MESSAGE("WeddingItemSelect"), item), camp, -1);
    }

    public void SetRewardDiamond(int total)
    {
        // Replaces the total rather than adding to it.
        rewardDiamond = total;
        if (UI.IsPanelVisible<Panel_WeddingReward>())
            UI.GetPanel<Panel_WeddingReward>().UpdateMyNums();
    }

    public void OnGetWeddingResult(List<string> numbers, List<int> myCounts)
    {
        // Unlike most replies, this one shows the panel itself, and the result is filled in before
        // the panel is made visible.
        Panel_WeddingReward panel = UI.GetPanel<Panel_WeddingReward>();
        panel.ShowResult(numbers, myCounts);
        panel.SetVisible(true, false);
    }

    /// <summary>The wedding begins: outside the hall the couple and their invited guests are asked in; in the hall the
    /// ceremony begins, and its two parties pick the host gift of its first stage (the groom's or the bride's list).</summary>
    public void ShowWeddingStartNotify(int uid1, string name1, int uid2, string name2)
    {
        // "Outside" means any zone whose id differs from WeddingConfig's MapID. A yes goes through
        // Request_EnterMarriageDungeon, so a player in a team leaves it first.
        if (Singleton<MapManager>.inst.zoneID != weddingConfig.GetInt("MapID"))
        {
            UI.MessageBox_YesNo(string.Format(TEXT.MESSAGE("WeddingEnter"), name1, name2), delegate(bool isYes)
            {
                if (isYes)
                    Request_EnterMarriageDungeon();
            });
            return;
        }
        UI.FloatingBox(TEXT.MESSAGE("WeddingStart"), 100, default(Color));
        // Guests in the hall stop after the message; only the two uids named in the notice go on
        // to pick.
        if (PLAYER.current_character_uid != uid1 && PLAYER.current_character_uid != uid2)
            return;
        var info = PLAYER.CurrentActorInfo;
        Panel_WeddingSelectHostItem panel = UI.GetPanel<Panel_WeddingSelectHostItem>();
        // The first argument is true only when the player's own sex is exactly "M". The 1 is the
        // first stage.
        panel.Init(info.GetSex(info.jobID) == "M", 1);
        panel.SetVisible(true);
    }

    public void AddToBarrageQueue(string name, string msg, int camp, int frame)
    {
        // Every entry is queued, but ShowBarrage is called only while Panel_Wedding is visible, so
        // entries added while it is hidden wait in the queue.
        barrageQueue.Enqueue(new BarrageInfo { name = name, msg = msg, camp = camp, frame = frame });
        if (UI.IsPanelVisible<Panel_Wedding>())
            UI.GetPanel<Panel_Wedding>().ShowBarrage();
    }

    public void OnGetFirework(string name, int index, int camp)
    {
        // Every firework shows the same message text; which firework it was travels only in frame,
        // as its index.
        AddToBarrageQueue(name, TEXT.MESSAGE("WeddingFirework"), camp, index);
    }
    #endregion
}
