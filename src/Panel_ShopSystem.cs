/*
 * Runs the shop screen: Init(shopID) picks the shop from PLAYER.Shoplist, sets the currency and
 * refresh widgets, clears the goods grid, shows a wait state and calls curShop.Open(OnRefresh).
 * OnRefresh then lays out and fills the grid and centres it a frame later. Bottom buttons
 * (OnShopBtnClick) and tabs (OnTogValueChanged) both end in Init, with the tabs parsing the shop
 * id from their own name. The static curShopID and curShop are shared by all these steps.
 * Currency-change subscriptions and the refresh and buy confirmations feed back into
 * OnRefreshPrice or OnRefresh.
 */
using System.Collections.Generic;
using System;
using System.Text;
using System.Collections;
using System.Security.Cryptography;
using UnityEngine;

public class Panel_ShopSystem : IPanel
{
	/// <summary>
	/// Shop id that needs a family; its tabs sit at togAry indexes 7 and 8.
	/// </summary>
	const int FamilyShop = 13;

	#region Fields

	UITexture curSalesclerk;

	/// <summary>
	/// Labels keyed by element name, filled in OnAwake; an indexer lookup such as "Coin" throws
	/// KeyNotFoundException if the prefab has no element of that name.
	/// </summary>
	Dictionary<string, UILabel> mLabels;

	Dictionary<string, UISprite> mSprites;
	
	/// <summary>
	/// Grid that receives the list items; its parent carries the clipping UIPanel whose depth and
	/// offset are set in OnSetDepth and DoGridPos.
	/// </summary>
	UIGrid curGrid;

	Transform btmGrid;
	Transform tabGroup;

	/// <summary>
	/// Static, so the last opened shop id persists across panel instances; ShowGoodsDetail and
	/// DoNPCWord branch on it.
	/// </summary>
	static int curShopID;
	
	public static IShop curShop;

	/// <summary>
	/// Tab order follows the id list in OnAwake: indexes 0-3 are shops 3-6, 4-6 are shops 10-12,
	/// 7-8 are shops 13-14, and 9-10 are shops 1 and 15.
	/// </summary>
	UIToggle[] togAry;
	#endregion

	/// <summary>
	/// Holds the refresh request between OnRefreshBtnClick and MsgBoxCallBack.
	/// </summary>
	private Ask ask1;

	/// <summary>
	/// Purchase request read by MessageBoxCallback.
	/// </summary>
	private Ask<Message.Server.Game.Protocol.ZC.PKS_ZC_EXCHANGERESULTLIST> ask2;

	/// <summary>
	/// Inits the specified shop.
	/// </summary>
	/// <param name="shopID">商店编号</param>
	public void Init(int shopID)
	{
		// Runs first so the bottom-button highlight and tab group match the id before the shop
		// data is read.
		SwitchShopBtns(shopID.ToString());

		UI.GetPanel<Panel_Resources>().SetVisible(true, false);

		curShopID = shopID;
		curShop = PLAYER.Shoplist[shopID];

		// Types 0 and 1 show the same thing: no refresh button and an empty refresh label. Type 2
		// adds the button and the next refresh time inside a colour tag. Any other type leaves
		// these widgets as the previous shop set them.
		if (curShop.RefreshType == 0)
		{
			mLabels["RefreshTime"].text = string.Empty;
			mSprites["Refresh"].gameObject.SetActive(false);
			mSprites["CoinBg"].gameObject.SetActive(true);
			mSprites["Coin"].spriteName = curShop.CurrentCurrenciesType.ToString();
			mLabels["Coin"].text = UI.CoinFormat(curShop.CurrentCoinCount);
		}
		else if (curShop.RefreshType == 1)
		{
			mLabels["RefreshTime"].text = string.Empty;
			mSprites["Refresh"].gameObject.SetActive(false);
			mSprites["CoinBg"].gameObject.SetActive(true);
			mSprites["Coin"].spriteName = curShop.CurrentCurrenciesType.ToString();
			mLabels["Coin"].text = UI.CoinFormat(curShop.CurrentCoinCount);
		}
		else if (curShop.RefreshType == 2)
		{
			mSprites["Refresh"].gameObject.SetActive(true);
			mSprites["CoinBg"].gameObject.SetActive(true);
			mSprites["Coin"].spriteName = curShop.CurrentCurrenciesType.ToString();
			mLabels["Coin"].text = UI.CoinFormat(curShop.CurrentCoinCount);
			mLabels["RefreshTime"].text = TEXT.LABEL("RefreshTime") + @"[FFE175]" + curShop.NextRefreshTime + @"[-]";
		}

		// Old items are removed before the wait so they don't show while the shop loads.
		ClearGrid();

		// Shop 15 reuses shop 1's title, e.g. 15 gives "shop1Title" and 4 gives "shop4Title".
		mSprites["Title"].spriteName = @"shop" + (curShopID == 15 ? 1 : curShopID) + @"Title";

		//NPC Image
		curSalesclerk.material = Singleton<ResManager>.inst.ResLoad(curShop.Salesclerk.Icon, typeof(Material)) as Material;

		// Paired with UI.ReleaseWait at the start of OnRefresh.
		UI.Wait();

		//开启商店功能,并获取商店数据
		curShop.Open(OnRefresh);

		// 刷新监听货币类型变化
		// (不跟随商店打开时刷新)
		PLAYER.RefreshCurrenciesTask -= OnRefreshPrice;
		// Removing before adding keeps a single subscription across repeated Init calls, since
		// removing an absent handler does nothing.
		PLAYER.RefreshCurrenciesTask += OnRefreshPrice;
	}

