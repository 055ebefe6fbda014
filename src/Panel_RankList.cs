/*
 * Camp celebrity leaderboard. Each tab toggle turning on calls UI.Wait and CampManager.LeaderBoard
 * with the tab object's name as a number. OnInvalidate then runs Refresh, which rebuilds the list
 * from CampManager.celebrityList. OnOpen turns tab 0 on, and closing clears the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class Panel_RankList : IPanel
{
	private Dictionary<string, UILabel> mLabels;

	private Dictionary<string, UISprite> mSprites;

	private UIGrid grid;

	private Transform bottom;

	private UITexture myTexture;

	private UIToggle[] togAry;

	private void Refresh()
	{
		// The player's own row shows only when the shown camp is the player's camp; the rank and
		// arrows show only for a celebrity.
		if (CampManager.curCampId == (int)PLAYER.campType)
		{
			bottom.gameObject.SetActive(true);
			if (CampManager.isCelebrity)
			{
				mLabels["Desc"].text = TEXT.MESSAGE("CampFamousMember");
				mLabels["Rank"].text = CampManager.celebrityRank.ToString();
				mSprites["ArrowL"].enabled = true;
				mSprites["ArrowR"].enabled = true;
			}
			else
			{
				mLabels["Desc"].text = TEXT.MESSAGE("CampFamousCondi");
				mLabels["Rank"].text = TEXT.LABEL("NoRanking");
				mSprites["ArrowL"].enabled = false;
				mSprites["ArrowR"].enabled = false;
			}
			mLabels["MyName"].text = PLAYER.CurrentActorInfo.name;
			mLabels["Peerage"].text = CampManager.CampLvName;
			mLabels["Prestige"].text = TEXT.LABEL("Coin5") + ":" + PLAYER.Currrencise[CurrenciesType.Prestige, null];
			myTexture.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/Hud_Icon/pc/" + PLAYER.CurrentActorInfo.hudIcon, typeof(Material)) as Material;
		}
		else
		{
			bottom.gameObject.SetActive(false);
		}
		ClearGrid();
		foreach (CampCelebrity celebrity in CampManager.celebrityList)
		{
			ListItem_CampRank listItem_CampRank = UI.CreateListItem<ListItem_CampRank>(grid.transform);
			listItem_CampRank.Init(celebrity);
		}
		// The SpringPanel is removed, and the clip offset and position are set back, so the
		// rebuilt list starts at its fixed top position.
		Object.DestroyImmediate(grid.transform.parent.GetComponent<SpringPanel>());
		grid.Reposition();
		grid.transform.parent.GetComponent<UIPanel>().clipOffset = Vector2.zero;
		grid.transform.parent.localPosition = new Vector3(111.8f, -1.2f, 0f);
	}

	protected override void OnAwake()
	{
		UI.AddPanel(this);
		mLabels = UI.GetUIElement<UILabel>(base.transform);
		mSprites = UI.GetUIElement<UISprite>(base.transform);
		grid = base.transform.Find("ScrollView/Grid").GetComponent<UIGrid>();
		bottom = base.transform.Find("Bottom");
		togAry = base.transform.Find("TabGroup").GetComponentsInChildren<UIToggle>();
		foreach (UIToggle tog in togAry)
		{
			tog.group = 41;	// one tab on at a time, as the prefab's group
			EventDelegate.Add(tog.onChange, OnTogValueChanged);
		}
		myTexture = bottom.Find("Texture").GetComponent<UITexture>();
		UIEventListener uIEventListener = UIEventListener.Get(mSprites["Close"].gameObject);
		uIEventListener.onClick = OnClickClose;
	}

	private void OnClickClose(GameObject go)
	{
		SOUND.PlaySound(SOUND_PATH.BtnClick1);
		// The selected tab toggle is turned off using the same briefly allowed none-state, so setting
		// tab 0 again on reopen raises the change event.
		foreach (UIToggle current in togAry)
		{
			if ((bool)current && current.value)
			{
				current.optionCanBeNone = true;
				current.value = false;
				current.optionCanBeNone = false;
			}
		}
		CampManager.celebrityList.Clear();
		SetVisible(false);
	}

	private void ClearGrid()
	{
		while (grid.transform.childCount > 0)
		{
			Object.DestroyImmediate(grid.transform.GetChild(0).gameObject);
		}
	}

	public void OnTogValueChanged()
	{
		// Only the toggle turning on requests data; a tab named "2" asks for board 2.
		if (UIToggle.current.value)
		{
			UI.Wait();
			CampManager.LeaderBoard(((Object)UIToggle.current.gameObject).name.ToInt());
		}
	}

	protected override void OnOpen()
	{
		// Every opening requests the first tab's board.
		togAry[0].value = true;
	}

	protected override void OnInvalidate()
	{
		Refresh();
	}
}
