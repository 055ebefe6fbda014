/*
 * Models one activity quest from a config row plus the server quest message, and derives its state
 * from its completion count and quest type. Type 0 quests get their state in InitState, which can
 * mark them Lock. Types 1, 3 and 4 load stamina amounts, three daily claim windows and diamond
 * amounts from RecoveryConfig. Type 5 state comes from a verification check and a PVE time
 * counter. GetRes sends a claim request typed by activeType and stores the callback that
 * GetResResult fires later, while Invalidate updates count and state from a new server message and
 * then calls the finish hook.
 */
using System;
using System.Collections.Generic;
using DataProperty;
using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;
using static NET;
using UnityEngine;
using Util;

public class ActivityQuest : IActivityQuest
{
    public delegate void OnInvalidateFinish();

    private int id;
    private string name;
    private int value;
    private int count;
    private int countMax;
    //为1时走日常活跃  为2时走消除次数
    private int activeType;
    private bool isTimeUp;
    private int diamondCnt;
    private int weekDiamondCnt;
    private bool isGetPhysical;
    private OnInvalidateFinish onInvalidateFinish;
    /// <summary>
    /// Stamina amounts for the three claim windows, matched to timeList by index.
    /// </summary>
    private List<int> phyList = new List<int>();

    public ActivityQuest() { }

    public ActivityQuest(Data mData, PKS_ZC_QUEST msg)
    {
        id = msg.quest_id;
        name = mData.GetString("caption_title");
        value = mData.GetInt("ActivityValue");
        activeType = mData.GetInt("ActivityType");
        // Only type 0 quests get a guide panel id, taken from the second ':' field of Guide, so
        // 'x:12' gives 12; other types keep -1.
        panelID = activeType != 0 ? -1 : ZALVEROUtil.ToInt(mData.GetString("Guide").Split(':')[1]);
        count = msg.complete_count;
        countMax = mData.GetInt("prog_arg1");

        Data data = null;
        if (activeType == 1 || activeType == 3 || activeType == 4)
        {
            data = DataListManager.inst.GetData("RecoveryConfig", 1);//耐力活动需要的数量
            phyList.Add(data.GetInt("RecValue"));
            data = DataListManager.inst.GetData("RecoveryConfig", 3);
            phyList.Add(data.GetInt("RecValue"));
            data = DataListManager.inst.GetData("RecoveryConfig", 5);
            phyList.Add(data.GetInt("RecValue"));
            data = DataListManager.inst.GetData("RecoveryConfig", 2);//道具2的可领取时间段
            // Rows 2, 4 and 6 give the three windows as today's date with the configured start and
            // end hours; rows 1, 3 and 5 give the matching stamina amounts in the same order.
            DateTime[] dtAry = GetTimeAry(data);
            timeList.Add(dtAry);
            data = DataListManager.inst.GetData("RecoveryConfig", 4);
            dtAry = GetTimeAry(data);
            timeList.Add(dtAry);
            data = DataListManager.inst.GetData("RecoveryConfig", 6);
            dtAry = GetTimeAry(data);
            timeList.Add(dtAry);
            data = DataListManager.inst.GetData("RecoveryConfig", 10);
            diamondCnt = data.GetInt("RecValue");
            data = DataListManager.inst.GetData("RecoveryConfig", 12);
            weekDiamondCnt = data.GetInt("RecValue");

            // The quest counts as finished only when count equals countMax exactly; any other
            // count, including one above the max, leaves it Active.
            if (count == countMax)
            {
                myState = ActivityState.Finish;
            }
            else
            {
                myState = ActivityState.Active;
            }
        }
        else if (activeType == 2)//消除次数活动
        {
            if (count == countMax)
            {
                myState = ActivityState.Finish;
            }
            else
            {
                myState = ActivityState.Active;
            }
        }
        else if (activeType == 5)//PVE活动
        {
            CheckActiveType5();
        }

        // Order has the form 'FirOrder:Order', as in '2:3'; int.Parse throws on a non-numeric
        // part, and an empty value leaves both at 0.
        string orderStr = mData.GetString("Order");
        if (!string.IsNullOrEmpty(orderStr))
        {
            string[] order = orderStr.Split(':');
            mFirOrder = int.Parse(order[0]);
            mOrder = int.Parse(order[1]);
        }
    }

