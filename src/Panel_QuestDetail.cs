/*
 * Quest detail panel with two tabs: tab 1 lists main quests whose selection fills the detail
 * labels and reward grid, and tab 2 lists camp daily quests. Turning a tab toggle on calls
 * OnTabChange, which rebuilds that tab's list. The tab chosen in OnOpen comes from tabIndex, set
 * by SetTabIndex or ShowQueslPanel, and is reset to 0 afterwards, so a preset lasts one opening.
 * OnClose turns both toggles off, so the next opening's value = true raises a change again.
 * DoQuest stores the selected quest in PLAYER.curQuestInfo.
 */
using System.Collections.Generic;
using DataProperty;
using Share;
using UnityEngine;

public class Panel_QuestDetail : IPanel
{
	private Dictionary<string, UILabel> mLabels;

	private Dictionary<string, UISprite> mSprites;

	private Transform tabGroup;

	private UIToggle tab1;

	private UIToggle tab2;

	private Transform grid1;

	private Transform grid2;

	private Transform rewardGrid;

	/// <summary>
	/// Selected tab-1 quest item, set by InitTab1 and OnItemChange; OnQuestClick reads it, so a
	/// quest must be selected before DoQuest is clicked.
	/// </summary>
	private ListItem_QuestNew curItem;

	/// <summary>
	/// 0 picks tab 1 and 1 picks tab 2 on the next open; any other value leaves both toggles
	/// unchanged.
	/// </summary>
	private int tabIndex;

	/// <summary>
	/// Static, so its Done callback is shared by every instance and is invoked on each InitTab2
	/// while it is set.
	/// </summary>
	public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();

	protected override void OnAwake()
	{
		UI.AddPanel(this);
		mLabels = UI.GetUIElement<UILabel>(base.transform);
		mSprites = UI.GetUIElement<UISprite>(base.transform);
		grid1 = base.transform.Find("quest1/ScrollView/Grid");
		grid2 = base.transform.Find("quest2/ScrollView/Grid");
		tabGroup = base.transform.Find("TabGroup");
		rewardGrid = base.transform.Find("quest1/rewardGrid");
		tab1 = tabGroup.GetChild(0).GetComponent<UIToggle>();
		tab2 = tabGroup.GetChild(1).GetComponent<UIToggle>();
		// Giving both toggles one group makes turning one on turn the other off.
		tab1.group = tab2.group = 31;
		EventDelegate.Add(tab1.onChange, OnTabChange);
		EventDelegate.Add(tab2.onChange, OnTabChange);
		UIEventListener uIEventListener = UIEventListener.Get(mSprites["Close"].gameObject);
		uIEventListener.onClick = OnCloseClick;
		uIEventListener = UIEventListener.Get(mSprites["DoQuest"].gameObject);
		uIEventListener.onClick = OnQuestClick;
	}

	protected override void OnOpen()
	{
		// optionCanBeNone false keeps a selected tab from being cleared by a second click; setting
		// value true then raises onChange, which builds the tab.
		tab1.optionCanBeNone = false;
		tab2.optionCanBeNone = false;
		if (tabIndex == 0)
		{
			// The activity-camp flag is cleared only when opening on tab 1.
			PLAYER.isActivityCamp = false;
			tab1.value = true;
		}
		else if (tabIndex == 1)
		{
			tab2.value = true;
		}
		tabIndex = 0;
		UI.GetPanel<Panel_Resources>().SetVisible(true);
	}

	protected override void OnSetDepth()
	{
		// The quest1 list panel sits 2 and the quest2 list panel 3 above this panel's depth.
		grid1.parent.GetComponent<UIPanel>().depth = GetComponent<UIPanel>().depth + 2;
		grid2.parent.GetComponent<UIPanel>().depth = GetComponent<UIPanel>().depth + 3;
	}

	public void SetTabIndex(int index)
	{
		tabIndex = index;
	}

	public void OnTabChange()
	{
		// Raised for toggles going off as well as on; only the toggle turning on rebuilds its tab.
		if ((bool)UIToggle.current && UIToggle.current.value)
		{
			if (tab1 == UIToggle.current)
			{
				InitTab1();
			}
			else
			{
				InitTab2();
			}
		}
	}

