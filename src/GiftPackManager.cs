/*
 * Keeps the client-side state of the recharge and spend reward activities. GiftPackManager.Init
 * builds one pack per row of the "Recharge" table through GetGiftPack, and GiftPackManager.Update
 * later pushes fields of the VIP recharge message into those packs by fixed list position.
 * GiftPack9 finds the configured time window that contains the synced time, loads that window's
 * diamond tiers and keeps a state for each tier: 0, then 1 once the spend total reaches the tier,
 * then 2 once it is claimed. Before a claim request goes out, GiftPackManager.curGiftPack is set,
 * because the static server reply handlers cast that field to the pack type they expect and
 * forward the result to it.
 */
using UnityEngine;
using System.Text;
using System;
using System.Collections.Generic;
using DataProperty;
using Holoville.HOTween;

#region GiftPack
/// <summary>
/// Tiers live in two parallel lists: stateList[i] is the state of giftList[i]. Refresh rebuilds
/// both together and every other member indexes them together, so neither may be changed alone.
/// Claims go out one request at a time, and curIndex names the tier whose reply is awaited.
/// </summary>
public class GiftPack9 : GiftPack
{
	/// <summary>
	/// These hold the bounds of the window that Refresh last matched. Until a window matches they
	/// stay at DateTime.MinValue, so IsOpen is false and the formatted StartTime and EndTime read
	/// as year 0001.
	/// </summary>
	private DateTime startTime;
	private DateTime endTime;
	public TimeSpan restTime;
	/// <summary>
	/// Spend total last passed to Update; the tier states are computed from it, while the
	/// AlreadyPay property reads the player's currency directly.
	/// </summary>
	private int alreadyPay;
	private Data mData;
	public List<Data> giftList;
	public List<int> stateList;
	/// <summary>
	/// Index into giftList and stateList of the tier whose claim reply is pending. Pay, GetReward
	/// and GetAll set it; OnGetReward marks that index as claimed.
	/// </summary>
	public int curIndex = 0;
	/// <summary>
	/// True while at least one tier is claimable (state 1); GetEvent recomputes it after every
	/// state change.
	/// </summary>
	private bool mEvent = false;
	/// <summary>
	/// Set only by the parameterless Update, which the constructor defers through a GameManager
	/// coroutine.
	/// </summary>
	public bool IsInited = false;

	/// <summary>
	/// ID of the window whose tiers are loaded. Refresh reloads only when it finds a higher ID, so
	/// repeated calls inside one window keep the tier states: with lastTimeID 3 and window 3
	/// matched again, nothing is cleared.
	/// </summary>
	private int lastTimeID = 0;
	/// <summary>
	/// Claimed-tier string received at construction, holding Diamond values separated by '|'. The
	/// parameterless Update reuses it.
	/// </summary>
	private string rewardStr;

	/// <summary>
	/// Refresh runs first so the tier lists exist. The states stay 0 until the deferred
	/// parameterless Update runs with the player's current spend total.
	/// </summary>
	public GiftPack9(Data data, int alreadyPay, string str)
	{
		giftList = new List<Data>();
		stateList = new List<int>();
		this.mData = data;
		this.alreadyPay = alreadyPay;
		this.rewardStr = str;
        Refresh();
        Singleton<GameManager>.inst.StartCoroutine( Singleton<GameManager>.inst.DoWaitCurrentActor( Update ) );
	}
	
    public int ID
	{
		get{ return mData.ID;}
	}

	public int GiftId
	{
		get{ return mData.GetInt("giftId");}
	}
	
    public string Name
	{
		get{ return mData.Name; }
	}
	
    /// <summary>
    /// Calls Refresh so the bounds are current, then tests a half-open interval. Refresh accepts a
    /// time equal to the end, but here that time already counts as closed.
    /// </summary>
    public bool IsOpen
	{
		get
		{
			Refresh();
			DateTime syncTime = Singleton<RefreshTimer>.inst.GetSyncTime();
			if (syncTime >= startTime && syncTime < endTime)
			{
				return true;
			}
			return false;
		}
	}
	
    /// <summary>
    /// True when any tier is claimable; an empty list gives false. Callers use it to decide whether
    /// GetAll may run.
    /// </summary>
    public bool CanGetAll
	{
		get
		{
			foreach (var state in stateList)
			{
				if (state == 1)
					return true;
			}
			return false;
		}
	}
	
    /// <summary>
    /// CheckDisable parses this text back, so this format and that parse must agree; seconds are
    /// the finest unit kept.
    /// </summary>
    public string StartTime
	{
		get{ return startTime.ToString("yyyy-MM-dd HH:mm:ss");}
	}
	
    public string EndTime
	{
		get{ return endTime.ToString("yyyy-MM-dd HH:mm:ss");}
	}

