/*
 * Holds the client state for the lucky-draw turntables: the four groups (normal, advanced and two
 * diamond variants), their reward tables, costs, spin animation settings and scrolling
 * announcement messages. The current activity period is the Turntable row whose date range
 * contains the sync time. Init then loads the TurntableExt reward rows tied to that period, along
 * with the period's costs and speeds. Requests go out through GAME_REQ, and the OnRec/OnUpdate
 * handlers open or refresh Panel_LuckyDraw for groups 1–2 and Panel_DiamondLuckyDraw for groups
 * 3–4. LuckDrawMsg tokens come from one static counter; they order the announcements and decide
 * which ones SortReward keeps.
 */
using UnityEngine;
using static NET;
using System;
using System.Security;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using DataProperty;

/// <summary>
/// One reward row of the current period. Id is the item ID, and XMLId keeps the ID of the
/// TurntableExt row the reward was built from.
/// </summary>
public class LuckyDrawRewardInfo
{
    public string Type;
    public int Id;
    public int Num;
    public int XMLId;

    public LuckyDrawRewardInfo(string type, int id, int num, int index)
    {
        Type = type;
        Id = id;
        Num = num;
        XMLId = index;
    }
}

//发送信息包
public class LuckDrawMsg
{
    public string PlayerName;
    public string ItemName;
    public string Dec;
    public int ItemNum;

    public static int TotalToken = 0;

    public int Token;
    public bool Show;

    /// <summary>
    /// Each construction takes the next value of the shared static counter, so tokens rise in
    /// creation order and SortReward can treat higher tokens as newer messages. The item name is
    /// resolved here from the item ID.
    /// </summary>
    public LuckDrawMsg(string player, int id, int num, string dec, bool show)
    {
        PlayerName = player;
        ItemName = PLAYER.GetTargetName(id);
        ItemNum = num;
        TotalToken++;
        Token = TotalToken;
        Dec = dec;
        Show = show;
    }
}

public class LuckDraw
{
    /// <summary>
    /// 普通幸运大转盘
    /// </summary>
    public const int Normal = 1;

    /// <summary>
    /// 高级幸运大转盘
    /// </summary>
    public const int Advanced = 2;

    /// <summary>
    /// The group values 1–4 are matched against the TurntableExt Group column in Init and against
    /// the type argument of the request and handler methods.
    /// </summary>
    public const int DiamondNor = 3;

    public const int DiamondAdv = 4;

    private static LuckDraw mInst;

    /// <summary>
    /// Created on first access; all reward and message state lives on this one instance.
    /// </summary>
    public static LuckDraw Inst
    {
        get
        {
            if (mInst == null)
            {
                mInst = new LuckDraw();
            }

            return mInst;
        }
    }

    //开始动画的初始速度
    public float StartSpeed;
    //开始动画的缓冲时间，值越小时间越长，反之值越大时间越短
    public float StartDuring;
    //开始动画需要转动的角度
    public float StartTotalAngle;
    //减慢动画结束前的速度
    public float SlowSpeed;
    //减速时每帧的距离
    public float SlowDownDetal;
    //减速每个格子的角度
    public float StopDuringAngle;
    //减速每个格子的持续时间
    public float StopDuring;
    //自动抽取速度
    public float AutoDetal;
    public float AutoTenDetal;
    //消耗元宝开始时间，结束时间
    public DateTime StartTime;
    public DateTime EndTime;

    public DateTime DiamondStartTime;
    public DateTime DiamondEndTime;

    /// <summary>
    /// 普通抽奖 抽奖需要的值
    /// </summary>
    public int NormalAddCost = 100;

    /// <summary>
    /// 高级抽奖 抽奖需要的值
    /// </summary>
    public int AdvancedAddCost = 1000;

