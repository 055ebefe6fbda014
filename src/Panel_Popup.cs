/*
 * Shows one of four promo pages under PageRoot and lets each page send the player to another panel
 * or request. Init turns on the child whose name equals the page string, hides the rest and fills
 * that page. OnAwake must run first, because it caches the label and sprite dictionaries and
 * pageRoot, and it loads the banners for pages 2 to 4. OnOpen uses the page kept by Init to lay
 * out that page's grids again. CreateRewardList turns a reward list into grid items for pages 1
 * and 2.
 */
using System.Collections;
using System.Collections.Generic;
using DataProperty;
using Share;
using UnityEngine;

public class Panel_Popup : IPanel
{
	/// <summary>
	/// Labels under this panel, keyed by name and filled in OnAwake; the indexer throws
	/// KeyNotFoundException for a name the prefab lacks.
	/// </summary>
	private Dictionary<string, UILabel> mLabels;

	private Dictionary<string, UISprite> mSprites;

	private Transform pageRoot;

	/// <summary>
	/// Page string from the last Init call; OnOpen switches on it, and it is null before the first
	/// Init, so no case matches.
	/// </summary>
	private string curPage;

	/// <summary>
	/// A page with no matching child, such as "5", leaves every child hidden, and no Show method
	/// runs.
	/// </summary>
	public void Init(string page)
	{
		curPage = page;
		foreach (Transform item in pageRoot)
		{
			if (page == item.name)
			{
				item.gameObject.SetActive(true);
			}
			else
			{
				item.gameObject.SetActive(false);
			}
		}
		switch (page)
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
	/// Only pages 1 and 2 have grids to lay out here; page 1's grid1 is laid out when its single
	/// item is created.
	/// </summary>
	protected override void OnOpen()
	{
		switch (curPage)
		{
		case "1":
		{
			Transform transform = pageRoot.Find("1/grid2");
			transform.GetComponent<UIGrid>().Reposition();
			transform = pageRoot.Find("1/grid3");
			transform.GetComponent<UIGrid>().Reposition();
			break;
		}
		case "2":
		{
			Transform transform = pageRoot.Find("2/grid");
			transform.GetComponent<UIGrid>().Reposition();
			break;
		}
		}
	}

	private void ShowPage1()
	{
		// RechargeItems entry 5001 supplies the cost for the first message, and its diamonds plus
		// WeekCardDiamondPerDay for the second.
		mLabels["TitleP11"].text = string.Format(TEXT.MESSAGE("FirstRecharge"), VIPManager.Inst.RechargeItems[5001].Cost);
		mLabels["TitleP12"].text = string.Format(TEXT.MESSAGE("WeekCardReward"), VIPManager.Inst.RechargeItems[5001].Diamond, VIPManager.Inst.WeekCardDiamondPerDay);
		// Row 1 of the FirstRecharge table gives the total value and original price, shown as
		// stored strings.
		Data data = DataListManager.inst.GetData("FirstRecharge", 1);
		mLabels["TitleP13Value"].text = data.GetString("TotalValue");
		mLabels["OriginCostValue"].text = data.GetString("OriginPrice");
		Transform transform = pageRoot.Find("1/grid1");
		if (transform.childCount == 0)
		{
			ListItem_ItemNew listItem_ItemNew = UI.CreateListItem<ListItem_ItemNew>(transform);
			listItem_ItemNew.inPackage = false;
			// Shows a single fixed item (id 4) in grid1; it is created only once and kept on
			// later Init calls.
			listItem_ItemNew.Init(4, 0, false);
			transform.GetComponent<UIGrid>().Reposition();
		}
		transform = pageRoot.Find("1/grid2");
		// grid2 and grid3 are filled only while empty, so later Init calls keep the items built
		// the first time; every item and its children are moved to the UI layer.
		if (transform.childCount == 0)
		{
			CreateRewardList(transform, VIPManager.Inst.VIP[1].Rewards);
			foreach (Transform item in transform)
			{
				item.ChangeLayersRecursively("UI");
			}
			transform.GetComponent<UIGrid>().Reposition();
		}
		transform = pageRoot.Find("1/grid3");
		// The cast throws InvalidCastException if entry 0 is not a GiftPack1; its State is read on
		// every call, even when the grid is already filled.
		GiftPack1 giftPack = (GiftPack1)GiftPackManager.giftPackList[0];
		if (transform.childCount == 0)
		{
			CreateRewardList(transform, giftPack.rewardList);
			foreach (Transform item2 in transform)
			{
				item2.ChangeLayersRecursively("UI");
			}
			transform.GetComponent<UIGrid>().Reposition();
		}
		// Assigning onClick replaces the earlier handler, so repeated Init calls do not stack
		// clicks.
		UIEventListener uIEventListener = UIEventListener.Get(mSprites["P1Btn"].gameObject);
		uIEventListener.onClick = OnP1BtnClick;
		// State 0 gives a clickable green button, state 1 a gray button with its collider off, and
		// any other value hides it.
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

	/// <summary>
	/// Panel_VIP is given the Normal state before it is made visible.
	/// </summary>
	private void OnP1BtnClick(GameObject go)
	{
		SetVisible(false);
		Panel_VIP panel = UI.GetPanel<Panel_VIP>();
		panel.Init(Panel_VIP.State.Normal);
		panel.SetVisible(true);
	}

	/// <summary>
	/// Rebuilt on every call, since CreateRewardList empties the grid first; OnOpen does the final
	/// layout of "2/grid".
	/// </summary>
	private void ShowPage2()
	{
		Transform transform = pageRoot.Find("2/grid");
		GiftPack3 giftPack = (GiftPack3)GiftPackManager.giftPackList[2];
		List<PLAYER.RewardInfo> list = new List<PLAYER.RewardInfo>();
		string @string = giftPack.giftList[0].GetString("Reward");
		// The reward string of the first gift in pack 2 is split on '|'; "a|b|c" yields three
		// rewards in that order, and an empty string yields one part, "".
		string[] array = @string.Split('|');
		string[] array2 = array;
		foreach (string src in array2)
		{
			PLAYER.RewardInfo item = PLAYER.ParseReward(src);
			list.Add(item);
		}
		CreateRewardList(transform, list);
		foreach (Transform item2 in transform)
		{
			item2.ChangeLayersRecursively("UI");
		}
		UIEventListener uIEventListener = UIEventListener.Get(pageRoot.Find("2/Texture").gameObject);
		uIEventListener.onClick = OnBtnClick;
	}

	/// <summary>
	/// TargetName is set before SetVisible, so the welfare panel has it when it shows.
	/// </summary>
	private void OnBtnClick(GameObject go)
	{
		UI.SetVisiblePanel<Panel_Popup>(false);
		Panel_WelfareActivity panel = UI.GetPanel<Panel_WelfareActivity>();
		panel.TargetName = "SantoFund";
		panel.SetVisible(true);
	}

	/// <summary>
	/// Pages 3 and 4 only wire their banner click; their textures were set in OnAwake.
	/// </summary>
	private void ShowPage3()
	{
		UIEventListener uIEventListener = UIEventListener.Get(pageRoot.Find("3/Texture").gameObject);
		uIEventListener.onClick = OnBtn3Click;
	}

	private void OnBtn3Click(GameObject go)
	{
		UI.SetVisiblePanel<Panel_Popup>(false);
		LuckDraw.Inst.RequestRewardsList(3);
	}

	private void ShowPage4()
	{
		UIEventListener uIEventListener = UIEventListener.Get(pageRoot.Find("4/Texture").gameObject);
		uIEventListener.onClick = OnBtn4Click;
	}

	private void OnBtn4Click(GameObject go)
	{
		UI.SetVisiblePanel<Panel_Popup>(false);
		Panel_ShopSystem panel = UI.GetPanel<Panel_ShopSystem>();
		panel.Init(15);
		panel.SetVisible(true);
	}

	private IEnumerator DoSVPos(int targetIndex, UIGrid grid)
	{
		Transform scroll = pageRoot.Find("4/ScrollView");
		scroll.GetComponent<UIScrollView>().ResetPosition();
		yield return new WaitForEndOfFrame();
		if (targetIndex > 0)
		{
			scroll.GetComponent<UIPanel>().clipOffset += -Vector2.up * targetIndex * grid.cellHeight;
			Vector3 p = scroll.localPosition;
			p.y = -44.1f;
			p.y += targetIndex * grid.cellHeight;
			scroll.localPosition = p;
			yield return new WaitForEndOfFrame();
			scroll.GetComponent<UIScrollView>().Scroll(0.01f);
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Children are removed with DestroyImmediate because Object.Destroy is deferred to the end of
	/// the frame, so childCount would never drop and the loop would not end.
	/// </summary>
	public static void CreateRewardList(Transform grid, List<PLAYER.RewardInfo> rewardList, bool isEff = true)
	{
		while (grid.childCount > 0)
		{
			Object.DestroyImmediate(grid.GetChild(0).gameObject);
		}
		for (int i = 0; i < rewardList.Count; i++)
		{
			ListItem_ItemNew listItem_ItemNew = UI.CreateListItem<ListItem_ItemNew>(grid);
			// GetChild(i) is taken as the new item because the grid was emptied and one item is
			// added per pass.
			grid.GetChild(i).gameObject.SetActive(true);
			// Non-EQUIP IDs parse as ints: below 1000 go to the plain item Init, 40000001 to
			// 49999999 become a PetInfo, and all others, such as 1000, become a CardInfo with its
			// count. A non-numeric ID makes int.Parse throw FormatException.
			if (rewardList[i].Type != PLAYER.RewardInfo.RewardType.EQUIP)
			{
				int num = int.Parse(rewardList[i].ID);
				if (num < 1000)
				{
					listItem_ItemNew.Init(num, rewardList[i].Num.ToInt(), true);
				}
				else if (num > 40000000 && num < 50000000)
				{
					PetInfo petInfo = new PetInfo(rewardList[i].DataInfo);
					listItem_ItemNew.inPackage = false;
					listItem_ItemNew.Init(petInfo, rewardList[i].Num.ToInt());
					if (isEff)
					{
						listItem_ItemNew.setEff(true, "UI_Overstory");
					}
				}
				else
				{
					CardInfo cardInfo = new CardInfo(rewardList[i].DataInfo);
					cardInfo.CurrentCount = rewardList[i].Num.ToInt();
					listItem_ItemNew.inPackage = false;
					listItem_ItemNew.Init(cardInfo);
					listItem_ItemNew.SetCount(rewardList[i].Num.ToInt());
					if (isEff)
					{
						listItem_ItemNew.setEff(false, "UI_Overstory");
					}
				}
			}
			else
			{
				// The ID is rewritten in the caller's list, so a second pass over the same list
				// parses the already converted ID.
				rewardList[i].ID = PLAYER.ParseCardIDByJob(rewardList[i].ID);
				Data data = DataListManager.inst.GetData("Card", int.Parse(rewardList[i].ID));
				CardInfo cardInfo2 = new CardInfo(data);
				listItem_ItemNew.inPackage = false;
				listItem_ItemNew.Init(cardInfo2);
				if (isEff)
				{
					listItem_ItemNew.setEff(false, "UI_Overstory");
				}
			}
			grid.GetComponent<UIGrid>().Reposition();
		}
	}

	/// <summary>
	/// ResLoad results are cast with "as", so a result that is not a Texture2D leaves the banner
	/// texture null.
	/// </summary>
	protected override void OnAwake()
	{
		UI.AddPanel(this);
		mLabels = UI.GetUIElement<UILabel>(base.transform);
		mSprites = UI.GetUIElement<UISprite>(base.transform);
		pageRoot = base.transform.Find("PageRoot");
		UIEventListener uIEventListener = UIEventListener.Get(mSprites["Close"].gameObject);
		uIEventListener.onClick = OnClickClose;
		Texture2D resource = Singleton<ResManager>.inst.ResLoad("UI/Texture/Banner/show_03", typeof(Texture2D)) as Texture2D;
		Transform transform = pageRoot.Find("2/Texture");
		transform.GetComponent<UITexture>().mainTexture = resource;
		resource = (Singleton<ResManager>.inst.ResLoad("UI/Texture/Banner/show_04", typeof(Texture2D)) as Texture2D);
		transform = pageRoot.Find("3/Texture");
		transform.GetComponent<UITexture>().mainTexture = resource;
		resource = (Singleton<ResManager>.inst.ResLoad("UI/Texture/Banner/show_05", typeof(Texture2D)) as Texture2D);
		transform = pageRoot.Find("4/Texture");
		transform.GetComponent<UITexture>().mainTexture = resource;
	}

	private void OnClickClose(GameObject go)
	{
		SetVisible(false);
	}

	protected override void OnInvalidate()
	{
	}
}