	/// <summary>
	/// Raises the shop button click event.
	/// </summary>
	/// <param name="go">Go.</param>
	public void OnShopBtnClick(GameObject go)
	{
		var str = go.name;
		// Bottom buttons must be named by a number; int.Parse throws on any other name.
		var shopId = int.Parse(str);

		// A locked shop shows the required level from its "Limit" data row and nothing else
		// changes.
		if(false == Util.Verification.Verify(PLAYER.GetOpenID(shopId), PLAYER.CurrentActor))
		{
			var data = DataProperty.DataListManager.inst.GetData("Limit", PLAYER.GetOpenID(shopId));
			var level = data.GetInt("level");

			UI.FloatingBox(string.Format(TEXT.MESSAGE("MonsterCardSlotLevelLimit"), level));
			return;
		}

		#region 家族商店
		if (shopId == Panel_ShopSystem.FamilyShop)
		{
			// -1 means the player has no family, so the family shop refuses to open.
			if (FamilyManager.Inst.RealTimeFamilyId == -1)
			{
				UI.FloatingBox(TEXT.MESSAGE("FamilyFirst"));
				return;
			}

			if (false == Util.Verification.Verify(PLAYER.GetOpenID(shopId), PLAYER.CurrentActor))
			{
				var data = DataProperty.DataListManager.inst.GetData("Limit", PLAYER.GetOpenID(shopId));
				var level = data.GetInt("level");

				UI.FloatingBox(string.Format(TEXT.MESSAGE("MonsterCardSlotLevelLimit"), level));
				return;
			}
		}
		#endregion

		// Clicking the shop that is already open does nothing.
		if (curShopID != shopId)
		{
			foreach (var tog in togAry)
			{
				// optionCanBeNone is lifted briefly so grouped toggles can all be switched off,
				// then restored.
				tog.optionCanBeNone = true;
				tog.value = false;
				tog.optionCanBeNone = false;
			}
			if (shopId == 3)
			{
				tabGroup.gameObject.SetActive(true);

				tabGroup.localPosition = new Vector2(545f, 170f);
				// Turning a tab on fires its onChange, so OnTogValueChanged calls Init for that
				// tab's shop; the branches for 3, 10 and the family shop never call Init directly.
				togAry[0].value = true;

				for (int i = 0; i < 4; i++)
				{
					// Tab i stands for shop 3+i, e.g. i = 2 checks shop 5; tabs whose shop fails
					// the open check are hidden.
					if (!Util.Verification.Verify(PLAYER.GetOpenID(shopId + i), PLAYER.CurrentActor))
					{
						togAry[i].gameObject.SetActive(false);
						continue;
					}
					togAry[i].gameObject.SetActive(true);
				}
				for (int i = 4; i < 9; i++)
				{
					togAry[i].gameObject.SetActive(false);
				}
			}

			else if (shopId == 10)
			{
				tabGroup.gameObject.SetActive(true);

				tabGroup.localPosition = new Vector2(545f, 470f);
				togAry[4].value = true;

				for (int i = 0; i < 4; i++)
				{
					togAry[i].gameObject.SetActive(false);
				}
				for (int i = 4; i < 7; i++)
				{
					togAry[i].gameObject.SetActive(true);
				}
				for (int i = 7; i < 9; i++)
				{
					togAry[i].gameObject.SetActive(false);
				}
			}
			else if (shopId == FamilyShop)
			{
				tabGroup.gameObject.SetActive(true);

				tabGroup.localPosition = new Vector2(545f, 666f);
				for (int i = 0; i < 7; i++)
				{
					togAry[i].gameObject.SetActive(false);
				}
				for (int i = 7; i < 9; i++)
				{
					togAry[i].gameObject.SetActive(true);
				}
				togAry[7].value = true;
			}
			else
			{
				// Shops without tabs clear every toggle, hide the group and call Init directly
				// because no tab event will.
				foreach (var tog in togAry)
				{
					tog.optionCanBeNone = true;
					tog.value = false;
					tog.optionCanBeNone = false;

					if (!Util.Verification.Verify(PLAYER.GetOpenID(shopId), PLAYER.CurrentActor))
					{
						tog.gameObject.SetActive(false);
					}
				}
				tabGroup.gameObject.SetActive(false);

				Init(shopId);
			}
		}
	}

