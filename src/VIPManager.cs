/*
 * Keeps the client's VIP and recharge state in one lazily created instance. Init loads constants,
 * the visible recharge items and the VIP level rewards from data lists. Server messages then
 * refresh that state: Update sets VIP exp, level, turntable counters, per-item purchase counts and
 * claimed rewards, and InitRecharge turns the counts into each item's Charged and RestTime values.
 * The red-dot queries read VIPLevel and the Obtain flags, and the recharge history is paged, ten
 * records a page, into Records keyed by order ID. Init must run before Update, because
 * InitRecharge and the reward marking walk the dictionaries that Init fills.
 */
using System;
using System.Collections.Generic;
using DataProperty;
using System.Text;
using UnityEngine;
using Message.Server.Game.Protocol.ZC;
using Message.Server.Game.Protocol;

public class VIPManager
{

    static VIPManager mInst;

    /// <summary>
    /// Init overwrites this with the highest loaded VIP level, or with 0 if the VIP list has no
    /// usable rows.
    /// </summary>
    public int MaxLevel = 15;

    //月卡提前提醒天数
    public int MonthCardNotifyDays;
    //月卡每天赠送钻石数
    public int MonthCardDiamondPerDay;
    //周卡提前提醒天数
    public int WeekCardNotifyDays;
    //周卡每天赠送钻石数
    public int WeekCardDiamondPerDay;
    //永久卡每天赠送钻石数
    public int PermanentCardDiamondPerDay;
    //充值记录 
    public Dictionary<string, RechargeRecord> Records = new Dictionary<string, RechargeRecord>();
    //充值列表 
    public Dictionary<int, RechargeItem> RechargeItems = new Dictionary<int, RechargeItem>();

    public Dictionary<int, VIPInfo> VIP = new Dictionary<int, VIPInfo>();

    /// <summary>
    /// Purchase count per recharge item type. Update refills it, and InitRecharge reads it.
    /// </summary>
    Dictionary<int,int> mListCharged = new Dictionary<int,int>();

    public int VIPExp;

    public int VIPLevel;

    public int NormalAccumulate;

    public int AdvancedAccumulate;

    public int NormalFreeCnt;

    public int AdvancedFreeCnt;

    /// <summary>
    /// The level whose reward claim is pending. OnGetVIPReward marks this level as obtained, so it
    /// must be set before the claim reply arrives.
    /// </summary>
    public int obtainVIPLevel;

    public RechargeItem MonthCard;

    public VIPManager()
    {
    }

    /// <summary>
    /// Creates the instance on first access and returns that same instance afterwards.
    /// </summary>
    public static VIPManager Inst
    {
        get
        {
            if (mInst == null)
            {
                mInst = new VIPManager();
            }
            return mInst;
        }
    }

	/// <summary>
	/// Logs the purchase details and passes every argument unchanged to the SDK payment call.
	/// </summary>
	public void PayForProduct(string productId, string productName, int productPrice,string serverId, int restDiamond,
		string playerName = "", int playerId = 0, int playerLevel = 0, int buyCnt = 1, string coinName = "Diamond", int rate = 10)
	{
		Debug.Log("productId " + productId + " productName " + productName + " price "
                         + productPrice + " serverId " + serverId + " restDiamond " + restDiamond);
        Singleton<SDKUtil>.inst.PayForProduct(productId, productName, productPrice, serverId, restDiamond, playerName,
               playerId, playerLevel, buyCnt, coinName, rate);
        
    }

    public void SendOrderId(string order)
    {
        NET.GAME_REQ.Request_SaveOrder(order, 0);
    }

    public void Clear()
    {
        Records.Clear();
    }
    /// <summary>
    /// Resets only the reward claims and the two turntable counters. VIP exp, level and recharge
    /// data are left unchanged.
    /// </summary>
    public void Release()
    {
        foreach (var p in VIP)
        {
            p.Value.Obtain = false;
        }
        NormalAccumulate = 0;
        AdvancedAccumulate = 0;
    }