	public void UpdateTab2()
	{
		InitTab2();
	}

	private void OnQuestClick(GameObject go)
	{
		// The Pressed flag is set on the stored quest, and the panel closes; nothing else here
		// reads it.
		PLAYER.curQuestInfo = curItem.quest;
		PLAYER.curQuestInfo.Pressed = true;
		SetVisible(false);
	}

	private void OnCloseClick(GameObject go)
	{
		SetVisible(false);
		// When opened from the activity camp, closing goes back to the activity list and clears
		// the flag.
		if (PLAYER.isActivityCamp)
		{
			UI.GetPanel<Panel_Activity>().ShowActivity();
			PLAYER.isActivityCamp = false;
		}
	}

	public void ShowQueslPanel()
	{
		// tabIndex is set before SetVisible so OnOpen selects tab 2.
		tabIndex = 1;
		SetVisible(true);
	}

	protected override void OnClose()
	{
		// Allowing none lets both toggles go off; OnTabChange ignores these off changes.
		tab1.optionCanBeNone = true;
		tab1.value = false;
		tab2.optionCanBeNone = true;
		tab2.value = false;
		Clear(grid1);
		Clear(grid2);
		UI.GetPanel<Panel_Resources>().SetVisible(false);
	}

	public void SetTabEvent(int tabIndex, bool enable)
	{
		// For tabIndex 1 the path is "TabGroup/Tab1/event".
		base.transform.Find("TabGroup/Tab" + tabIndex + "/event").GetComponent<UISprite>().enabled = enable;
	}

	/// <summary>
	/// Both grids are emptied, and the quest1 area (the grid's grandparent) is shown; quests that
	/// cannot show or are activity type are skipped.
	/// </summary>
	private void InitTab1()
	{
		Clear(grid1);
		Clear(grid2);
		grid2.parent.parent.gameObject.SetActive(false);
		grid1.parent.parent.gameObject.SetActive(true);
		foreach (KeyValuePair<int, Quest> item in QuestManager.questDic)
		{
			Quest value = item.Value;
			if (!value.CanShow || value.IsActivityType)
			{
				continue;
			}
			ListItem_QuestNew listItem_QuestNew = UI.CreateListItem<ListItem_QuestNew>(grid1);
			listItem_QuestNew.OnInit(value, new EventDelegate(OnItemChange));
		}
		// The first main quest is selected when at least one is shown.
		if (grid1.childCount > 0)
		{
			curItem = grid1.GetChild(0).GetComponent<ListItem_QuestNew>();
			curItem.Select(true);
		}
		grid1.GetComponent<UIGrid>().Reposition();
		// Tab 1 hides stab1 and shows stab3; InitTab2 does the reverse.
		mLabels["stab1"].alpha = 0f;
		mLabels["stab3"].alpha = 1f;
	}

	private void InitTab2()
	{
		if (GuideDoneList.Done != null)
		{
			GuideDoneList.Done();
		}
		Clear(grid1);
		Clear(grid2);
		grid1.parent.parent.gameObject.SetActive(false);
		grid2.parent.parent.gameObject.SetActive(true);
		// The order is refreshed before campDailyDic is read.
		QuestManager.ReflushOrder();
		bool flag = false;
		foreach (KeyValuePair<int, Quest> item in QuestManager.campDailyDic)
		{
			Quest value = item.Value;
			if (value.CanShow)
			{
				ListItem_Quest2 listItem_Quest = UI.CreateListItem<ListItem_Quest2>(grid2);
				listItem_Quest.OnInit(value);
				// Set when any shown quest is complete; it then triggers a ResetPosition of the
				// scroll view after layout.
				if (value.IsComplete && !flag)
				{
					flag = true;
				}
			}
		}
		grid2.GetComponent<UIGrid>().Reposition();
		// An empty list shows Tex plus a message: CampDailyQuestDone when the level reaches
		// QuestOpenLevel and the current main quest ID reaches QuestMainId, otherwise
		// GuideCampQuest.
		if (grid2.childCount > 0)
		{
			mSprites["Tex"].enabled = false;
			mLabels["Open"].text = string.Empty;
		}
		else
		{
			mSprites["Tex"].enabled = true;
			Data data = DataListManager.inst.GetData("CampConfig", 1);
			int @int = data.GetInt("QuestOpenLevel");
			int int2 = data.GetInt("QuestMainId");
			if (PLAYER.CurrentActorInfo.level >= @int && QuestManager.curMainQuest != null && QuestManager.curMainQuest.ID >= int2)
			{
				mLabels["Open"].text = TEXT.LABEL("CampDailyQuestDone");
			}
			else
			{
				mLabels["Open"].text = TEXT.LABEL("GuideCampQuest");
			}
		}
		mLabels["stab1"].alpha = 1f;
		mLabels["stab3"].alpha = 0f;
		if (flag)
		{
			grid2.parent.GetComponent<UIScrollView>().ResetPosition();
		}
	}