    /// <summary>
    /// 计算剩余次数
    /// </summary>
    public int NormalRestTime
    {
        // Integer division gives the number of whole draws available; for example, an accumulate
        // of 250 with a cost of 100 gives 2.
        get { return VIPManager.Inst.NormalAccumulate / NormalAddCost; }
    }
    /// <summary>
    /// 计算剩余次数
    /// </summary>
    public int AdvancedRestTime
    {
        get { return VIPManager.Inst.AdvancedAccumulate / AdvancedAddCost; }
    }

    /// <summary>
    /// 单抽次数
    /// </summary>
    public int DiamondNorSingleTime
    {
        get { return VIPManager.Inst.NormalFreeCnt + 1; }
    }

    /// <summary>
    /// 高级单抽
    /// </summary>
    public int DiamondAdvSingleTime
    {
        get { return VIPManager.Inst.AdvancedFreeCnt+1; }
    }

    /// <summary>
    /// 设置最大显示个数
    /// </summary>
    public int MaxShowNum = 20;

    /// <summary>
    /// 单抽消耗(可能会改变)
    /// </summary>
    public int DiamondNormalCost = 100;

    /// <summary>
    /// 普通10抽折扣
    /// </summary>
    public int DiamondNormalDiscount = 98;

    /// <summary>
    /// 10次抽消耗
    /// </summary>
    public int DiamondTenNormalCost = 1000;

    /// <summary>
    /// 高级单抽消耗(可能会改变)
    /// </summary>
    public int DiamondAdvancedCost = 500;

    /// <summary>
    /// 高级10抽折扣
    /// </summary>
    public int DiamondAdvancedDiscount = 490;

    /// <summary>
    /// 高级10次抽消耗
    /// </summary>
    public int DiamondTenAdvancedCost = 5000;

