/*
 * Tracks a daily diamond-spending reward table for the period of a time table that covers the
 * synced clock. Each DailyCostDiamondExt row has a Diamond threshold, and its slot goes to 1 once
 * spending reaches it and to 2 once its value appears in the claimed string. States are first
 * computed by a coroutine that calls Update with the player's DailyUsedDiamond currency. Rows are
 * claimed singly with GetReward, or in a chain with GetAll, where each OnGetReward requests the
 * next claimable slot.
 */
using System;
using System.Collections.Generic;
using DataProperty;
using UnityEngine;
using MasterServerLib;
using Message.Server.Game.Protocol.ZC;

public class GiftPack8 : GiftPack
{
	//===表内数据===//
	private DateTime startTime;
	private DateTime endTime;
	private int alreadyPay ;
	
	public bool IsInited = false;
	
	private Data mData;
	
	public List<Data> giftList;
	public List<int> stateList;

	public int curIndex;
	private bool mEvent;
	private int lastTimeID;

	public GiftPack8(Data data, int alreadyPay, string str)
	{
		giftList = new List<Data>();
		stateList = new List<int>();
		mData = data;
		Refresh();
		this.alreadyPay = alreadyPay;
		// rewardStr keeps the caller's string, possibly null. The null check below changes only
		// the local copy, and Update later turns null into empty.
		rewardStr = str;
		if (str == null)
		{
			str = string.Empty;
		}
		GameManager.inst.StartCoroutine (GameManager.inst.DoWaitCurrentActor (Update));
    }

	private string rewardStr;
    private bool isGetAll;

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

	public bool CanGetAll
	{
        get{
            foreach( var i in stateList ){
                if( i == 1 ){
                    return true;
                }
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
	
	public int AlreadyPay
	{
		get
		{
            // Reads the live currency rather than the alreadyPay field, so it also shows the zero
            // that ResetState writes.
            return PLAYER.Currrencise [CurrenciesType.DailyUsedDiamond];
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

		// Rebuilds only when a period with a higher ID than lastTimeID, initially 0, covers the
		// clock, so repeated calls within one period keep their states.
		if (lastTimeID < timeId)
		{
			lastTimeID = timeId;

			giftList.Clear();
			stateList.Clear();

			dataList = DataListManager.inst.GetDataList("DailyCostDiamondExt");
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

	public void Update()
	{

		Update(PLAYER.Currrencise[CurrenciesType.DailyUsedDiamond], rewardStr);
		this.IsInited = true;
    }

	public void Update(int alreadyPay, string str = "")
	{
		this.alreadyPay = alreadyPay;
		if (str == null)
		{
			str = string.Empty;
		}
		// A zero spend sets every slot to 0 and ignores the claimed string.
		if(alreadyPay == 0)
		{
			for(int i=0; i<stateList.Count; i++)
			{
				stateList[i] = 0;
			}
		}
	  else{
		
		string[] arr = str.Split('|');
		for (var i=0; i<giftList.Count; i++)
		{
			foreach (var s in arr)
			{
				if (string.IsNullOrEmpty(s))
				{
					continue;
				}
				// Compared as text with the Diamond column. For example, thresholds 50/100/200
				// with 120 spent and "50" claimed give states 2, 1, 0.
				if (s == giftList[i].GetString("Diamond"))
				{
					stateList[i] = 2;
					break;
				}
			}
			if (stateList[i] != 2)
			{
				if (alreadyPay >= giftList[i].GetInt("Diamond"))
				{
					stateList[i] = 1;
				}
			}
		}

		}
		GetEvent();
	}
	
	public void Pay(Data data)
	{
		// Maps a row ID to a slot. For example, with 4 rows per period, ID 6 in time 2 gives 6 - 1
		// - 4 = 1.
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
		curIndex = data.ID - 1 - (data.GetInt("time") - 1) * giftList.Count;
		GiftPackManager.curGiftPack = this;
		var Diamond = data.GetInt("Diamond");
		NET.GAME_REQ.Request_DailyCostDiamond(Diamond);
	}

	public void OnGetReward(PKS_ZC_DAILY_COST_DIAMOND msg)
	{
		stateList[curIndex] = 2;
		var panel = UI.GetPanel<Panel_WelfareActivity>();
		panel.Invalidate();
		GetEvent();

		
		UI.TradeCompleteBox(TRADE_TYPE.BoxGetSuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.GetReward); 

		// In get-all mode, each reply requests the first slot still in state 1. When none is left,
		// the chain ends and curIndex returns to 0.
		if (isGetAll)
		{
			int nextId = GetNextID();
			if (nextId == -1)
			{
                curIndex = 0;
				isGetAll = false;
				return;
			}
			NET.GAME_REQ.Request_DailyCostDiamond(giftList[nextId].GetInt("Diamond"));
            curIndex = nextId;
        }
    }

	public void GetAll()
	{
		// Needs CanGetAll to be true: GetNextID returns -1 when no slot is in state 1, and
		// indexing giftList with -1 throws.
		GiftPackManager.curGiftPack = this;
		isGetAll = true;
		int id = GetNextID();
		NET.GAME_REQ.Request_DailyCostDiamond(giftList[id].GetInt("Diamond"));
        curIndex = id;
	}

	private int GetNextID()
	{
		// Scans from slot 0, so the chain claims lower slots first.
		for (int i=0; i<giftList.Count; i++)
		{
			if (stateList[i] == 1)
			{
				return i;
			}
		}
		return -1;
	}
	
	public void ResetState()
	{
		for (int i=0; i<stateList.Count; i++)
		{
			stateList[i] = 0;
		}
		
		GetEvent();
		if (UI.IsPanelVisible<Panel_WelfareActivity> ())
		{
			var panel = UI.GetPanel<Panel_WelfareActivity>();
			panel.Invalidate();
		}
		// Also zeros the player's DailyUsedDiamond currency, which both AlreadyPay and the
		// parameterless Update read.
		alreadyPay = 0;
		PLAYER.Currrencise [CurrenciesType.DailyUsedDiamond] = 0;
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
		RedEventManager.inst.EventDic[RedEventManager.EventType.Gift8].Changed = true;
    }

	public int GetUIIdx()
	{
		bool isHit = false;
		for (int i = 0; i < giftList.Count; i++)
		{
			if (stateList[i] != 2)
			{
				isHit = true;
				return i;
			}
		}
		if( !isHit ){
			// With every slot claimed it returns Count - 2, for example 2 for four rows.
			return stateList.Count - 2;
		}
		return 0;
	}
}