    /// <summary>
    /// Formats the time left as days, hours and minutes: 1 day 3 h 20 min left gives 1, 3 and 20.
    /// After the end, all three parts turn negative.
    /// </summary>
    public string RestTime
    {
        get
        {
            TimeSpan restTime = endTime - Singleton<RefreshTimer>.inst.GetSyncTime();
            return String.Format(TEXT.LABEL("Gift4BtmTxt"), restTime.Days, restTime.Hours, restTime.Minutes);
        }
    }
	
    /// <summary>
    /// Read fresh from the player's currency table on every access, not from the alreadyPay field.
    /// </summary>
    public int AlreadyPay
	{
		get{ return PLAYER.Currrencise[CurrenciesType.CurrentUsedDiamond];}
	}

	public bool Event
	{
		get{ return mEvent;}
	}
	
	/// <summary>
	/// Scans every row of the time table named in this pack's "time" field. If several rows contain
	/// the current time, the last one iterated wins, both for id and for the bounds.
	/// </summary>
	public void Refresh()
	{
        DateTime now = Singleton<RefreshTimer>.inst.GetSyncTime();
		DataList timeDataList = DataListManager.inst.GetDataList(mData.GetString("time"));
		int id = -1;
		foreach (Data data in timeDataList.AllData.Values)
		{
			// DateTime.Parse throws a FormatException on a malformed date, which aborts the whole
			// refresh.
			DateTime startTime = DateTime.Parse(data.GetString("StartDate"));
			DateTime endTime = DateTime.Parse(data.GetString("EndDate"));
			// Both ends are inclusive here, unlike IsOpen.
			if (now >= startTime && now <= endTime)
			{
				id = data.ID;
				this.startTime = DateTime.Parse(data.GetString("StartDate"));
				this.endTime = DateTime.Parse(data.GetString("EndDate"));
			}
		}
		if (id == -1)//活动未开
			return;
		
		// Only a higher ID triggers a reload; a lower ID than the one already loaded never does.
		if (lastTimeID < id)
		{
			lastTimeID = id;
			giftList.Clear();
			stateList.Clear();
			// Tiers are the rows of "AccumulateCostDiamondExt" whose "time" equals the matched
			// window ID, kept in table iteration order. Each starts at state 0 until Update runs.
			DataList dataList = DataListManager.inst.GetDataList("AccumulateCostDiamondExt");
			foreach (Data data in dataList.AllData.Values)
			{
				if (data.GetInt("time") == id)
				{
					giftList.Add(data);
					stateList.Add(0);
				}
			}
		}

		// Redraws the welfare panel when it is showing, so a window change appears at once.
		if (UI.IsPanelVisible<Panel_WelfareActivity>())
		{
			Panel_WelfareActivity panel = UI.GetPanel<Panel_WelfareActivity>();
			panel.Invalidate();
		}
	}

	/// <summary>
	/// Recomputes the states from the player's current spend and the stored claim string, then
	/// marks the pack as initialised.
	/// </summary>
	public void Update()
	{
		Update( PLAYER.Currrencise[CurrenciesType.CurrentUsedDiamond], rewardStr );
		IsInited = true;
	}
	
    /// <summary>
    /// A zero total clears every state to 0 and ignores the string. Otherwise a tier becomes 2 if
    /// its Diamond text appears in the string, else 1 if the total reaches it; this branch never
    /// lowers a state. Example: total 300 and string "100|200" turn tiers 100, 200, 250 and 500
    /// into 2, 2, 1 and 0.
    /// </summary>
    public void Update(int alreadyPay, string str = "")
	{
		this.alreadyPay = alreadyPay;
		if (str == null)
			str = string.Empty;
		if (alreadyPay == 0)	// 清空累计充值
		{
			for (int i = 0; i < stateList.Count; i++)
			{
				stateList[i] = 0;
			}
		}
		else
		{
			// Empty pieces from leading, trailing or doubled '|' are skipped. The match is on
			// text, so "100" and "0100" count as different.
			string[] strs = str.Split('|');

			for (int i = 0; i < giftList.Count; i++)
			{
				foreach (string s in strs)
				{
					if (string.IsNullOrEmpty(s))
						continue;
					if (s == giftList[i].GetString("Diamond"))
					{
						stateList[i] = 2;
						break;
					}	
				}	

				// The threshold compares the total with the tier's Diamond value as an integer,
				// while the claim match above used its text.
				if (stateList[i] != 2 && alreadyPay >= giftList[i].GetInt("Diamond"))
				{
					stateList[i] = 1;
				}
			}
		}
		
		GetEvent();
	}

    /// <summary>
    /// Derives the tier index from the row ID, assuming each window's rows are numbered
    /// consecutively with giftList.Count rows per window: with 4 tiers, time 2 and ID 6, the index
    /// is 6 - 1 - 4 = 1. A tier that is already reached or claimed only shows a message; otherwise
    /// the VIP panel opens.
    /// </summary>
    public void Pay( Data data )
    {
        curIndex = data.ID - 1 - ( data.GetInt( "time" ) - 1 ) * giftList.Count;

        if ( stateList[ curIndex ] > 0 )
        {
            UI.FloatingBox( TEXT.MESSAGE( "NoTimeToday" ), 100, default(Color), 400, "UI", "Sound/system/button_click_2" );
            return;
        }

        Panel_VIP vip = UI.GetPanel<Panel_VIP>();
        vip.Init( Panel_VIP.State.Normal );
        vip.SetVisible( true, false );
    }