	public void OnTogValueChanged()
	{
		// The "Tog1" label is hidden while its tab is selected and shown again when it is
		// deselected.
		if (UIToggle.current.value)
		{
			UIToggle.current.transform.Find("Tog1").GetComponent<UILabel>().enabled = false;
			
			// Skips the 13-character "Toggle_ShopID" prefix, e.g. "Toggle_ShopID11" gives 11.
			var shopId = int.Parse(UIToggle.current.name.Substring(13, UIToggle.current.name.Length - 13));

			Init(shopId);
		}
		else
		{
			UIToggle.current.transform.Find("Tog1").GetComponent<UILabel>().enabled = true;
		}
	}

	/// <summary>
	/// Switchs the shop BTN.
	/// </summary>
	/// <param name="curBtn">商店编号</param>
	private void SwitchShopBtns(string curBtn)
	{
		var curIndex = ZALVEROUtil.ToInt(curBtn);

		// Every bottom button is visited, so the matching one is enlarged to 1.15 and all others
		// return to normal size.
		foreach (Transform bt in btmGrid)
		{
			if (bt.name == curBtn)
			{
				if (curIndex == 3)
				{
					tabGroup.gameObject.SetActive(true);

					tabGroup.localPosition = new Vector2(545f, 170f);
					togAry[0].value = true;

					for (int i = 0; i < 4; i++)
					{
						// Same mapping as in OnShopBtnClick: tab i is shop 3+i.
						if (!Util.Verification.Verify(PLAYER.GetOpenID(curIndex + i), PLAYER.CurrentActor))
						{
							togAry[i].gameObject.SetActive(false);
							continue;
						}
						togAry[i].gameObject.SetActive(true);
					}
					for (int i = 4; i < 7; i++)
					{
						togAry[i].gameObject.SetActive(false);
					}


					for (int i = 9; i < 11; i++)
					{
						togAry[i].gameObject.SetActive(false);
					}
				}
				else if (curIndex == 10)
				{
					tabGroup.gameObject.SetActive(true);

					tabGroup.localPosition = new Vector2(545f, 470f);
					togAry[4].value = true;

					for (int i = 0; i < 4; i++)
					{
						togAry[i].gameObject.SetActive(false);
					}
					for (int i = 4; i < 7; i++)
					{
						togAry[i].gameObject.SetActive(true);
					}

					for (int i = 9; i < 11; i++)
					{
						togAry[i].gameObject.SetActive(false);
					}

				}
				else if (curIndex == FamilyShop)
				{
					tabGroup.gameObject.SetActive(true);

					tabGroup.localPosition = new Vector2(545f, 666f);
					togAry[7].value = true;
					for (int i = 0; i < 7; i++)
					{
						togAry[i].gameObject.SetActive(false);
					}
					for (int i = 7; i < 9; i++)
					{
						togAry[i].gameObject.SetActive(true);
					}


					for (int i = 9; i < 11; i++)
					{
						togAry[i].gameObject.SetActive(false);
					}
				}
				else if (curIndex == 1 || curIndex == 15)
				{
					// For shops 1 and 15, the tabs 9-10 appear only when open check 121 passes;
					// otherwise the tab group is left as it was.
					var showState1 = Util.Verification.Verify(121, PLAYER.CurrentActor, null);

					if (showState1)
					{
						tabGroup.gameObject.SetActive(true);

						tabGroup.localPosition = new Vector2(545f, 815f);
						togAry[9].value = true;

						for (int i = 0; i < 9; i++)
						{
							togAry[i].gameObject.SetActive(false);
						}


						for (int i = 9; i < 11; i++)
						{
							togAry[i].gameObject.SetActive(true);
						}
					}
				}
				else
				{
					foreach (var tog in togAry)
					{
						tog.optionCanBeNone = true;
						tog.value = false;
						tog.optionCanBeNone = false;

						if (!Util.Verification.Verify(PLAYER.GetOpenID(curIndex), PLAYER.CurrentActor))
						{
							tog.gameObject.SetActive(false);
						}
					}
					tabGroup.gameObject.SetActive(false);
				}
				//音效
				SOUND.PlaySound(SOUND_PATH.BtnClick6);

				//放大、聚光
				bt.localScale = new Vector3(1.15f, 1.15f, 1.15f);
			}
			else
			{
				//恢复大小
				bt.localScale = Vector3.one;
			}
		}
	}

