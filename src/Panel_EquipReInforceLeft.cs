/*
 * Drives the equipment reinforcement panel for one equipped item and the pop-ups layered on it: a
 * next-item preview, a slot detail view, a crafting (combine) view and a result view. Callers set
 * SelectedIndexID and call Invalidate; OnInvalidate then reads the item's Card and CardReinforce
 * rows, fills the stat list, cost and button, and pushes the item into the six slot widgets. The
 * detail view is driven by public fields (MaterialData, NatureData, ReInforceData, SlotID,
 * EquipSlotID, Status) set before InitDetail, and its confirm button runs whatever callback
 * UpdateStatus stored. The combine view reads ItemID and Depth in InitCombine, and the result view
 * reads OriginItemID and NewItemID in InitRes.
 */
using static NET;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Panel_EquipReInforceLeft : IPanel
{
	/// <summary>
	/// Labels under this panel, keyed by name; filled once in OnAwake and looked up by name
	/// throughout, such as "ForgeProp3Val".
	/// </summary>
	private Dictionary<string, UILabel> mLabels;

	/// <summary>
	/// Sprites under this panel, keyed by name; several are buttons whose clicks are wired in
	/// OnAwake.
	/// </summary>
	private Dictionary<string, UISprite> mSprites;

	private Transform mGrid;

	private DataProperty.Data mEquipData;

	/// <summary>
	/// The NatureORM table. Rows 8 to 20 are the equipment stats listed on the left side.
	/// </summary>
	private DataProperty.DataList mNatureDataList;

	/// <summary>
	/// CardReinforce row for the item. OnInvalidate loads it for the equipped item, and
	/// UpdateDataRes replaces it with the row for OriginItemID.
	/// </summary>
	private DataProperty.Data mReInforceData;

	public int OffsetY;

	private Transform mReInforceBtn;

	public float OffsetYR;

	/// <summary>
	/// Number of reinforce slots. The slot widgets and the Active flags checked below both come in
	/// this count.
	/// </summary>
	private const int MaxMatSlot = 6;

	private DataProperty.Data mOriginItemData;

	private DataProperty.Data mNewItemData;

	private Transform mPreivew;

	public int OriginItemID;

	public int NewItemID;

	/// <summary>
	/// Index into PLAYER.equipSlots for the item shown. It must be set to a valid index before
	/// Invalidate, since -1 would fail the lookup.
	/// </summary>
	public int SelectedIndexID = -1;

	public int OffsetX = 10;

	public Transform mDetail;

	public DataProperty.Data MaterialData;

	public DataProperty.Data NatureData;

	public DataProperty.Data ReInforceData;

	public ListItem_EquipReInforceSlot.STATUS Status;

	/// <summary>
	/// Slot widgets held in array positions 0 to 5; each widget's own SlotID is one higher (1 to
	/// 6).
	/// </summary>
	private ListItem_EquipReInforceSlot[] mSlots = new ListItem_EquipReInforceSlot[MaxMatSlot];

	/// <summary>
	/// Action run by the detail view's confirm buttons; chosen by UpdateStatus from the slot's
	/// Status.
	/// </summary>
	private Panel_EquipReInforceLeft.ActionCallback confirmCallBack;

	public int SlotID = -1;

	public int EquipID = -1;

	public int EquipSlotID = -1;

	/// <summary>
	/// Lowest and highest NatureORM entries that UpdateEquipProperty scans as equipment stats (8 to
	/// 20 inclusive).
	/// </summary>
	private const int mMinProPos = 8;

	private const int mMaxProPos = 20;

	public float OffsetXR = 10f;

	/// <summary>
	/// Chosen by UpdateMode and read by UpdateCombineBtn to decide which combine button and label
	/// to show.
	/// </summary>
	private Panel_EquipReInforceLeft.CombineMode mMode = Panel_EquipReInforceLeft.CombineMode.Combine;

	private DataProperty.Data mItemCombin;

	private DataProperty.Data mItemData;

	/// <summary>
	/// How many ingredient kinds the current recipe has (item_cnt). It selects layout Mode1, Mode2
	/// or Mode3.
	/// </summary>
	private int mSubMatCnt;

	private Transform mMatMode;

	private Transform mMode1;

	private Transform mMode2;

	private Transform mMode3;

	private Transform mMat1;

	private Transform mMat2;

	private Transform mMat3;

	public Transform mCombine;

	/// <summary>
	/// Card ID the combine view shows and sends in the combine request.
	/// </summary>
	public int ItemID = -1;

	/// <summary>
	/// Position of the combine view's item in the Mat1..Mat3 chain; 1 is the top level.
	/// </summary>
	public int Depth = 1;

	public bool MaterialEnough = true;

	private DataProperty.Data mReInforceDataRes;

	public Transform mRes;

	/// <summary>
	/// Static, so whatever guide step is stored in Done is shared by every instance and runs after
	/// a detail confirm click.
	/// </summary>
	public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();

	private static Action closeEvent;

	/// <summary>
	/// Static event raised when the close button is clicked. Subscribers are held on the class, not
	/// the instance, so they stay attached until removed.
	/// </summary>
	public static event Action CloseEvent
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add
		{
			Panel_EquipReInforceLeft.closeEvent += value;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove
		{
			Panel_EquipReInforceLeft.closeEvent -= value;
		}
	}

	/// <summary>
	/// Caches child transforms and named widgets and wires every click handler. It hides the
	/// preview, detail, combine and result sub-views, so only the main view shows when the panel
	/// first appears.
	/// </summary>
	protected override void OnAwake()
	{
		UI.AddPanel<Panel_EquipReInforceLeft>(this);
		this.mLabels = UI.GetUIElement<UILabel>(base.transform);
		this.mSprites = UI.GetUIElement<UISprite>(base.transform);
		this.mGrid = base.transform.FindChild("Left/Property").FindChild("Grid");
		this.mNatureDataList = DataProperty.DataListManager.inst.GetDataList("NatureORM");
		// Binds children ListItem_EquipReInforce1..6 under Right/Slot to array entries 0..5 and
		// gives each its 1-based slot number.
		for (int i = 0; i < MaxMatSlot; i++)
		{
			this.mSlots[i] = base.transform.FindChild("Right/Slot").FindChild("ListItem_EquipReInforce" + (i + 1)).GetComponent<ListItem_EquipReInforceSlot>();
			this.mSlots[i].SlotID = i + 1;
		}
		UIEventListener.Get(this.mSprites["ButtonClose"].gameObject).onClick += new UIEventListener.VoidDelegate(this.OnCloseClick);
		UIEventListener.Get(this.mSprites["ReInforceBtnEnable"].gameObject).onClick += new UIEventListener.VoidDelegate(this.OnReInforceClick);
		UIEventListener.Get(this.mSprites["ReInforceBtnDisable"].gameObject).onClick += new UIEventListener.VoidDelegate(this.OnReInfrocePreviewClick);
		this.mReInforceBtn = base.transform.FindChild("Right/ReInfroceBtn");
		this.mPreivew = base.transform.Find("Preview");
		UIEventListener.Get(this.mSprites["Mask"].gameObject).onClick += new UIEventListener.VoidDelegate(this.OnClickClose);
		UIEventListener.Get(this.mSprites["Btn"].gameObject).onClick += new UIEventListener.VoidDelegate(this.OnClickClose);
		this.mPreivew.gameObject.SetActive(false);
		UIEventListener.Get(this.mSprites["MaskDetail"].gameObject).onClick += new UIEventListener.VoidDelegate(this.OnClickMask);
		UIEventListener.Get(this.mSprites["BtnEnable"].gameObject).onClick += new UIEventListener.VoidDelegate(this.OnClickConfirm);
		UIEventListener.Get(this.mSprites["BtnConfirm"].gameObject).onClick += new UIEventListener.VoidDelegate(this.OnClickConfirm);
		this.mDetail = base.transform.Find("Detail");
		this.mDetail.gameObject.SetActive(false);
		this.mCombine = base.transform.Find("Combine");
		UIEventListener.Get(this.mSprites["MaskCombine"].gameObject).onClick += new UIEventListener.VoidDelegate(this.OnClickMaskCombine);
		UIEventListener.Get(this.mSprites["CombineEnable"].gameObject).onClick += new UIEventListener.VoidDelegate(this.OnClickCombine);
		// The combine view holds three recipe layouts, one per ingredient count, plus a breadcrumb
		// list of up to three levels (Mat1..Mat3).
		this.mMatMode = this.mCombine.FindChild("Combine");
		this.mMode1 = this.mMatMode.FindChild("Mode1");
		this.mMode2 = this.mMatMode.FindChild("Mode2");
		this.mMode3 = this.mMatMode.FindChild("Mode3");
		Transform transform = this.mCombine.FindChild("MatList");
		this.mMat1 = transform.FindChild("Mat1");
		this.mMat2 = transform.FindChild("Mat2");
		this.mMat3 = transform.FindChild("Mat3");
		this.mCombine.gameObject.SetActive(false);
		this.mRes = base.transform.Find("Res");
		UIEventListener.Get(this.mSprites["MaskRes"].gameObject).onClick += new UIEventListener.VoidDelegate(this.OnClickCloseRes);
		UIEventListener.Get(this.mSprites["BtnRes"].gameObject).onClick += new UIEventListener.VoidDelegate(this.OnClickCloseRes);
		this.mRes.gameObject.SetActive(false);
	}

	protected override void OnOpen()
	{
		// Refreshes before moving the panel, so the content is current when the panel is placed 15
		// units down.
		this.Invalidate();
		base.transform.localPosition = new Vector2(0f, -15f);
	}

	/// <summary>
	/// Resolves the selected equipped item's card type through PLAYER.equipSlots and
	/// invenInvisible. Both table rows must be loaded before the property and cost updates that
	/// read them. The slot widgets are refreshed last, with the equip type and slot index they
	/// need.
	/// </summary>
	protected override void OnInvalidate()
	{
		int type_id = PLAYER.invenInvisible[PLAYER.equipSlots[this.SelectedIndexID]].type_id;
		this.mEquipData = DataProperty.DataListManager.inst.GetData("Card", type_id);
		this.mReInforceData = DataProperty.DataListManager.inst.GetData("CardReinforce", type_id);
		this.UpdateEquipInfo(type_id);
		this.UpdateEquipProperty();
		int cost = this.UpdateCostInfo(type_id);
		this.UpdateReInforceBtn(cost);
		for (int i = 0; i < MaxMatSlot; i++)
		{
			this.mSlots[i].EquipID = type_id;
			this.mSlots[i].EquipSlotID = this.SelectedIndexID;
			this.mSlots[i].OnInvalidate();
		}
	}

	/// <summary>
	/// Loads the origin and next cards, then parks the preview 600 units up so the tween in
	/// OnReInfrocePreviewClick can slide it down to the centre.
	/// </summary>
	protected void InitPrevew()
	{
		this.UpdateData();
		this.UpdateIcons();
		this.mPreivew.localPosition = new Vector3(0f, 600f, 0f);
	}

	public void PlayItemReinforceEFF()
	{
		SOUND.PlaySound(SOUND_PATH.EquipReinforce_JinJie, false, null, 1f);
		for (int i = 0; i < MaxMatSlot; i++)
		{
			this.mSlots[i].PlayFireEFF();
		}
	}

	/// <summary>
	/// Status must be set before this call. UpdateStatus picks the buttons and callback, and
	/// UpdateSlotInfo fills in the material, level and stat text.
	/// </summary>
	public void InitDetail()
	{
		this.UpdateStatus();
		this.UpdateSlotInfo();
	}

	/// <summary>
	/// UpdateDataInfo must run first, because every later step reads mItemCombin, mItemData or
	/// mSubMatCnt. UpdateMode must come before UpdateCombineBtn, which shows buttons based on
	/// mMode.
	/// </summary>
	public void InitCombine()
	{
		this.MaterialEnough = true;
		this.UpdateDataInfo();
		this.UpdateName();
		this.UpdateMatList();
		this.UpdateMatMode();
		this.UpdateItemDepth();
		this.UpdateMode();
		this.UpdateCombineBtn();
	}

	/// <summary>
	/// Starts the result view 610 units up, ready for OpenRes_Delay to tween it down to the centre.
	/// </summary>
	public void InitRes()
	{
		this.mRes.localPosition = new Vector3(0f, 610f, 0f);
		this.UpdateDataRes();
		this.UpdateIconsRes();
		this.UpdateProp();
	}

	/// <summary>
	/// Plays the first sound after 0.25 s, while the coroutine handles showing the result and
	/// refreshing other panels.
	/// </summary>
	public void OpenRes(float delaytime)
	{
		base.StartCoroutine(SOUND.PlaySoundDelay("Sound/system/sys_status_wiz_up", 0.25f, false, null, 1f));
		base.StartCoroutine(this.OpenRes_Delay(delaytime));
	}

	/// <summary>
	/// With delaytime 0.5, the result view slides in at 0.5 s and the open panels refresh at 3.0 s
	/// (a further 0.5 + 2 s).
	/// </summary>
	private IEnumerator OpenRes_Delay(float delaytime)
	{
		yield return new WaitForSeconds(delaytime);
		base.StartCoroutine(SOUND.PlaySoundDelay("Sound/system/jjc_huanhu", 0.2f, false, null, 1f));
		SOUND.PlaySound("Sound/system/sys_levelup", false, null, 1f);
		this.mRes.gameObject.SetActive(true);
		TweenPosition.Begin(this.mRes.gameObject, 0.2f, Vector3.zero);
		yield return new WaitForSeconds(delaytime + 2f);
		// Refreshes only panels that are visible, so the character info, package and this panel
		// show the item after reinforcement.
		if (UI.GetPanel<Panel_CharacterInfo>().IsVisible())
		{
			UI.GetPanel<Panel_CharacterInfo>().Invalidate();
		}
		if (UI.GetPanel<Panel_Package>().IsVisible())
		{
			UI.GetPanel<Panel_Package>().Init(1);
		}
		if (UI.GetPanel<Panel_EquipReInforceLeft>().IsVisible())
		{
			UI.GetPanel<Panel_EquipReInforceLeft>().Invalidate();
		}
	}

	/// <summary>
	/// Fills icon, name, grade and description. It does nothing if the Card row was not found.
	/// </summary>
	private void UpdateEquipInfo(int id)
	{
		if (this.mEquipData != null)
		{
			UI.UpdateItemIconSprite(this.mSprites["Equip"], this.mEquipData.GetString("AtlasName"), this.mEquipData.GetString("icon"));
			this.mLabels["Equip"].text = this.mEquipData.GetString("ItemName");
			this.mLabels["GradeVal"].text = this.mEquipData.GetInt("Quality") + TEXT.LABEL("Stage");
			this.mLabels["EquipDesVal"].text = this.mEquipData.GetString("Description");
		}
	}

	/// <summary>
	/// Builds one row per stat present on the base card or granted by active slots, and shows any
	/// bonus in green after the base value. Example: a stat with base 100 and two active slots
	/// adding 5 and 3 shows as 100 with a green +8. Rows fill ForgeProp1 upward, then the rest are
	/// hidden.
	/// </summary>
	private void UpdateEquipProperty()
	{
		Dictionary<int, int> equipProps = new Dictionary<int, int>();
		Dictionary<int, int> reinforceProps = new Dictionary<int, int>();
		PLAYER.EquipReInforceStatus equipReInforceStatus = PLAYER.ReInforceInven[PLAYER.equipSlots[this.SelectedIndexID]];
		int i;
		// Adds up the bonuses from active slots, grouped by attribute ID, since several slots may
		// give the same attribute.
		for (i = 1; i <= 6; i++)
		{
			if (equipReInforceStatus.Active[i - 1])
			{
				int attrId = this.mReInforceData.GetInt("attributeslot" + i);
				if (reinforceProps.ContainsKey(attrId))
				{
					reinforceProps[attrId] = reinforceProps[attrId] + this.mReInforceData.GetInt("attrNumslot" + i);
				}
				else
				{
					reinforceProps.Add(attrId, this.mReInforceData.GetInt("attrNumslot" + i));
				}
			}
		}
		// Collects only the stats whose value on the card is above zero, keyed by the NatureORM
		// row's ID. The column name is the row's Name.
		for (int j = mMinProPos; j <= mMaxProPos; j++)
		{
			DataProperty.Data data = this.mNatureDataList.Get(j);
			int value = this.mEquipData.GetInt(data.Name);
			if (value > 0)
			{
				equipProps.Add(data.ID, this.mEquipData.GetInt(data.Name));
			}
		}
		int propPos = 1;
		// Walks the same 8..20 range in order, so rows come out in NatureORM order, with each ID
		// either present on the card, granted by a slot, or both.
		for (int k = mMinProPos; k <= mMaxProPos; k++)
		{
			if (equipProps.ContainsKey(k) && reinforceProps.ContainsKey(k))
			{
				this.mLabels["ForgeProp" + propPos].gameObject.SetActive(true);
				this.mLabels["ForgeProp" + propPos].text = this.mNatureDataList.Get(k).GetString("NameCN") + ":";
				this.mLabels["ForgeProp" + propPos + "Val"].text = string.Concat(new object[]
				{
					COLOR.NBeige,
					equipProps[k],
					COLOR.NEnd,
					COLOR.Plus,
					COLOR.NGreen,
					reinforceProps[k],
					COLOR.NEnd
				});
				propPos++;
			}
			else if (equipProps.ContainsKey(k))
			{
				this.mLabels["ForgeProp" + propPos].gameObject.SetActive(true);
				this.mLabels["ForgeProp" + propPos].text = this.mNatureDataList.Get(k).GetString("NameCN") + ":";
				this.mLabels["ForgeProp" + propPos + "Val"].text = COLOR.NBeige + equipProps[k] + COLOR.NEnd;
				propPos++;
			}
			else if (reinforceProps.ContainsKey(k))
			{
				this.mLabels["ForgeProp" + propPos].gameObject.SetActive(true);
				this.mLabels["ForgeProp" + propPos].text = this.mNatureDataList.Get(k).GetString("NameCN") + ":";
				this.mLabels["ForgeProp" + propPos + "Val"].text = COLOR.NGreen + reinforceProps[k] + COLOR.NEnd;
				propPos++;
			}
		}
		this.DisableUnusedProp(propPos);
		UIScrollView component = this.mGrid.transform.parent.GetComponent<UIScrollView>();
		component.ResetPosition();
		// propPos is one past the last row filled, so a value above 9 means more than eight rows.
		// Only then is scrolling turned on; the view is reset to the top either way.
		if (propPos > 9)
		{
			component.enabled = true;
			return;
		}
		component.enabled = false;
	}

	/// <summary>
	/// Hides ForgeProp labels from starPos up to the grid's child count inclusive. This assumes the
	/// labels are numbered 1..childCount.
	/// </summary>
	private void DisableUnusedProp(int starPos)
	{
		int childCount = this.mGrid.childCount;
		for (int i = starPos; i <= childCount; i++)
		{
			this.mLabels["ForgeProp" + i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Shifts the character info and property detail panels 2000 units left on x, hides this panel,
	/// turns the character viewer back on and refreshes it, then notifies CloseEvent subscribers.
	/// </summary>
	private void OnCloseClick(GameObject go)
	{
		UI.GetPanel<Panel_CharacterInfo>().transform.position = UI.GetPanel<Panel_CharacterInfo>().transform.position - new Vector3(2000f, 0f, 0f);
		UI.GetPanel<Panel_PropertyDetail>().transform.position = UI.GetPanel<Panel_PropertyDetail>().transform.position - new Vector3(2000f, 0f, 0f);
		this.SetVisible(false, false);
		UI.GetPanel<Panel_CharacterInfo>().GetComponent<EquipCharViewer>().enabled = true;
		UI.GetPanel<Panel_CharacterInfo>().Invalidate();
		if (Panel_EquipReInforceLeft.closeEvent != null)
		{
			Panel_EquipReInforceLeft.closeEvent();
		}
	}

	/// <summary>
	/// Runs when the disabled reinforce button is clicked. It shows what the item would become (its
	/// CardReinforce nextItem) and plays the failure sound.
	/// </summary>
	private void OnReInfrocePreviewClick(GameObject go)
	{
		int type_id = PLAYER.invenInvisible[PLAYER.equipSlots[this.SelectedIndexID]].type_id;
		DataProperty.Data data = DataProperty.DataListManager.inst.GetData("CardReinforce", type_id);
		this.OriginItemID = type_id;
		this.NewItemID = data.GetInt("nextItem");
		this.InitPrevew();
		SOUND.PlaySound(SOUND_PATH.BuyFaild, false, null, 1f);
		this.mPreivew.gameObject.SetActive(true);
		TweenPosition.Begin(this.mPreivew.gameObject, 0.2f, Vector3.zero);
	}

	/// <summary>
	/// Sends the reinforce request for the selected equipped item.
	/// </summary>
	private void OnReInforceClick(GameObject go)
	{
		GAME_REQ.Request_ItemReInforce(PLAYER.equipSlots[this.SelectedIndexID]);
	}

	/// <summary>
	/// Shows the reinforce gold price and returns it so UpdateReInforceBtn can compare it with the
	/// player's gold.
	/// </summary>
	private int UpdateCostInfo(int id)
	{
		DataProperty.Data data = DataProperty.DataListManager.inst.GetData("CardReinforce", id);
		this.mLabels["CostReinforceVal"].text = data.GetInt("ReinforcePrice").ToString();
		return data.GetInt("ReinforcePrice");
	}

	/// <summary>
	/// Hides the button for an item with no next stage. Otherwise the enabled state is shown only
	/// when all six slots are active and the player's gold covers the cost. Too little gold also
	/// turns the cost text red with a not-enough-money label.
	/// </summary>
	private void UpdateReInforceBtn(int cost)
	{
		bool flag = true;
		if (this.IsLastPhaseItem())
		{
			this.HideReInforceBtn(true);
			return;
		}
		this.HideReInforceBtn(false);
		PLAYER.EquipReInforceStatus equipReInforceStatus = PLAYER.ReInforceInven[PLAYER.equipSlots[this.SelectedIndexID]];
		bool flag2 = true;
		for (int i = 0; i < 6; i++)
		{
			if (!equipReInforceStatus.Active[i])
			{
				flag2 = false;
			}
		}
		if (cost > PLAYER.Currrencise[CurrenciesType.GOLD, null])
		{
			flag2 = false;
			this.mLabels["CostText"].text = TEXT.LABEL("MONEY_NOT_ENOUGH");
			this.mLabels["CostText"].color = COLOR.PaleRedColor;
			this.mLabels["CostReinforceVal"].color = COLOR.PaleRedColor;
		}
		else
		{
			flag2 &= flag;
			this.mLabels["CostText"].text = TEXT.LABEL("REINFORCE_COST");
			this.mLabels["CostText"].color = COLOR.BeigeColor;
			this.mLabels["CostReinforceVal"].color = COLOR.CostYellowColor;
		}
		if (flag2)
		{
			this.EnableReInforceBtn(true);
		}
		else
		{
			this.EnableReInforceBtn(false);
		}
	}

	private void EnableReInforceBtn(bool enable)
	{
		this.mReInforceBtn.FindChild("Enable").gameObject.SetActive(enable);
		this.mReInforceBtn.FindChild("Disable").gameObject.SetActive(!enable);
	}

	private void HideReInforceBtn(bool hide)
	{
		this.mReInforceBtn.gameObject.SetActive(!hide);
	}

	/// <summary>
	/// An item counts as final when its CardReinforce nextItem is zero or negative.
	/// </summary>
	private bool IsLastPhaseItem()
	{
		int type_id = PLAYER.invenInvisible[PLAYER.equipSlots[this.SelectedIndexID]].type_id;
		DataProperty.Data data = DataProperty.DataListManager.inst.GetData("CardReinforce", type_id);
		return data.GetInt("nextItem") <= 0;
	}

	private void OnClickClose(GameObject go)
	{
		this.mPreivew.gameObject.SetActive(false);
	}

	private void UpdateData()
	{
		this.mOriginItemData = DataProperty.DataListManager.inst.GetData("Card", this.OriginItemID);
		this.mNewItemData = DataProperty.DataListManager.inst.GetData("Card", this.NewItemID);
	}

	private void UpdateIcons()
	{
		UI.UpdateItemIconSprite(this.mSprites["PreObj1"], this.mOriginItemData.GetString("AtlasName"), this.mOriginItemData.GetString("icon"));
		UI.UpdateItemIconSprite(this.mSprites["PreObj2"], this.mNewItemData.GetString("AtlasName"), this.mNewItemData.GetString("icon"));
	}

	private void OnClickMask(GameObject go)
	{
		this.mDetail.gameObject.SetActive(false);
	}

	/// <summary>
	/// Closes the detail view, then runs the stored callback. In ACTIVENOLEVEL and
	/// REINFORCENOLEVEL, UpdateStatus stores no new callback, but only BtnDisable is shown then,
	/// and that button has no handler here.
	/// </summary>
	private void OnClickConfirm(GameObject go)
	{
		this.mDetail.gameObject.SetActive(false);
		this.confirmCallBack();
		if (Panel_EquipReInforceLeft.GuideDoneList.Done != null)
		{
			Panel_EquipReInforceLeft.GuideDoneList.Done();
		}
	}

	/// <summary>
	/// Counts ownership from the first inventory card whose type matches the material, using its
	/// pileNum. A count of zero shows in red, any other count in green. The level and stat bonus
	/// come from the ReInforceData columns for this SlotID, e.g. SlotID 3 reads slot3Level and
	/// attrNumslot3.
	/// </summary>
	private void UpdateSlotInfo()
	{
		int id = this.MaterialData.ID;
		int ownCount = 0;
		UI.UpdateItemIconSprite(this.mSprites["Icon"], this.MaterialData.GetString("AtlasName"), this.MaterialData.GetString("icon"));
		UI.UpdateItemIconSprite(this.mSprites["IconEdge"], this.MaterialData.GetString("AtlasName"), "edge");
		UI.UpdateItemIconSprite(this.mSprites["IconEdgeBg"], this.MaterialData.GetString("AtlasName"), "edge_bg");
		this.mLabels["Name"].text = this.MaterialData.GetString("ItemName");
		foreach (Share.CardInfo cardInfo in PLAYER.inven.Values)
		{
			if (cardInfo.type_id == id)
			{
				ownCount = cardInfo.pileNum;
				break;
			}
		}
		if (ownCount <= 0)
		{
			this.mLabels["OwnVal"].text = string.Concat(new object[]
			{
				COLOR.NBeige,
				TEXT.LABEL("Own"),
				COLOR.NEnd,
				COLOR.NRed,
				ownCount,
				COLOR.NEnd,
				COLOR.NBeige,
				TEXT.LABEL("UnitJian"),
				COLOR.NEnd
			});
		}
		else
		{
			this.mLabels["OwnVal"].text = string.Concat(new object[]
			{
				COLOR.NBeige,
				TEXT.LABEL("Own"),
				COLOR.NEnd,
				COLOR.NGreen,
				ownCount,
				COLOR.NEnd,
				COLOR.NBeige,
				TEXT.LABEL("UnitJian"),
				COLOR.NEnd
			});
		}
		this.mLabels["Des"].text = this.MaterialData.GetString("Description");
		this.mLabels["LevelVal"].text = this.ReInforceData.GetInt("slot" + this.SlotID + "Level") + TEXT.LABEL("Lv");
		this.mLabels["PropDes"].text = this.NatureData.GetString("NameCN") + ":";
		this.mLabels["PropVal"].text = "+" + this.ReInforceData.GetInt("attrNumslot" + this.SlotID);
	}

	/// <summary>
	/// Hides all four buttons and resets the level colour to green, then each Status shows its own
	/// button, text and colour and stores the matching confirm action. Statuses not listed keep
	/// everything hidden.
	/// </summary>
	private void UpdateStatus()
	{
		this.mSprites["BtnEnable"].gameObject.SetActive(false);
		this.mSprites["BtnDisable"].gameObject.SetActive(false);
		this.mSprites["BtnConfirm"].gameObject.SetActive(false);
		this.mSprites["BtnEnableLight"].gameObject.SetActive(false);
		this.mLabels["Level"].color = COLOR.LightGreenColor;
		this.mLabels["LevelVal"].color = COLOR.LightGreenColor;
		if (this.Status == ListItem_EquipReInforceSlot.STATUS.ACTIVE)
		{
			this.mLabels["Content"].text = TEXT.LABEL("Active");
			this.mLabels["Content"].effectColor = COLOR.EffColor_Green;
			this.mSprites["BtnEnable"].gameObject.SetActive(true);
			this.mSprites["BtnEnableLight"].gameObject.SetActive(true);
			this.SetCallBack(new Panel_EquipReInforceLeft.ActionCallback(this.Active));
		}
		else if (this.Status == ListItem_EquipReInforceSlot.STATUS.ACTIVENOLEVEL)
		{
			this.mLabels["Level"].color = COLOR.LightRedColor;
			this.mLabels["LevelVal"].color = COLOR.LightRedColor;
			this.mLabels["Content"].text = TEXT.LABEL("Active");
			this.mLabels["Content"].effectColor = COLOR.EffColor_Gray;
			this.mSprites["BtnDisable"].gameObject.SetActive(true);
		}
		else if (this.Status == ListItem_EquipReInforceSlot.STATUS.REINFORCENOLEVEL)
		{
			this.mLabels["Level"].color = COLOR.LightRedColor;
			this.mLabels["LevelVal"].color = COLOR.LightRedColor;
			this.mLabels["Content"].text = TEXT.LABEL("CombineForm");
			this.mLabels["Content"].effectColor = COLOR.EffColor_Gray;
			this.mSprites["BtnDisable"].gameObject.SetActive(true);
		}
		else if (this.Status == ListItem_EquipReInforceSlot.STATUS.REINFORCE)
		{
			this.mLabels["Content"].text = TEXT.LABEL("CombineForm");
			this.mLabels["Content"].effectColor = COLOR.EffColor_Green;
			this.mSprites["BtnEnable"].gameObject.SetActive(true);
			this.SetCallBack(new Panel_EquipReInforceLeft.ActionCallback(this.Combine));
		}
		else if (this.Status == ListItem_EquipReInforceSlot.STATUS.NONE)
		{
			// A material with a CardCombin row can be crafted, so the button opens the combine
			// panel. Otherwise it opens the where-to-get panel.
			if (!this.CheckInCombineXML(this.MaterialData.ID))
			{
				this.mLabels["Content"].text = TEXT.LABEL("GotPath");
				this.SetCallBack(new Panel_EquipReInforceLeft.ActionCallback(this.GetPath));
			}
			else
			{
				this.mLabels["Content"].text = TEXT.LABEL("CombineForm");
				this.SetCallBack(new Panel_EquipReInforceLeft.ActionCallback(this.Combine));
			}
			// This branch reads the level requirement from mReInforceData, the row loaded for the
			// equipped item, not from ReInforceData.
			int needLevel = this.mReInforceData.GetInt("slot" + this.SlotID + "Level");
			if (PLAYER.CurrentActor.Level >= needLevel)
			{
				this.mLabels["Level"].color = COLOR.LightGreenColor;
				this.mLabels["LevelVal"].color = COLOR.LightGreenColor;
			}
			else
			{
				this.mLabels["Level"].color = COLOR.LightRedColor;
				this.mLabels["LevelVal"].color = COLOR.LightRedColor;
			}
			this.mLabels["Content"].effectColor = COLOR.EffColor_Red;
			this.mSprites["BtnConfirm"].gameObject.SetActive(true);
		}
		else if (this.Status == ListItem_EquipReInforceSlot.STATUS.GOT)
		{
			this.mLabels["Content"].text = TEXT.LABEL("OK");
			this.mLabels["Content"].effectColor = COLOR.EffColor_Red;
			this.mSprites["BtnConfirm"].gameObject.SetActive(true);
			this.SetCallBack(new Panel_EquipReInforceLeft.ActionCallback(this.Confirm));
		}
	}

	/// <summary>
	/// An ID counts as craftable only if a CardCombin row exists for it.
	/// </summary>
	private bool CheckInCombineXML(int id)
	{
		DataProperty.Data data = DataProperty.DataListManager.inst.GetData("CardCombin", id);
		return data != null;
	}

	private void SetCallBack(Panel_EquipReInforceLeft.ActionCallback callBack)
	{
		this.confirmCallBack = callBack;
	}

	private void Confirm()
	{
		this.mDetail.gameObject.SetActive(false);
	}

	/// <summary>
	/// Opens the crafting panel at the top level for this slot's material.
	/// </summary>
	private void Combine()
	{
		Panel_EquipCombine panel = UI.GetPanel<Panel_EquipCombine>();
		panel.Depth = 1;
		panel.ItemID = this.MaterialData.ID;
		panel.SetVisible(true, false);
		panel.Invalidate();
	}

	private void CheckCombine()
	{
	}

	/// <summary>
	/// Requests activation of slot SlotID on the item at EquipSlotID in PLAYER.equipSlots. Both
	/// fields are set by the caller.
	/// </summary>
	private void Active()
	{
		ulong key = PLAYER.equipSlots[this.EquipSlotID];
		GAME_REQ.Request_ItemActive(key, this.SlotID);
	}

	/// <summary>
	/// Wraps the player's stock of this material with a needed count of 1 and opens the material
	/// source panel with gold currency and its mask on.
	/// </summary>
	private void GetPath()
	{
		Panel_GetMaterial panel = UI.GetPanel<Panel_GetMaterial>();
		INeedMaterial needMaterial = new NeedMaterial(1, PLAYER.GetMaterial(this.MaterialData.ID));
		panel.Init(needMaterial.Material, CurrenciesType.GOLD, 1);
		panel.SetVisible(true, false);
		panel.SetMaskEnable(true);
	}

	/// <summary>
	/// Closing the combine view brings back the detail view it was opened from.
	/// </summary>
	private void OnClickMaskCombine(GameObject go)
	{
		this.mCombine.gameObject.SetActive(false);
		this.mDetail.gameObject.SetActive(true);
	}

	private void OnClickCombine(GameObject go)
	{
		GAME_REQ.Request_ItemCombine(1, this.ItemID);
	}

	/// <summary>
	/// Hides both buttons and both labels, then shows one pair. Combine and SimpleCombine use the
	/// clickable button with different text; None shows the disabled button with the Combine text.
	/// </summary>
	private void UpdateCombineBtn()
	{
		this.mSprites["CombineEnable"].gameObject.SetActive(false);
		this.mSprites["CombineDisable"].gameObject.SetActive(false);
		this.mLabels["Combine"].gameObject.SetActive(false);
		this.mLabels["SimpleCombine"].gameObject.SetActive(false);
		if (this.mMode == Panel_EquipReInforceLeft.CombineMode.Combine)
		{
			this.mSprites["CombineEnable"].gameObject.SetActive(true);
			this.mLabels["Combine"].gameObject.SetActive(true);
		}
		else if (this.mMode == Panel_EquipReInforceLeft.CombineMode.SimpleCombine)
		{
			this.mSprites["CombineEnable"].gameObject.SetActive(true);
			this.mLabels["SimpleCombine"].gameObject.SetActive(true);
		}
		else
		{
			this.mSprites["CombineDisable"].gameObject.SetActive(true);
			this.mLabels["Combine"].gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Mat1..Mat3 form a chain from the top item down to the current level. Only the entry for the
	/// current Depth is given mItemData, while shallower entries are just refreshed. A Depth
	/// outside 1 to 3 leaves only Mat1 shown and unchanged.
	/// </summary>
	private void UpdateMatList()
	{
		this.mMat1.gameObject.SetActive(true);
		if (this.Depth == 1)
		{
			this.mMat2.gameObject.SetActive(false);
			this.mMat3.gameObject.SetActive(false);
			this.UpdateItemInfo(this.mMat1.GetComponent<ListItem_EquipReInforceItem>(), 1, this.mItemData.ID, -1);
			this.mMat1.GetComponent<ListItem_EquipReInforceItem>().OnInvalidate();
		}
		else if (this.Depth == 2)
		{
			this.mMat2.gameObject.SetActive(true);
			this.mMat3.gameObject.SetActive(false);
			this.mMat1.GetComponent<ListItem_EquipReInforceItem>().OnInvalidate();
			this.UpdateItemInfo(this.mMat2.GetComponent<ListItem_EquipReInforceItem>(), 2, this.mItemData.ID, -1);
			this.mMat2.GetComponent<ListItem_EquipReInforceItem>().OnInvalidate();
		}
		else if (this.Depth == 3)
		{
			this.mMat2.gameObject.SetActive(true);
			this.mMat3.gameObject.SetActive(true);
			this.UpdateItemInfo(this.mMat3.GetComponent<ListItem_EquipReInforceItem>(), 3, this.mItemData.ID, -1);
			this.mMat1.GetComponent<ListItem_EquipReInforceItem>().OnInvalidate();
			this.mMat2.GetComponent<ListItem_EquipReInforceItem>().OnInvalidate();
			this.mMat3.GetComponent<ListItem_EquipReInforceItem>().OnInvalidate();
		}
	}

	/// <summary>
	/// Loads the recipe and card rows for ItemID. item_cnt sets how many ingredient slots the
	/// layout uses.
	/// </summary>
	private void UpdateDataInfo()
	{
		this.mItemCombin = DataProperty.DataListManager.inst.GetData("CardCombin", this.ItemID);
		this.mItemData = DataProperty.DataListManager.inst.GetData("Card", this.ItemID);
		this.mSubMatCnt = this.mItemCombin.GetInt("item_cnt");
	}

	private void UpdateName()
	{
		this.mLabels["CurMatName"].text = this.mItemData.GetString("ItemName");
	}

	/// <summary>
	/// needCount -1 is what UpdateItemDepth passes for the item being made, as opposed to an
	/// ingredient with a required count.
	/// </summary>
	private void UpdateItemInfo(ListItem_EquipReInforceItem item, int depth, int itemID, int needCount)
	{
		item.Depth = depth;
		item.ItemID = itemID;
		item.NeedCnt = needCount;
		item.OnInvalidate();
	}

	/// <summary>
	/// Fills the active layout: "Above" is the item being made at the current Depth, and each
	/// "Bottom" is one ingredient at Depth + 1 with its countN. A recipe with 2 ingredients fills
	/// Above, Bottom1 and Bottom2 of Mode2.
	/// </summary>
	private void UpdateItemDepth()
	{
		if (this.mSubMatCnt == 1)
		{
			this.UpdateItemInfo(this.mMode1.FindChild("Above").GetComponent<ListItem_EquipReInforceItem>(), this.Depth, this.mItemCombin.ID, -1);
			this.UpdateItemInfo(this.mMode1.FindChild("Bottom").GetComponent<ListItem_EquipReInforceItem>(), this.Depth + 1, this.mItemCombin.GetInt("item1"), this.mItemCombin.GetInt("count1"));
		}
		else if (this.mSubMatCnt == 2)
		{
			this.UpdateItemInfo(this.mMode2.FindChild("Above").GetComponent<ListItem_EquipReInforceItem>(), this.Depth, this.mItemCombin.ID, -1);
			this.UpdateItemInfo(this.mMode2.FindChild("Bottom1").GetComponent<ListItem_EquipReInforceItem>(), this.Depth + 1, this.mItemCombin.GetInt("item1"), this.mItemCombin.GetInt("count1"));
			this.UpdateItemInfo(this.mMode2.FindChild("Bottom2").GetComponent<ListItem_EquipReInforceItem>(), this.Depth + 1, this.mItemCombin.GetInt("item2"), this.mItemCombin.GetInt("count2"));
		}
		else if (this.mSubMatCnt == 3)
		{
			this.UpdateItemInfo(this.mMode3.FindChild("Above").GetComponent<ListItem_EquipReInforceItem>(), this.Depth, this.mItemCombin.ID, -1);
			this.UpdateItemInfo(this.mMode3.FindChild("Bottom1").GetComponent<ListItem_EquipReInforceItem>(), this.Depth + 1, this.mItemCombin.GetInt("item1"), this.mItemCombin.GetInt("count1"));
			this.UpdateItemInfo(this.mMode3.FindChild("Bottom2").GetComponent<ListItem_EquipReInforceItem>(), this.Depth + 1, this.mItemCombin.GetInt("item2"), this.mItemCombin.GetInt("count2"));
			this.UpdateItemInfo(this.mMode3.FindChild("Bottom3").GetComponent<ListItem_EquipReInforceItem>(), this.Depth + 1, this.mItemCombin.GetInt("item3"), this.mItemCombin.GetInt("count3"));
		}
	}

	/// <summary>
	/// Shows only the layout matching the ingredient count. Any count other than 1, 2 or 3 leaves
	/// all three hidden.
	/// </summary>
	private void UpdateMatMode()
	{
		this.mMode1.gameObject.SetActive(false);
		this.mMode2.gameObject.SetActive(false);
		this.mMode3.gameObject.SetActive(false);
		if (this.mSubMatCnt == 1)
		{
			this.mMode1.gameObject.SetActive(true);
		}
		else if (this.mSubMatCnt == 2)
		{
			this.mMode2.gameObject.SetActive(true);
		}
		else if (this.mSubMatCnt == 3)
		{
			this.mMode3.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// With materials enough, the mode is Combine and the recipe price is shown. Otherwise
	/// PLAYER.CheckItemCombin gives a count in combinCount. A true result with a nonzero count
	/// allows SimpleCombine; anything else gives None. The cost label shows that count when
	/// nonzero, else the recipe price.
	/// </summary>
	private void UpdateMode()
	{
		if (this.mItemCombin != null)
		{
			if (this.MaterialEnough)
			{
				this.mMode = Panel_EquipReInforceLeft.CombineMode.Combine;
				this.mLabels["CostVal"].text = this.mItemCombin.GetInt("price").ToString();
			}
			else
			{
				int combinCount = -1;
				if (PLAYER.CheckItemCombin(out combinCount, this.ItemID, 0, 1, 4) && combinCount != 0)
				{
					this.mMode = Panel_EquipReInforceLeft.CombineMode.SimpleCombine;
				}
				else
				{
					this.mMode = Panel_EquipReInforceLeft.CombineMode.None;
				}
				if (combinCount != 0)
				{
					this.mLabels["CostVal"].text = combinCount.ToString();
				}
				else
				{
					this.mLabels["CostVal"].text = this.mItemCombin.GetInt("price").ToString();
				}
			}
		}
		else
		{
			UI.FloatingBox("Can't find material in xml", 100, default(Color), 400, "UI", "Sound/system/button_click_2");
		}
	}

	private void OnClickCloseRes(GameObject go)
	{
		this.mRes.gameObject.SetActive(false);
	}

	/// <summary>
	/// Overwrites mReInforceData with the origin item's row. The next OnInvalidate loads it again
	/// for the equipped item.
	/// </summary>
	private void UpdateDataRes()
	{
		this.mOriginItemData = DataProperty.DataListManager.inst.GetData("Card", this.OriginItemID);
		this.mNewItemData = DataProperty.DataListManager.inst.GetData("Card", this.NewItemID);
		this.mReInforceData = DataProperty.DataListManager.inst.GetData("CardReinforce", this.OriginItemID);
	}

	private void UpdateIconsRes()
	{
		UI.UpdateItemIconSprite(this.mSprites["Obj1"], this.mOriginItemData.GetString("AtlasName"), this.mOriginItemData.GetString("icon"));
		UI.UpdateItemIconSprite(this.mSprites["Obj2"], this.mNewItemData.GetString("AtlasName"), this.mNewItemData.GetString("icon"));
		this.mLabels["ObjName1"].text = this.mOriginItemData.GetString("ItemName");
		this.mLabels["ObjName2"].text = this.mNewItemData.GetString("ItemName");
	}

	/// <summary>
	/// Shows three stat comparisons whose NatureORM IDs come from the origin item's addpropName1..3
	/// columns.
	/// </summary>
	private void UpdateProp()
	{
		this.UpdatePropInfoRes(this.mLabels["Property1"], this.mLabels["numLeft1"], this.mLabels["numRight1"], this.mReInforceData.GetInt("addpropName1"));
		this.UpdatePropInfoRes(this.mLabels["Property2"], this.mLabels["numLeft2"], this.mLabels["numRight2"], this.mReInforceData.GetInt("addpropName2"));
		this.UpdatePropInfoRes(this.mLabels["Property3"], this.mLabels["numLeft3"], this.mLabels["numRight3"], this.mReInforceData.GetInt("addpropName3"));
	}

	/// <summary>
	/// Looks up the stat's column name in NatureORM, then shows the origin card's value on the left
	/// and the new card's value on the right.
	/// </summary>
	private void UpdatePropInfoRes(UILabel prop, UILabel left, UILabel right, int natureID)
	{
		DataProperty.Data data = DataProperty.DataListManager.inst.GetData("NatureORM", natureID);
		prop.text = data.GetString("NameCN");
		left.text = this.mOriginItemData.GetInt(data.Name).ToString();
		right.text = this.mNewItemData.GetInt(data.Name).ToString();
	}

	/// <summary>
	/// Turns on the detail view's Animator and turns it off again after 0.4 s, so the animation
	/// plays once per call. It does nothing if there is no Animator.
	/// </summary>
	public void PlayAnim()
	{
		if (this.mDetail.GetComponent<Animator>() != null)
		{
			this.mDetail.GetComponent<Animator>().enabled = true;
			base.StartCoroutine(this.Close_DetailAnim(0.4f));
		}
	}

	private IEnumerator Close_DetailAnim(float delaytime)
	{
		yield return new WaitForSeconds(delaytime);
		this.mDetail.GetComponent<Animator>().enabled = false;
	}

	/// <summary>
	/// Action chosen by UpdateStatus and run from OnClickConfirm.
	/// </summary>
	private delegate void ActionCallback();

	/// <summary>
	/// Combine and SimpleCombine both enable the combine button; None shows it disabled.
	/// </summary>
	private enum CombineMode
	{
		SimpleCombine,
		Combine,
		None
	}
}