	/// <summary>
	/// Registers this pack as the one the reply handler forwards to, then requests the tier by its
	/// Diamond value.
	/// </summary>
	public void GetReward(Data data)
	{
		GiftPackManager.curGiftPack = this;
        curIndex = data.ID - 1 - (data.GetInt("time") - 1) * giftList.Count;
		int diamond = data.GetInt("Diamond");
		NET.GAME_REQ.Request_AccumulateDiamond(diamond);
	}
	
    /// <summary>
    /// Marks the pending tier claimed before anything else, so the GetNextID call below no longer
    /// finds it.
    /// </summary>
    public void OnGetReward(Message.Server.Game.Protocol.ZC.PKS_ZC_ACCUMULATE_DIAMOND_REWARD msg)
	{
		stateList[curIndex] = 2;
		
		if (UI.IsPanelVisible<Panel_WelfareActivity>())
		{
			Panel_WelfareActivity panel = UI.GetPanel<Panel_WelfareActivity>();
			panel.Invalidate();
		}
	
		GetEvent();

		UI.TradeCompleteBox( TRADE_TYPE.BoxGetSuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.GetReward );

		// During a claim-all run each reply requests the next claimable tier, so tiers are claimed
		// one request at a time in list order. When none remain the run ends and curIndex returns
		// to 0.
		if (isGetAll)
		{
            int nextID = GetNextID();
            if (nextID == -1)
            {
                curIndex = 0;
                isGetAll = false;
                return;
            }
            else
            {
                NET.GAME_REQ.Request_AccumulateDiamond(giftList[nextID].GetInt("Diamond"));
                curIndex = nextID;
            }
		}

        // The resources panel is hidden only when the shop panel is not also open.
        if ( UI.IsPanelVisible<Panel_GiftPack>() )
        {
            if ( !UI.IsPanelVisible<Panel_ShopSystem>() )
            {
                UI.SetVisiblePanel<Panel_Resources>( false, false );
            }

            UI.SetVisiblePanel<Panel_GiftPack>( false, false );
        }
	}
	
	/// <summary>
	/// True from GetAll until a reply finds no claimable tier left.
	/// </summary>
	private bool isGetAll = false;
	/// <summary>
	/// Needs at least one claimable tier: with none, GetNextID returns -1 and the list indexer
	/// throws. The panel shows its get-all button only while CanGetAll holds.
	/// </summary>
	public void GetAll()
	{
		GiftPackManager.curGiftPack = this;
		isGetAll = true;
        curIndex = GetNextID();

		NET.GAME_REQ.Request_AccumulateDiamond(giftList[curIndex].GetInt("Diamond"));
	}

	/// <summary>
	/// Returns the lowest index with state 1, or -1 when there is none.
	/// </summary>
	private int GetNextID()
	{
        for (int i = 0; i < giftList.Count; i++)
        {
            if (stateList[i] == 1)
            {
                return i;
            }
        }
		return -1;
	}
	
	/// <summary>
	/// Also marks the Gift9 red-dot entry as changed so that manager reads it again.
	/// </summary>
	private void GetEvent()
	{
		mEvent = false;
		for (int i = 0; i < stateList.Count; i++)
		{
			if (stateList[i] == 1)
			{
				mEvent = true;
				break;
			}
		}

        Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Gift9].Changed = true;
	}

    /// <summary>
    /// Returns the index of the first tier not yet claimed, which the panel uses to scroll: states
    /// 2, 2, 1, 0 give 2. When all tiers are claimed it returns Count - 2, so 3 claimed tiers give
    /// 1 and an empty list gives -2.
    /// </summary>
    public int GetUIIdx()
    {
        bool notAllGot = false;

        for (int i = 0; i < giftList.Count; i++)
        {
            if (stateList[i] != 2)
            {
                notAllGot = true;
                return i;
            }
        }
        if (notAllGot == false)// 全能领了
        {
            return stateList.Count - 2;
        }

        return 0;
    }
}

/// <summary>
/// Static registry holding the list of packs, the pack that awaits a reply, and handlers that route
/// server broadcasts to it.
/// </summary>
public class GiftPackManager
{
    /// <summary>
    /// Order follows the rows of the "Recharge" table. Update, IsInited and GetGiftByName read
    /// fixed positions 0 to 10, which line up with ID - 1 when the rows come in ID order 1 to 11.
    /// </summary>
    public static List<GiftPack> giftPackList = new List<GiftPack>();

    /// <summary>
    /// Must be set to the matching pack before any reward request goes out. Each broadcast handler
    /// casts it to one concrete type, and a different type throws an InvalidCastException.
    /// </summary>
    public static GiftPack curGiftPack;

	private static Dictionary<string, XMLNodeList> activityData = new Dictionary<string, XMLNodeList>();
	