	protected override void OnInvalidate()
	{
		OnRefreshPrice();
	}

	/// <summary>
	/// Raises the refresh price event.
	/// </summary>
	public void OnRefreshPrice()
	{
		// Shop 15 items are skipped because its grid holds ListItem_Shop15 items, not
		// ListItem_Shop.
		mLabels["Coin"].text = UI.CoinFormat(curShop.CurrentCoinCount);

		if (curShop != null && curShop.ID != 15)
		{
			foreach (Transform t in curGrid.transform)
			{
				var sv = t.GetComponent<ListItem_Shop>();

				//重新刷新宝石价格		
				sv.Onvalidate();
			}


		}
	}

	/// <summary>
	/// 打开商品详细面板.
	/// </summary>
	public void ShowGoodsDetail(IGoods goods)
	{
		Panel_ShopChildren pc = UI.GetPanel<Panel_ShopChildren>();

		// Detail opens at depth +3, above the goods list at +2 (see OnSetDepth).
		pc.SetDepth(GetComponent<UIPanel>().depth + 3);


		// Shops 10-12, 14 and 16 open a preview; all others open the item detail.
		if (curShopID >= 10 && curShopID <= 12 || curShopID == 14 || curShopID == 16)
		{
			pc.OpenPreview(goods);
		}
		else
		{
			pc.OpenDetail(goods);
		}
	}

	/// <summary>
	/// NPC 弹出对话.
	/// </summary>
	private void NPCWord()
	{
		System.Random _random = new System.Random(GetRandomSeed());

		// Next(0, 2) returns 0 or 1, so the NPC speaks about half the time.
		int _num = _random.Next(0, 2);

		if (_num > 0)
		{
			StartCoroutine(DoNPCWord());
		}
	}

