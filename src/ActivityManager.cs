/*
 * Holds the static state of the daily activity feature: the quest list, the five reward boxes for
 * the player's level band, the current activity value and the raw box flag string. InitBoxList
 * rebuilds the boxes from the ActivityReward table only once an actor is loaded; before that it
 * just stores the string, so CheckBoxState can rebuild later. Invalidate merges quest updates from
 * the server and refreshes any open panels. OnGetReward routes a reward answer to the current box,
 * the current quest or the member card handler. Reset clears the quests and the stored string but
 * not the box list.
 */
using System.Collections.Generic;
using System;
using DataProperty;
using Message.Server.Game.Protocol.ZC;
using UnityEngine;

public class ActivityManager
{
    public static List<IActivityQuest> questList = new List<IActivityQuest>();
    public static IActivityQuest curQuest;
    public static List<IActivityBox> boxList = new List<IActivityBox>();
    /// <summary>
    /// Returns the first Active box; if there is none, the last Received box in list order;
    /// otherwise the first box. With states Received, Received, Unlock, Unlock, Unlock it returns
    /// the second box.
    /// </summary>
    public static IActivityBox CurBox
    {
        get
        {
            IActivityBox tempBox = null;
            foreach (IActivityBox box in boxList)
            {
                if (box.MyState == ActivityBoxState.Active)
                {
                    return box;
                }
                if (box.MyState == ActivityBoxState.Received)
                {
                    tempBox = box;
                }
            }
            if (tempBox != null)
            {
                return tempBox;
            }
            return boxList[0];
        }
    }
    /// <summary>
    /// 剩余活跃值不足时，应该去点击的箱子（剩余活跃值足够则返回null）
    /// </summary>
    public static IActivityBox PreBox
    {
        get
        {
            // Scans in order and returns the first Active or Unlock box, so leading Received boxes
            // are passed over; idx counts Received boxes, and when all of them are Received the
            // result is null.
            IActivityBox tempBox = null;
            int idx = 0;
            foreach (IActivityBox box in boxList)
            {
                if (box.MyState == ActivityBoxState.Active)
                {
                    return box;
                }
                if (box.MyState == ActivityBoxState.Unlock)//当前领取的box值未达标
                {
                    return box;
                }
                if (box.MyState == ActivityBoxState.Received)
                {
                    tempBox = box;
                    idx++;
                }
            }
            ///全部箱子都被领取过
            if (idx == boxList.Count)
            {
                return null;
            }
            if (tempBox != null)
            {
                return tempBox;
            }
            return null;//剩余活跃值已足够
        }
    }

    /// <summary>
    /// Read by the ActivityBox constructor to choose between Active and Unlock, so it should be
    /// updated before InitBoxList or CheckBoxState runs.
    /// </summary>
    public static int curActivityValue;
    /// <summary>
    /// Holds one flag char per box, with '0' meaning unclaimed, and is kept so the boxes can be
    /// rebuilt later.
    /// </summary>
    private static string curBoxState;
    /// <summary>
    /// 领取会员卡天数
    /// </summary>
    public static int CardDays
    {
        get
        {
            Data mdata = DataListManager.inst.GetData("RecoveryConfig", 11);
            return mdata.GetInt("RecValue");
        }
    }

    /// <summary>
    /// 获取当前最大活跃点
    /// </summary>
    public static int ActivityValueMax
    {
        get
        {
            // Takes the threshold of the last box InitBoxList added as the maximum.
            return boxList[boxList.Count - 1].MyActivityValue;
        }
    }

    public static bool IsHaveRedDot
    {
        get
        {
            bool boxRed = false;
            foreach (IActivityBox box in boxList)
            {
                if (box.MyState == ActivityBoxState.Active)
                {
                    boxRed = true;
                }
            }
            bool questRed = false;
            foreach (IActivityQuest quest in questList)
            {
                // A type-1 quest lights the dot only while it is incomplete and the sync time
                // falls inside one of its claim windows.
                if (quest.ActiveType == 1 && quest.Count != quest.CountMax && quest.GetCurTimeAry() != null)
                {
                    questRed = true;
                }
            }
            return boxRed || questRed;
        }
    }

    public static void Invalidate(Data mData, PKS_ZC_QUEST msg)
    {
        // Known quests are updated in place; an unknown id is built from the supplied config row
        // and appended, so the list stays unsorted until SortQuestList runs.
        IActivityQuest quest = GetQuest(msg.quest_id);
        if (quest != null)
        {
            quest.Invalidate(msg);
        }
        else
        {
            quest = new ActivityQuest(mData, msg);
            questList.Add(quest);
        }

        Panel_Activity panelActivity = UI.GetPanelExist<Panel_Activity>();
        if (panelActivity != null && panelActivity.IsVisible())
        {
            panelActivity.Invalidate();
        }
        if (UI.IsPanelVisible<Panel_PlayerInfoSimple>() && PLAYER.CurrentActorInfo != null)
        {
            Panel_PlayerInfoSimple panelPlayer = UI.GetPanel<Panel_PlayerInfoSimple>();
            panelPlayer.Invalidate_Activity();
        }
    }