    public int Id
    {
        get
        {
            return id;
        }
    }
    public string Name
    {
        get
        {
            return name;
        }
    }
    public int Value
    {
        get
        {
            return value;
        }
    }
    public int Count
    {
        get
        {
            return count;
        }
    }
    public int CountMax
    {
        get
        {
            return countMax;
        }
    }
    public int ActiveType
    {
        get
        {
            return activeType;
        }
    }
    public bool IsTimeUp
    {
        get
        {
            return isTimeUp;
        }
    }

    /// <summary>
    /// 领取资源的数量
    /// </summary>
    public string ResCnt
    {
        get
        {
            if (activeType == 1)
            {
                // Returns the stamina amount for the window containing the local clock; outside
                // every window idx stays 0, so the first window's amount is shown.
                int idx = 0;
                for (int i = 0; i < timeList.Count; i++)
                {
                    DateTime[] dtAry = timeList[i];
                    if (DateTime.Now >= dtAry[0] && DateTime.Now <= dtAry[1])
                    {
                        idx = i;
                        break;
                    }
                }
                return phyList[idx].ToString();
            }
            else if (activeType == 2)
            {
                Data data = DataListManager.inst.GetData("VIP", VIPManager.Inst.VIPLevel);
                // The VIP level's WipeoutObtainFreq limit minus the player's WipeoutObtainFreq
                // counter, so a limit of 10 and a counter of 3 shows x7.
                int num = data.GetInt("WipeoutObtainFreq") - (int)PLAYER.Currrencise[CurrenciesType.WipeoutObtainFreq];//数量限制
                return TEXT.LABEL("RAIDTickets") + "x" + num + " (VIP" + PLAYER.CurrentActorInfo.VIPData.ID + ")";
            }
            else if (activeType == 3)
            {
                return diamondCnt.ToString();
            }
            else if (activeType == 4)
            {
                return weekDiamondCnt.ToString();
            }
            return string.Empty;
        }
    }

    private List<DateTime[]> timeList = new List<DateTime[]>();
    public List<DateTime[]> TimeList
    {
        get
        {
            return timeList;
        }
    }

    //剩余的领取次数
    public int RestDay
    {
        get
        {
            return (int)PLAYER.Currrencise[CurrenciesType.DiamondObtainFreq];
        }
    }

    public int WeekRestDay
    {
        get
        {
            return (int)PLAYER.Currrencise[CurrenciesType.WeekDiamondObtainFreq];
        }
    }

    private int mFirOrder;
    public int FirOrder
    {
        get
        {
            return mFirOrder;
        }
    }
    private int mOrder;
    public int Order
    {
        get
        {
            return mOrder;
        }
    }

    private int panelID = -1;
    public int PanelID
    {
        get
        {
            return panelID;
        }
    }

    private ActivityState myState;
    public ActivityState MyState
    {
        get
        {
            return myState;
        }
    }

    private int openLevel;
    public int OpenLevel { get { return openLevel; } }
    private int taskId;
    public int OpenTaskId { get { return taskId; } }

    public bool CanGetPhysical
    {
        get
        {
            DateTime[] dtAry = GetCurTimeAry();
            if (dtAry == null)
                return false;
            int idx = GetCurTimeAryIdx();
            // The PhysicalObtainFreq counter must be below the window index plus one: in the
            // second window (idx 1), a counter of 1 allows the claim and a counter of 2 does not.
            return (int)PLAYER.Currrencise[CurrenciesType.PhysicalObtainFreq] < idx + 1;
        }
    }

    private Callback_Request<PKS_ZC_GET_ACTIVITY_REWARD> resCallback;
    public void GetRes(Callback_Request<PKS_ZC_GET_ACTIVITY_REWARD> callback = null)
    {
        Message.Server.Game.Protocol.CZ.PKS_CZ_GET_ACTIVITY_REWARD.ActivityType type = Message.Server.Game.Protocol.CZ.PKS_CZ_GET_ACTIVITY_REWARD.ActivityType.Physical;
        // Other activeType values, such as 0 and 5, fall back to the Physical request type.
        switch(activeType)
        {
            case 1:
                type = PKS_CZ_GET_ACTIVITY_REWARD.ActivityType.Physical;
                break;
            case 2:
                type = PKS_CZ_GET_ACTIVITY_REWARD.ActivityType.WipeOut;
                break;
            case 3:
                type = PKS_CZ_GET_ACTIVITY_REWARD.ActivityType.DiamondMonth;
                break;
            case 4:
                type = PKS_CZ_GET_ACTIVITY_REWARD.ActivityType.DiamondWeek;
                break;
        }
        GAME_REQ.Request_ActivityGetReward(type);
        resCallback = callback;
    }