	#region 一般的回调
	/// <summary>
	/// 初始化.
	/// </summary>
	protected override void OnAwake()
	{
		UI.AddPanel(this);

        EnableFade(0.25f, 0.25f);

		mLabels = UI.GetUIElement<UILabel>(transform);
		mSprites = UI.GetUIElement<UISprite>(transform);

		btmGrid = transform.Find("BtmGrid");
		tabGroup = transform.Find("TabGroup");
		// What the prefab held: the tabs in togAry's order, named by a 13-letter prefix and their store, and
		// the bottom buttons, named by their store.
		foreach (int id in new int[] { 3, 4, 5, 6, 10, 11, 12, 13, 14, 1, 15 })
		{
			UIToggle tab = tabGroup.Find("Toggle_ShopID" + id).GetComponent<UIToggle>();
			// Using this panel's instance id as the group makes these tabs one radio group of
			// their own.
			tab.group = GetInstanceID();
			EventDelegate.Add(tab.onChange, OnTogValueChanged);
		}
		foreach (int id in new int[] { 1, 3, 10, 13 })
			btmGrid.Find(id.ToString());
		// Collected before tabGroup is deactivated at the end, because GetComponentsInChildren()
		// without includeInactive skips inactive objects.
		togAry = tabGroup.GetComponentsInChildren<UIToggle>();

		curSalesclerk = transform.Find("NPC_Texture").GetComponent<UITexture>();

		UIEventListener.Get(mSprites["Refresh"].gameObject).onClick = OnRefreshBtnClick;

		UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnCloseBtnClick;

		UIEventListener.Get(mSprites["AddCoin"].gameObject).onClick = OnAddCoinBtnClick;

		curGrid = transform.Find("ScrollView/Grid").GetComponent<UIGrid>();

		foreach (Transform bt in btmGrid)
		{
			UIEventListener.Get(bt.gameObject).onClick = OnShopBtnClick;
		}

		tabGroup.gameObject.SetActive(false);
	}

	protected override void OnOpen()
	{
        // Fashion-coin changes refresh prices; the registration is keyed by this object's instance
        // id.
        PLAYER.RegisterCoinTask(CurrenciesType.FashionCoin, OnRefreshFashionCoin, gameObject.GetInstanceID());
	}

	protected override void OnSetDepth()
	{
		// Keeps the scrolling list two layers above the panel.
		curGrid.transform.parent.GetComponent<UIPanel>().depth = GetComponent<UIPanel>().depth + 2;
	}
	private void OnRefreshFashionCoin(int before, int after)
	{
		// Animation Update End 时刷新
		// (可能会递归引发Update)
		if (this == null)
			return;
		if (gameObject == null || !gameObject.activeSelf)
			return;
		// Deferred by 0.1 s and called by name, so the refresh happens outside the current update.
		Invoke("OnRefreshPrice", 0.1f);
	}
	/// <summary>
	/// 商店开启后刷新.
	/// </summary>
	public void OnRefresh()
	{
		// Released before the active check so the wait state clears even if the panel closed
		// meanwhile.
		UI.ReleaseWait();

		if (!gameObject.activeSelf)
		{
			return;
		}

		//-------------------------------------------
		//调整出售格子的排列方式
		//-------------------------------------------
		ClearGrid();

		int i = 0;
		// Shop 15 anchors top-left. Shops up to 6 or from 13 (other than 15) anchor left at half
		// the item count per line, rounded up, with a floor of 6 items. Shops 7-12 are centred at
		// 3 per line. E.g. 7 goods give cnt 7 and 4 per line; 3 goods give cnt 6 and 3 per line.
		if (curShop.ID == 15)
		{
			curGrid.pivot = UIWidget.Pivot.TopLeft;
			curGrid.cellWidth = 235f;
			var cnt = curShop.Goods.Count >= 6 ? curShop.Goods.Count : 6;
			curGrid.maxPerLine = cnt % 2 != 0 ? (cnt / 2 + 1) : (cnt / 2);

			curGrid.transform.localPosition = new Vector3(-380f, 110f, 0);
		}
		else if (curShop.ID <= 6 || curShop.ID >= FamilyShop)
		{
			curGrid.pivot = UIWidget.Pivot.Left;
			curGrid.cellWidth = 235f;
			var cnt = curShop.Goods.Count >= 6 ? curShop.Goods.Count : 6;
			curGrid.maxPerLine = cnt % 2 != 0 ? (cnt / 2 + 1) : (cnt / 2);

			curGrid.transform.localPosition = new Vector3(-380, 0, 0);
		}
		else
		{
			curGrid.pivot = UIWidget.Pivot.Center;
			curGrid.cellWidth = 245f;
			curGrid.maxPerLine = 3;
			
			curGrid.transform.localPosition = new Vector3(26.76f, 0, 0);

		}

		//-------------------------------------------
		//	创建格子
		//-------------------------------------------

		if (curShop.ID != 15)
		{
			// i carries into the padding loop, so 4 goods add 2 empty slots and 8 goods add none.
			for (; i < curShop.Goods.Count; i++)
			{
				var item = UI.CreateListItem<ListItem_Shop>(curGrid.transform, Vector3.zero);
				item.Init(curShop.Goods[i]);
			}

			//-------------------------------------------
			//	补齐物品格子至6个
			//-------------------------------------------
			for (; i < 6; i++)
			{
				var item = UI.CreateListItem<ListItem_Shop>(curGrid.transform, Vector3.zero);
				item.Init(null);
			}

			// Prices are applied only after all items exist.
			OnRefreshPrice();
		}
		else
		{

			for (; i < curShop.Goods.Count; i++)
			{
				var item = UI.CreateListItem<ListItem_Shop15>(curGrid.transform, Vector3.zero);
				item.Init(curShop.Goods[i]);
			}

			mLabels["Coin"].text = UI.CoinFormat(curShop.CurrentCoinCount);
		}

		StartCoroutine(DoGridPos());
	}

