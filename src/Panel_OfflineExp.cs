/*
 * Presents offline rewards that can be claimed free or for diamonds. OnOpen fills both reward
 * columns from MasterServerLib.IntegrationManager.Offline, using the current level, Piece and VIP
 * level. It writes the total and remaining time from TotalMin and CurMin, and prices the diamond
 * option at the VIP row's OfflineRewardDiamond times Piece. These public fields are read at open,
 * so they must be set before the panel opens. The claim buttons send Request_GetOfflineExp with
 * true for free and false for diamonds.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Panel_OfflineExp : IPanel 
{
	private Dictionary<string,UILabel> mLabels;
	private Dictionary<string,UISprite> mSprites;
	private UISlider mSlider;
	
	public int Piece;
	public int TotalMin;
	public int CurMin;
	
	private GameObject mFree;
	private int mNeedDiamond;
	private GameObject mDiamond;
	private Vector3 mFreeOrigin = new Vector3(-107,-23,0);
	private Vector3 mFreeCenter = new Vector3(0,-23,0);
	
	protected override void OnAwake()
	{
		UI.AddPanel<Panel_OfflineExp>(this);
		mLabels = UI.GetUIElement<UILabel>(transform);
		mSprites = UI.GetUIElement<UISprite>(transform);
		mSlider = transform.Find("Title/Progress").GetComponent<UISlider>();
		UIEventListener.Get(mSprites["FreeBtn"].gameObject).onClick += OnFreeClick;
		UIEventListener.Get(mSprites["DiamondBtn"].gameObject).onClick += OnDiamondClick;
		mFree = transform.FindChild("Free").gameObject;
		mDiamond = transform.FindChild("Diamond").gameObject;
	}
	
	protected override void OnOpen ()
	{
		UpdateInfo();
		UpdateTime(TotalMin,true);
		UpdateTime(CurMin,false);
		
		//买经验的钻石数量
		DataProperty.Data constConfigData = DataProperty.DataListManager.inst.GetData("ConstConfig", 1);
        int offlineRewardDiamond = PLAYER.CurrentActorInfo.VIPData.GetInt("OfflineRewardDiamond");
        // For example, an OfflineRewardDiamond of 5 and a Piece of 4 give 20. mNeedDiamond keeps
        // that price for the diamond click.
        int diamond = offlineRewardDiamond * Piece;
        mNeedDiamond = diamond;
        mLabels["Diamond"].text = diamond.ToString();
	}
	
	/// <summary>
	/// 更新经验数值
	/// </summary>
	void UpdateInfo()
	{
		int lvl = PLAYER.CurrentActorInfo.level;
		List<int> free = MasterServerLib.IntegrationManager.Offline(lvl,Piece,false,VIPManager.Inst.VIPLevel);
		
		int exp = free[0];
		int gold = free[1];
		int fashion = free[2];
		UpdateFree(exp,gold,fashion);
		
		List<int> diamond = MasterServerLib.IntegrationManager.Offline(lvl,Piece,true,VIPManager.Inst.VIPLevel);
		
		exp = diamond[0];
		gold = diamond[1];
		fashion = diamond[2];
		int camp = diamond[3];
		// When the diamond option yields no exp, its column is hidden and the free column moves to
		// the centre.
		if(exp == 0)
		{
			mDiamond.SetActive(false);
			mFree.transform.localPosition = mFreeCenter;
		}
		else
		{
			mDiamond.SetActive(true);
			mFree.transform.localPosition = mFreeOrigin;
			UpdateDiamond(exp,gold,fashion,camp);
		}
		
	}
	
	/// <summary>
	/// 挂机兑换
	/// </summary>
	void OnFreeClick(GameObject go)
	{
		NET.GAME_REQ.Request_GetOfflineExp(true);
		UI.Wait(true);
	}
	
	/// <summary>
	/// 开放钻石兑换
	/// </summary>
	void OnDiamondClick(GameObject go)
	{
		int needDiamond = mNeedDiamond;
		
		bool check = UI.CheckDiamondEnough(needDiamond, true);
		if(check)
			return;
		
		NET.GAME_REQ.Request_GetOfflineExp(false);
		UI.Wait(true);
	}
	/// <summary>
	/// 关闭面板
	/// </summary>
	/// <param name="go">Go.</param>
	void OnCloseClick(GameObject go)
	{
		SetVisible(false, false);
	}
	
	void UpdateFree(int exp,int gold,int fashion)
	{
		UpdateItemNum(mSprites["FreeExp"].transform,exp);
		UpdateItemNum(mSprites["FreeGold"].transform,gold);
		UpdateItemNum(mSprites["FreeFashion"].transform,fashion);
	}
	
	void UpdateDiamond(int exp,int gold,int fashion,int camp)
	{
		UpdateItemNum(mSprites["DExp"].transform,exp);
		UpdateItemNum(mSprites["DGold"].transform,gold);
		UpdateItemNum(mSprites["DFashion"].transform,fashion);
		UpdateItemNum(mSprites["DCamp"].transform,camp);
	}
	
	void UpdateTime(int totalMin,bool total)
	{
		// For example, 125 minutes gives h 2 and m 5. Below one hour the hour part stays empty, so
		// 45 minutes shows only minutes.
		int h = totalMin / 60;
		int m = totalMin % 60;
		string hour = string.Empty;
		string min = string.Empty;
		if(h >=1)
			hour = h + TEXT.LABEL("HOURS");
		min = m + TEXT.LABEL("MINUTES");
		
		string time = string.Empty;
		if(total)
		{
			time = string.Format(TEXT.MESSAGE("Offline1"),hour,min);
			// The bar is full at 360 minutes and clamped to 0..1, so 90 minutes shows 0.25.
			float t = totalMin/(float)360;
			if(t>1)
				t = 1;
			else if(t < 0)
				t = 0;
			mSlider.value = t;
			mLabels["Total"].text = time;
		}
		else
		{
			time = string.Format(TEXT.MESSAGE("Offline2"),hour,min);
			mLabels["Rest"].text = time;
		}
	}
	
	void UpdateItemNum(Transform parent,int num)
	{
		UILabel label = parent.FindChild("Label_Num").GetComponent<UILabel>();
		// Counts of 0 or 1 show no label; 3 shows "x3".
		if(num <= 1)
			label.text = string.Empty;
		else
			label.text = "x"+num;
	}
}
