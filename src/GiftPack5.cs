/*
 * Tracks a recharge-count reward table for the period of a time table that covers the synced
 * clock. It keeps per-row progress in four parallel lists that share giftList's indexes. Refresh
 * picks the period and rebuilds the lists from DailyRechargeExt, and Update fills them from the
 * server's recharge counts and claim string. GetReward followed by OnGetReward advances one row.
 * State 1 is the only value that raises the Gift5 Event flag, and Pay refuses any row whose state
 * is above 0.
 */
using System;
using System.Collections.Generic;
using DataProperty;
using UnityEngine;
using MasterServerLib;
using Message.Server.Game.Protocol.ZC;

public class GiftPack5 : GiftPack
{
	//===表内数据===//
	private DateTime startTime;
	private DateTime endTime;
	
	private Data mData;
	
	public List<Data> giftList;
	public List<int> stateList;
	public List<int> payNumList;
	public List<int> getNumList;

	public int curIndex;
	private bool mEvent;
	/// <summary>
	/// lastTimeID starts at 0, so the first covering period with a positive ID triggers a rebuild,
	/// and later calls rebuild only when the period ID grows.
	/// </summary>
	private int lastTimeID;
	
	public GiftPack5(Data data, Dictionary<int, int> rechargeDic, string str)
	{
		giftList = new List<Data>();
		stateList = new List<int>();
		payNumList = new List<int>();
		getNumList = new List<int>();
		
		mData = data;
		Refresh();
		Update(rechargeDic, str);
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
	
	public bool Event
	{
		get
		{
			return mEvent;
		}
	}

	public void Refresh()
	{
		DateTime syncTime = RefreshTimer.inst.GetSyncTime();
		DataList dataList = DataListManager.inst.GetDataList(mData.GetString("time"));
		int timeId = -1;

		// Every row is checked, so if periods overlap, the last match in AllData order supplies
		// timeId and both dates.
		foreach (var data in dataList.AllData.Values)
		{
			var startTime = DateTime.Parse(data.GetString("StartDate"));
			var endTime = DateTime.Parse(data.GetString("EndDate"));
			if (syncTime >= startTime && syncTime <= endTime)
			{
				timeId = data.ID;
				this.startTime = DateTime.Parse(data.GetString("StartDate"));
				this.endTime = DateTime.Parse(data.GetString("EndDate"));
			}
		}

		if (timeId == -1)
		{
			//不存在则不需要刷新giftList
			return;
		}

		// Rebuilding only for a newer period keeps claim progress when Refresh runs repeatedly
		// within one period.
		if (lastTimeID < timeId)
		{
			lastTimeID = timeId;

			giftList.Clear();
			stateList.Clear();
			getNumList.Clear();
			payNumList.Clear();

			dataList = DataListManager.inst.GetDataList("DailyRechargeExt");
			foreach (var data in dataList.AllData.Values)
			{
				if (data.GetInt("time") == timeId)
				{
					giftList.Add(data);
					stateList.Add(0);
					getNumList.Add(0);
					payNumList.Add(0);
				}
			}
		}
		
		
		if (UI.IsPanelVisible<Panel_WelfareActivity>())
		{
			var panel = UI.GetPanel<Panel_WelfareActivity>();
			panel.Invalidate();
		}
	}

	public void Update(Dictionary<int, int> rechargeDic, string str)
	{
		// str holds "type:claimed" pairs separated by '|'. Every gift Type must be a key of
		// rechargeDic, or the indexer throws.
		string[] dailyConditionArr = str.Split('|');
		for (var i=0; i<giftList.Count; i++)
		{
			var type = giftList[i].GetInt("Type");
			if (rechargeDic[type] > 0)
			{
				stateList[i] = 1;
				foreach (var s in dailyConditionArr)
				{
					string[] subStr = s.Split(':');
					// Example with Num 3 and 2 recharges: claimed 3 gives state 2, claimed 2 gives
					// 0, and claimed 1 gives 1 with getNum 1 and payNum 2.
					if (ZALVEROUtil.ToInt(subStr[0]) == type)
					{
						if (ZALVEROUtil.ToInt(subStr[1]) == giftList[i].GetInt("Num"))
						{
							stateList[i] = 2;
						}
						else if (ZALVEROUtil.ToInt(subStr[1]) == rechargeDic[type])
						{
							stateList[i] = 0;
						}
						else if (ZALVEROUtil.ToInt(subStr[1]) < rechargeDic[type])
						{
							stateList[i] = 1;
						}
						getNumList[i] = ZALVEROUtil.ToInt(subStr[1]);
						
						break;
					}
				}
				payNumList[i] = rechargeDic[type];
			}
		}
		
		GetEvent();
	}
	
	public void Pay(Data data)
	{
		// Maps a row ID to a slot, assuming each period's rows take a consecutive block of
		// giftList.Count IDs. For example, with 3 rows per period, ID 5 in time 2 gives 5 - 1 - 3
		// = 1.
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
		var Type = data.GetInt("Type");
		NET.GAME_REQ.Request_DailyReward(Type);
	}

	public void OnGetReward(PKS_ZC_DAILY_REWARD msg)
	{
		// Applies the same comparisons as Update after counting one more claim, so reaching Num
		// finishes the row and matching the paid count leaves it at 0.
		getNumList[curIndex]++;
		if (getNumList[curIndex] == giftList[curIndex].GetInt("Num"))
		{
			stateList[curIndex] = 2;
		}
		else if (getNumList[curIndex] == payNumList[curIndex])
		{
			stateList[curIndex] = 0;
		}
		else if (getNumList[curIndex] < payNumList[curIndex])
		{
			stateList[curIndex] = 1;
		}
		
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

		for (int i=0; i<payNumList.Count; i++)
		{
			payNumList[i] = 0;
		}

		for (int i=0; i<getNumList.Count; i++)
		{
			getNumList[i] = 0;
		}

		if (UI.IsPanelVisible<Panel_WelfareActivity> ())
		{
			var panel = UI.GetPanel<Panel_WelfareActivity>();
			panel.Invalidate();
		}
	}
	
	private void GetEvent()
	{
		// The flag is rebuilt from scratch, and the Gift5 red-dot entry is marked changed whether
		// or not the flag moved.
		mEvent = false;
		for (int i=0; i<stateList.Count; i++)
		{
			if (stateList[i] == 1)
			{
				mEvent = true;
				break;
			}
		}
		RedEventManager.inst.EventDic[RedEventManager.EventType.Gift5].Changed = true;
	}
}