	private void ClearGrid()
	{
		// DestroyImmediate lowers childCount at once; a deferred Destroy would keep child 0 alive
		// and this loop would not end.
		while (curGrid.transform.childCount > 0)
		{
			DestroyImmediate(curGrid.transform.GetChild(0).gameObject);
		}
	}

	private IEnumerator DoGridPos()
	{
		// Waits a frame so the new items are in place before the grid is repositioned.
		yield return new WaitForEndOfFrame();
		curGrid.transform.parent.GetComponent<UIPanel>().clipOffset = new Vector2(-144, 0);

		curGrid.transform.parent.localPosition = new Vector3(230, 2.11F, 0F);
		curGrid.Reposition();
		// Centres on the second item, index 1, only when there are at least two.
		if (curGrid.transform.childCount > 1)
		{
			curGrid.GetComponent<UICenterOnChild>().CenterOn(curGrid.transform.GetChild(1));
		}
	}

	private void OnNPCClick(GameObject go)
	{
		// Full alpha means the speech toast is already showing.
		if (mSprites["Toast"].alpha == 1)
		{
			return;
		}
		StartCoroutine(DoNPCWord());
	}

	private void OnCloseBtnClick(GameObject go)
	{
		// Tabs are cleared so the next open starts with none selected.
		foreach (var tog in togAry)
		{
			tog.optionCanBeNone = true;
			tog.value = false;
			tog.optionCanBeNone = false;
		}

        // 移除监听
        // (不跟随商店打开时刷新)
        PLAYER.RefreshCurrenciesTask -= OnRefreshPrice;

		SetVisible(false, false);

		UI.GetPanel<Panel_Resources>().SetVisible(false, false);
	}

	private void OnRefreshBtnClick(GameObject go)
	{
		// The request is built before the checks because its args give the diamond cost (args[0])
		// and the text values.
		ask1 = curShop.Refresh();
	
		var reNmae = Shop.GetRefreshName(curShop.ID);

		if (!string.IsNullOrEmpty(reNmae))
		{
			// The VIP limit comes from the field named by Shop.GetRefreshName; the cast below
			// requires curShop to be a Shop.
			var returnMsg = PLAYER.CurrentActorInfo.VIPData.GetInt(reNmae);

			if (((Shop)curShop).refreshcount >= returnMsg)
			{
				UI.FloatingBox(TEXT.MESSAGE("RefreshTimeNotEnough"));
				return;
			}
		}

		// With enough diamonds a confirmation appears; otherwise the player is offered a diamond
		// purchase.
		if (PLAYER.Currrencise[CurrenciesType.Diamond, null] >= (int)ask1.args[0])
		{
			string str = string.Format(TEXT.LABEL("ShopRefreshMsg"), ask1.args[0], ask1.args[1]);

			UI.MessageBoxInfo1(str, "MESSAGE_YES", "MESSAGE_NO", false, "UI", MsgBoxCallBack);
		}
		else
		{
			UI.MessageBox_YesNo(TEXT.LABEL("BuyDiamond"), "MESSAGE_PAY", "MESSAGE_NO", UI.PayBoxCallBack, SOUND_PATH.BuyFaild);
		}
	}

