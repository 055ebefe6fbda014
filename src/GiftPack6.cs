/*
 * Tracks a spending-threshold reward table for the period of a time table that covers the synced
 * clock. Each DailyCostExt row has a Money threshold, and its slot starts at 0, becomes 1 once
 * alreadyPay reaches it, and becomes 2 once its Money appears in the server's claimed string.
 * Refresh chooses the period and rebuilds giftList and stateList, and Update recomputes the
 * states. GetReward with OnGetReward claims one slot, and only state 1 raises the Gift6 Event
 * flag.
 */
using System;
using System.Collections.Generic;
using DataProperty;
using UnityEngine;
using MasterServerLib;
using Message.Server.Game.Protocol.ZC;

public class GiftPack6 : GiftPack
{
	//===表内数据===//
	private DateTime startTime;
	private DateTime endTime;
	/// <summary>
	/// Copied from the TotalValue column of the covering period row in Refresh, and it keeps its
	/// old value when no period covers the clock.
	/// </summary>
	private string totalValue;
	private int alreadyPay;
	
	
	private Data mData;
	
	public List<Data> giftList;
	public List<int> stateList;

	public int curIndex;
	private bool mEvent;
	private int lastTimeID;
	
	public GiftPack6(Data data, int alreadyPay, string str)
	{
		giftList = new List<Data>();
		stateList = new List<int>();
		mData = data;
		this.alreadyPay = alreadyPay;
		Refresh();
		// Null becomes empty, so Split yields a single empty piece, which Update skips.
		if (str == null)
		{
			str = string.Empty;
		}
		Update(alreadyPay, str);
	}
	
	public int ID
	{
		get
		{
			return mData.ID;
		}
	}

    public int GiftId
    {
        get
        {
            return mData.GetInt( "giftId" );
        }
    }
	public string Name
	{
		get
		{
			return mData.Name;
		}
	}

	public bool IsOpen
	{
		get
		{
			Refresh();
			DateTime syncTime = RefreshTimer.inst.GetSyncTime();
			if (syncTime >= startTime && syncTime < endTime)
			{
				return true;
			}

			return false;
		}
	}

	public string StartTime
	{
		get
		{
			return startTime.ToString("yyyy-MM-dd HH:mm:ss");
		}
	}

	public string EndTime
	{
		get
		{
			return endTime.ToString("yyyy-MM-dd HH:mm:ss");
		}
	}

	public string TotalValue
	{
		get
		{
			return totalValue;
		}
	}

	public int AlreadyPay
	{
		get
		{
			return alreadyPay;
		}
	}
	
	public bool Event
	{
		get
		{
			return mEvent;
		}
	}

    public Dictionary<int, Data>  GiftListForDiscount
    {
        get{
            // Keys are slot indexes, not row IDs. Only thresholds above the current spend are
            // included, so thresholds 100/300/500 with 300 spent give only slot 2.
            Dictionary<int, Data> ret = new Dictionary<int,Data>();
            for( int idx = 0; idx < giftList.Count; ++idx ){
                if( giftList[ idx ].GetInt( "Money" ) > alreadyPay )
                {
                    ret.Add( idx, giftList[ idx ]);
                }
            }
            return ret;
        }
    }

    public int TargetIdx
    {
        get
        {
            // Returns the first slot not yet claimed, or 0 when every slot is claimed or the list
            // is empty.
            for( int idx = 0; idx < stateList.Count; ++idx )
            {
                if( stateList[ idx ] != 2  )
                {
                    return idx;
                }
            }
            return 0;
        }
    }