    public void Update(PKS_ZC_VIP_RECHARGE msg)
    {
        // The map is cleared first because Dictionary.Add throws on a key that is already present,
        // and every Update adds the same keys again.
        mListCharged.Clear();

        VIPExp = msg.accumulate_total;

        int expLow = 0;
        int expHigh = 0;
        int expRest = 0;
		// Only the level is kept. The exp bounds returned through the out parameters are ignored.
		VIPLevel = Calc.GetVIPLevelByExp(VIPExp, out expLow, out expHigh, out expRest);

        NormalAccumulate = msg.accumulate_turntable1;
        AdvancedAccumulate = msg.accumulate_turntable2;
        NormalFreeCnt = msg.daily_turntable3;
        AdvancedFreeCnt = msg.daily_turntable4;

        int bigDiamondGift = 5005;
        int bigPackage = 5001;
        int limitPackage = 5010;
        int permanentCard = 3005;
        int monthCard = 3001;
        int weekCard = 3003;

		mListCharged.Add(bigDiamondGift, msg.recharge1);
		mListCharged.Add(1002, msg.recharge2);
		mListCharged.Add(1003, msg.recharge3);
		mListCharged.Add(1005, msg.recharge4);
		mListCharged.Add(1010, msg.recharge5);
		mListCharged.Add(1020, msg.recharge6);
		mListCharged.Add(1030, msg.recharge7);
		mListCharged.Add(1050, msg.recharge8);
		mListCharged.Add(9, msg.recharge9);
		mListCharged.Add(monthCard, msg.recharge10);
		mListCharged.Add(weekCard, msg.recharge11);
		mListCharged.Add(permanentCard, msg.recharge12);
		mListCharged.Add(bigPackage, msg.recharge13);
		mListCharged.Add(limitPackage, msg.recharge14);
		mListCharged.Add(1100, msg.recharge15);
		mListCharged.Add(16, msg.recharge16);

		// InitRecharge is passed as the callback to a GameManager coroutine, so the Charged flags
		// are not rebuilt directly inside this call.
		Singleton<GameManager>.inst.StartCoroutine(Singleton<GameManager>.inst.DoWaitCurrentActor(InitRecharge));

        // vip_reward lists claimed levels separated by '|'. A level is marked claimed when its
        // number, as text, equals one of the parts, so "3|5" marks levels 3 and 5. This only sets
        // flags to true and never clears them.
        string[] obtain = msg.vip_reward.Split('|');
        foreach (var p in VIP)
        {
            foreach (var q in obtain)
            {
                if (q == p.Value.Level.ToString())
                {
                    p.Value.Obtain = true;
                    break;
                }
            }
        }
		if( UI.IsPanelVisible<Panel_LuckyDraw>() )
		{
			UI.GetPanel<Panel_LuckyDraw>( ).UpdateInfo( );

		}
		if( UI.IsPanelVisible<Panel_DiamondLuckyDraw>() )
		{
			UI.GetPanel<Panel_DiamondLuckyDraw>( ).UpdateInfo( );
		}

		Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Recharge].Changed = true;
	}

	/// <summary>
	/// True when any level at or below the player's VIP level still has an unclaimed reward.
	/// </summary>
	public bool VIPGiftObtainEvent()
	{
		foreach (var p in VIP)
		{
			if (p.Value.Level <= VIPLevel && !p.Value.Obtain)
			{
				return true;
			}
		}
		return false;
	}

	public bool LeftRed(int curLevel)
	{
		foreach (var p in VIP)
		{
			// The else break stops at the first entry above the player's level. The scan therefore
			// relies on VIP being enumerated in ascending level, as Init loads it.
			if (VIPLevel >= p.Value.Level)
			{
				if (p.Value.Level < curLevel && !p.Value.Obtain)
				{
                    return true;
				}
            }
			else
			{
				break;
			}
		}
		return false;
    }

	/// <summary>
	/// Mirrors LeftRed, but looks for an unclaimed reachable level above curLevel instead of below
	/// it.
	/// </summary>
	public bool RightRed(int curLevel)
	{
		foreach (var p in VIP)
		{
			if (VIPLevel >= p.Value.Level)
			{
				if (p.Value.Level > curLevel && !p.Value.Obtain)
				{
                    return true;
				}
			}
			else
			{
				break;
			}
		}
		return false;       
    }

    void InitRecharge()
    {
        int i = 0;

		foreach (var current in RechargeItems)
		{
			if (current.Value.Tag == 0)
			{
				// The indexer throws if a type in RechargeItems has no entry in mListCharged.
				// Every visible Tag 0 or Tag 1 type must therefore be one of the keys Update adds.
				current.Value.Charged = mListCharged[current.Key] <= 0 ? false : true;
			}
			else if (current.Value.Tag == 1)
			{
				// Tag 1 items have a purchase limit. With LimitTime 3 and 1 purchase, Charged is
				// false and RestTime is 2. With 5 purchases, Charged is true and the clamp turns
				// -2 into a RestTime of 0.
				current.Value.Charged = mListCharged[current.Key] < current.Value.LimitTime ? false : true;

				current.Value.RestTime = Mathf.Clamp(current.Value.LimitTime - mListCharged[current.Key], 0, int.MaxValue);
			}

            ++i;
        } 

        Panel_VIP panelSignIn = UI.GetPanel<Panel_VIP>();

        panelSignIn.Invalidate();

        UI.GetPanel<Panel_PlayerInfoSimple>().Invalidate_PlayerHud();

		Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.VIPChanage].Changed = true;
		Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Recharge].Changed = true;

		// The flag is set here, after the first recharge refresh, not in Init.
		IsInited = true;
    }

	public static bool IsInited = false;
    public void Init()
    {
        var config = DataListManager.inst.GetData("ConstConfig", 1);
        //月卡提前提醒天数
        MonthCardNotifyDays = config.GetInt("MonthCardNotifyDays");
        //月卡每天赠送钻石数
        MonthCardDiamondPerDay = config.GetInt("MonthCardDiamondPerDay");
        //周卡提前提醒天数
        WeekCardNotifyDays = config.GetInt("WeekCardNotifyDays");
        //周卡每天赠送钻石数
        WeekCardDiamondPerDay = config.GetInt("WeekCardDiamondPerDay");
        //永久卡每天赠送钻石数
        PermanentCardDiamondPerDay = config.GetInt("PermanentCardDiamondPerDay");

        DataList data = DataListManager.inst.GetDataList("VipRecharge");

		// Rows with Visible equal to 0 are skipped, so hidden items never reach RechargeItems or
		// InitRecharge.
		foreach (var p in data.AllData.Values)
		{
			if (p.GetInt("Visible") == 0)
				continue;

			RechargeItem rItem = new RechargeItem();

			rItem.data = p;

			rItem.Tag = p.GetInt("Tag");

			rItem.Icon = p.GetString("Icon");

			rItem.Dec = p.GetString( "Dec" );

			rItem.Pos = p.GetInt("Sort");

			rItem.LimitExt = p.GetInt("limitExtDiamond");

			rItem.LimitTime = p.GetInt("limit");

			rItem.Ext = p.GetInt("ExtDiamond");

			rItem.Diamond = p.GetInt("Diamond");

			rItem.Cost = p.GetInt("Money");

			rItem.Type = p.GetInt("Type");

			rItem.Name = p.Name;

			// Items are keyed by Type, so two visible rows with the same Type make Add throw.
			RechargeItems.Add(rItem.Type, rItem);

			if (p.GetInt("Type") == 5005)
			{
				MonthCard = rItem;
			}
		}

        data = DataListManager.inst.GetDataList("VIP");

        int maxLevel = 0;

        foreach (var p in data.AllData.Values)
        {
            int level = p.ID;

            // The row with ID 9999 is not a VIP level. It is left out of VIP and out of the
            // MaxLevel calculation.
            if (level == 9999)
                continue;

            VIPInfo item = new VIPInfo();

            item.Level = level;

            VIP.Add(item.Level, item);

            string rewardsConf = p.GetString("FirReward");

            string[] splits = rewardsConf.Split('|');

            // Levels 5 and 10 get one extra fixed reward, placed ahead of the rewards read from
            // FirReward.
            if (item.Level == 5)
            {
                item.Rewards.Add(PLAYER.ParseReward("50032099:1:1:1:10000"));
            }
            else if (item.Level == 10)
            {
                item.Rewards.Add(PLAYER.ParseReward("50035099:1:1:1:10000"));
            }

            for (int i = 0; i < splits.Length; ++i)
            {
                PLAYER.RewardInfo reward = PLAYER.ParseReward(splits[i]);

                item.Rewards.Add(reward);
            }

            if (level > maxLevel)
            {
                maxLevel = level;
            }
        }

        MaxLevel = maxLevel;
    }

    public void OnGetVIPReward(PKS_ZC_GET_VIP_REWARD msg)
    {

        // A Result of 0 marks the pending level as claimed and shows the reward box. With any
        // other result, only the panel and red-dot refresh below run.
        if (msg.Result == 0)
        {
            VIP[obtainVIPLevel].Obtain = true;
			UI.TradeCompleteBox(TRADE_TYPE.BoxGetSuccess, 100, COLOR.LightGreenColor, "img_01" , SOUND_PATH.GetReward );
        }

        Panel_VIP panelVIP = UI.GetPanelExist<Panel_VIP>();
        if (panelVIP && panelVIP.IsVisible())
        {
            panelVIP.Invalidate();
        }

        Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.VIPChanage].Changed = true;
    }


    #region 充值记录

    public int curRecPage = 0;
    public int totalRecPage = 0;

    /// <summary>
    /// Shows the wait indicator and then at once redraws from the cached Records, which releases
    /// the indicator again. No request is sent here.
    /// </summary>
    public void SendRecord()
    {  
        UI.Wait();
        OnRefreshRecord();
    }

    public void OnRefreshRecord()
    {
        UI.ReleaseWait();
        Panel_VIP panel = UI.GetPanel<Panel_VIP>();
        panel.UpdateRecord();
    }

    public void RequestNextPage()
    {
        // Before any page has loaded, totalRecPage is 0, so this check passes and page 1 is
        // requested.
        if (curRecPage == totalRecPage && totalRecPage > 0)
        {
            UI.FloatingBox(TEXT.LABEL("IsLastPage"));
            return;
        }
        UI.Wait();
        NET.GAME_REQ.Request_GetRechargeHistory(curRecPage + 1);
    }

    public void OnNextPage(PKS_ZC_RECHARGE_HISTORY msg)
    {
        // An empty page leaves curRecPage and totalRecPage unchanged, so a later request asks for
        // the same page again.
        if (msg.Infos.Count == 0)
        {
            UI.ReleaseWait();
            UI.FloatingBox(TEXT.LABEL("NoRecord"));
            return;
        }

        curRecPage = msg.page;
        // Rounds up to whole pages of ten: 25 records give 3 pages, 20 give 2, and 1 gives 1.
        totalRecPage = (msg.tatolCount + 9) / 10;

        foreach (var v in msg.Infos)
        {
            // Records are keyed by order ID, so an order that appears again on a reloaded page is
            // not added twice.
            if (!Records.ContainsKey(v.OrderId))
            {
                RechargeRecord rr = new RechargeRecord();
                rr.Cost = v.Money;
                rr.ID = v.OrderId;
                // 充值成功 RECHARGE_SUCCESS = 2, 订单状态：保留 = 1, 充值失败 RECHARGE_FAIL = 0
                rr.StateInfo = v.State != 0 ? RechargeRecord.State.RECHARGE_FAIL : RechargeRecord.State.RECHARGE_SUCCESS;
                // DateTime.Parse throws if the server time string cannot be parsed.
                rr.Time = DateTime.Parse(v.Time);
                Records.Add(rr.ID, rr);
            }
        }
        
        
        OnRefreshRecord();
    }

    #endregion
}
