/*
 * Tracks VIP privilege gifts for the current time window. Refresh finds the window in the table
 * named by the pack's time field and rebuilds parallel lists of gift rows, states, claim counts
 * and shortfalls from PrivilegeGiftExt. Update fills those lists from VIP experience and a server
 * string of level:count pairs. Pay and OnGetReward claim one gift at curIndex, and GetEvent raises
 * the red-dot flag when any gift is claimable. Refresh always clears and fills the four lists
 * together, so they share indexes.
 */
using System;
using System.Collections.Generic;
using DataProperty;

public class GiftPack10:GiftPack 
{
	DateTime startTime;
	DateTime endTime;
	
	Data mData;
	public List<Data> giftList;
	/// <summary>
	/// 0:Vip等级不足  1:符合条件 可领取	2:已经领取
	/// </summary>
	public List<int> stateList;
	public List<int> getNumList;
	public List<int> shortList;
	public int curIndex;
	bool mEvent;
	public int vipExp;
	int lastTimeID;
	
	/// <summary>
	/// Refresh must run before Update so the lists exist to fill.
	/// </summary>
	public GiftPack10(Data data, int vipExp,string str)
	{
		giftList = new List<Data>();
		stateList = new List<int>();
		getNumList = new List<int>();
		shortList = new List<int>();
		
		mData = data;
		this.vipExp = vipExp;
		Refresh();
		Update(vipExp, str);
	}
	
	public int ID { get { return mData.ID; } }
	
	public int GiftId
	{
		get
		{
			return mData.GetInt("giftId");
		}
	}
	
	public string Name
	{
		get {  return mData.Name; }
	}
	
	/// <summary>
	/// The end is exclusive here, while Refresh also accepts the end moment itself.
	/// </summary>
	public bool IsOpen
	{
		get 
		{
			Refresh();
			DateTime time = Singleton<RefreshTimer>.inst.GetSyncTime();
			if(time >= startTime && time < endTime)
			{
				return true;
			}
			return false;
		}
	}
	/// <summary>
	/// xxxx-xx-xx xx:xx:xx
	/// </summary>
	public string StartTime { get { return startTime.ToString("yyyy-MM-dd HH:mm:ss");  }
	}
	
	/// <summary>
	/// xxxx-xx-xx xx:xx:xx
	/// </summary>
	public string EndTime { get { return endTime.ToString("yyyy-MM-dd HH:mm:ss");  }
	}
	
	public bool Event
	{
		get { return mEvent; }
	}
	
	public void Refresh()
	{
		DateTime time = Singleton<RefreshTimer>.inst.GetSyncTime();
		DataList list = DataListManager.inst.GetDataList(mData.GetString("time"));
		int id = -1;
		// If several windows contain the current time, the last one iterated wins; with none, the
		// method returns early, keeping the previous window and lists.
		foreach (Data data in list.AllData.Values)
		{
			DateTime startTime = DateTime.Parse(data.GetString("StartDate"));
			DateTime endTime = DateTime.Parse(data.GetString("EndDate"));
			if (time >= startTime && time <= endTime)
			{
				id = data.ID;
				this.startTime = DateTime.Parse(data.GetString("StartDate"));
				this.endTime = DateTime.Parse(data.GetString("EndDate"));
			}
		}
		if (id == -1) return;
		
		// Lists are rebuilt only when the window id grows; since lastTimeID starts at 0, a window
		// id must be positive to build the first list.
		if (lastTimeID < id)
		{
			lastTimeID = id;
			
			giftList.Clear();
			stateList.Clear();
			getNumList.Clear();
			shortList.Clear();
			list = DataListManager.inst.GetDataList("PrivilegeGiftExt");
			foreach (Data data in list.AllData.Values)
			{
				if (data.GetInt("time") == id)
				{
					giftList.Add(data);
					stateList.Add(0);
					getNumList.Add(0);
					shortList.Add(0);
				}
			}
		}
		
		if (UI.IsPanelVisible<Panel_WelfareActivity>())
		{
			Panel_WelfareActivity panel = UI.GetPanel<Panel_WelfareActivity>();
			panel.Invalidate();
		}
	}
	