	private static int activityCacheTime = 0;

	/// <summary>
	/// Last recharge message, kept so UpdateGiftPackList can rebuild the packs after new table data
	/// arrives.
	/// </summary>
	private static Message.Server.Game.Protocol.ZC.PKS_ZC_VIP_RECHARGE vipRechargeMsg = null;

    /// <summary>
    /// False until the list has at least 10 entries; after that only the packs at positions 1 and 9
    /// are checked.
    /// </summary>
    public static bool IsInited
    {
        get
        {
            if ( giftPackList.Count < 10 )
                return false;

            return ( (GiftPack2)giftPackList[ 1 ] ).IsInited && ( (GiftPack7)giftPackList[ 9 ] ).IsInited;
        }
    }

	/// <summary>
	/// Discards all existing pack objects and builds new ones. GetGiftPack returns null for an
	/// unknown ID and that null is still added, so positions stay aligned with the rows.
	/// </summary>
	public static void Init(Message.Server.Game.Protocol.ZC.PKS_ZC_VIP_RECHARGE msg)
	{
        vipRechargeMsg = msg;

		giftPackList.Clear();
		DataList dataList = DataListManager.inst.GetDataList("Recharge");
        for ( int i = 0; i < dataList.Count; ++i )
        {
            Data data = dataList.GetByIndex( i );
			GiftPack gp = GetGiftPack(data, msg);
			giftPackList.Add(gp);
		}
	}

    /// <summary>
    /// Does nothing before the first Init or Update has stored a message. After rebuilding,
    /// curGiftPack moves to the new pack of the same runtime type, so later reply handlers reach a
    /// live object.
    /// </summary>
    public static void UpdateGiftPackList()
    {
        if ( vipRechargeMsg != null )
        {
            Init( vipRechargeMsg );
            if ( curGiftPack != null )
            {
                foreach ( GiftPack gp in giftPackList )
                {
                    if ( curGiftPack.GetType() == gp.GetType() )
                    {
                        curGiftPack = gp;
                        break;
                    }
                }
            }
        }
    }

    public static void Clear()
    {
        giftPackList.Clear();
        curGiftPack = null;
    }

	/// <summary>
	/// Writes into the packs already in the list by fixed position and casts each one, so Init must
	/// have run with all 11 rows present. Packs 8 and 9 receive the player's own spend counters
	/// rather than message fields; at construction GetGiftPack passed them 0.
	/// </summary>
	public static void Update(Message.Server.Game.Protocol.ZC.PKS_ZC_VIP_RECHARGE msg)
	{
        vipRechargeMsg = msg;
		
        // Maps the first-recharge value: -1 gives 0, 0 gives 1, 1 gives 2 and anything else gives
        // 0. Tracing 0: it is not -1 but is 0, so the middle branch yields 1. InitGift1 uses the
        // same mapping.
        int firRewarded = msg.firstRechage != -1 ? msg.firstRechage != 0 ? msg.firstRechage != 1 ? 0 : 2 : 1 : 0;
        ( (GiftPack1)giftPackList[ 0 ] ).Update( firRewarded );
		// GrowthFund
        ( (GiftPack2)giftPackList[ 1 ] ).Update( msg.recharge9 > 0, msg.growth_fund_reward );

		// SantoFund
		List<int> santoRewardList = new List<int>();
		// The order of these four values is the slot order GiftPack3 receives, and InitGift3 adds
		// the same fields in the same order.
		santoRewardList.Add(msg.recharge10_reward);
		santoRewardList.Add(msg.recharge11_reward);
		santoRewardList.Add(msg.recharge12_reward);
		santoRewardList.Add(msg.recharge17_reward);
        ( (GiftPack3)giftPackList[ 2 ] ).Update( santoRewardList, msg.santo_fund_reward );

		// Accumulate
        ( (GiftPack4)giftPackList[ 4 ] ).Update( msg.accumulate_current, msg.accumulate_reward );

		// Daily
		Dictionary<int, int> dailyRewardList = new Dictionary<int, int>();
		dailyRewardList.Add(1002, msg.recharge2_reward);
		dailyRewardList.Add(1003, msg.recharge3_reward);
		dailyRewardList.Add(1005, msg.recharge4_reward);
		dailyRewardList.Add(1010, msg.recharge5_reward);
		dailyRewardList.Add(1020, msg.recharge6_reward);
		dailyRewardList.Add(1030, msg.recharge7_reward);
		dailyRewardList.Add(1050, msg.recharge8_reward);
		dailyRewardList.Add(1100, msg.recharge15_reward);
        ( (GiftPack5)giftPackList[ 5 ] ).Update( dailyRewardList, msg.daily_reward );

        // DailyCost
        ( (GiftPack6)giftPackList[ 6 ] ).Update( msg.accumulate_daily, msg.daily_cost_reward );
		
		// MemberCard
		List<int> canBeGet = new List<int>();
        canBeGet.Add( PLAYER.Currrencise[ CurrenciesType.WeekDiamondObtainFreq ] );
        canBeGet.Add( PLAYER.Currrencise[ CurrenciesType.DiamondObtainFreq ] );
        canBeGet.Add( msg.recharge14 );
		List<int> canGet = new List<int>();
		// Both lists reach GiftPack7 as three parallel slots. This list holds recharge13,
		// recharge1 and recharge14 rewards, the same order InitGift7 gives weekCardGet,
		// monthCardGet and permanentCardGet.
		canGet.Add(msg.recharge13_reward);
		canGet.Add(msg.recharge1_reward);
		canGet.Add(msg.recharge14_reward);

        // DailyCostDiamond
        ( (GiftPack8)giftPackList[ 7 ] ).Update( PLAYER.Currrencise[ CurrenciesType.DailyUsedDiamond ], msg.daily_cost_diamond_reward );

        // AccumulateDiamond
        ( (GiftPack9)giftPackList[ 8 ] ).Update( PLAYER.Currrencise[ CurrenciesType.CurrentUsedDiamond ], msg.accumulate_diamond_reward );

        ( (GiftPack7)giftPackList[ 9 ] ).Update( canBeGet, canGet );
        ( (GiftPack10)giftPackList[ 10 ] ).Update( msg.accumulate_total, msg.privilege_gift_reward );
        ( (GiftPack11)giftPackList[ 3 ] ).Update( msg.recharge_treasure_days, msg.recharge_treasure_reward );
		
        UpdatePanel();
	}

