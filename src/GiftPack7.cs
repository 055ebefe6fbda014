/*
 * Holds up to three VipRecharge rows, IDs 1 to 3, keeping each only when its Visible column is 1.
 * A slot's state becomes 1 when its buy count is positive and 2 when its get count is positive.
 * The parameterless Update first overwrites the first two buy counts from player currencies. Pay
 * starts a diamond purchase, GetReward requests the activity reward, and OnGetReward finishes the
 * slot.
 */
using System;
using System.Collections.Generic;
using DataProperty;
using UnityEngine;
using MasterServerLib;
using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;

public class GiftPack7 : GiftPack
{
	//===表内数据===//
	private DateTime startTime;
	
	public bool IsInited = false;
	
	private DateTime endTime;
	
	private Data mData;

	public int curIndex;
	private bool mEvent;

	public List<Data> giftList = new List<Data>();
	public List<int> stateList = new List<int>();

	public List<int> buyList = new List<int>();
	public List<int> getList = new List<int>();


	public GiftPack7(Data data, List<int> buyList, List<int> getList)
	{
		mData = data;
		
		giftList.Clear();
		
		var data1 = DataListManager.inst.GetData ("VipRecharge", 1);
		if (data1.GetInt ("Visible") == 1)
		{
			giftList.Add (data1);
			stateList.Add (0);
		}
		var data2 = DataListManager.inst.GetData ("VipRecharge", 2);
		if (data2.GetInt ("Visible") == 1)
		{
			giftList.Add (data2);
			stateList.Add (0);
		}
		var data3 = DataListManager.inst.GetData ("VipRecharge", 3);
		if (data3.GetInt ("Visible") == 1)
		{
			giftList.Add (data3);
			stateList.Add (0);
		}
		
		this.buyList = buyList;
		this.getList = getList;

		// States are computed only when this coroutine calls Update; until then every slot is 0
		// and IsInited is false.
		GameManager.inst.StartCoroutine (GameManager.inst.DoWaitCurrentActor (Update));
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
			return true;
		}
	}

	public string StartTime
	{
		get
		{
			return string.Empty;
		}
	}

	public string EndTime
	{
		get
		{
			return string.Empty;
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
	}

	public void Update()
	{

		// buyList needs at least two entries: slot 0 takes the weekly count and slot 1 the
		// DiamondObtainFreq count.
		this.buyList[0] = PLAYER.Currrencise[CurrenciesType.WeekDiamondObtainFreq];
		this.buyList[1] = PLAYER.Currrencise[CurrenciesType.DiamondObtainFreq];

		Update (buyList, getList);
		this.IsInited = true;

    }

	/// <summary>
	/// buyList and getList need at least as many entries as stateList. A positive get count wins
	/// over a buy count because the second loop runs last.
	/// </summary>
	public void Update(List<int> buyList, List<int> getList)
	{
		for (int i=0; i<stateList.Count; i++)
		{
			if (buyList[i] > 0)
			{
				stateList[i] = 1;
            }
		}
        
		for (int i=0; i<stateList.Count; i++)
		{
			if (getList[i] > 0)
			{
				stateList[i] = 2;
			}
		}
		
		GetEvent();
	}
	
	public void Pay(Data data)
	{
		string Type = data.GetString("Type");
		string Name = data.Name;
		int Money = data.GetInt("Money");
		VIPManager.Inst.PayForProduct(Type, Name, Money, PLAYER.PayServerID.ToString(), PLAYER.Currrencise[CurrenciesType.Diamond], string.Empty, 0, 0, 1, "Diamond", 10);
		curIndex = data.ID;
	}
	
	public void GetReward(int index)
	{
		GiftPackManager.curGiftPack = this;
		curIndex = index;
		PKS_CZ_GET_ACTIVITY_REWARD.ActivityType type = PKS_CZ_GET_ACTIVITY_REWARD.ActivityType.DiamondWeek;
		// Index 1, 2 and 3 select the week, month and forever rewards, and any other value keeps
		// the week type.
		switch(index)
		{
		case 1:
			type = PKS_CZ_GET_ACTIVITY_REWARD.ActivityType.DiamondWeek;
			break;
		case 2:
			type = PKS_CZ_GET_ACTIVITY_REWARD.ActivityType.DiamondMonth;
			break;
		case 3:
			type = PKS_CZ_GET_ACTIVITY_REWARD.ActivityType.DiamondForever;
			break;
		}
		ActivityManager.curQuest = null;
		NET.GAME_REQ.Request_ActivityGetReward(type);
	}
	
	public void OnGetReward(PKS_ZC_GET_ACTIVITY_REWARD msg)
	{
		// curIndex is 1-based (the VipRecharge ID), so the list slot is the row with that ID.
		int slot = giftList.FindIndex(d => d.ID == curIndex);
		if (slot >= 0)
			stateList[slot] = 2;
		var panel = UI.GetPanel<Panel_WelfareActivity>();
		panel.Invalidate();
		GetEvent();
		
		UI.TradeCompleteBox(TRADE_TYPE.BoxGetSuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.GetReward); 
	}
	
	public void ResetState()
	{
		for (int i=0; i<stateList.Count; i++)
		{
            // Claimed slots go back to 1: slot 0 only while DiamondObtainFreq is positive, and
            // slot 1 always. Any third slot keeps its state.
            if (i == 0) 
			{
				if (PLAYER.Currrencise[CurrenciesType.DiamondObtainFreq] > 0)
				{
					if (stateList[i] == 2)
						stateList[i] = 1;
				}
			}
            else if (i == 1 && stateList[i] == 2)
			{
                stateList[i] = 1;
			}
		}
		
		GetEvent();
		if (UI.IsPanelVisible<Panel_WelfareActivity> ())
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
		// Runs after every state change and always marks the Gift7 red-dot entry changed.
		RedEventManager.inst.EventDic[RedEventManager.EventType.Gift7].Changed = true;
	}

	public bool MonthCardNotBuy()
	{
		// Needs at least two visible rows, because slot 1 is read directly.
		return stateList[1] == 0;
	}
}