    public void GetResResult(PKS_ZC_GET_ACTIVITY_REWARD msg)
    {
        if (resCallback != null)
            resCallback(msg);
    }

    public void Invalidate(PKS_ZC_QUEST msg)
    {
        count = msg.complete_count;
        // The state is reset from the new count for every type, so a type 0 Lock state is replaced
        // here; type 5 then overrides it with its own check.
        if (count == countMax)
        {
            myState = ActivityState.Finish;
        }
        else
        {
            myState = ActivityState.Active;
        }
        if(activeType == 5)
        {
            CheckActiveType5();
        }
        if (onInvalidateFinish != null)
            onInvalidateFinish();
    }

    public void InitState()
    {
        // Only types 0 and 5 are handled here; other types keep the state set by the constructor
        // or by Invalidate.
        if(activeType == 0)
        {
            if (count == countMax)
            {
                myState = ActivityState.Finish;
            }
            else
            {
                myState = ActivityState.Active;

                int iLevel = -1;
                int iTaskID = -1;
                // When the function behind panelID is not open, the required level and task id it
                // reports are exposed through OpenLevel and OpenTaskId, and the quest becomes
                // Lock.
                if (!PLAYER.CheckResponseFunctionOpen(panelID, ref iLevel, ref iTaskID))
                {
                    openLevel = iLevel;
                    taskId = iTaskID;
                    myState = ActivityState.Lock;
                }
            }
        }
        else if(activeType == 5)//PVE活动
        {
            CheckActiveType5();
        }
    }

    private void CheckActiveType5()
    {
        bool isVerifyed = Verification.Verify(123, PLAYER.CurrentActor, null);
        if(isVerifyed)
        {
            // The PVESeconds timer is refreshed before the PveExpTime counter is compared with the
            // limit in ConstConfig row 1; reaching the limit gives Finish with count 1, otherwise
            // Active with count 0.
            Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.PVESeconds);
            Data data = DataListManager.inst.GetData("ConstConfig", 1);
            myState = (PLAYER.Currrencise[CurrenciesType.PveExpTime] >= data.GetInt("PveExpTime")) ? ActivityState.Finish : ActivityState.Active;
            count = myState != ActivityState.Finish ? 0 : 1;
        }
        else
        {
            myState = ActivityState.Lock;
        }
    }

    private DateTime[] GetTimeAry(Data data)
    {
        // RecValue holds two 'hour:...' parts joined by '|', and only the hour before each ':' is
        // used, so '12:00|14:00' gives 12:00 to 14:00. The windows are dated on the day the quest
        // is constructed.
        string timeDesc = data.GetString("RecValue");
        string[] timeDescAry = timeDesc.Split('|');
        int time1 = ZALVEROUtil.ToInt(timeDescAry[0].Split(':')[0]);
        int time2 = ZALVEROUtil.ToInt(timeDescAry[1].Split(':')[0]);

        DateTime[] dtAry = new DateTime[2];
        dtAry[0] = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, time1, 0, 0);
        dtAry[1] = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, time2, 0, 0);
        return dtAry;
    }

    public DateTime[] GetCurTimeAry()
    {
        foreach(DateTime[] dtAry in timeList)
        {
            // Compares against RefreshTimer's sync time, whereas ResCnt and GetNextTimeAry use the
            // local clock.
            if(Singleton<RefreshTimer>.inst.GetSyncTime() >= dtAry[0] && Singleton<RefreshTimer>.inst.GetSyncTime() <= dtAry[1])
            {
                return dtAry;
            }
        }
        return null;
    }

    public DateTime[] GetNextTimeAry()
    {
        foreach (DateTime[] dtAry in timeList)
        {
            // Returns the first window that starts after the local time; once all of them have
            // started, it returns the first window.
            if (DateTime.Now < dtAry[0])
            {
                return dtAry;
            }
        }
        return timeList[0];
    }

    public int GetCurTimeAryIdx()
    {
        DateTime[] dtAry = GetCurTimeAry();
        if (dtAry == null)
            return -1;

        // Matches windows by their start and end values, not by reference, to find the current
        // window's position in timeList.
        return timeList.FindIndex((DateTime[] dt) => { return dt[0] == dtAry[0] && dt[1] == dtAry[1]; });
    }
}
