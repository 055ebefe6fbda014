/*
 * Fills a four-page discount panel whose pages are the PageRoot children named "1" to "4". Init
 * shows the matching page and runs its ShowPage method, which reads prices from VIPManager, packs
 * from GiftPackManager and rows from DataListManager into labels and reward grids. OnOpen then
 * lays out the current page's grids again and, on page 4, starts a coroutine that scrolls toward
 * the pack's target row. The buy buttons on pages 1, 3 and 4 hide this panel and open the VIP
 * panel. CreateRewardList is a static helper that rebuilds any grid from reward entries.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DataProperty;

public class Panel_Discount : IPanel
{
	private Dictionary<string, UILabel> mLabels;

	private Dictionary<string, UISprite> mSprites;

	void ShowPage1()
	{
		mLabels["TitleP11"].text = string.Format(TEXT.MESSAGE("FirstRecharge"), VIPManager.Inst.RechargeItems[5001].Cost);
		mLabels["TitleP12"].text = string.Format(TEXT.MESSAGE("WeekCardReward"), VIPManager.Inst.RechargeItems[5001].Diamond, VIPManager.Inst.WeekCardDiamondPerDay);
		Data data = DataListManager.inst.GetData("FirstRecharge", 1);
		mLabels["TitleP13Value"].text = data.GetString("TotalValue");
		mLabels["OriginCostValue"].text = data.GetString("OriginPrice");

		//第一行奖励
		Transform grid = pageRoot.Find("1/grid1");
		// Row 1 holds one fixed item, created only on the first show; the grid is still
		// repositioned on every show.
		if (grid.childCount == 0)
		{
			ListItem_ItemNew itemNew = UI.CreateListItem<ListItem_ItemNew>(grid, Vector3.zero);
			itemNew.inPackage = false;
			itemNew.Init(4, 0, false);
		}

		grid.GetComponent<UIGrid>().Reposition();

		//第二行奖励
		grid = pageRoot.Find("1/grid2");
		// Rows 2 and 3 are built only while the grid is empty, so a reopened page keeps its old
		// items; row 1 is likewise built only once.
		if (grid.childCount == 0)
		{
			CreateRewardList(grid, VIPManager.Inst.VIP[1].Rewards);
			foreach (Transform child in grid)
			{
				ZooUtil.ChangeLayersRecursively(child, "UI");
			}
			grid.GetComponent<UIGrid>().Reposition();
		}

		//第三行奖励
		grid = pageRoot.Find("1/grid3");
		// Index 0 must hold a GiftPack1 or the cast throws InvalidCastException; the pack is read
		// outside the empty check because its State also drives the button below.
		GiftPack1 giftPack = (GiftPack1)GiftPackManager.giftPackList[0];
		if (grid.childCount == 0)
		{
			CreateRewardList(grid, giftPack.rewardList);
			foreach (Transform child in grid)
			{
				ZooUtil.ChangeLayersRecursively(child, "UI");
			}
			grid.GetComponent<UIGrid>().Reposition();
		}
		//购买按钮
		UIEventListener.Get(mSprites["P1Btn"].gameObject).onClick = OnP1BtnClick;
		// State 0 leaves the button clickable and green, state 1 grays it and turns its collider
		// off so clicks are ignored, and any other state hides it.
		if (giftPack.State == 0)
		{
			mSprites["P1Btn"].collider.enabled = true;
			mSprites["P1Btn"].spriteName = "tip_btn_green";
			mLabels["P1Btn"].effectColor = COLOR.EffColor_Green;
		}
		else if (giftPack.State == 1)
		{
			mSprites["P1Btn"].collider.enabled = false;
			mSprites["P1Btn"].spriteName = "btn_new_gray";
			mLabels["P1Btn"].effectColor = COLOR.EffColor_Gray;
		}
		else
		{
			mSprites["P1Btn"].gameObject.SetActive(false);
		}
	}

	//点击1日特惠充值界面的购买按钮，跳转到VIP面板
	void OnP1BtnClick(GameObject go)
	{
		// Page 3's button and page 4's Buy button follow the same flow through OnP3BtnClick.
		SetVisible(false, false);
		Panel_VIP panel = UI.GetPanel<Panel_VIP>();
		panel.Init(Panel_VIP.State.Normal);
		panel.SetVisible(true, false);
	}

	void ShowPage2()
	{
		Transform grid = pageRoot.Find("2/grid");
		// Existing children are reused by index and new items are created only past the current
		// count, so each gift in the refreshed pack gets one item.
		int childCount = grid.childCount;

		GiftPack3 giftPack = (GiftPack3)GiftPackManager.giftPackList[2];
		giftPack.Refresh();

		for (int i = 0; i < giftPack.giftList.Count; i++)
		{
			ListItem_Discount item = null;
			if (i < childCount)
			{
				item = grid.transform.GetChild(i).GetComponent<ListItem_Discount>();
			}
			else
			{
				item = UI.CreateListItem<ListItem_Discount>(grid.transform, Vector3.zero);
			}
			item.gameObject.SetActive(true);

			item.Init(giftPack, i);
		}

		grid.GetComponent<UIGrid>().Reposition();
	}

	void ShowPage3()
	{
		mLabels["TitleP31"].text = string.Format(TEXT.MESSAGE("MonthCardReward1"), VIPManager.Inst.RechargeItems[5005].Cost);
		mLabels["TitleP32"].text = string.Format(TEXT.MESSAGE("MonthCardReward2"), VIPManager.Inst.RechargeItems[5005].Diamond);
		mLabels["TitleP33"].text = string.Format(TEXT.MESSAGE("MonthCardReward3"), VIPManager.Inst.MonthCardDiamondPerDay);
		mLabels["TitleP34Value"].text = VIPManager.Inst.RechargeItems[5005].data.GetString("TotalValue");
		mLabels["TitleP36Value"].text = VIPManager.Inst.RechargeItems[5005].data.GetString("OriginPrice");
		mLabels["P3Btn"].text = "¥" + VIPManager.Inst.RechargeItems[5005].Cost;
		Transform grid = pageRoot.Find("3/grid");
		if (grid.childCount == 0)
		{
			GiftPack6 giftPack = (GiftPack6)GiftPackManager.giftPackList[6];
			// Only tiers whose Money lies in (alreadyPay, alreadyPay + 30] are listed: with
			// alreadyPay = 60, tiers of 61 to 90 show, while 60 or 100 do not. Each tier's Reward
			// string holds entries split by '|', each becoming its own item.
			int alreadyPay = giftPack.AlreadyPay;
			List<PLAYER.RewardInfo> rewardList = new List<PLAYER.RewardInfo>();
			foreach (var data in giftPack.giftList)
			{
				if (data.GetInt("Money") > alreadyPay && data.GetInt("Money") <= alreadyPay + 30 )
				{
					string[] allReward = data.GetString("Reward").Split('|');
					foreach (var strReward in allReward)
					{
						PLAYER.RewardInfo reward = PLAYER.ParseReward(strReward);
						rewardList.Add(reward);
					}
				}
			}
			CreateRewardList(grid, rewardList);
			foreach (Transform child in grid)
			{
				ZooUtil.ChangeLayersRecursively(child, "UI");
			}
		}
		//购买按钮
		UIEventListener.Get(mSprites["P3Btn"].gameObject).onClick = OnP3BtnClick;
	}

	void OnP3BtnClick(GameObject go)
	{
		SetVisible(false, false);
		Panel_VIP panel = UI.GetPanel<Panel_VIP>();
		panel.Init(Panel_VIP.State.Normal);
		panel.SetVisible(true, false);
	}

	void ShowPage4()
	{
		GiftPack6 giftPack = (GiftPack6)GiftPackManager.giftPackList[6];
		giftPack.Refresh();
		mLabels["TitleP42"].text = TEXT.MESSAGE("TotalValue") + giftPack.TotalValue;
		
		//购买按钮
		UIEventListener.Get(mSprites["Buy"].gameObject).onClick = OnP3BtnClick;

		Transform grid = pageRoot.Find("4/ScrollView/grid");
		int childCount = grid.childCount;
		var i = 0;
		for (; i < giftPack.giftList.Count; i++)
		{
			ListItem_Discount item = null;
			if (i < childCount)
			{
				item = grid.transform.GetChild(i).GetComponent<ListItem_Discount>();
			}
			else
			{
				item = UI.CreateListItem<ListItem_Discount>(grid.transform, Vector3.zero);
			}
			item.gameObject.SetActive(true);

			item.Init(giftPack, i);
		}
		// Leftover children are hidden, not destroyed: with 5 children and 3 gifts, i ends at 3
		// and children 3 and 4 are deactivated for later reuse.
		for (int j = i; j < childCount; ++j)
			grid.transform.GetChild(j).gameObject.SetActive(false);

		grid.GetComponent<UIGrid>().Reposition();
	}

	private Transform pageRoot;
	private string curPage;
	public void Init(string page)
	{
		curPage = page;
		// Only the child whose name equals page stays active; any other page value hides every
		// page and fills none. curPage is kept for OnOpen.
		foreach (Transform t in pageRoot)
		{
			if (page == t.name)
			{
				t.gameObject.SetActive(true);
			}
			else
			{
				t.gameObject.SetActive(false);
			}
		}
		switch(page)
		{
			case "1":
				ShowPage1();
				break;
			case "2":
				ShowPage2();
				break;
			case "3":
				ShowPage3();
				break;
			case "4":
				ShowPage4();
				break;
		}

	}

	/// <summary>
	/// After a reset and one frame, the clip offset moves down by targetIndex * cellHeight while
	/// the view's local y moves up by the same amount from a fixed base; with cellHeight 100 and
	/// targetIndex 3 the shift is 300. An index of 0 or less keeps the reset position.
	/// </summary>
	IEnumerator DoSVPos(int targetIndex, UIGrid grid)
	{
		Transform scroll = pageRoot.Find("4/ScrollView");
		scroll.GetComponent<UIScrollView>().ResetPosition();
		yield return new WaitForEndOfFrame();
		if (targetIndex > 0)
		{
			scroll.GetComponent<UIPanel>().clipOffset += -Vector2.up * targetIndex * grid.cellHeight;
			Vector3 locPos = scroll.localPosition;
			locPos.y = -44.1f;
			locPos.y = locPos.y + targetIndex * grid.cellHeight;
			scroll.localPosition = locPos;
			yield return new WaitForEndOfFrame();
			scroll.GetComponent<UIScrollView>().Scroll(.01f);
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Uses the curPage set by the latest Init; page 4 also scrolls toward the pack's TargetIdx.
	/// </summary>
	protected override void OnOpen()
	{
		Transform grid;
		switch(curPage)
		{
			case "1":
				grid = pageRoot.Find("1/grid2");
				grid.GetComponent<UIGrid>().Reposition();
				grid = pageRoot.Find("1/grid3");
				grid.GetComponent<UIGrid>().Reposition();
				break;
			case "2":
				grid = pageRoot.Find("2/grid");
				grid.GetComponent<UIGrid>().Reposition();
				break;
			case "3":
				grid = pageRoot.Find("3/grid");
				grid.GetComponent<UIGrid>().Reposition();
				break;
			case "4":
				grid = pageRoot.Find("4/ScrollView/grid");
				grid.GetComponent<UIGrid>().Reposition();
				GiftPack6 giftPack = (GiftPack6)GiftPackManager.giftPackList[6];
				StartCoroutine(DoSVPos(giftPack.TargetIdx, grid.GetComponent<UIGrid>()));
				break;
		}
	}

	public static void CreateRewardList(Transform grid, List<PLAYER.RewardInfo> rewardList, bool isEff = true)
	{
		//清空原有物品
		while (grid.childCount > 0)
		{
			// DestroyImmediate is needed because Destroy takes effect later, so childCount would
			// never drop and this loop would not end.
			Object.DestroyImmediate(grid.GetChild(0).gameObject);
		}
		//创建物品
		for (int i = 0; i < rewardList.Count; i++)
		{
			var item = UI.CreateListItem<ListItem_ItemNew>(grid, Vector3.zero);
			// With the grid emptied first, GetChild(i) is the item just created for entry i.
			grid.transform.GetChild(i).gameObject.SetActive(true);
			// Other entries split by numeric ID: below 1000 uses the ID-and-count Init, 40000001
			// to 49999999 builds a pet, anything else a card with its count; ID 500 takes the
			// first branch, 45000000 the second.
			if (rewardList[i].Type != PLAYER.RewardInfo.RewardType.EQUIP)
			{
				var id = int.Parse(rewardList[i].ID);
				if (id < 1000)
				{
					item.Init(id, ZALVEROUtil.ToInt(rewardList[i].Num), true);
				}
				else if (id > 40000000 && id < 50000000)
				{
					var pet = new Share.PetInfo(rewardList[i].DataInfo);
					item.inPackage = false;
					item.Init(pet, ZALVEROUtil.ToInt(rewardList[i].Num));
					if (isEff)
					{
						item.setEff(true, "UI_Overstory");
					}
				}
				else
				{
					var card = new Share.CardInfo(rewardList[i].DataInfo);
					card.CurrentCount = ZALVEROUtil.ToInt(rewardList[i].Num);
					item.inPackage = false;
					item.Init(card, false, false, true);
					item.SetCount(ZALVEROUtil.ToInt(rewardList[i].Num));
					if (isEff)
					{
						item.setEff(false, "UI_Overstory");
					}
				}
			}
			else
			{
				// The mapped ID is written back into the caller's list before the card is loaded
				// from the Card table.
				rewardList[i].ID = PLAYER.ParseCardIDByJob(rewardList[i].ID);
				var d = DataListManager.inst.GetData("Card", int.Parse(rewardList[i].ID));
				var card = new Share.CardInfo(d);
				item.inPackage = false;
				item.Init(card, false, false, true);
				if (isEff)
				{
					item.setEff(false, "UI_Overstory");
				}
			}

			grid.GetComponent<UIGrid>().Reposition();
		}
	}

	/// <summary>
	/// Caches labels, sprites and PageRoot; these must exist before Init or any ShowPage runs.
	/// </summary>
	protected override void OnAwake()
	{
		UI.AddPanel<Panel_Discount>(this);
		mLabels = UI.GetUIElement<UILabel>(this.transform);
		mSprites = UI.GetUIElement<UISprite>(this.transform);
		pageRoot = this.transform.Find("PageRoot");
		UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnClickClose;
	}

	void OnClickClose(GameObject go)
	{
		SetVisible(false, false);
	}

	protected override void OnInvalidate()
	{
	}
}