    /// <summary>
    /// Invalidates the welfare panel without checking visibility, so the current page's RefreshGift
    /// method runs again. The two lucky draw panels update only while visible.
    /// </summary>
    private static void UpdatePanel()
    {
        //领取完相应奖励需要实时更新
        Panel_WelfareActivity welfarePanel = UI.GetPanel<Panel_WelfareActivity>();
        welfarePanel.Invalidate();

        //按钮特效层更新
        Panel_PlayerInfoSimple playerInfoPanel = UI.GetPanel<Panel_PlayerInfoSimple>();
        playerInfoPanel.function.UpdateLuckyDraw();
        playerInfoPanel.function.UpdateDiamondLuckyDraw();

        //幸运抽奖实时更新
        if (UI.IsPanelVisible<Panel_LuckyDraw>())
        {
            Panel_LuckyDraw panel = UI.GetPanel<Panel_LuckyDraw>();
            panel.UpdateInfo();
        }

        if (UI.IsPanelVisible<Panel_DiamondLuckyDraw>())
        {
            Panel_DiamondLuckyDraw panel = UI.GetPanel<Panel_DiamondLuckyDraw>();
            panel.UpdateInfo();
        }
    }

    public static void UpdateGift2()
    {
        ( (GiftPack2)giftPackList[ 1 ] ).UpdateByLevel( PLAYER.CurrentActorInfo.level );
    }

    /// <summary>
    /// Name-to-position table for the fixed list order; an unknown name returns null. The position
    /// is ID - 1 in table order, so "Continous", with ID 4, sits at position 3.
    /// </summary>
    public static GiftPack GetGiftByName( string name )
    {
        GiftPack GIFT = null;
        switch ( name )
        {
            case( "FirReward" ):
                GIFT = giftPackList[ 0 ];
                break;
            case( "GrowthFund" ):
                GIFT = giftPackList[ 1 ];
                break;
            case( "SantoFund" ):
                GIFT = giftPackList[ 2 ];
                break;
            case( "AccumulateReward" ):
                GIFT = giftPackList[ 4 ];
                break;
            case( "DailyReward" ):
                GIFT = giftPackList[ 5 ];
                break;
            case( "DailyCost" ):
                GIFT = giftPackList[ 6 ];
                break;
            case( "DailyCostDiamond" ):
                GIFT = giftPackList[ 7 ];
                break;
            case( "AccumulateDiamond" ):
                GIFT = giftPackList[ 8 ];
                break;
            case( "Permanent" ):
                GIFT = giftPackList[ 9 ];
                break;
            case( "Privilege" ):
                GIFT = giftPackList[ 10 ];
                break;
            case( "Continous" ):
                GIFT = giftPackList[ 3 ];
                break;
            default:
                break;
        }

        return GIFT;
    }

    /// <summary>
    /// Refreshes the pack, then parses its formatted bounds back and checks them inclusively at
    /// both ends. A GiftPack9 that never matched a window reads as year 0001 for both bounds, so
    /// any current time lies after the end and the pack counts as disabled.
    /// </summary>
    public static bool CheckDisable(GiftPack gp)
    {
        DateTime now = Singleton<RefreshTimer>.inst.GetSyncTime();
        gp.Refresh();

        if (now < DateTime.Parse(gp.StartTime) || now > DateTime.Parse(gp.EndTime))
            return true;

        return false;
    }
    #region Specific GiftPack Struct
    private static GiftPack InitGift1( Data data, int recharge )
    {
        int firRewarded = recharge != -1 ? recharge != 0 ? recharge != 1 ? 0 : 2 : 1 : 0;
        GiftPack1 gp1 = new GiftPack1( data, firRewarded );

        return gp1;
    }

