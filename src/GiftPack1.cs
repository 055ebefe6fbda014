/*
 * Tracks the first-recharge gift: a reward list parsed from row 1 of the FirstRecharge table, plus
 * a state of 0, 1 or 2. Every state change goes through GetEvent, which updates
 * PLAYER.FinishFirRecharge and the Gift1 red event. GetReward records this pack and sends the
 * claim request, and OnGetReward marks it claimed.
 */
using System;
using System.Collections.Generic;
using DataProperty;
using Message.Server.Game.Protocol.ZC;

public class GiftPack1 : GiftPack
{
	public List<PLAYER.RewardInfo> rewardList = new List<PLAYER.RewardInfo>();
	Data mData;
	bool mEvent;
	
	/// <summary>
	/// 0:未开启	1:已开启，未领取		2:已经领取		
	/// </summary>
	int state;
	
	public GiftPack1(Data data, int state = 0)
	{
		mData = data;
		// Rewards come from the FirstRecharge table, not from the data passed in, which supplies
		// only ID, giftId and Name.
		Data getData = DataListManager.inst.GetData("FirstRecharge", 1);
		this.state = state;
		string str = getData.GetString("Reward");
		// Each '|'-separated piece of the reward string becomes one entry via PLAYER.ParseReward.
		string[] reaLine = str.Split('|');
		foreach (string s in reaLine)
		{
			PLAYER.RewardInfo info = PLAYER.ParseReward(s);
			rewardList.Add(info);
		}
		
		GetEvent();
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
	
	public bool IsOpen
	{
		get { return true; }
	}
	
	public bool Event
	{
		get { return mEvent; }
	}
	
	public int State
	{
		get { return state; }
	}
	
	/// <summary>
	/// xxxx-xx-xx xx:xx:xx
	/// </summary>
	public string StartTime { get { return string.Empty; } }
	
	/// <summary>
	/// xxxx-xx-xx xx:xx:xx
	/// </summary>
	public string EndTime { get { return string.Empty; } }
	
	public void Refresh()
	{
		
	}
	
	void GetEvent()
	{
		mEvent = false;
		// FinishFirRecharge is true in states 1 and 2; the event flag only in state 1, opened but
		// not yet claimed.
		if (state == 0)
		{
			PLAYER.FinishFirRecharge = false;
		}
		else
		{
			PLAYER.FinishFirRecharge = true;
		}
		if (state == 1)
		{
			mEvent = true;
		}
		Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Gift1].Changed = true;
	}
	
	public void Update(int state)
	{
		this.state = state;
		GetEvent();
	}
	
	public void GetReward()
	{
		GiftPackManager.curGiftPack = this;
		NET.GAME_REQ.Request_FirstReward();
	}
	
	public void OnGetReward(PKS_ZC_GET_FIRST_REWARD msg)
	{
		// Moves to state 2 before GetEvent, so the flag clears and the welfare panel redraws
		// without it.
		state = 2;
		GetEvent();
		Panel_WelfareActivity panel = UI.GetPanel<Panel_WelfareActivity>();
		panel.Invalidate();
		UI.TradeCompleteBox(TRADE_TYPE.BoxGetSuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.GetReward);
	}
}
