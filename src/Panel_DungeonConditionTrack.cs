/*
 * Shows a dungeon's live condition trackers: one item per timed victory condition laid out in a
 * row, one per unfinished star condition stacked below, and a PVE section for dungeon type 19.
 * OnOpen rebuilds both item lists from the current dungeon or WonderLand info and grows the
 * background by one item height per star item, and OnClose restores the height recorded in
 * OnAwake. Each frame OnUpdate forwards updates to every item and refreshes the PVE labels until a
 * disconnect stops it; the next open re-enables it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_DungeonConditionTrack : IPanel
{
	const int itemHeight = 72;
	public int StartPosX;
	public int StartPosY;
	public int VicItemStartOffsetY;
	public int VicItemStartOffsetX;
	public int StarItemStartOffsetY;
	public int StarItemStartOffsetX;
	public int ItemOffsetX;
	public int ItemOffsetY;
	/// <summary>
	/// Prefab background height, kept so OnClose can undo the growth added per star item.
	/// </summary>
	private int originHeight;
	private UISprite bg;
	private Transform PVE;
	private Dictionary<string, UILabel> mLabels;
	private bool canUpdate = true;

	protected override void OnAwake()
	{
		UI.AddPanel<Panel_DungeonConditionTrack>(this);
		mLabels = UI.GetUIElement<UILabel>(transform);
		Vector2 pos = new Vector2(StartPosX, StartPosY);
		bg = transform.Find("bg").GetComponent<UISprite>();
		PVE = transform.Find("PVE");
		originHeight = bg.height;
		SetShowPosition(pos);
		NET.OnDisconnect(OnDisconnect);
		PVE.gameObject.SetActive(false);
	}

	void OnDisconnect()
	{
		canUpdate = false;
	}

	protected override void OnUpdate()
	{
		if (canUpdate)
		{
			UpdateVictoryTrackItem();
			UpdateStarTrackItem();
			UpdatePVE();
		}
	}

	protected override void OnOpen()
	{
		InitVictoryTrackItem();
		InitStarTrackItem();
		canUpdate = true;
		UpdatePVE();
	}

	void UpdatePVE()
	{
		if (PLAYER.CurDungeonInfo != null && PLAYER.CurDungeonInfo.DungeonType == 19)
		{
			PVE.gameObject.SetActive(true);
			// The round shown is KillStage / 2 + 1, so stages 4 and 5 both read as round 3. The
			// EXP labels use the monsters of PVEDataDic keys KillStage and KillStage + 2, so both
			// keys must exist.
			mLabels["PVETitle"].text = string.Format(TEXT.MESSAGE("PVETimes"), (PLAYER.Currrencise[CurrenciesType.KillStage] / 2 + 1));
			var data = DataProperty.DataListManager.inst.GetData("Monster", PLAYER.PVEDataDic[PLAYER.Currrencise[CurrenciesType.KillStage]].GetString("monsterName"));
			mLabels["EXPValue1"].text = TEXT.LABEL("ExperiencePerOne1") + data.GetInt("EXP") + TEXT.LABEL("ExperiencePerOne2");
			data = DataProperty.DataListManager.inst.GetData("Monster", PLAYER.PVEDataDic[PLAYER.Currrencise[CurrenciesType.KillStage] + 2].GetString("monsterName"));
			mLabels["EXPValue2"].text = TEXT.LABEL("ExperiencePerOne1") + data.GetInt("EXP") + TEXT.LABEL("ExperiencePerOne2");
		}
	}

	protected override void OnClose()
	{
		bg.height = originHeight;
	}

	List<ListItem_DungeonVictoryTrackItem> mVictoryTrackItems = new List<ListItem_DungeonVictoryTrackItem>();

	void InitVictoryTrackItem()
	{
		List<PLAYER.VictoryCondition> mVictoryCondition = null;
		for (var i = 0; i < mVictoryTrackItems.Count; i++)
		{
			Destroy(mVictoryTrackItems[i].gameObject);
		}
		mVictoryTrackItems.Clear();
		// The mode must be WonderLand or Dungeon; otherwise the list stays null and the foreach
		// below throws.
		if (PLAYER.DungeonModeInfo == PLAYER.DungeonMode.WonderLand)
		{
			mVictoryCondition = PLAYER.CurWLDungeonInfo.VictoryCondition;
		}
		else if (PLAYER.DungeonModeInfo == PLAYER.DungeonMode.Dungeon)
		{
			mVictoryCondition = PLAYER.CurDungeonInfo.VictoryCondition;
		}
		int item = 0;

		//胜利条件项
		foreach (var vicCon in mVictoryCondition)
		{
			//只创建限时的。
			if (vicCon.LimitTime)
			{
				// Victory items run horizontally: the nth sits at ItemOffsetX +
				// VicItemStartOffsetX * n, all at ItemOffsetY.
				ListItem_DungeonVictoryTrackItem trackItem = UI.CreateListItem<ListItem_DungeonVictoryTrackItem>(this.transform, new Vector3(ItemOffsetX + VicItemStartOffsetX * item, ItemOffsetY, 0), null, "UI/ListItem/Dungeon/");
				trackItem.VictoryCon = vicCon;
				item++;
				mVictoryTrackItems.Add(trackItem);
			}
		}

	}

	void UpdateVictoryTrackItem()
	{
		foreach (var trackItem in mVictoryTrackItems)
		{
			trackItem.OnUpdate();
		}
	}


	List<ListItem_DungeonTrackItem> mStarTrackItems = new List<ListItem_DungeonTrackItem>();

	void InitStarTrackItem()
	{
		List<PLAYER.StarCondition> mStarCondition = null;
		for (var i = 0; i < mStarTrackItems.Count; i++)
		{
			Destroy(mStarTrackItems[i].gameObject);
		}
		mStarTrackItems.Clear();
		if (PLAYER.DungeonModeInfo == PLAYER.DungeonMode.WonderLand)
		{
			mStarCondition = PLAYER.CurWLDungeonInfo.StarCondition;
		}
		else if (PLAYER.DungeonModeInfo == PLAYER.DungeonMode.Dungeon)
		{
			mStarCondition = PLAYER.CurDungeonInfo.StarCondition;
		}
		int item = 0;

		foreach (var starCon in mStarCondition)
		{
			//已完成的条件不创建或者限时胜利条件不创建
			if (starCon.Passed)
				continue;
			if (starCon.Type == PLAYER.StarConditionType.Time || starCon.Type == PLAYER.StarConditionType.RestBlood)
				continue;
			// Star items stack downward from VicItemStartOffsetY by StarItemStartOffsetY each;
			// with a step of 72 the third sits 144 below the first, and each adds itemHeight to
			// bg.
			ListItem_DungeonTrackItem trackItem = UI.CreateListItem<ListItem_DungeonTrackItem>(this.transform, new Vector3(ItemOffsetX, VicItemStartOffsetY - StarItemStartOffsetY * item, 0), null, "UI/ListItem/Dungeon/");
			trackItem.StarConType = starCon.Type;
			item++;
			mStarTrackItems.Add(trackItem);
			bg.height += itemHeight;
		}
	}

	void UpdateStarTrackItem()
	{
		foreach (var trackItem in mStarTrackItems)
		{
			trackItem.OnUpdate();
		}
	}
}