    /// <summary>
    /// Turns the growth fund recharge count into a paid flag: any value above 0 counts as paid.
    /// </summary>
    private static GiftPack InitGift2( Data data, int recharge, string str )
    {
        GiftPack2 gp2 = new GiftPack2( data, recharge > 0, str );

        return gp2;
    }

    private static GiftPack InitGift3( Data data, int recharge10, int recharge11, 
        int recharge12, int recharge17, string str )
    {
        List<int> rewardList = new List<int>();
        rewardList.Add( recharge10 );
        rewardList.Add( recharge11 );
        rewardList.Add( recharge12 );
        rewardList.Add( recharge17 );
        GiftPack3 gp3 = new GiftPack3( data, rewardList, str );

        return gp3;
    }

    private static GiftPack InitGift4( Data data, int alreadyPay, string str )
    {
        GiftPack4 gp4 = new GiftPack4( data, alreadyPay, str );

        return gp4;
    }

    private static GiftPack InitGift5( Data data, int recharge2, int recharge3, int recharge4,
        int recharge5, int recharge6, int recharge7, int recharge8, string str )
    {
        Dictionary<int, int> rewardDic = new Dictionary<int, int>();
        rewardDic.Add( 2, recharge2 );
        rewardDic.Add( 3, recharge3 );
        rewardDic.Add( 4, recharge4 );
        rewardDic.Add( 5, recharge5 );
        rewardDic.Add( 6, recharge6 );
        rewardDic.Add( 7, recharge7 );
        rewardDic.Add( 8, recharge8 );

        GiftPack5 gp5 = new GiftPack5( data, rewardDic, str );
        return gp5;
    }

    private static GiftPack InitGift6( Data data, int alreadyPay, string str )
    {
        GiftPack6 gp6 = new GiftPack6( data, alreadyPay, str );

        return gp6;
    }

    /// <summary>
    /// Only the permanent card has a purchase value from the message; the first two buy slots are
    /// fixed at 0.
    /// </summary>
    private static GiftPack InitGift7( Data data, int monthCardGet, int weekCardGet,
        int permanentCardBuy, int permanentCardGet )
    {
        List<int> buyList = new List<int>();
        buyList.Add( 0 );
        buyList.Add( 0 );
        buyList.Add( permanentCardBuy );
        List<int> getList = new List<int>();
        getList.Add( weekCardGet );
        getList.Add( monthCardGet );
        getList.Add( permanentCardGet );

        GiftPack7 gp7 = new GiftPack7( data, buyList, getList );

        return gp7;
    }

    private static GiftPack InitGift8( Data data, int alreadyPay, string str )
    {
        GiftPack8 gp8 = new GiftPack8( data, alreadyPay, str );

        return gp8;
    }

    private static GiftPack InitGift9( Data data, int alreadyPay, string str )
    {
        GiftPack9 gp9 = new GiftPack9( data, alreadyPay, str );

        return gp9;
    }

    private static GiftPack InitGift10( Data data, int vipExp, string str )
    {
        GiftPack10 gp10 = new GiftPack10( data, vipExp, str );

        return gp10;
    }

    private static GiftPack InitGift11( Data data, int during, string str )
    {
        GiftPack11 gp11 = new GiftPack11( data, during, str );

        return gp11;
    }

    /// <summary>
    /// Selects the factory by row ID. Class numbers do not follow IDs: ID 4 builds GiftPack11 and
    /// ID 10 builds GiftPack7. Any other ID returns null.
    /// </summary>
    private static GiftPack GetGiftPack( Data data, Message.Server.Game.Protocol.ZC.PKS_ZC_VIP_RECHARGE msg )
    {
        switch ( data.ID )
        {
            case ( 1 ):   // FirReward
                {
                    return InitGift1( data, msg.firstRechage );
                }
            case ( 2 ):   // GrowthFund
                {
                    return InitGift2( data, msg.recharge9, msg.growth_fund_reward );
                }
            case ( 3 ):   // SantoFund
                {
                    return InitGift3( data, msg.recharge10_reward, msg.recharge11_reward,
                        msg.recharge12_reward, msg.recharge17_reward, msg.santo_fund_reward );
                }
            case ( 5 ):   // Accumulate
                {
                    return InitGift4( data, msg.accumulate_current, msg.accumulate_reward );
                }
            case ( 6 ):   // Daily
                {
                    return InitGift5( data, msg.recharge2_reward, msg.recharge3_reward, msg.recharge4_reward,
                        msg.recharge5_reward, msg.recharge6_reward, msg.recharge7_reward, msg.recharge8_reward,
                        msg.daily_reward );
                }
            case ( 7 ):   // DailyCost
                {
                    return InitGift6( data, msg.accumulate_daily, msg.daily_cost_reward );
                }
            case ( 8 ):   // DailyCostDiamond
                {
                    // Packs 8 and 9 start with a spend total of 0. Their real totals come from
                    // Update and, for GiftPack9, from its deferred parameterless Update.
                    return InitGift8( data, 0, msg.daily_cost_diamond_reward );
                }
            case ( 9 ):   // AccumulateDiamond
                {
                    return InitGift9( data, 0, msg.accumulate_diamond_reward );
                }
            case ( 10 ):  // Permanent
                {
                    return InitGift7( data, msg.recharge1_reward, msg.recharge13_reward, msg.recharge14, msg.recharge14_reward );
                }

            case ( 11 ):  // Privilege
                {
                    return InitGift10( data, msg.accumulate_total, msg.privilege_gift_reward );
                }
            case ( 4 ):  // Continous
                {
                    return InitGift11( data, msg.recharge_treasure_days, msg.recharge_treasure_reward );
                }

        }
        return null;
    }

