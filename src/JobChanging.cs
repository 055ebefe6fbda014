/*
 * Models job advancement for the current actor. Each Job table row becomes a JobChangingInfo,
 * whose "Standard" field is parsed into JobChangingCondition objects; each condition is checked
 * once, at construction, against the player's level, quest progress, cards, skills, pets or
 * equipment. JobChangingManager builds lists of rows along advancement chains from the actor's
 * job, selects a branch through keyAry and curKeyIdx, and caches base-job lists by gender. A
 * change goes through JobChangingInfo.Change, which records itself as JobChangingManager.curJob
 * before sending the request. OnJobChange can then update the actor's job and hand the reply to
 * the stored callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DataProperty;
using Message.Server.Game.Protocol.ZC;
using static NET;

/// <summary>
/// Parsed from "type:sp1:sp2". isPass and detail are settled in the constructor, so later changes
/// to the player show only in a newly built instance.
/// </summary>
public class JobChangingCondition
{
    private int type;
   
    public int sp1;
    public int sp2;
    public string detail;

    public bool isPass;

    public JobChangingCondition(string[] strAry)
    {
        type = ZALVEROUtil.ToInt(strAry[0]);
        sp1 = ZALVEROUtil.ToInt(strAry[1]);
        sp2 = ZALVEROUtil.ToInt(strAry[2]);
        // sp2 is the threshold in every case; where items are counted, sp1 is the required count.
        // The text comes from the message key "Condition" plus the type. An unrecognised type
        // leaves isPass false and detail null.
        switch (type)
        {
            // Passes when the actor's level is at least sp2.
            case 1:
                isPass = (PLAYER.CurrentActor.Info.level >= sp2);
                detail = string.Format(TEXT.MESSAGE("Condition" + type), sp2);
                break;
            // Passes only when the actor's Task value is strictly greater than sp2; the text names
            // quest sp2 by its caption_title.
            case 2:
                isPass = (PLAYER.CurrentActor.Task > sp2);
                Data qData = DataListManager.inst.GetData("Quest", sp2);
                detail = string.Format(TEXT.MESSAGE("Condition" + type), qData.GetString("caption_title"));
                break;
            // Counts cards of quality sp2 or more, both in the equipped array (empty slots
            // skipped) and in monsterCardDic, and needs at least sp1. With sp1 3 and sp2 2, two
            // equipped and one stored card of quality 2 or more give 3, so it passes.
            case 3:
                int i = 0;
                IMonsterCard_ItemInfo[] cArr = MonsterCardControl.equipedList;
                foreach (IMonsterCard_ItemInfo c in cArr)
                {
                    if (c!= null && c.MyQuality >= sp2)
                    {
                        i++;
                    }
                }
                foreach (IMonsterCard_ItemInfo c in MonsterCardControl.monsterCardDic.Values)
                {
                    if (c.MyQuality >= sp2)
                    {
                        i++;
                    }
                }

                isPass = (i >= sp1);
                detail = string.Format(TEXT.MESSAGE("Condition" + type), getGrade(sp2), sp1);
                break;
            // Counts basic skills at level sp2 or more, skipping null entries, and needs at least
            // sp1.
            case 4:
                {
                    int num = 0;
                    Dictionary<int, Share.SkillInfo> d = PLAYER.GetBasickSkills();
                    foreach (KeyValuePair<int, Share.SkillInfo> kv in d)
                    {
                        if (kv.Value != null && kv.Value.Level >= sp2)
                        {
                            num++;
                        }
                    }

                    isPass = (num >= sp1);
                    detail = string.Format(TEXT.MESSAGE("Condition" + type), sp2, sp1);
                }
                break;
            case 5:
                {
                    // Starts below any real quality so an empty pet list fails any sp2 of -999 or
                    // more.
                    int petQ = -999;

                    List<Share.PetInfo> petInfoList = PLAYER.m_petInfo_list;
                    foreach (Share.PetInfo pInfo in petInfoList)
                    {
                        if (petQ < pInfo.Quality)
                        {
                            petQ = pInfo.Quality;
                        }
                    }
                    
                    // Passing compares against sp2, the same value the text shows.
                    isPass = (petQ >= sp2);
                    detail = string.Format(TEXT.MESSAGE("Condition" + type), sp2);
                }
                break;
            // Walks each fixed slot below FixedSlot.MAX. A slot holding 0, or whose card is
            // missing from invenInvisible, is skipped; the others count when their quality reaches
            // sp2.
            case 6:
                {
                    int success = 0;
                    for (int i2 = 0; i2 < (int)FixedSlot.MAX; i2++)
                    {
                        if (PLAYER.equipSlots[i2] != 0 && PLAYER.invenInvisible[PLAYER.equipSlots[i2]] != null)
                        {
                            Share.CardInfo card_info = PLAYER.invenInvisible[PLAYER.equipSlots[i2]];
                            if (card_info.Quality >= sp2)
                            {
                                success++;
                            }
                        }
                    }

                    detail = string.Format(TEXT.MESSAGE("Condition" + type), sp2, sp1);
                    isPass = (success >= sp1);
                }
                break;
        }
    }

    /// <summary>
    /// Maps quality 0 to 4 to the grade label shown in the condition 3 text. Any other value gives
    /// null, which string.Format prints as nothing.
    /// </summary>
    private string getGrade(int num)
    {
        switch (num)
        {
            case 0:
                return "白";
            case 1:
                return "绿";
            case 2:
                return "蓝";
            case 3:
                return "紫";
            case 4:
                return "金";
        }
        return null;
    }
}

/// <summary>
/// Wraps one Job table row. Conditions are built only when a current actor exists, so an instance
/// made without one has an empty condiList.
/// </summary>
public class JobChangingInfo
{
    private Data mData;
    
    public List<JobChangingCondition> condiList = new List<JobChangingCondition>();

    Callback_Request<PKS_CC_CHANGEJOB> changeCallback;

    public JobChangingInfo(Data data)
    {
        mData = data;

        // "Standard" holds '|'-separated conditions, each split on ':' into type, sp1 and sp2.
        string cond = mData.GetString("Standard");
        string[] condAry = cond.Split( new char[]{'|'} );

        if (PLAYER.CurrentActor)
        {
            foreach (string c in condAry)
            {
                JobChangingCondition cInfo = new JobChangingCondition(c.Split(new char[] { ':' }));
                condiList.Add(cInfo);
            }
        }
    }

    public int ID
    {
        get { return mData.ID; }
    }

    public Data Info
    {
        get { return mData; }
    }

    public string Flag
    {
        get
        {
            return mData.GetString("Flag");
        }
    }

    public string FlagBg
    {
        get
        {
            return mData.GetString("FlagBg");
        }
    }

    public bool IsPlayerCurJob
    {
        get { return mData.ID == PLAYER.CurrentActor.jobData.ID; }
    }

    public string Name
    {
        get { return mData.Name; }
    }

    /// <summary>
    /// Returns the same value as Name; Change sends this value to the server.
    /// </summary>
    public string JobID
    {
        get
        {
            return mData.Name;
        }
    }

    public string Job
    {
        get { return mData.GetString("Job"); }
    }

    public int PreviewWeaponL
    {
        get { return mData.GetInt("PreviewWeaponL"); }
    }

    public int PreviewWeaponR
    {
        get { return mData.GetInt("PreviewWeaponR"); }
    }

    public string JobName
    {
        get { return mData.GetString("JobName"); }
    }

    public string Desc
    {
        get { return mData.GetString("Desc"); }
    }

    /// <summary>
    /// Reads the first condition's threshold, so it needs a non-empty condiList; the value is a
    /// level only when that condition has type 1.
    /// </summary>
    public int JobLevel
    {
        get
        {
            return condiList[0].sp2;
        }
    }

    public int JobStage
    {
        get
        {
            return mData.GetInt("Level");
        }
    }

    public string Icon
    {
        get { return mData.GetString("Icon"); }
    }

    public string LevelCondi
    {
        get
        {
            return mData.GetString("Desc");
        }
    }

    public string Detail
    {
        get
        {
            return mData.GetString("Detail");
        }
    }

    public string Guide
    {
        get
        {
            return mData.GetString("Guide");
        }
    }

    /// <summary>
    /// Looks at the first condition only, while CanChange checks them all; Change requires both.
    /// </summary>
    public bool IsEnable
    {
        get
        {
            return condiList[0].isPass;
        }
    }

    /// <summary>
    /// True when NextJob lists more than one id.
    /// </summary>
    public bool IsChuXinZ
    {
        get
        {
            return mData.GetString("NextJob").Contains("|");
        }
    }

    public string Grade
    {
        get
        {
            return mData.GetString("Grade");
        }
    }

    /// <summary>
    /// An empty NextJob marks a row without a successor.
    /// </summary>
    public bool IsFinal
    {
        get
        {
            return mData.GetString("NextJob") == string.Empty;
        }
    }

    /// <summary>
    /// Split always yields at least one piece, so an empty NextJob still produces one entry.
    /// </summary>
    public List<int> NextJobIDList
    {
        get
        {
            List<int> list = new List<int>();

            string idstr = mData.GetString("NextJob");
            string[] strAry = idstr.Split(new char[] { '|' });

            foreach (string s in strAry)
            {
                list.Add(ZALVEROUtil.ToInt(s));
            }

            return list;
        }
    }

    /// <summary>
    /// For each listed next id, follows NextJob row by row until it equals SC_JOB_NEXT.FINAL, and
    /// keeps that row's ID. The loop ends only if every chain reaches that value.
    /// </summary>
    public List<int> FinalJobIDList
    {
        get
        {
            List<int> list = new List<int>();
            
            string idstr = mData.GetString("NextJob");
            string[] strAry = idstr.Split(new char[] { '|' });

            foreach (string s in strAry)
            {
                Data jData = DataListManager.inst.GetData("Job", ZALVEROUtil.ToInt(s));

                while (jData.GetInt("NextJob") != (int)SC_JOB_NEXT.FINAL)
                {
                    jData = DataListManager.inst.GetData("Job", jData.GetInt("NextJob"));
                }

                list.Add(jData.ID);
            }

            return list;
        }
    }

    /// <summary>
    /// An empty condiList passes.
    /// </summary>
    public bool CanChange
    {
        get
        {
            foreach (JobChangingCondition cond in condiList)
            {
                if (!cond.isPass)
                    return false;
            }
            return true;
        }
    }

    /// <summary>
    /// curJob is set before the request so OnJobChange can route the reply back here. A false
    /// return means no request was sent and the callback was not stored.
    /// </summary>
    public bool Change(Callback_Request<PKS_CC_CHANGEJOB> callback = null)
    {
        if (IsEnable && CanChange)
        {
            JobChangingManager.curJob = this;
            NET.GAME_REQ.Request_ChangeJob(mData.Name, PLAYER.CurrentActor.GetPlayerSex());
            changeCallback = callback;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Without a callback the reply stops here, though OnJobChange has already updated the actor's
    /// job on success.
    /// </summary>
    public void ChangeResult(Message.Server.Game.Protocol.ZC.PKS_CC_CHANGEJOB msg)
    {
        if (changeCallback != null)
        {
            changeCallback(msg);
        }
    }
}

/// <summary>
/// Maps each branch id string from keyAry to its chain of jobs; curKeyIdx picks the list CurList
/// returns.
/// </summary>
public class JobChangingManager
{
    private static Dictionary<string, List<JobChangingInfo>> jobInfoList = new Dictionary<string, List<JobChangingInfo>>();

    private static Dictionary<int, List<JobChangingInfo>> baseJobDic = new Dictionary<int, List<JobChangingInfo>>();

    public static int curKeyIdx = 0;
    public static string[] keyAry;

    public static JobChangingInfo curJob;

    public static List<JobChangingInfo> CurList
    {
        get { return jobInfoList[keyAry[curKeyIdx]]; }
    }

    /// <summary>
    /// Matches by ID and returns -1 when the current job is absent; getCurJobIdx matches by Name
    /// and returns the list count instead.
    /// </summary>
    public static int CurJobIdx
    {
        get
        {
            for (int i = 0; i < CurList.Count; i++)
            {
                if (CurList[i].ID == PLAYER.CurrentActor.jobData.ID)
                {
                    return i;
                }
            }

            return -1;
        }
    }

    public static bool CanSwitchJob
    {
        get
        {
            string idstr = PLAYER.CurrentActor.jobData.GetString("NextJob");
            string[] strAry = idstr.Split(new char[] { '|' });
            return strAry.Length > 1;
        }
    }

    public static bool IsMyNextJob(int id)
    {
        string idstr = PLAYER.CurrentActor.jobData.GetString("NextJob");
        string[] strAry = idstr.Split(new char[] { '|' });

        foreach (string s in strAry)
        {
            int _id = ZALVEROUtil.ToInt(s);

            if (id == _id)
            {
                return true;
            }
        }

        return false;
    }

    public static bool isViewCameraEnabled = false;

    /// <summary>
    /// When the current job branches, each branch id gets a list made of the current job, then that
    /// branch's row and its successors. Otherwise GetFirst finds the branching ancestor, and the
    /// list runs from it through the row GetFirst matched, keyed by the current job's NextJob
    /// string. Must run before CurList, which reads keyAry.
    /// </summary>
    public static void Init()
    {
        isViewCameraEnabled = true;

        jobInfoList.Clear();

        string idstr = PLAYER.CurrentActor.jobData.GetString("NextJob");
        keyAry = idstr.Split(new char[] { '|' });

        if (keyAry.Length > 1)
        {
            foreach (string s in keyAry)
            {
                List<JobChangingInfo> list = GetList( 
                    PLAYER.CurrentActor.jobData,
                    ZALVEROUtil.ToInt(s));

                jobInfoList.Add(s, list);
            }
        }
        else
        {
            int secId;
            Data data = GetFirst( out secId );

            List<JobChangingInfo> list = GetList( data, secId );

            jobInfoList.Add(keyAry[0], list);
        }
    }

    /// <summary>
    /// Flips between 0 and 1, so keyAry needs two entries for CurList to work after the first
    /// switch.
    /// </summary>
    public static void SwitchList()
    {
        curKeyIdx = 1 - curKeyIdx;
    }

    /// <summary>
    /// Leaves jobInfoList and keyAry in place; Init rebuilds them.
    /// </summary>
    public static void Reset()
    {
        isViewCameraEnabled = false;
        curKeyIdx = 0;
        curJob = null;
    }

    /// <summary>
    /// Parses NextJob as one integer, so it expects a row with no branches; an empty NextJob
    /// returns null.
    /// </summary>
    public static JobChangingInfo GetNextJob(JobChangingInfo cur)
    {
        JobChangingInfo info = null;

        string idstr = cur.Info.GetString("NextJob");

        if (idstr == string.Empty)
            return info;

        int id = int.Parse(idstr);
        info = new JobChangingInfo( DataListManager.inst.GetData("Job", id) );

        return info;
    }

    /// <summary>
    /// Stops at the first job whose Name matches; if none does, the result equals the list count.
    /// </summary>
    public static int getCurJobIdx()
    {
        int i = 0;

        foreach (JobChangingInfo info in jobInfoList[keyAry[curKeyIdx]])
        {
            if (info.Name == PLAYER.CurrentActor.jobData.Name)
            {
                break;
            }
            i++;
        }
        return i;
    }

    /// <summary>
    /// On success the branch index returns to 0 and the actor's job row becomes curJob's row. The
    /// callback runs for every result, and curJob stays set until Reset.
    /// </summary>
    public static void OnJobChange(Message.Server.Game.Protocol.ZC.PKS_CC_CHANGEJOB msg)
    {
        if (msg.result == Message.Server.Game.Protocol.ZCDefine.CC_CHANGEJOB.SUCCESS)
        {
            curKeyIdx = 0;
            if (curJob != null)
            {
                PLAYER.CurrentActor.jobData = DataListManager.inst.GetData("Job", curJob.ID);
            }
        }
        if (curJob != null)
        {
            curJob.ChangeResult(msg);
        }
    }

    /// <summary>
    /// A job with an empty PreJobList is itself the basic job; otherwise the ancestor found by
    /// GetFirst takes its place.
    /// </summary>
    public static JobChangingInfo GetBasicJob()
    {
        if (PLAYER.CurrentActor.jobData.GetString("PreJobList") == string.Empty)
        {
            return new JobChangingInfo(PLAYER.CurrentActor.jobData);
        }

        int secId;
        Data first = GetFirst(out secId);

        return new JobChangingInfo(first);
    }

    /// <summary>
    /// Two passes over the Job table. The first row sharing the current job's Job and Gender values
    /// gives secId. The second returns the first row whose NextJob lists several ids including that
    /// row's ID, or null if none does. The second pass reads secData, so the first pass must find a
    /// row.
    /// </summary>
    private static Data GetFirst(out int secId)
    {
        DataList list = DataListManager.inst.GetDataList("Job");
        Data secData = null;
        secId = -1;

        for (int i = 0; i < list.Count; i++)
        {
            Data _data = list.GetByIndex(i);
            if (
                _data.GetString("Job") == PLAYER.CurrentActor.jobData.GetString("Job") &&
                _data.GetString("Gender") == PLAYER.CurrentActor.jobData.GetString("Gender")
                )
            {
                secId = _data.ID;
                secData = _data;
                break;
            }
        }

        for (int i = 0; i < list.Count; i++)
        {
            Data data = list.GetByIndex(i);

            string idstr = data.GetString("NextJob");
            string[] strAry = idstr.Split(new char[] { '|' });

            if (strAry.Length > 1)
            {
                foreach (string s in strAry)
                {
                    if (s == secData.ID.ToString())
                    {
                        return data;
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Starts with first, then follows NextJob from row id until GetData returns null; an empty
    /// NextJob looks up -1. Given first A, id B, B's NextJob C and C's NextJob empty, the result is
    /// [A, B, C].
    /// </summary>
    private static List<JobChangingInfo> GetList(Data first, int id)
    {
        List<JobChangingInfo> list = new List<JobChangingInfo>();

        JobChangingInfo info = new JobChangingInfo(first);

        list.Add(info);

        Data one = DataListManager.inst.GetData("Job", id);
        if (one != null)
        {
            do
            {
                info = new JobChangingInfo(one);
                list.Add(info);

                string nextJob = one.GetString("NextJob");
                int nextId = !string.IsNullOrEmpty(nextJob) ? ZALVEROUtil.ToInt(nextJob) : -1;
                one = DataListManager.inst.GetData("Job", nextId);
            }
            while (one != null);
        }

        return list;
    }
    
    /// <summary>
    /// Built on first access and then cached, so the conditions inside reflect the player at that
    /// moment. Key 0 holds rows whose Gender is "m".
    /// </summary>
    public static List<JobChangingInfo> BaseJobMList
    {
        get
        {
            if (baseJobDic.Count == 0)
            {
                InitBaseJob();
            }
            return baseJobDic[0];
        }
    }

    /// <summary>
    /// Key 1 holds rows with any other Gender; both lists come from the same InitBaseJob pass.
    /// </summary>
    public static List<JobChangingInfo> BaseJobFList
    {
        get
        {
            if (baseJobDic.Count == 0)
            {
                InitBaseJob();
            }
            return baseJobDic[1];
        }
    }


    /// <summary>
    /// Any row whose NextJob lists more than one id counts as a base job.
    /// </summary>
    private static void InitBaseJob()
    {
        DataList list = DataListManager.inst.GetDataList("Job");
        for (int i = 0; i < list.Count; i++)
        {
            Data data = list.GetByIndex(i);

            string idstr = data.GetString("NextJob");
            string[] strAry = idstr.Split(new char[] { '|' });

            if (strAry.Length > 1)
            {
                JobChangingInfo info = new JobChangingInfo(data);

                if ("m" == data.GetString("Gender"))
                {
                    AddToDic(info, 0);
                }
                else
                {
                    AddToDic(info, 1);
                }
            }
        }
    }

    /// <summary>
    /// Creates each gender's list on first use and appends after that, so table order is kept
    /// within each list.
    /// </summary>
    private static void AddToDic(JobChangingInfo info, int key)
    {
        if (baseJobDic.ContainsKey(key))
        {
            baseJobDic[key].Add(info);
        }
        else
        {
            List<JobChangingInfo> list = new List<JobChangingInfo>();
            list.Add(info);
            baseJobDic.Add(key, list);
        }
    }

    /// <summary>
    /// Builds a fresh info for each direct successor, with its conditions checked now.
    /// </summary>
    public static List<JobChangingInfo> GetNextJobs(JobChangingInfo baseJob)
    {
        List<JobChangingInfo> list = new List<JobChangingInfo>();
        foreach (int id in baseJob.NextJobIDList)
        {
            Data data = DataListManager.inst.GetData("Job", id);
            JobChangingInfo mInfo = new JobChangingInfo(data);
            list.Add(mInfo);
        }
        return list;
    }

    /// <summary>
    /// Same for the last job of each branch, taken from FinalJobIDList.
    /// </summary>
    public static List<JobChangingInfo> GetFinalJobs(JobChangingInfo baseJob)
    {
        List<JobChangingInfo> list = new List<JobChangingInfo>();
        foreach (int id in baseJob.FinalJobIDList)
        {
            Data data = DataListManager.inst.GetData("Job", id);
            JobChangingInfo mInfo = new JobChangingInfo(data);
            list.Add(mInfo);
        }
        return list;
    }

    /// <summary>
    /// PreJobList holds either a single id or ':'-separated ids, so "12:15" unlocks 12 and 15. An
    /// empty value unlocks nothing.
    /// </summary>
    public static bool IsJobUnlock(int id)
    {
        string unlock = PLAYER.CurrentActor.jobData.GetString("PreJobList");

        bool unlockResult = false;

        if (unlock != string.Empty && unlock.Contains(":"))
        {
            string[] keys = unlock.Split(new char[] { ':' });

            foreach (string key in keys)
            {
                int i_key = int.Parse(key);
                if (id == i_key)
                {
                    unlockResult = true;
                    break;
                }
            }
        }
        else if (unlock != string.Empty)
        {
            int i_key = int.Parse(unlock);
            if (id == i_key)
            {
                unlockResult = true;
            }
        }
        return unlockResult;
    }
}