	public void Refresh()
	{
		DateTime syncTime = RefreshTimer.inst.GetSyncTime();
		DataList dataList = DataListManager.inst.GetDataList(mData.GetString("time"));
		int timeId = -1;

		foreach (var data in dataList.AllData.Values)
		{
			var startTime = DateTime.Parse(data.GetString("StartDate"));
			var endTime = DateTime.Parse(data.GetString("EndDate"));
			if (syncTime >= startTime && syncTime <= endTime)
			{
				timeId = data.ID;
				this.startTime = DateTime.Parse(data.GetString("StartDate"));
				this.endTime = DateTime.Parse(data.GetString("EndDate"));
				totalValue = data.GetString("TotalValue");
            }
		}

		if (timeId == -1)
		{
			//不存在则不需要刷新giftList
			return;
		}

		// Rebuilding only for a newer period ID keeps claim states across repeated Refresh calls
		// in one period.
		if (lastTimeID < timeId)
		{
			lastTimeID = timeId;

			giftList.Clear();
			stateList.Clear();

			dataList = DataListManager.inst.GetDataList("DailyCostExt");
			foreach (var data in dataList.AllData.Values)
			{
				if (data.GetInt("time") == timeId)
				{
					giftList.Add(data);
					stateList.Add(0);
				}
			}
		}
		
		
		if (UI.IsPanelVisible<Panel_WelfareActivity>())
		{
			var panel = UI.GetPanel<Panel_WelfareActivity>();
			panel.Invalidate();
		}
	}

	public void Update(int alreadyPay, string str)
	{
		this.alreadyPay = alreadyPay;
		if (str == null)
		{
			str = string.Empty;
		}
		string[] arr = str.Split('|');
		for (var i=0; i<giftList.Count; i++)
		{
			foreach (var s in arr)
			{
				if (string.IsNullOrEmpty(s))
				{
					continue;
				}
				// Claimed entries are compared as text with the Money column, so "300" matches but
				// "0300" does not.
				if (s == giftList[i].GetString("Money"))
				{
					stateList[i] = 2;
					break;
				}
			}
			// Update only raises states: a slot already at 1 stays 1 even if alreadyPay drops, and
			// only ResetState lowers it.
			if (stateList[i] != 2)
			{
				if (alreadyPay >= giftList[i].GetInt("Money"))
				{
					stateList[i] = 1;
				}
			}
		}
		
		GetEvent();
	}
	
	public void Pay(Data data)
	{
		// Uses the same slot arithmetic as the other packs. A row in state 1 or 2 shows the
		// NoTimeToday message instead of opening the VIP panel.
		curIndex = data.ID - 1 - (data.GetInt("time") - 1) * giftList.Count;
		if (stateList[curIndex] > 0)
		{
			UI.FloatingBox(TEXT.MESSAGE("NoTimeToday"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
			return;
		}
		var panel = UI.GetPanel<Panel_VIP>();
		panel.Init(Panel_VIP.State.Normal);
		panel.SetVisible(true, false);
	}
	
	public void GetReward(Data data)
	{
		GiftPackManager.curGiftPack = this;
		curIndex = data.ID - 1 - (data.GetInt("time") - 1) * giftList.Count;
		var Money = data.GetInt("Money");
		NET.GAME_REQ.Request_DailyCost(Money);
	}
	
	public void OnGetReward(PKS_ZC_DAILY_COST msg)
	{
		// Each threshold is claimed once, so a successful reply finishes the slot at curIndex.
		stateList[curIndex] = 2;
		var panel = UI.GetPanel<Panel_WelfareActivity>();
		panel.Invalidate();
		GetEvent();

		
		UI.TradeCompleteBox(TRADE_TYPE.BoxGetSuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.GetReward); 
	}
	
	public void ResetState()
	{
		for (int i=0; i<stateList.Count; i++)
		{
			stateList[i] = 0;
		}
		
		GetEvent();
		if (UI.IsPanelVisible<Panel_WelfareActivity>())
		{
			var panel = UI.GetPanel<Panel_WelfareActivity>();
			panel.Invalidate();
		}
	}
	
	private void GetEvent()
	{
		mEvent = false;
		for (int i=0; i<stateList.Count; i++)
		{
			if (stateList[i] == 1)
			{
				mEvent = true;
				break;
			}
		}
		RedEventManager.inst.EventDic[RedEventManager.EventType.Gift6].Changed = true;
	}

	public bool IsNotBuyAll()
	{
		for (int i=0; i<stateList.Count; i++)
		{
			if (stateList[i] != 2)
			{
				return true;
			}
		}
		return false;
	}

	public int GetUIIdx()
	{
        bool isHit = false;
		// Returns the first unclaimed slot. When every slot is claimed it returns Count - 2, for
		// example 5 for seven rows.
		for (int i = 0; i < giftList.Count; i++)
		{
            if (stateList[i] != 2)
			{
                isHit = true;
				return i;
			}
		}
        if( !isHit ){
            return stateList.Count - 2;
        }
        return 0;
	}
}