    #endregion
    //------以下几个函数来自服务器广播
    #region Activity Broadcast
    public static void OnFirstReward( Message.Server.Game.Protocol.ZC.PKS_ZC_GET_FIRST_REWARD msg )
    {
        // Result 0 is success, and every handler below relies on curGiftPack being the type it
        // casts to. On success, only the first reward, santo fund and daily cost handlers also
        // recheck the discount display.
        if ( (int)msg.Result == 0 )
        {
            ( (GiftPack1)curGiftPack ).OnGetReward( msg );

            if ( UI.IsPanelVisible<Panel_PlayerInfoSimple>() )
            {
                UI.GetPanel<Panel_PlayerInfoSimple>().function.CheckDiscount();
            }
        }
        else
        {
            UI.FloatingBox( TEXT.LABEL( "GetRewardFail" ), 100, default(Color), 400, "UI", "Sound/system/button_click_2" );
        }
    }

    public static void OnGrowthFund( Message.Server.Game.Protocol.ZC.PKS_ZC_GET_GROWTH_FUND msg )
    {
        if ( (int)msg.Result == 0 )
        {
            ( (GiftPack2)curGiftPack ).OnGetReward( msg );
        }
        else
        {
            UI.FloatingBox( TEXT.LABEL( "GetRewardFail" ), 100, default(Color), 400, "UI", "Sound/system/button_click_2" );
        }
    }

    public static void OnSantoFund( Message.Server.Game.Protocol.ZC.PKS_ZC_GET_SANTO_FUND msg )
    {
        if ( (int)msg.Result == 0 )
        {
            ( (GiftPack3)curGiftPack ).OnGetReward( msg );

            if ( UI.IsPanelVisible<Panel_PlayerInfoSimple>() )
            {
                UI.GetPanel<Panel_PlayerInfoSimple>().function.CheckDiscount();
            }
        }
        else
        {
            UI.FloatingBox( TEXT.LABEL( "GetRewardFail" ), 100, default(Color), 400, "UI", "Sound/system/button_click_2" );
        }
    }

    public static void OnAccumulateReward( Message.Server.Game.Protocol.ZC.PKS_ZC_ACCUMULATE_REWARD msg )
    {
        if ( (int)msg.Result == 0 )
        {
            ( (GiftPack4)curGiftPack ).OnGetReward( msg );
        }
        else
        {
            UI.FloatingBox( TEXT.LABEL( "GetRewardFail" ), 100, default(Color), 400, "UI", "Sound/system/button_click_2" );
        }
    }