	/// <summary>
	/// DestroyImmediate lets childCount drop at once, so the loop ends.
	/// </summary>
	private void Clear(Transform grid)
	{
		while (grid.childCount > 0)
		{
			Object.DestroyImmediate(grid.GetChild(0).gameObject);
		}
	}

	private void OnItemChange()
	{
		// Each item raises this on change; only the item turning on updates the details.
		if ((bool)UIToggle.current && UIToggle.current.value)
		{
			ListItem_QuestNew component = UIToggle.current.GetComponent<ListItem_QuestNew>();
			string @string = component.quest.data.GetString("prog_type1");
			// For KILL or COLLECT, an unfinished quest shows its progress, e.g. "Objective(3/10)";
			// other types show the objective alone, and finished quests show the Complete text.
			switch (@string)
			{
			case "KILL":
			case "COLLECT":
				if (component.quest.IsComplete)
				{
					mLabels["Content"].text = component.quest.Complete;
				}
				else
				{
					mLabels["Content"].text = component.quest.Objective + "(" + component.quest.CurCount + "/" + component.quest.TotalCnt + ")";
				}
				break;
			default:
				if (component.quest.IsComplete)
				{
					mLabels["Content"].text = component.quest.Complete;
				}
				else
				{
					mLabels["Content"].text = component.quest.Objective;
				}
				break;
			}
			mLabels["Detail"].text = component.quest.Detail;
			// RewardList[0] is shown as EXP and [1] as gold, so the list needs at least two
			// entries; items start at index 2.
			mLabels["EXP"].text = string.Empty + component.quest.RewardList[0].Num.ToString();
			mLabels["Gold"].text = TEXT.LABEL("Coin3") + "      " + component.quest.RewardList[1].Num.ToString();
			Clear(rewardGrid);
			// Same ID ranges as Panel_Popup.CreateRewardList, but cards get no count and no effect
			// is added; EQUIP IDs are rewritten in the quest's own list.
			for (int i = 2; i < component.quest.RewardList.Count; i++)
			{
				ListItem_ItemNew listItem_ItemNew = UI.CreateListItem<ListItem_ItemNew>(rewardGrid);
				PLAYER.RewardInfo rewardInfo = component.quest.RewardList[i];
				if (component.quest.RewardList[i].Type != PLAYER.RewardInfo.RewardType.EQUIP)
				{
					int num = int.Parse(rewardInfo.ID);
					if (num < 1000)
					{
						listItem_ItemNew.Init(num, rewardInfo.Num.ToInt(), true);
						continue;
					}
					if (num > 40000000 && num < 50000000)
					{
						PetInfo petInfo = new PetInfo(component.quest.RewardList[i].DataInfo);
						listItem_ItemNew.inPackage = false;
						listItem_ItemNew.Init(petInfo, rewardInfo.Num.ToInt());
						continue;
					}
					CardInfo cardInfo = new CardInfo(rewardInfo.DataInfo);
					listItem_ItemNew.inPackage = false;
					listItem_ItemNew.Init(cardInfo);
					continue;
				}
				rewardInfo.ID = PLAYER.ParseCardIDByJob(rewardInfo.ID);
				Data data = DataListManager.inst.GetData("Card", int.Parse(rewardInfo.ID));
				CardInfo cardInfo2 = new CardInfo(data);
				listItem_ItemNew.inPackage = false;
				listItem_ItemNew.Init(cardInfo2);
			}
			curItem = component;
			rewardGrid.GetComponent<UIGrid>().Reposition();
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