	public void Update(int vipExp, string str)
	{
		// str holds pairs such as "3:2|5:1" (level:claimed count). A reached gift of Level 3 with
		// Num "2" gets state 2 and count 2; Level 5 with Num "3" gets state 1 and count 1.
		string[] arra = str.Split('|');
		for (int i = 0; i < giftList.Count; i++)
		{
			int level = giftList[i].GetInt("Level");
			string num = giftList[i].GetString("Num");
			int shortMoney = Calc.GetShortMoney(vipExp, level);
			// A positive shortfall means the VIP level is not reached: state 0, shortfall stored.
			if (shortMoney > 0)
			{
				stateList[i] = 0;
				shortList[i] = shortMoney;
				getNumList[i] = 0;
			}
			else
			{
				stateList[i] = 1;
				if (string.IsNullOrEmpty(str))
				{
					getNumList[i] = 0;
				}
				foreach(string s in arra)
				{
					if (string.IsNullOrEmpty(s)) continue;
					string[] reaL = s.Split(':');
					if (reaL[0] == level.ToString())
					{
						// Num is compared as text against the server's count.
						if (reaL[1] == num)
						{
							stateList[i] = 2;
						}
						getNumList[i] = ZALVEROUtil.ToInt(reaL[1]);
						break;
					}
				}
			}
		}
		GetEvent();
	}
	
	public void Pay(Data data)
	{
		// Each failed local check opens a pay prompt instead of sending the request.
		if (PLAYER.CurrentActor.VipLevel < data.GetInt("Level"))
		{
			UI.MessageBox_YesNo(TEXT.MESSAGE("PrivilegeGiftTip"), UI.PayBoxCallBack);
			return;
		}
		if (PLAYER.Currrencise[CurrenciesType.Diamond] < data.GetInt("Diamond"))
		{
			UI.MessageBox_YesNo(TEXT.MESSAGE("NOTENOUGH_DIAMOND"), UI.PayBoxCallBack);
			return;
		}
		NET.GAME_REQ.Request_GetPrivilegeGiftReward(data.GetInt("Level"));
		// Index within the current window from the row ID: with 5 gifts per window, window 2 and
		// ID 8 give 8 - 1 - 5 = 2.
		curIndex = data.ID - 1 - (data.GetInt("time") - 1) * giftList.Count;
	}
	
	public void OnGetReward(Message.Server.Game.Protocol.ZC.PKS_ZC_GET_PRIVILEGE_GIFT_REWARD msg)
	{
		getNumList[curIndex]++;
		// Reaching Num marks the gift claimed; below it, it stays claimable.
		if (getNumList[curIndex] == giftList[curIndex].GetInt("Num"))
		{
			stateList[curIndex] = 2;
		}
		else
		{
			stateList[curIndex] = 1;
		}
		Panel_WelfareActivity panel = UI.GetPanel<Panel_WelfareActivity>();
		panel.Invalidate();
		GetEvent();
		UI.TradeCompleteBox(TRADE_TYPE.BoxGetSuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.GetReward);
	}
	
	/// <summary>
	/// Recomputes only states 0 and 1 from current VIP experience and zeroes shortfalls; claim
	/// counts are kept and the event flag is not recomputed.
	/// </summary>
	public void ResetState()
	{
		Refresh();
		UnityEngine.Debug.Log("ResetState");
		for (int i = 0; i < giftList.Count; i++)
		{
			int level = giftList[i].GetInt("Level");
			string num = giftList[i].GetString("Num");
			int shortMoney = Calc.GetShortMoney(VIPManager.Inst.VIPExp, level);
			if (shortMoney > 0)
			{
				stateList[i] = 0;
			}
			else
			{
				stateList[i] = 1;
			}
		}
		for (int i = 0; i < shortList.Count; i++)
		{
			shortList[i] = 0;
		}
		if (UI.IsPanelVisible<Panel_WelfareActivity>())
		{
			Panel_WelfareActivity panel = UI.GetPanel<Panel_WelfareActivity>();
			panel.Invalidate();
		}
	}
	
	/// <summary>
	/// True when any gift is in state 1; the Gift10 red event is marked changed either way.
	/// </summary>
	void GetEvent()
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
		Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Gift10].Changed = true;
	}
}
