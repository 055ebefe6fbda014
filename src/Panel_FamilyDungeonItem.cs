/*
 * Shows the family dungeon stages as a horizontally centered list of ListItem_FamilyDungeonItem
 * children, with left and right arrows, a remaining entry count and a button to buy more entries.
 * Init builds or reuses one grid child per stage in PLAYER's family dungeon list. OnOpen registers
 * UpdateRestTime for currency changes and, after a short delay, MoveCenter centers the current
 * stage. OnUpdate then keeps the centered child away from both ends every frame and toggles the
 * arrows. Buying goes through OnAddClick, which stores whether diamonds suffice in
 * mIsDiamondEnough for MessageBoxCallback to read when the player answers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DataProperty;

public class Panel_FamilyDungeonItem : IPanel
{
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    UIScrollView mScrollView;
    UIGrid mGrid;
    UICenterOnChild mCenter;
    GameObject effObj = null;
    /// <summary>
    /// Set by OnAddClick from the diamond balance and the price of the next purchase;
    /// MessageBoxCallback uses it to choose between sending the buy request and offering a diamond
    /// top-up.
    /// </summary>
    bool mIsDiamondEnough = false;
    /// <summary>
    /// Number of grid children counted at the end of Init, deactivated ones included; OnUpdate
    /// derives its clamping bounds from it.
    /// </summary>
    int mItemCnt;
    int mMode;
    Ask<Message.Server.Game.Protocol.ZC.PKS_ZC_EXCHANGERESULTLIST> ask;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_FamilyDungeonItem>(this);

        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mScrollView = transform.Find("ScrollView").GetComponent<UIScrollView>();
        mGrid = transform.Find("ScrollView/Grid").GetComponent<UIGrid>();
        mCenter = mGrid.GetComponent<UICenterOnChild>();
        
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnCloseClick;
        UIEventListener.Get(mSprites["Add"].gameObject).onClick = OnAddClick;
        UIEventListener.Get(mSprites["I"].gameObject).onClick = OnDescriptionClick;
        UIEventListener.Get(mSprites["Left"].gameObject).onClick = OnLeftClick;
        UIEventListener.Get(mSprites["Right"].gameObject).onClick = OnRightClick;
    }

    protected override void OnOpen()
    {
		if (FamilyDungeonManager.Inst.CanBuyCnt) //如果能购买显示加按钮
		{
			mSprites["Add"].gameObject.SetActive(true);
		}
		else //不能的话隐藏加按钮
		{
			mSprites["Add"].gameObject.SetActive(false);
		}

        // The registration is keyed by this panel's instance ID; UpdateRestTime takes a before and
        // after value of the FamilyDungeon currency and shows the after value.
        PLAYER.RegisterCoinTask(CurrenciesType.FamilyDungeon, UpdateRestTime, gameObject.GetInstanceID());
        StartCoroutine(DelayCenterOn());
    }

    protected override void OnSetDepth()
    {
        // Keeps the scroll view's own panel two depth steps above this panel, so the list draws
        // over this panel's widgets.
        mScrollView.GetComponent<UIPanel>().depth = GetComponent<UIPanel>().depth + 2;
    }

    IEnumerator DelayCenterOn()
    {
        // Centering waits 0.1 s, so it runs after the frame in which the panel opened rather than
        // inside OnOpen.
        yield return new WaitForSeconds(0.1f);
        MoveCenter();
    }

    /// <summary>
    /// The first and last grid children are kept as end padding. Centering is clamped to indices
    /// 1..mItemCnt-2, so a swipe can never leave a padding child in the middle. For example, with 6
    /// children the centered index stays between 1 and 4; with one or two children it stays at 0.
    /// </summary>
    protected override void OnUpdate()
    {
        if (mCenter.centeredObject != null)
        {
            // Index is the value Init passed to OnInvalidate, which is the item's child position
            // in the grid.
            int index = mCenter.centeredObject.GetComponent<ListItem_FamilyDungeonItem>().Index;
            // Max keeps the bound from going negative when mItemCnt is 0 or 1.
            int last = Mathf.Max(mItemCnt - 2, 0);
            if (index <= 1)
            {
                mSprites["Left"].gameObject.SetActive(false);
                mCenter.CenterOn(mGrid.transform.GetChild(Mathf.Min(1, last)));
            }
            else
            {
                mSprites["Left"].gameObject.SetActive(true);
            }
            if (index >= mItemCnt - 2)
            {
                mCenter.CenterOn(mGrid.transform.GetChild(last));
                mSprites["Right"].gameObject.SetActive(false);
            }
            else
            {
                mSprites["Right"].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Refreshes each item's red marker in grid order and centers the first stage in Processing
    /// state, stopping there. A Processing stage at or after the last list position is replaced by
    /// the last grid child. For example, with 5 stages and stage 2 processing, child 2 is centered.
    /// </summary>
    public void MoveCenter()
    {
        bool check = false;
        for (int i = 0; i < mGrid.transform.childCount; i++)
        {
            ListItem_FamilyDungeonItem item = mGrid.transform.GetChild(i).GetComponent<ListItem_FamilyDungeonItem>();
            if (item != null)
            {
                item.UpdateRedEvent();
                if (item.Info.DungeonStat == DungeonInfo.Stat.Processing)
                {
                    check = true;
                    // A Processing stage at child 0 is moved to child 1, when there is one, so that
                    // the left padding slot is never centered.
                    if (i == 0)
                        mCenter.CenterOn(mGrid.transform.GetChild(Mathf.Min(1, mGrid.transform.childCount - 1)));
                    else if (i < PLAYER.DungeonList[(int)DungeonInfo.Type.FamilyDungeon].List.Count - 1)
                        mCenter.CenterOn(item.transform);
                    else if (i >= PLAYER.DungeonList[(int)DungeonInfo.Type.FamilyDungeon].List.Count - 1)
                        mCenter.CenterOn(mGrid.transform.GetChild(mGrid.transform.childCount - 1));
                    return;
                }
            }
        }
        // Reached only when no item reported Processing; the last grid child is then centered.
        if (!check)
            mCenter.CenterOn(mGrid.transform.GetChild(mGrid.transform.childCount - 1));
    }

    /// <summary>
    /// Brings the grid in line with the stage list: existing children are reactivated and refilled,
    /// missing ones are created, and surplus ones are hidden rather than destroyed. For example, 4
    /// stages over 6 existing children fill children 0 to 3 and hide 4 and 5; 8 stages over 6
    /// children fill all six and create two more.
    /// </summary>
    public void Init()
    {
        int cnt = mGrid.transform.childCount;
        int i = 0;
        for (; i < PLAYER.DungeonList[(int)DungeonInfo.Type.FamilyDungeon].List.Count; i++)
        {
            int id = PLAYER.DungeonList[(int)DungeonInfo.Type.FamilyDungeon].List[i];
            DungeonInfo info = PLAYER.TotalDungeonInfo[(int)DungeonInfo.Type.FamilyDungeon][id];
            if (i < cnt)
            {
                mGrid.transform.GetChild(i).gameObject.SetActive(true);
                ListItem_FamilyDungeonItem item = mGrid.transform.GetChild(i).GetComponent<ListItem_FamilyDungeonItem>();
                item.OnInvalidate(info, i);
            }
            else
            {
                ListItem_FamilyDungeonItem item = UI.CreateListItem<ListItem_FamilyDungeonItem>(mGrid.transform, new Vector3(0, 15, 0));
                item.OnInvalidate(info, i);
            }
        }
        // i continues from the stage count, so only children past the last stage are hidden.
        for (; i < cnt; i++)
        {
            mGrid.transform.GetChild(i).gameObject.SetActive(false);
        }
        mGrid.Reposition();
        mItemCnt = mGrid.transform.childCount;
        // Shows the current entry count at once instead of waiting for a currency callback; 0
        // fills the before argument, which this method does not read.
        UpdateRestTime(0, PLAYER.Currrencise[CurrenciesType.FamilyDungeon]);
   
    }

    void UpdateRestTime(int before, int after)
    {
        // Returns without updating when the panel object has been destroyed (Unity's overloaded
        // null check) or is inactive.
        if ((this == null) || (gameObject == null) || !gameObject.activeSelf)
            return;
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_FAMILY_DUNGEON);
        mLabels["Rest"].text = string.Format(TEXT.LABEL("RestEnterTime"), after);
    }

    void OnLeftClick(GameObject go)
    {
        // Steps one grid child from the centered item; OnUpdate hides this arrow once the centered
        // index is 1 or less.
        int index = mCenter.centeredObject.GetComponent<ListItem_FamilyDungeonItem>().Index;
        mCenter.CenterOn(mGrid.transform.GetChild(index - 1));
    }

    void OnRightClick(GameObject go)
    {
        int index = mCenter.centeredObject.GetComponent<ListItem_FamilyDungeonItem>().Index;
        mCenter.CenterOn(mGrid.transform.GetChild(index + 1));
    }

    void OnDescriptionClick(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);

        Panel_Instruction ins = UI.GetPanel<Panel_Instruction>();
        string titleName = TEXT.LABEL("FamilyDungeonInstruction");
        string content = TEXT.LABEL("FamilylDungeonInstructionDetail");
        ins.SetVisible(true);
        ins.Init(titleName, content);
    }

    /// <summary>
    /// Remaining purchases are the VIP allowance minus purchases already made. For example, an
    /// allowance of 3 with 1 used gives 2, so the confirm box shows the price from DungeonCost row
    /// 2. At 0 the not-enough box is shown, and a negative value shows no box. The diamond check
    /// runs after the box is opened and stores its result for MessageBoxCallback.
    /// </summary>
    public void OnAddClick(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);

        int needCash = 0;
        int canbuyCount = 0;
        string message = string.Empty;

        // The purchase counter is refreshed first, so the subtraction below uses its current
        // value.
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.FamilyDungeonBuyFreq);
        canbuyCount = PLAYER.CurrentActorInfo.VIPData.GetInt("FamilyDungeonBuyFreq") - PLAYER.Currrencise[CurrenciesType.FamilyDungeonBuyFreq];

        Data data = DataListManager.inst.GetData("DungeonCost", PLAYER.Currrencise[CurrenciesType.FamilyDungeonBuyFreq] + 1);
        // Without a DungeonCost row, needCash stays 0 and message stays empty, so the diamond
        // check below passes.
        if (data != null)
        {
            needCash = data.GetInt("Family");
            message = string.Format(TEXT.MESSAGE("FamilyDungeonBuy"), needCash);
        }

        //可用次数大于0，弹出消费钻石进入的消息框
        if (canbuyCount > 0)
        {
            UI.MessageBoxInfo1(message, "MESSAGE_YES", "MESSAGE_NO", false, "UI_Overstory", MessageBoxCallback);
        }
        else if (canbuyCount == 0)//可用次数等于0，弹出进入失败的消息框
        {
            UI.MessageBox_YesNo(TEXT.LABEL("WonderLandTimeNotEnough"), "MESSAGE_YES", "MESSAGE_NO", UI.PayBoxCallBack, null);
        }

        if (PLAYER.Currrencise[CurrenciesType.Diamond] >= needCash)
        {
            mIsDiamondEnough = true;
        }
        else
        {
            mIsDiamondEnough = false;
        }
    }

    /// <summary>
    /// Hides the resource panel too when it is visible, then this panel.
    /// </summary>
    void OnCloseClick(GameObject go)
    {
        if (UI.IsPanelVisible<Panel_Resources>())
            UI.GetPanel<Panel_Resources>().SetVisible(false);
        SetVisible(false);
    }
    
    /// <summary>
    /// Only a yes answer acts: with enough diamonds the purchase is requested from the server,
    /// otherwise a pay prompt follows. A no answer does nothing.
    /// </summary>
    private void MessageBoxCallback(bool isYes)
    {
        if (isYes)
        {
            if (mIsDiamondEnough)
            {
                NET.GAME_REQ.Request_FamilyDungeonFreBuy();
            }
            else
            {
                UI.MessageBox_YesNo(TEXT.LABEL("BuyDiamond"), "MESSAGE_PAY", "MESSAGE_NO", UI.PayBoxCallBack, SOUND_PATH.BuyFaild);
            }
        }    
    }
   
}