    /// <summary>
    /// Resolves the current normal period again and, as a side effect, overwrites StartTime and
    /// EndTime from it. Both bounds are inclusive and are parsed with DateTimeParse, so the date
    /// columns must use the space-separated format that method expects.
    /// </summary>
    public bool IsOpen
    {
        get
        {
            DateTime curTime = Singleton<RefreshTimer>.inst.GetSyncTime();
            Data data = LuckDrawData;
            if (data != null)
            {
                StartTime = DateTimeParse(data.GetString("StartDate"));
                EndTime = DateTimeParse(data.GetString("EndDate"));

                if (curTime < StartTime || curTime > EndTime)
                {
                    return false;
                }

                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Same check for the diamond period; it overwrites DiamondStartTime and DiamondEndTime.
    /// </summary>
    public bool IsDiamondOpen
    {
        get
        {
            DateTime curTime = Singleton<RefreshTimer>.inst.GetSyncTime();
            Data data = DiamondLuckDrawData;
            if(data != null)
            {
                DiamondStartTime = DateTimeParse(data.GetString("DiamondStartDate"));
                DiamondEndTime = DateTimeParse(data.GetString("DiamondEndDate"));

                if(curTime<DiamondStartTime||curTime>DiamondEndTime)
                {
                    return false;
                }

                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// 普通大转盘当前值抽取下一次的差距
    /// </summary>
    public int NormalDiffToNext
    {
        get
        {
            //每次抽取100，要是有累积那么判断下一次的差距
            int tempValue = VIPManager.Inst.NormalAccumulate % NormalAddCost;
            return NormalAddCost - tempValue;
        }
    }
    /// <summary>
    /// 高级大转盘当前值抽取下一次的差距
    /// </summary>
    public int AdvancedDiffToNext
    {
        get
        {
            //每次抽取100，要是有累积那么判断下一次的差距
            int tempValue = VIPManager.Inst.AdvancedAccumulate % AdvancedAddCost;
            return AdvancedAddCost - tempValue;
        }
    }

    /// <summary>
    /// 检查幸运大转盘是否在活动期，在主界面和主城中需要使用
    /// </summary>
    public void CheckEnable()
    {
        // A closed activity makes the simple player-info panel refresh its own entry. The two
        // checks are independent, so both refreshes can fire.
        if (!IsOpen)
        {
            UI.GetPanel<Panel_PlayerInfoSimple>().function.UpdateLuckyDraw();
        }
        if(!IsDiamondOpen)
        {
            UI.GetPanel<Panel_PlayerInfoSimple>().function.UpdateDiamondLuckyDraw();
        }
    }

    /// <summary>
    /// 奖励列表
    /// </summary>
    public List<LuckyDrawRewardInfo> NormalList = new List<LuckyDrawRewardInfo>();
    /// <summary>
    /// 高级奖励列表
    /// </summary>
    public List<LuckyDrawRewardInfo> AdvancedList = new List<LuckyDrawRewardInfo>();
    /// <summary>
    /// 普通钻石转盘
    /// </summary>
    public List<LuckyDrawRewardInfo> DiamondNormalList = new List<LuckyDrawRewardInfo>();
    /// <summary>
    /// 钻石单抽列表
    /// </summary>
    public Dictionary<int, int> DiamondNormalSingle = new Dictionary<int, int>();
    /// <summary>
    /// 钻石高级抽奖
    /// </summary>
    public List<LuckyDrawRewardInfo> DiamondAdvancedList = new List<LuckyDrawRewardInfo>();
    /// <summary>
    /// 高级单抽列表
    /// </summary>
    public Dictionary<int, int> DiamondAdvancedSingle = new Dictionary<int, int>();

    /// <summary>
    /// 普通消息列表
    /// </summary>
    public Dictionary<int, LuckDrawMsg> MsgNormalList = new Dictionary<int, LuckDrawMsg>();
    /// <summary>
    /// 高级消息列表
    /// </summary>
    public Dictionary<int, LuckDrawMsg> MsgAdvancedList = new Dictionary<int, LuckDrawMsg>();
    /// <summary>
    /// 钻石普通消息列表
    /// </summary>
    public Dictionary<int, LuckDrawMsg> MsgDiamondNormalList = new Dictionary<int, LuckDrawMsg>();
    /// <summary>
    /// 钻石高级消息列表
    /// </summary>
    public Dictionary<int, LuckDrawMsg> MsgDiamondAdvancedList = new Dictionary<int, LuckDrawMsg>();

    /// <summary>
    /// Clears the reward lists and single-draw cost tables so Init can refill them; the message
    /// dictionaries are kept. Without this, running Init again would duplicate rewards, and the Add
    /// calls on the cost tables would throw on repeated keys.
    /// </summary>
    private void Reset()
    {
        NormalList.Clear();
        AdvancedList.Clear();
        DiamondNormalList.Clear();
        DiamondAdvancedList.Clear();

        DiamondNormalSingle.Clear();
        DiamondAdvancedSingle.Clear();
    }

    public void Init()
    {
        Reset();
        //然后普货和高级拥有的奖励一样的，策划说为了方便前端读取用3分，1种存ID，随机时取一个然后前端随机，奖励详细从这查，放到同一个list里面(数据单纯转存其实没必要，为了方便整理就放)
        foreach (Data temp in CurActivityDataList.Values)
        {
            string type = temp.GetString("Type");
            int num = temp.GetInt("Num");
            int id = temp.GetInt("ItemsID");
            int group = temp.GetInt("Group");
            LuckyDrawRewardInfo info = new LuckyDrawRewardInfo(type, id, num, temp.ID);
            // Rows whose Group is not 1–4 are built but dropped.
            if (group == Normal)
            {
                NormalList.Add(info);
            }
            else if (group == Advanced)
            {
                AdvancedList.Add(info);
            }
            else if (group == DiamondNor)
            {
                DiamondNormalList.Add(info);
            }
            else if (group == DiamondAdv)
            {
                DiamondAdvancedList.Add(info);
            }
        }

        //特别为开奖周期使用
        var data = LuckDrawData;
        var diamonData = DiamondLuckDrawData;

        // Normal-period settings. If a diamond period is also active, its block below runs later
        // and overwrites the shared animation fields.
        if (data != null)
        {

            //一期开始时间和结束时间
            StartTime = DateTime.Parse(data.GetString("StartDate"));
            EndTime = DateTime.Parse(data.GetString("EndDate"));
            //这个版本是单抽钻石，全用甲方给的然后为了Time的值
            NormalAddCost = data.GetInt("NormalCost");
            AdvancedAddCost = data.GetInt("AdvancedCost");

            StartSpeed = data.GetFloat("FastSpeed");
            StartDuring = data.GetFloat("StartDuring");
            StartTotalAngle = data.GetFloat("StartTotal");
            SlowDownDetal = data.GetFloat("SlowDownDetal");
            StopDuringAngle = data.GetFloat("StopDuringAngle");
            StopDuring = data.GetFloat("StopDuring");
            AutoDetal = data.GetFloat("AutoDetal");
            AutoTenDetal = data.GetFloat("AutoTenDetal");
        }
        if (diamonData != null)
        {
            DiamondStartTime = DateTime.Parse(diamonData.GetString("DiamondStartDate"));
            DiamondEndTime = DateTime.Parse(diamonData.GetString("DiamondEndDate"));

            DiamondNormalDiscount = diamonData.GetInt("NormalDiamondDiscount");
            DiamondAdvancedDiscount = diamonData.GetInt("AdvancedDiamondDiscount");
            DiamondNormalCost = diamonData.GetInt("NormalDiamondCost");

            // The ten-draw price is the discounted per-draw price times ten; for example, a
            // discount value of 98 gives 980.
            DiamondTenNormalCost = DiamondNormalDiscount * 10;
            DiamondAdvancedCost = diamonData.GetInt("AdvancedDiamondCost");

            DiamondTenAdvancedCost = DiamondAdvancedDiscount * 10;

            // The column holds key:value pairs joined by '|'; for example, "1:100|2:200" becomes
            // {1: 100, 2: 200}. An empty or malformed pair makes int.Parse or the index throw, and
            // a repeated key makes Add throw.
            var normalList = diamonData.GetString("NormalDiamondCostSingle");
            var temp = normalList.Split(new char[] { '|' });
            foreach (var t in temp)
            {
                var array = t.Split(new char[] { ':' });
                DiamondNormalSingle.Add(int.Parse(array[0]), int.Parse(array[1]));
            }

            // The advanced single-draw costs use the same pair format.
            var advancedList = diamonData.GetString("AdvancedDiamondCostSingle");
            var tt = advancedList.Split(new char[] { '|' });
            foreach (var t in tt)
            {
                var array = t.Split(new char[] { ':' });
                DiamondAdvancedSingle.Add(int.Parse(array[0]), int.Parse(array[1]));
            }

            StartSpeed = diamonData.GetFloat("FastSpeed");
            StartDuring = diamonData.GetFloat("StartDuring");
            StartTotalAngle = diamonData.GetFloat("StartTotal");
            SlowDownDetal = diamonData.GetFloat("SlowDownDetal");
            StopDuringAngle = diamonData.GetFloat("StopDuringAngle");
            StopDuring = diamonData.GetFloat("StopDuring");
            AutoDetal = diamonData.GetFloat("AutoDetal");
            AutoTenDetal = diamonData.GetFloat("AutoTenDetal");
        }
    }
    /// <summary>
    /// 请求信息
    /// </summary>
    public void RequestRewardsList(int type)
    {
        // Turns on the wait state before the history request goes out; this method does not turn
        // it off.
        UI.Wait(true);
        GAME_REQ.Request_LuckyRewardHistory(type);
    }

    /// <summary>
    /// 请求开始抽奖(参数类型只有普通和高级)
    /// </summary>
    public void RequestStartReward(int type,bool isTen=false)
    {
        // Normal and advanced requests carry no ten-draw flag, and a type outside 1–4 sends
        // nothing.
        if (type == Normal || type == Advanced)
        {
            GAME_REQ.Request_LuckyReward(type);
        }
        else if(type==DiamondNor||type==DiamondAdv)
        {
            GAME_REQ.Request_DiamondLuckyReward(type, isTen);
        }
    }


    /// <summary>
    /// 当打开界面时处理奖励列表消息
    /// </summary>
    public void OnRecRewardsList(int type)
    {
        // Reloads the period configuration on every history reply, so the panel opens with the
        // rewards and costs of the period that is current at that moment.
        Init();
        

        // Trims the stored message dictionary for this type to the newest MaxShowNum entries
        // before any panel sees it.
        Dictionary<int, LuckDrawMsg> rewardList = SortReward(type);
        if (type == Normal || type == Advanced)
        {
            Panel_LuckyDraw.State state = Panel_LuckyDraw.State.Normal;
            if (type == Normal)
            {
                state = Panel_LuckyDraw.State.Normal;
            }
            else if (type == Advanced)
            {
                state = Panel_LuckyDraw.State.Advanced;
            }

            Panel_LuckyDraw panel = UI.GetPanel<Panel_LuckyDraw>();
            // The order matters: the panel is made visible first, then initialised with the state,
            // then given the messages.
            panel.SetVisible(true, false);
            panel.Init(state);
            panel.OnRefreshMsg(rewardList);
        }
        else if(type==DiamondNor||type==DiamondAdv)
        {
            Panel_DiamondLuckyDraw.State state = Panel_DiamondLuckyDraw.State.Normal;
            if (type == DiamondNor)
            {
                state = Panel_DiamondLuckyDraw.State.Normal;
            }
            else if (type == DiamondAdv)
            {
                state = Panel_DiamondLuckyDraw.State.Advanced;
            }

            Panel_DiamondLuckyDraw panel = UI.GetPanel<Panel_DiamondLuckyDraw>();
            panel.SetVisible(true, false);
            panel.Init(state);
            panel.OnRefreshMsg(rewardList);
        }

    }

    /// <summary>
    /// 当领取奖励后刷新界面公告
    /// </summary>
    public void OnUpdateRewardList(int type)
    {
        // Unlike OnRecRewardsList, this neither reloads data nor checks visibility, and every type
        // other than 1 or 2 goes to the diamond panel.
        Dictionary<int, LuckDrawMsg>  rewardList = SortReward(type);
        if (type == Normal || type == Advanced)
        {

            Panel_LuckyDraw panel = UI.GetPanel<Panel_LuckyDraw>();
            panel.OnRefreshMsg(rewardList);
        }
        else 
        {
            Panel_DiamondLuckyDraw panel = UI.GetPanel<Panel_DiamondLuckyDraw>();
            panel.OnRefreshMsg(rewardList);
        }
    }

    /// <summary>
    /// 当领取奖励后，开始转动大转盘
    /// </summary>
    public void OnRecReward(int group, int id)
    {
        // id is a TurntableExt row ID; its Area column tells the panel which slot to stop on.
        Data data = DataListManager.inst.GetData("TurntableExt", id);
        // For groups 1 and 2, the Recharge red-dot flag is set even when the panel is hidden; the
        // diamond groups do not set it.
        if (group == Normal || group == Advanced)
        {

            // If the panel is hidden, the result is not animated here.
            if (UI.IsPanelVisible<Panel_LuckyDraw>())
            {
                Panel_LuckyDraw panel = UI.GetPanel<Panel_LuckyDraw>();
                panel.StopRouting(data.GetInt("Area"));
                panel.UpdateInfo();
                string name = GetRewardName(id);
                // The reward name shown after the delay comes from the row's ItemsID.
                panel.StartCoroutine(panel.ShowRewardDelay(name));
            }

            //抽到奖品通知前端幸运大转盘红点更新
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Recharge].Changed = true;
        }
        else 
        {
            if (UI.IsPanelVisible<Panel_DiamondLuckyDraw>())
            {
                Panel_DiamondLuckyDraw panel = UI.GetPanel<Panel_DiamondLuckyDraw>();
                panel.StopRouting(data.GetInt("Area"));
                panel.UpdateInfo();
                string name = GetRewardName(id);
                panel.StartCoroutine(panel.ShowRewardDelay(name));
            }
        }

    }

    /// <summary>
    /// 是否在面板上显示
    /// </summary>
    public bool ShowInPanel(int id)
    {
        // Any non-zero ShowInPanel value counts as true.
        Data data = DataListManager.inst.GetData("TurntableExt", id);
        int show = data.GetInt("ShowInPanel");

        if (show == 0)
        {
            return false;
        }

        return true;
    }


    /// <summary>
    /// 是否公告
    /// </summary>
    public bool Show(int id)
    {
        // Reads ShowAnnounce; any non-zero value means the draw is announced.
        Data data = DataListManager.inst.GetData("TurntableExt", id);
        int show = data.GetInt("ShowAnnounce");

        if (show == 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 获取奖品名字
    /// </summary>
    public string GetRewardName(int id)
    {
        // Looks up the row's item ID, then gets its display name from PLAYER.GetTargetName.
        Data data = DataListManager.inst.GetData("TurntableExt", id);
        int ItemId = data.GetInt("ItemsID");

        return PLAYER.GetTargetName(ItemId);
    }

    public int GetRewardNum(int id)
    {
        Data data = DataListManager.inst.GetData("TurntableExt", id);

        return data.GetInt("Num");
    }

    public string GetRewardDec(int id)
    {
        Data data = DataListManager.inst.GetData("TurntableExt", id);

        return data.GetString("Dec");
    }

    public int GetRewardId(int id)
    {
        Data data = DataListManager.inst.GetData("TurntableExt", id);
        return data.GetInt("ItemsID");
    }
    /// <summary>
    /// 整理上滚动库存数
    /// </summary>
    private Dictionary<int, LuckDrawMsg> SortReward(int type)
    {
        // The values are copied so the dictionary can be cleared and rebuilt in place. The
        // returned object is the same stored field, now trimmed.
        List<LuckDrawMsg> temp = new List<LuckDrawMsg>();
        Dictionary<int, LuckDrawMsg> list = null;

        // type must be one of the four group constants; any other value leaves list null, and the
        // foreach below throws.
        switch (type)
        {
            case Normal:
                list = MsgNormalList;
                break;
            case Advanced:
                list = MsgAdvancedList;
                break;
            case DiamondNor:
                list = MsgDiamondNormalList;
                break;
            case DiamondAdv:
                list = MsgDiamondAdvancedList;
                break;
        }
        foreach (var t in list.Values)
        {
            temp.Add(t);
        }
        temp.Sort(OrderByToken);
        // Keeps the MaxShowNum highest tokens. With 25 messages and MaxShowNum 20, index is 5 and
        // temp[5] to temp[24] are kept. With 12 messages, index is -8, which is clamped to 0, so
        // all are kept.
        var index = list.Count - MaxShowNum;
        var count = list.Count;
        list.Clear();
        index = index >= 0 ? index : 0;
        for (var i = index; i < count; i++)
        {
            // Entries are re-keyed by their Token and added in ascending order.
            list.Add(temp[i].Token, temp[i]);
        }

        return list;
    }

    /// <summary>
    /// Compares in ascending Token order, so the oldest message sorts first.
    /// </summary>
    private int OrderByToken(LuckDrawMsg msg1, LuckDrawMsg msg2)
    {
        if (msg1.Token > msg2.Token)
        {
            return 1;
        }
        else if (msg1.Token == msg2.Token)
        {
            return 0;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// 当活动时间结束后变更活动副本，此时需要切换
    /// </summary>
    public void UpdateLuckDrawData()
    {
        // Init calls Reset, which clears the same collections, so this amounts to a full reload
        // for the new period.
        NormalList.Clear();
        AdvancedList.Clear();
        DiamondNormalList.Clear();
        DiamondAdvancedList.Clear();

        DiamondNormalSingle.Clear();
        DiamondAdvancedSingle.Clear();

        Init();
    }

    /// <summary>
    /// 转换【2014-02-14-10:15:00】格式
    /// </summary>
    public static DateTime DateTimeParse(String message)
    {
        // Expects "Y-M-D h:m:s" with a single space between date and time. A missing space makes
        // array[1] throw, and a non-numeric field makes int.Parse throw.
        var array = message.Split(new char[] { ' ' });
        var today = array[0].Split(new char[] { '-' });
        var time = array[1].Split(new char[] { ':' });

        return new DateTime(int.Parse(today[0]), int.Parse(today[1]), int.Parse(today[2]), int.Parse(time[0]), int.Parse(time[1]), int.Parse(time[2]));
    }

    public static DataProperty.Data LuckDrawData
    {
        get
        {
            // Returns the first Turntable row, in enumeration order, whose StartDate..EndDate
            // range contains the sync time, with both bounds inclusive; returns null when no row
            // matches. Dates here are parsed with DateTime.Parse rather than DateTimeParse.
            DateTime curTime = Singleton<RefreshTimer>.inst.GetSyncTime();
            var data = DataProperty.DataListManager.inst.GetDataList("Turntable");
            foreach (var temp in data.AllData.Values)
            {
                var start = DateTime.Parse(temp.GetString("StartDate"));
                var end = DateTime.Parse(temp.GetString("EndDate"));
                if (curTime >= start && curTime <= end)
                {
                    return temp;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// 主要为了判定幸转轮钻石消耗版使用，如果有幸转轮活动判定，可以用透膜使用这个代替之前的幸转轮
    /// </summary>
    public static DataProperty.Data DiamondLuckDrawData
    {
        get
        {
            // Runs the same scan over the diamond date columns, parsed with DateTimeParse. The
            // normal and diamond periods may resolve to different rows.
            DateTime currTime = Singleton<RefreshTimer>.inst.GetSyncTime();
            var data = DataProperty.DataListManager.inst.GetDataList("Turntable");
            foreach(var temp in data.AllData.Values)
            {
                var start = DateTimeParse(temp.GetString("DiamondStartDate"));
                var end = DateTimeParse(temp.GetString("DiamondEndDate"));
                if (currTime >= start && currTime <= end)
                {
                    return temp;
                }
            }

            return null;
        }
    }

    public static Dictionary<int, DataProperty.Data> CurActivityDataList
    {
        get
        {
            // Each access resolves both current periods again and builds a new dictionary.
            var curData = LuckDrawData;
            var artData = DiamondLuckDrawData;
            Dictionary<int, Data> list = new Dictionary<int, Data>();

            var data = DataListManager.inst.GetDataList("TurntableExt");
            foreach (Data temp in data.AllData.Values)
            {
                if (curData != null)
                {
                    // A TurntableExt row links to a period through its time column, which holds
                    // the Turntable row ID.
                    if (curData.ID == temp.GetInt("time"))
                    {
                        // The ContainsKey checks stop a row from being added twice when both
                        // periods resolve to the same Turntable row.
                        if (!list.ContainsKey(temp.ID))
                        {
                            list.Add(temp.ID, temp);
                        }
                    }
                }

                if (artData != null)
                {
                    if (artData.ID == temp.GetInt("time"))
                    {
                        if (!list.ContainsKey(temp.ID))
                        {
                            list.Add(temp.ID, temp);
                        }
                    }
                }
            }
            return list;
        }
    }
}