	private void MsgBoxCallBack(bool isYes)
	{
		if (isYes)
		{
			// CanBeTrue is checked again at confirm time; on success OnRefresh rebuilds the grid.
			if (ask1.CanBeTrue)
			{
				ask1.callback(isYes, OnRefresh);			
			}
			else
			{
				UI.MessageBox_YesNo(TEXT.LABEL("BuyDiamond"), "MESSAGE_PAY", "MESSAGE_NO", UI.PayBoxCallBack, SOUND_PATH.BuyFaild);
			}
		}
	}
	private void OnAddCoinBtnClick(GameObject go)
	{
		// Shops 10-12 go to fashion purchase, 1 and 15 to the VIP preview, and any other shop to
		// the material source for its coin.
		if (curShop.ID >= 10 && curShop.ID <= 12)//换装商店
		{
			Panel_FashionBuy pc = UI.GetPanel<Panel_FashionBuy>();

			pc.SetVisible(true, false);
		}
		else if (curShop.ID == 1 || curShop.ID == 15)
		{
			Panel_VIP pc = UI.GetPanel<Panel_VIP>();
			pc.Init(Panel_VIP.State.Preview);
			pc.SetVisible(true, false);
		}
		else
		{
			Panel_GetMaterialNew pc = UI.GetPanel<Panel_GetMaterialNew>();
			pc.prevPanel = this;
			pc.Init(curShop.CoinDropInfo);
			pc.SetVisible(true, false);
		}
	}

	private void MessageBoxCallback(bool isYes)
	{
		if (isYes)
		{
			if (ask2.CanBeTrue)
			{
				ask2.callback(isYes, OnBuySuccess);
			}
			else
			{
				UI.MessageBox_YesNo(TEXT.LABEL("BuyDiamond"), "MESSAGE_PAY","MESSAGE_NO", UI.PayBoxCallBack, SOUND_PATH.BuyFaild);		
			}
		}
	}

	private void OnBuySuccess(Message.Server.Game.Protocol.ZC.PKS_ZC_EXCHANGERESULTLIST msg)
	{
		// An empty result list shows no success box and leaves prices unchanged.
		if (msg.values.Count > 0)
		{
			UI.TradeCompleteBox(TRADE_TYPE.BuySuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.BuySuccess);
			OnRefreshPrice();
		}
	}
	#endregion

	#region IEnumerator.

	private IEnumerator DoNPCWord()
	{
		System.Random _random = new System.Random(GetRandomSeed());

		int _num = _random.Next(0, 2);
        string SoundStr1;
        string SoundStr2;

        // Shop 1 uses one voice pair and every other shop another; the random 0 or 1 picks between
        // the two.
        if (curShopID == 1)
        {
            SoundStr1 = "Sound/voice_npc/ZhuBaoSR_xiao";
            SoundStr2 = "Sound/voice_npc/ZhuBaoSR_tanqi";
        }
        else
        {
            SoundStr1 = "Sound/voice_npc/ZhuangShiPSR_xiao";
            SoundStr2 = "Sound/voice_npc/ZhuangShiPSR_qin";
        }

		if (_num > 0)
		{
            SOUND.PlaySound(SoundStr1);
		}
		else
		{
            SOUND.PlaySound(SoundStr2);
		}

		mLabels["Toast"].text = curShop.Salesclerk.OpenWord;

		// Full alpha shows the toast for 2.5 s, then it is hidden again.
		mSprites["Toast"].alpha = 1f;//由于动画 所以alpha会被设置为0

		yield return new WaitForSeconds(2.5f);

		mSprites["Toast"].alpha = 0f;
	}

	#endregion

	#region 静态

	//获取通用的随机种子.
	private static int GetRandomSeed()
	{
		byte[] bytes = new byte[4];

		// Four random bytes become an int seed, so Random instances created close together don't
		// share a time-based seed.
		RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();

		rng.GetBytes(bytes);

		return BitConverter.ToInt32(bytes, 0);
	}
	#endregion
}