    public static void OnPrivilegeReward(Message.Server.Game.Protocol.ZC.PKS_ZC_GET_PRIVILEGE_GIFT_REWARD msg)
    {
        if ((int)msg.Result == 0)
        {
            ((GiftPack10)curGiftPack).OnGetReward(msg);
        }
        else
        {
            UI.FloatingBox(TEXT.LABEL("GetRewardFail"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
        }
    }

    public static void OnDailyReward( Message.Server.Game.Protocol.ZC.PKS_ZC_DAILY_REWARD msg )
    {
        if ( (int)msg.Result == 0 )
        {
            ( (GiftPack5)curGiftPack ).OnGetReward( msg );
        }
        else
        {
            UI.FloatingBox( TEXT.LABEL( "GetRewardFail" ), 100, default(Color), 400, "UI", "Sound/system/button_click_2" );
        }
    }

    public static void OnDailyCostReward( Message.Server.Game.Protocol.ZC.PKS_ZC_DAILY_COST msg )
    {
        if ( (int)msg.Result == 0 )
        {
            ( (GiftPack6)curGiftPack ).OnGetReward( msg );

            if ( UI.IsPanelVisible<Panel_PlayerInfoSimple>() )
            {
                UI.GetPanel<Panel_PlayerInfoSimple>().function.CheckDiscount();
            }
        }
        else
        {
            UI.FloatingBox( TEXT.LABEL( "GetRewardFail" ), 100, default(Color), 400, "UI", "Sound/system/button_click_2" );
        }
    }

    /// <summary>
    /// Forwards without a result check, so GiftPack7 receives failed replies too.
    /// </summary>
    public static void OnMemberCardReward( Message.Server.Game.Protocol.ZC.PKS_ZC_GET_ACTIVITY_REWARD msg )
    {
            ( (GiftPack7)curGiftPack ).OnGetReward( msg );
    }

    public static void OnDailyCostDiamondReward( Message.Server.Game.Protocol.ZC.PKS_ZC_DAILY_COST_DIAMOND msg )
    {
        if ( (int)msg.Result == 0 )
        {
            ( (GiftPack8)curGiftPack ).OnGetReward( msg );
        }
        else
        {
            UI.FloatingBox( TEXT.LABEL( "GetRewardFail" ), 100, default(Color), 400, "UI", "Sound/system/button_click_2" );
        }
    }

    public static void OnAccumulateDiamondReward( Message.Server.Game.Protocol.ZC.PKS_ZC_ACCUMULATE_DIAMOND_REWARD msg )
    {
        if ( (int)msg.Result == 0 )
        {
            ( (GiftPack9)curGiftPack ).OnGetReward( msg );
        }
        else
        {
            UI.FloatingBox( TEXT.LABEL( "GetRewardFail" ), 100, default(Color), 400, "UI", "Sound/system/button_click_2" );
        }
    }



    public static void OnContinueReward( Message.Server.Game.Protocol.ZC.PKS_ZC_GET_RECHARGE_TREASURE_DAYS msg)
    {
        // A failure here opens a yes/no box with the pay callback instead of the floating failure
        // text.
        if ((int)msg.Result == 0)
        {
            ( (GiftPack11)curGiftPack ).OnGetReward( msg );
        }
        else
        {
            UI.MessageBox_YesNo( TEXT.MESSAGE( "NOTENOUGH_DIAMOND" ), new MessageCallback_YesNo( UI.PayBoxCallBack ), "UI" );
        }
    }

    /// <summary>
    /// Runs only on a successful load. Each idspace block replaces the table with the same id in
    /// DataListManager. An AvailableXML block whose value is false stops processing at once, so
    /// later blocks are not parsed and the packs are not rebuilt. After the loop, the packs, lucky
    /// draw data, red dots and panels are refreshed in that order.
    /// </summary>
    public static void OnGiftLoadCallback( string strUrl, WebLoadStatus eLoadStatus, string strContent)
    {
        if (eLoadStatus == WebLoadStatus.WLS_SUCCESS)
        {
            Dictionary<string, DataList> dataLists = DataListManager.inst.DataLists;

            // Singleline lets the dot span line breaks, and the lazy match ends each block at its
            // first closing tag, so each match is a single block.
            var results = System.Text.RegularExpressions.Regex.Matches(strContent, @"<idspace.*?>.*?</idspace>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.Singleline);
            foreach (System.Text.RegularExpressions.Match match in results)
            {
                var result = System.Text.RegularExpressions.Regex.Match(match.Value, "<idspace id=\"(.*?)\".*?>");
                string key = result.Groups[1].Value;

                // load available.xml
                if (key == "AvailableXML")
                {
                    // if available false, cancel downloading
                    var res = System.Text.RegularExpressions.Regex.Match(match.Value, "<idspace id=\".*?\" value=\"(.*?)\">");
                    // bool.Parse accepts only true or false, ignoring case and surrounding spaces;
                    // any other value throws a FormatException.
                    bool isAvailable = bool.Parse(res.Groups[1].Value);
                    if (!isAvailable)
                    {
                        // The callback runs at most once per load, and the wait is released only
                        // when a callback was pending.
                        if (updateTimeCallback != null)
                        {
                            updateTimeCallback();
                            updateTimeCallback = null;
                            UI.ReleaseWait();
                        }
                        return;
                    }
                }
                else
                {
                    // The old table is removed first so Parse stores the new block under the same
                    // key.
                    if (dataLists.ContainsKey(key))
                        dataLists.Remove(key);
                    DataListManager.inst.Parse(null, match.Value);
                }
            }

            // Rebuilding after parsing lets the packs read the replaced tables.
            UpdateGiftPackList();
            LuckDraw.Inst.UpdateLuckDrawData();

            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Recharge].Changed = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Diamond].Changed = true;

            Panel_WelfareActivity panel = UI.GetPanelExist<Panel_WelfareActivity>();
            if (panel != null)
            {
                panel.UpdateGiftItem();
            }
            Panel_DiamondLuckyDraw diamondPanel = UI.GetPanelExist<Panel_DiamondLuckyDraw>();
            if (diamondPanel != null)
            {
                diamondPanel.UpdatePanel();
            }

            UpdatePanel();

            if (updateTimeCallback != null)
            {
                updateTimeCallback();
                updateTimeCallback = null;
                UI.ReleaseWait();
            }
        }
    }
    #endregion
	
	private static DateTime lastUpdateTime;
	/// <summary>
	/// Runs once when a load finishes or is cancelled, then is cleared.
	/// </summary>
	private static MessageCallback updateTimeCallback;
}

#endregion
