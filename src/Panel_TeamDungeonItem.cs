/*
 * Shows the dungeons of one grade ("mode") in a scrolling grid that centers on one item at a time.
 * The panel has left and right arrows, a label with the remaining entries and an Add button for
 * buying more entries. OnAwake caches widgets by name and registers UpdateRestTime as
 * PLAYER.ReflushTeamRest, so outside code can refresh the count. Init(mode) fills the grid and
 * sets the label, and OnOpen centers the list once the grid has laid out. OnUpdate keeps the
 * centered item away from both ends and toggles the arrows. OnAddClick and MessageBoxCallback
 * handle purchases, with mMode and mIsDiamondEnough carrying state from one to the other.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using DataProperty;
using Share;

// 组队副本
public class Panel_TeamDungeonItem : IPanel
{
    /// <summary>
    /// Labels and sprites are looked up by element name, for example "Rest", "Add" and
    /// "TypeTitle1".."TypeTitle4".
    /// </summary>
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    private UIScrollView mScrollView;
    private UIGrid mGrid;
    private UICenterOnChild mCenter;
    /// <summary>
    /// Number of items shown for the current mode. OnUpdate uses it as the bound for centering and
    /// arrows.
    /// </summary>
    private int mItemCnt;
    /// <summary>
    /// The DungeonCharacterGrade value passed to Init, stored as an int. The click handlers and the
    /// purchase callback read it.
    /// </summary>
    private int mMode;
	/// <summary>
	/// Glow effect parented under the Add sprite. It is found again as that sprite's first child on
	/// each UpdateRestTime.
	/// </summary>
	private GameObject effObj;
	/// <summary>
	/// Set in OnAddClick and read when the purchase box answers, so the diamond check uses the cost
	/// computed for that click.
	/// </summary>
	private bool mIsDiamondEnough;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_TeamDungeonItem>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mScrollView = transform.Find("ScrollView").GetComponent<UIScrollView>();
        mGrid = transform.Find("ScrollView/Grid").GetComponent<UIGrid>();
        mCenter = mGrid.GetComponent<UICenterOnChild>();

        UIEventListener.Get(mSprites["Close"].gameObject).onClick += OnCloseClick;
        UIEventListener.Get(mSprites["Add"].gameObject).onClick += OnAddClick;
        UIEventListener.Get(mSprites["I"].gameObject).onClick += OnDescriptionClick;
        UIEventListener.Get(mSprites["Left"].gameObject).onClick += OnLeftClick;
        UIEventListener.Get(mSprites["Right"].gameObject).onClick += OnRightClick;

        // A single delegate slot, so opening another panel that assigns it replaces this handler.
        PLAYER.ReflushTeamRest = UpdateRestTime;
    }

    protected override void OnOpen()
    {
        StartCoroutine(DelayCenterOn());
    }

    // 等待UIGrid重新定位位置.
    IEnumerator DelayCenterOn()
    {
        // The wait gives UIGrid.Reposition from Init time to place the children before centering.
        // Child 1 is chosen because OnUpdate keeps the center at index 1 or higher.
        yield return new WaitForEndOfFrame();
        if (mGrid.transform.childCount > 1)
        {
            mCenter.CenterOn(mGrid.transform.GetChild(1));
        }
    }

    protected override void OnSetDepth()
    {
        // The scroll view's panel is drawn one depth above this panel so the list renders over its
        // background.
        mGrid.transform.parent.GetComponent<UIPanel>().depth = GetComponent<UIPanel>().depth + 1;
    }

    protected override void OnUpdate()
    {
        // 解决没有副本数量为4个时按钮激活状态问题.
        if (mItemCnt < 4)
        {
            mSprites["Left"].gameObject.SetActive(false);
            mSprites["Right"].gameObject.SetActive(false);
            return;
        }

        if (mCenter.centeredObject != null)
        {
            int index = mCenter.centeredObject.GetComponent<ListItem_TeamDungeonItem>().Index;
            // The center is kept between child 1 and child mItemCnt-2. For example, with 6 items,
            // an item centered at index 0 is pulled to 1 and the Left arrow hides. An item
            // centered at index 4 or 5 is pulled to 4 and the Right arrow hides.
            if (index <= 1)
            {
                mSprites["Left"].gameObject.SetActive(false);
                mCenter.CenterOn(mGrid.transform.GetChild(1));
            }
            else
            {
                mSprites["Left"].gameObject.SetActive(true);
            }
            if (index >= mItemCnt - 2)
            {
                // GetChild works here because shown items are always the first mItemCnt children
                // (see Init).
                mCenter.CenterOn(mGrid.transform.GetChild(mItemCnt - 2));
                mSprites["Right"].gameObject.SetActive(false);
            }
            else
            {
                mSprites["Right"].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Reuses existing grid children and creates only the missing ones; surplus children are hidden
    /// rather than destroyed, and mItemCnt counts only the shown ones.
    /// </summary>
    public void Init(int mode)
    {
        mMode = mode;
        int transformCount = mGrid.transform.childCount;
        int i = 0;
        int dungeonID;
        DungeonInfo info;
        ListItem_TeamDungeonItem item;
        ListItem_TeamDungeonItem newitem;

        // Only the title label for the current mode is enabled. For a mode outside these four
        // cases, the labels keep their previous state.
        switch (mode)
        {
            case (int)DungeonCharacterGrade.DCG_TEAM_NORMAL_1:
                mLabels["TypeTitle1"].enabled = true;
                mLabels["TypeTitle2"].enabled = false;
                mLabels["TypeTitle3"].enabled = false;
			mLabels["TypeTitle4"].enabled = false;
                break;
            case (int)DungeonCharacterGrade.DCG_TEAM_NORMAL_2:
                mLabels["TypeTitle1"].enabled = false;
                mLabels["TypeTitle2"].enabled = true;
                mLabels["TypeTitle3"].enabled = false;
			mLabels["TypeTitle4"].enabled = false;
                break;
            case (int)DungeonCharacterGrade.DCG_TEAM_NORMAL_3:
                mLabels["TypeTitle1"].enabled = false;
                mLabels["TypeTitle2"].enabled = false;
                mLabels["TypeTitle3"].enabled = true;
			mLabels["TypeTitle4"].enabled = false;
                break;
		case (int)DungeonCharacterGrade.DCG_TOWER:
			mLabels["TypeTitle1"].enabled = false;
			mLabels["TypeTitle2"].enabled = false;
			mLabels["TypeTitle3"].enabled = false;
			mLabels["TypeTitle4"].enabled = true;
			break;
        }

        // Dungeon i is written into child i, so an item's Index equals its child position.
        // OnUpdate and the arrow handlers depend on that.
        while (i < PLAYER.DungeonList[mode].List.Count)
        {
            dungeonID = PLAYER.DungeonList[mode].List[i];
            info = PLAYER.TotalDungeonInfo[mode][dungeonID];
            if (i < transformCount)
            {
                mGrid.transform.GetChild(i).gameObject.SetActive(true);
                item = mGrid.transform.GetChild(i).GetComponent<ListItem_TeamDungeonItem>();
                item.OnInvalidate(info, i);
            }
            else
            {
                // A new item is added only when the grid has fewer children than dungeons. It is
                // appended after the existing ones, keeping position i.
                newitem = UI.CreateListItem<ListItem_TeamDungeonItem>(mGrid.transform, new Vector3(0, 15, 0), null);
                newitem.OnInvalidate(info, i);
            }
            ++i;
        }
        // Any remaining children are hidden rather than destroyed. For example, 5 children and 3
        // dungeons leave children 3 and 4 inactive.
        while (i < transformCount)
        {
            mGrid.transform.GetChild(i).gameObject.SetActive(false);
            ++i;
        }
        mGrid.Reposition();
        // Counts only the items shown for this mode, not hidden children.
        mItemCnt = PLAYER.DungeonList[mode].List.Count;

        UpdateRestTime(mode);                   // 直接刷新剩余次数.
    }

    // 右键购买副本剩余次数.
    void OnAddClick(GameObject go)
    {
        int has = 0;
        int needDiamond = 0;
        string note = string.Empty;

        if (mMode == (int)DungeonCharacterGrade.DCG_TEAM_NORMAL_1)
        {
            // has = purchases the VIP level allows minus purchases made so far. The cost row is
            // the next purchase number. For example, with a limit of 3 and 1 purchase made, has =
            // 2 and row 2 of DungeonCost sets the price.
            has = PLAYER.CurrentActorInfo.VIPData.GetInt("TeamNormalDungeonBuyFreq_1") - PLAYER.Currrencise[CurrenciesType.TeamNormalDungeonBuyFreq_1];
            Data dt = DataListManager.inst.GetData("DungeonCost", PLAYER.Currrencise[CurrenciesType.TeamNormalDungeonBuyFreq_1] + 1);
            if (dt != null)
            {
                needDiamond = dt.GetInt("TeamNormal_1");
                note = string.Format(TEXT.MESSAGE("TeamNormalDungeonBuy"), needDiamond);
            }
        }
        else if (mMode == (int)DungeonCharacterGrade.DCG_TEAM_NORMAL_2)
        {
            has = PLAYER.CurrentActorInfo.VIPData.GetInt("TeamNormalDungeonBuyFreq_2") - PLAYER.Currrencise[CurrenciesType.TeamNormalDungeonBuyFreq_2];
            Data dt = DataListManager.inst.GetData("DungeonCost", PLAYER.Currrencise[CurrenciesType.TeamNormalDungeonBuyFreq_2] + 1);
            if (dt != null)
            {
                needDiamond = dt.GetInt("TeamNormal_2");
                note = string.Format(TEXT.MESSAGE("TeamNormalDungeonBuy"), needDiamond);
            }
        }
        else if (mMode == (int)DungeonCharacterGrade.DCG_TEAM_NORMAL_3)
        {
            has = PLAYER.CurrentActorInfo.VIPData.GetInt("TeamNormalDungeonBuyFreq_3") - PLAYER.Currrencise[CurrenciesType.TeamNormalDungeonBuyFreq_3];
            Data dt = DataListManager.inst.GetData("DungeonCost", PLAYER.Currrencise[CurrenciesType.TeamNormalDungeonBuyFreq_3] + 1);
            if (dt != null)
            {
                needDiamond = dt.GetInt("TeamNormal_3");
                note = string.Format(TEXT.MESSAGE("TeamNormalDungeonBuy"), needDiamond);
            }
        }

        // With purchases left, the player confirms the price. With exactly zero left, a pay prompt
        // is shown instead, which is also the path for modes not matched above, since has stays 0.
        // With a negative value, no box appears.
        if (has > 0)
        {
            UI.MessageBoxInfo1(note, "MESSAGE_YES", "MESSAGE_NO", false, "UI_Overstory", MessageBoxCallback);
        }
        else if (has == 0)
        {
            UI.MessageBox_YesNo(TEXT.LABEL("WonderLandTimeNotEnough"), "MESSAGE_YES", "MESSAGE_NO", UI.PayBoxCallBack);
        }

        // When no cost row is found, needDiamond stays 0 and this check passes.
        if (PLAYER.Currrencise[CurrenciesType.Diamond] >= needDiamond)
        mIsDiamondEnough = true;
    else
        mIsDiamondEnough = false;
}

    void OnLeftClick(GameObject go)
    {
        // Moves the center one child to the left. Because Index equals the child position, index -
        // 1 is the neighbor. OnUpdate hides this arrow at index 1, so the index does not drop to 0
        // through this button.
        int index = mCenter.centeredObject.GetComponent<ListItem_TeamDungeonItem>().Index;
        mCenter.CenterOn(mGrid.transform.GetChild(index - 1));
    }

    void OnRightClick(GameObject go)
    {
        int index = mCenter.centeredObject.GetComponent<ListItem_TeamDungeonItem>().Index;
        mCenter.CenterOn(mGrid.transform.GetChild(index + 1));
    }

    void OnDescriptionClick(GameObject go)
    {
		SOUND.PlaySound(SOUND_PATH.BtnClick6);

		Panel_Instruction panelIns = UI.GetPanel<Panel_Instruction>();
		string title = TEXT.LABEL("TeamDungeonInstruction");
		string content = TEXT.LABEL("TeamDungeonInstructionDetail");

		if ((DungeonCharacterGrade)mMode == DungeonCharacterGrade.DCG_TOWER)
		{
			title = TEXT.LABEL("TowerDungeonInstruction");
			content = TEXT.LABEL("TowerDungeonInstructionDetail");
		}

		panelIns.SetVisible(true);
		panelIns.Init(title, content);
    }

    void OnCloseClick(GameObject go)
    {
        // With no close handler set on the panel, closing returns to the grade selection panel and
        // refreshes its entries before showing it.
        if (OnCloseEvent == null)
        {
            Panel_TeamDungeon temp = UI.GetPanel<Panel_TeamDungeon>();
            temp.Init();
            temp.SetVisible(true);
        }
        SetVisible(false);
    }

    // 刷新左上角的副本挑战剩余次数.
    void UpdateRestTime(int mode)
    {
        // The timers are refreshed first so the currency counts read below are current.
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_TEAM);
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.TeamNormalDungeonBuyFreq);
        if (mode == (int)DungeonCharacterGrade.DCG_TEAM_NORMAL_1)
        {
            mLabels["Rest"].text = string.Format(TEXT.LABEL("RestEnterTime"), PLAYER.Currrencise[CurrenciesType.TeamNormalDungeonCount_1]);
        }
        else if (mode == (int)DungeonCharacterGrade.DCG_TEAM_NORMAL_2)
        {
            mLabels["Rest"].text = string.Format(TEXT.LABEL("RestEnterTime"), PLAYER.Currrencise[CurrenciesType.TeamNormalDungeonCount_2]);
        }
        else if (mode == (int)DungeonCharacterGrade.DCG_TEAM_NORMAL_3)
        {
            mLabels["Rest"].text = string.Format(TEXT.LABEL("RestEnterTime"), PLAYER.Currrencise[CurrenciesType.TeamNormalDungeonCount_3]);
        }
		else if (mode == (int)DungeonCharacterGrade.DCG_TOWER)
		{
			// The tower count is clamped to 0..TeamManager.TotalRewardCnt before display.
			int count = Mathf.Clamp(PLAYER.Currrencise[CurrenciesType.TowerDungeonCount], 0, TeamManager.TotalRewardCnt);
			mLabels["Rest"].text = string.Format(TEXT.LABEL("RestEnterTime"), count);
		}

		// An effect from an earlier call is found as the Add sprite's first child, so it can be
		// kept or removed below.
		if (mSprites["Add"].transform.childCount > 0)
		{
			effObj = mSprites["Add"].transform.GetChild(0).gameObject;
		}
		else
		{
			effObj = null;
		}

		// Add is shown by default and hidden only for the tower mode at the end.
		mSprites["Add"].gameObject.SetActive(true);
		if ((DungeonCharacterGrade)mode == DungeonCharacterGrade.DCG_TEAM_NORMAL_1)
		{
			int has = PLAYER.CurrentActorInfo.VIPData.GetInt("TeamNormalDungeonBuyFreq_1") - PLAYER.Currrencise[CurrenciesType.TeamNormalDungeonBuyFreq_1];
			// Pulses the Add button only when no entries are left and purchases remain, drawing
			// the player to buy. An existing effect is kept, so repeated calls show a single glow.
			if (PLAYER.Currrencise[CurrenciesType.TeamNormalDungeonCount_1] == 0 && has > 0)
			{
				if (!effObj) effObj = IPanel.CreateEff("Effect/Guide/UI_effect_Circle_100", mSprites["Add"].transform);
			}
			else if (effObj)
			{
				DestroyImmediate(effObj);
			}
		}
		else if ((DungeonCharacterGrade)mode == DungeonCharacterGrade.DCG_TEAM_NORMAL_2)
		{
			int has = PLAYER.CurrentActorInfo.VIPData.GetInt("TeamNormalDungeonBuyFreq_2") - PLAYER.Currrencise[CurrenciesType.TeamNormalDungeonBuyFreq_2];
			if (PLAYER.Currrencise[CurrenciesType.TeamNormalDungeonCount_2] == 0 && has > 0)
			{
				if (!effObj) effObj = IPanel.CreateEff("Effect/Guide/UI_effect_Circle_100", mSprites["Add"].transform);
			}
			else if (effObj)
			{
				DestroyImmediate(effObj);
			}
		}
		else if ((DungeonCharacterGrade)mode == DungeonCharacterGrade.DCG_TEAM_NORMAL_3)
		{
			int has = PLAYER.CurrentActorInfo.VIPData.GetInt("TeamNormalDungeonBuyFreq_3") - PLAYER.Currrencise[CurrenciesType.TeamNormalDungeonBuyFreq_3];
			if (PLAYER.Currrencise[CurrenciesType.TeamNormalDungeonCount_3] == 0 && has > 0)
			{
				if (!effObj) effObj = IPanel.CreateEff("Effect/Guide/UI_effect_Circle_100", mSprites["Add"].transform);
			}
			else if (effObj)
			{
				DestroyImmediate(effObj);
			}
		}
		else if ((DungeonCharacterGrade)mode == DungeonCharacterGrade.DCG_TOWER)
		{
			// The tower mode has no purchase option here, so the button is hidden.
			mSprites["Add"].gameObject.SetActive(false);
		}
	}

	void MessageBoxCallback(bool isYes)
	{
		if (isYes)
		{
			// No purchase request is sent when diamonds are short. Instead, a prompt leads to
			// buying diamonds.
			if (mIsDiamondEnough)
			{
				NET.GAME_REQ.Request_BuyTeamDungeonCnt(mMode);
			}
			else
			{
				UI.MessageBox_YesNo(TEXT.LABEL("BuyDiamond"), "MESSAGE_PAY", "MESSAGE_NO", UI.PayBoxCallBack, SOUND_PATH.BuyFaild);
			}
		}
	}

}