    public static void SortQuestList()
    {
        // A quest with FirOrder 1 and Order 1 always sorts first. Within the same FirOrder, Active
        // comes before Unlock, which comes before Finish, and ties go by Order ascending. Across
        // groups, FirOrder 1 comes before FirOrder 2 unless the group-2 quest is Active; then
        // Order alone decides, so FirOrder 1 Order 4 against an Active FirOrder 2 Order 2 puts the
        // latter first. Pairs not covered, such as Lock states, compare as equal.
        questList.Sort(delegate(IActivityQuest q1, IActivityQuest q2)
        {
            if (q1.FirOrder == 1 && q1.Order == 1)
                return (q2.FirOrder == 1 && q2.Order == 1) ? 0 : -1;
            if (q2.FirOrder == 1 && q2.Order == 1)
                return 1;

            if (q1.FirOrder == q2.FirOrder)
            {
                if (q1.MyState == ActivityState.Active && q2.MyState == ActivityState.Active)
                {
                    if (q1.Order < q2.Order)
                        return -1;
                    else if (q1.Order > q2.Order)
                        return 1;
                    else
                        return 0;
                }
                if (q1.MyState == ActivityState.Active)
                {
                    if (q2.MyState == ActivityState.Finish || q2.MyState == ActivityState.Unlock)
                        return -1;
                }
                if (q1.MyState == ActivityState.Unlock && q2.MyState == ActivityState.Active)
                    return 1;
                if (q1.MyState == ActivityState.Unlock && q2.MyState == ActivityState.Finish)
                    return -1;
                if (q1.MyState == ActivityState.Unlock && q2.MyState == ActivityState.Unlock)
                {
                    if (q1.Order < q2.Order)
                        return -1;
                    else if (q1.Order > q2.Order)
                        return 1;
                    else
                        return 0;
                }
                if (q1.MyState == ActivityState.Finish && q2.MyState == ActivityState.Finish)
                {
                    if (q1.Order < q2.Order)
                        return -1;
                    else if (q1.Order > q2.Order)
                        return 1;
                    else
                        return 0;
                }
                if (q1.MyState == ActivityState.Finish)
                {
                    if (q2.MyState == ActivityState.Active || q2.MyState == ActivityState.Unlock)
                        return 1;
                }
            }

            if (q1.FirOrder == 1 && q2.FirOrder == 2)
            {
                if (q2.MyState == ActivityState.Active)
                {
                    if (q1.Order < q2.Order)
                        return -1;
                    else if (q1.Order > q2.Order)
                        return 1;
                    else
                        return 0;
                }
                return -1;
            }
            if (q1.FirOrder == 2 && q2.FirOrder == 1)
            {
                if (q1.MyState == ActivityState.Active)
                {
                    if (q1.Order < q2.Order)
                        return -1;
                    else if (q1.Order > q2.Order)
                        return 1;
                    else
                        return 0;

                }
                return 1;
            }

            return 0;
        });
    }

    /// <summary>
    /// 检查是否有新领取的箱子状态
    /// </summary>
    public static void CheckBoxState()
    {
        // Rebuilds the boxes from the last stored flag string, which also re-checks Active versus
        // Unlock against the current activity value.
        InitBoxList(curBoxState);
    }

    public static void InitBoxList(string boxState)
    {
        if (PLAYER.CurrentActorInfo == null)
        {
            curBoxState = boxState;
            return;
        }
        curBoxState = boxState;
        boxList.Clear();
        // The string needs at least five chars; char j-1 is the flag for box j.
        char[] boxStateAry = curBoxState.ToCharArray();
        DataList dataList = DataListManager.inst.GetDataList("ActivityReward");
        for (int i = 0; i < dataList.Count; i++)
        {
            Data data = dataList.GetByIndex(i);
            // Only the first row whose MinLv..MaxLv range, both ends inclusive, contains the actor
            // level is used; if no row matches, the box list stays empty.
            if (PLAYER.CurrentActorInfo.level >= data.GetInt("MinLv") && PLAYER.CurrentActorInfo.level <= data.GetInt("MaxLv"))
            {
                for (int j = 1; j < 6; j++)
                {
                    IActivityBox box = new ActivityBox(data, boxStateAry[j - 1], j);
                    boxList.Add(box);
                }
                break;
            }
        }
    }

    public static void OnGetReward(PKS_ZC_GET_ACTIVITY_REWARD msg)
    {
        // Type 0 is a box claim and goes to CurBox, the first Active box, so the claimed box must
        // still be Active when the answer arrives.
        if ((int)msg.Type == 0)//领取活跃值宝箱
        {
            CurBox.GetRewardResult(msg);
        }
        else if(curQuest != null)
        {
            curQuest.GetResResult(msg);
        }
        else
        {
            GiftPackManager.OnMemberCardReward(msg);
        }

        //刷新Panel
        Panel_Activity panel = UI.GetPanel<Panel_Activity>();
        panel.Invalidate();
    }

    private static IActivityQuest GetQuest(int id)
    {
        foreach (IActivityQuest quest in questList)
        {
            if (quest.Id == id)
                return quest;
        }
        return null;
    }

    public static void Reset()
    {
        // boxList and curActivityValue keep their values; the boxes are replaced on the next
        // InitBoxList.
        curQuest = null;
        questList.Clear();

        curBoxState = null;
    }

    public static void OpenWipeoutObtain(int depth)
    {
        foreach(IActivityQuest quest in questList)
        {
            // Opens the reward panel, at the given depth, only for the first type-2 quest; if
            // there is none, nothing opens.
            if(quest.ActiveType == 2)
            {
                Panel_ActivityReward panel = UI.GetPanel<Panel_ActivityReward>();
                panel.Init(quest);
                panel.SetVisible(true, false);
                panel.SetDepth(depth);
                break;
            }
        }
    }
}
