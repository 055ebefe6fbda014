/*
 * Shows the daily activity screen from ActivityManager's static state: a quest list, a preview of
 * the next box's rewards, a progress slider across the box thresholds, and the activity totals.
 * OnAwake caches named labels and sprites and wires the click handlers. OnOpen and OnInvalidate
 * both rerun the same four refreshes: list, box, slider and labels. Before the claim request,
 * OnGetRewardClick sets isPackFull from a bag-space check, and GetRewardResult reads and clears it
 * when the reply arrives. Quest reward replies go through GetResResult, which hands a list of
 * floating messages to a coroutine on the GameManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;

public class Panel_Activity : IPanel
{
    /// <summary>
    /// UI.GetUIElement fills these in OnAwake. Later code looks elements up by built strings such
    /// as "CurReward" + i, so every key it uses must exist or the dictionary indexer throws.
    /// </summary>
    Dictionary<string, UILabel> mLabels = null;
    Dictionary<string, UISprite> mSprites = null;
    /// <summary>
    /// Returns the depth of the scroll view's own UIPanel, which OnSetDepth keeps two above this
    /// panel's depth.
    /// </summary>
    public int Depth
    {
        get
        {
            return grid.parent.GetComponent<UIPanel>().depth;
        }
    }      
    Transform grid = null;
    Transform boxList = null;
    UIGrid curBoxGrid = null;
    UISlider mySlider = null;
    /// <summary>
    /// Effect colors for the GetReward label: color1 when the current box is Active, color2 when it
    /// is UnActive or Received.
    /// </summary>
    [SerializeField]
    public Color color1;
    [SerializeField]
    public Color color2;

    protected override void OnAwake()
    {
        UI.AddPanel(this);
        mLabels = UI.GetUIElement<UILabel>(this.transform);
        mSprites = UI.GetUIElement<UISprite>(this.transform);
        grid = transform.Find("ScrollView/grid");
        boxList = transform.Find("boxList");
        curBoxGrid = transform.Find("curBox").GetComponent<UIGrid>();
        mySlider = GetComponentInChildren<UISlider>();

        InitLabels();
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnClickClose;
        UIEventListener.Get(mSprites["GetReward"].gameObject).onClick = OnGetRewardClick;
        // The three reward slots, CurReward0 to CurReward2, share one handler. It finds the
        // clicked slot from the last character of the object's name.
        for (int i = 0; i < 3; i++)
            UIEventListener.Get(mSprites["CurReward" + i].gameObject).onClick = OnBoxRewardClick;
    }

    protected override void OnSetDepth()
    {
        grid.parent.GetComponent<UIPanel>().depth = this.GetComponent<UIPanel>().depth + 2;
    }

    protected override void OnOpen()
    {
        InvalidateActiveList();
        InvalidateBox();
        InvalidateSlider();
        InvalidateLabels();
    }

    protected override void OnInvalidate()
    {
        InvalidateActiveList();
        InvalidateBox();
        InvalidateSlider();
        InvalidateLabels();
    }

    void InitLabels()
    {
        mLabels["RewardTitle"].text = TEXT.LABEL("ActivityBoxReward");
        mLabels["GetReward"].text = TEXT.LABEL("PetWay1Go");
        mLabels["TodayActivity"].text = TEXT.LABEL("ActivityTodayValue");
        mLabels["TableName"].text = TEXT.LABEL("ActivityTableName");
        mLabels["TableValue"].text = TEXT.LABEL("ActivityTableValue");
        mLabels["TableCount"].text = TEXT.LABEL("ActivityTableCount");
    }

    public void ShowActivity()
    {
        SetVisible(true);
    }

    void InvalidateActiveList()
    {
        // Rebuilds the list from scratch on every call. Old rows are destroyed, each quest's state
        // is initialised, the list is sorted, and then one row is created per quest in sorted
        // order.
        ClearGrid();
        foreach (IActivityQuest quest in ActivityManager.questList)
        {
            quest.InitState();
        }
        ActivityManager.SortQuestList();
        foreach (IActivityQuest quest in ActivityManager.questList)
        {
            ListItem_Activity item = UI.CreateListItem<ListItem_Activity>(grid, Vector3.zero);
            item.Init(quest);
        }
        // Reposition runs once, after every row exists, so the spacing covers all of them.
        grid.GetComponent<UIGrid>().Reposition();
    }

    void InvalidateLabels()
    {
        // CurActive shows the current box's threshold. TodayActivityValue shows progress as
        // current/max, for example 45/100.
        mLabels["CurActive"].text = TEXT.LABEL("ActivityTableValue") + ":" + ActivityManager.CurBox.MyActivityValue;
        mLabels["TodayActivityValue"].text = ActivityManager.curActivityValue + "/" + ActivityManager.ActivityValueMax;
    }

    public void SetBoxRed(bool enable)
    {
        mSprites["Event"].enabled = enable;
    }

    /// <summary>
    /// Styles the claim button from CurBox's state, fills the preview slots from PreBox, and fills
    /// the threshold row from boxList. CheckBoxState runs before any state is read.
    /// </summary>
    void InvalidateBox()
    {
        ActivityManager.CheckBoxState();

        // A state other than Active, UnActive or Received leaves the button styling unchanged.
        if (ActivityManager.CurBox.MyState == ActivityBoxState.Active)
        {
            mSprites["GetHighlight"].enabled = true;
            mSprites["GetReward"].spriteName = "Btn_Red";
            mLabels["GetReward"].effectColor = color1;
            SetBoxRed(true);
        }
        else if (ActivityManager.CurBox.MyState == ActivityBoxState.UnActive
            || ActivityManager.CurBox.MyState == ActivityBoxState.Received)
        {
            mSprites["GetHighlight"].enabled = false;
            mSprites["GetReward"].spriteName = "Btn_Gray";
            mLabels["GetReward"].effectColor = color2;
            SetBoxRed(false);
        }

        int i;
        IActivityBox preBox = ActivityManager.PreBox;
        // With no PreBox, SetBoxStatus(false) hides the preview slots and the claim button and
        // switches the background to the "over" sprite.
        if (preBox == null)
        {
            SetBoxStatus(false);
        }
        else
        {
            SetBoxStatus(true);
            // The loop count, icons, counts and borders all come from PreBox.RewardList.
            for (i = 0; i < ActivityManager.PreBox.RewardList.Count; i++)
            {
                Share.CardInfo reward = ActivityManager.PreBox.RewardList[i];
                // PreBox must hold at most three rewards, one per CurReward slot.
                mSprites["CurReward" + i].gameObject.SetActive(true);
                mLabels["CurRewardCnt" + i].text = "x" + reward.pileNum;
                if (reward.Type == 2 && reward.ItemType == 3)
                    mSprites["CurBorder" + i].spriteName = "item_border1";
                else
                    mSprites["CurBorder" + i].spriteName = "item_border0";
                UI.UpdateItemIconSprite(mSprites["CurReward" + i],
                    reward.AtlasName,
                    reward.IconName);
            }
            // i carries on from the reward count, so with two rewards only CurReward2 is hidden.
            for (; i < 3; i++)
            {
                mSprites["CurReward" + i].gameObject.SetActive(false);
            }
            curBoxGrid.Reposition();
        }

        // Matches by index: child j of the boxList transform and label "BoxValue"+j must exist for
        // every entry of ActivityManager.boxList.
        for (int j = 0; j < ActivityManager.boxList.Count; j++)
        {
            ListItem_ActivityBox item = boxList.GetChild(j).GetComponent<ListItem_ActivityBox>();
            item.OnInvalidate(ActivityManager.boxList[j]);
            mLabels["BoxValue" + j].text = ActivityManager.boxList[j].MyActivityValue.ToString();
        }
    }

    /// <summary>
    /// InvalidateSlider reads these values in pairs as segment start and end: [1]–[2] after box0,
    /// [3]–[4] after box1, [5]–[6] after box2, [7]–1.0 after box3. Below box0 it uses 0–[0].
    /// </summary>
    float[] sliderValueAry = { 0.175f, 0.261f, 0.379f, 0.468f, 0.583f, 0.668f, 0.786f, 0.872f };
    /// <summary>
    /// Maps curActivityValue onto the slider piece by piece. It takes the highest box threshold
    /// reached, starts at that segment's start value and adds the fraction of the way to the next
    /// threshold times the segment's width. It needs at least five boxes with ascending thresholds.
    /// Example: thresholds 20, 40, 60, 80, 100 and value 50 take the box1 branch, giving 0.468 +
    /// (10/20) * (0.583 - 0.468) = 0.5255.
    /// </summary>
    void InvalidateSlider()
    {
        float curValue = 0f;
        int offset = 0;

        // The branches test from box3 down, so the first match is the highest threshold reached.
        // Reaching a threshold moves the slider in a step, for example from just under 0.379 to
        // 0.468 at box1.
        if (ActivityManager.curActivityValue >= ActivityManager.boxList[3].MyActivityValue)
        {
            curValue = sliderValueAry[7];
            offset = ActivityManager.curActivityValue - ActivityManager.boxList[3].MyActivityValue;
            // Past box3 the segment runs from sliderValueAry[7] up to 1.0, reached when the value
            // equals box4's threshold.
            var v = (float)offset / (ActivityManager.boxList[4].MyActivityValue - ActivityManager.boxList[3].MyActivityValue);
            v *= (1 - sliderValueAry[7]);
            curValue += v;
        }
        else if (ActivityManager.curActivityValue >= ActivityManager.boxList[2].MyActivityValue)
        {
            curValue = sliderValueAry[5];
            offset = ActivityManager.curActivityValue - ActivityManager.boxList[2].MyActivityValue;
            var v = (float)offset / (ActivityManager.boxList[3].MyActivityValue - ActivityManager.boxList[2].MyActivityValue);
            v *= (sliderValueAry[6] - sliderValueAry[5]);
            curValue += v ;
        }
        else if (ActivityManager.curActivityValue >= ActivityManager.boxList[1].MyActivityValue)
        {
            curValue = sliderValueAry[3];
            offset = ActivityManager.curActivityValue - ActivityManager.boxList[1].MyActivityValue;
            var v = (float)offset / (ActivityManager.boxList[2].MyActivityValue - ActivityManager.boxList[1].MyActivityValue);
            v *= (sliderValueAry[4] - sliderValueAry[3]);
            curValue += v ;
        }
        else if (ActivityManager.curActivityValue >= ActivityManager.boxList[0].MyActivityValue)
        {
            curValue = sliderValueAry[1];
            offset = ActivityManager.curActivityValue - ActivityManager.boxList[0].MyActivityValue;
            var v = (float)offset / (ActivityManager.boxList[1].MyActivityValue - ActivityManager.boxList[0].MyActivityValue);
            v *= (sliderValueAry[2] - sliderValueAry[1]);
            curValue += v;
        }
        else
        {
            // Below the first box the slider fills linearly from 0 to sliderValueAry[0]. For
            // example, 10 of a 20 threshold gives 0.5 * 0.175 = 0.0875.
            var v = (float)ActivityManager.curActivityValue / ActivityManager.boxList[0].MyActivityValue;
            curValue = v * sliderValueAry[0];
        }
        mySlider.value = curValue;
    }
    
    /// <summary>
    /// DestroyImmediate removes each child at once, so childCount drops on every pass. Unity's
    /// deferred Destroy would leave the count unchanged and keep the loop running.
    /// </summary>
    void ClearGrid()
    {
        while (grid.childCount > 0)
        {
            UnityEngine.Object.DestroyImmediate(grid.GetChild(0).gameObject);
        }
    }

    void OnClickClose(GameObject go)
    {
        SetVisible(false);
    }
    /// <summary>
    /// Set by OnGetRewardClick before the claim request and cleared by GetRewardResult, so the bag
    /// check carries over to the reply callback.
    /// </summary>
    bool isPackFull = false;
    void OnGetRewardClick(GameObject go)
    {
        // Checks for room for as many items as CurBox has rewards. The request is sent either way;
        // only the message shown on reply changes.
        if (!PLAYER.CheckPackageVolume(ActivityManager.CurBox.RewardList.Count))
        {
            isPackFull = true;
        }
        ActivityManager.CurBox.GetReward(GetRewardResult);
    }

    /// <summary>
    /// Callback passed to CurBox.GetReward. It shows either the bag-full notice or the success box,
    /// then hides the preview when the claimed box's threshold equals ActivityValueMax and its
    /// state is Received.
    /// </summary>
    public void GetRewardResult(PKS_ZC_GET_ACTIVITY_REWARD msg)
    {
        if (isPackFull)
        {
            UI.FloatingBox(TEXT.MESSAGE("PackFullBuy"), GetComponent<UIPanel>().depth + 2);
            isPackFull = false;
        }
        else
        {
            UI.TradeCompleteBox(TRADE_TYPE.BoxGetSuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.GetReward);
        }

        if (ActivityManager.CurBox.MyActivityValue == ActivityManager.ActivityValueMax
                && ActivityManager.CurBox.MyState == ActivityBoxState.Received)
        {
            SetBoxStatus(false);
        }


    }

    /// <summary>
    /// Shows or hides the preview slots, the CurActive label and the claim button together. It
    /// swaps the background between "bg3" and "over" and resizes it to that sprite's size in its
    /// atlas.
    /// </summary>
    void SetBoxStatus(bool enable)
    {
        if (!enable)
        {
            curBoxGrid.gameObject.SetActive(false);
            mLabels["CurActive"].enabled = false;
            mSprites["GetReward"].gameObject.SetActive(false);
            mSprites["CurBoxRewardBg"].spriteName = "over";
            UISpriteData se = mSprites["CurBoxRewardBg"].atlas.GetSprite(mSprites["CurBoxRewardBg"].spriteName);
            mSprites["CurBoxRewardBg"].SetDimensions(se.width, se.height);
        }
        else
        {
            curBoxGrid.gameObject.SetActive(true);
            mLabels["CurActive"].enabled = true;
            mSprites["GetReward"].gameObject.SetActive(true);
            mSprites["CurBoxRewardBg"].spriteName = "bg3";
            UISpriteData se = mSprites["CurBoxRewardBg"].atlas.GetSprite(mSprites["CurBoxRewardBg"].spriteName);
            mSprites["CurBoxRewardBg"].SetDimensions(se.width, se.height);
        }
    }

    IEnumerator DoMsg()
    {
        if (isPackFull)
        {
            UI.FloatingBox(TEXT.MESSAGE("PackFullBuy"), GetComponent<UIPanel>().depth + 2);
            isPackFull = false;
            yield return new WaitForSeconds(1);
        }
        else
        {
            UI.TradeCompleteBox(TRADE_TYPE.BoxGetSuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.GetReward);
        }
    }

    /// <summary>
    /// The slot index is the last character of the object name, so only single-digit suffixes such
    /// as CurReward2 resolve. It indexes PreBox's reward list, the same list the slots were filled
    /// from.
    /// </summary>
    void OnBoxRewardClick(GameObject go)
    {
        int index = ZALVEROUtil.ToInt( go.name.Substring(go.name.Length - 1, 1));
        Panel_ActivityRewardInfo panel = UI.GetPanel<Panel_ActivityRewardInfo>();
        panel.Init(ActivityManager.PreBox.RewardList[index]);
        panel.SetVisible(true);
        // Places the info popup a little down and left of the slot, at two depth steps above the
        // scroll view.
        panel.transform.position = go.transform.position + new Vector3(-0.1f, -.1f);
        panel.SetDepth(grid.parent.GetComponent<UIPanel>().depth + 2);
    }


    /// <summary>
    /// Builds one label/count pair for each reward with a positive Number. Every pair uses the same
    /// label, chosen by the quest's ActiveType; an ActiveType outside 1 to 3 leaves the label
    /// empty.
    /// </summary>
    public void GetResResult(IActivityQuest q, PKS_ZC_GET_ACTIVITY_REWARD msg)
    {
        List<string[]> strList = new List<string[]>();
        foreach (var child in msg.Rewards)
        {
            if (child.Number > 0)
            {
                string[] s = new string[2];
                string str = string.Empty;
                if (q.ActiveType == 1)//活力
                {
                    str = TEXT.LABEL("Energy1");
                }
                else if (q.ActiveType == 2)//战功
                {
                    str = TEXT.LABEL("RAIDTickets");
                }
                else if (q.ActiveType == 3)//金币
                {
                    str = TEXT.LABEL("Coin4");
                }
                s[0] = str;
                s[1] = child.Number.ToString();
                strList.Add(s);
            }
        }
        // The coroutine runs on the GameManager's object, so hiding this panel does not stop it.
        Singleton<GameManager>.inst.StartCoroutine( Singleton<GameManager>.inst.UpdateMsgDetail(strList));
    }

    IEnumerator DoMsg(List<string[]> strList)
    {
        foreach (var child in strList)
        {
            string msg = string.Format(TEXT.MESSAGE("GetCoin"), child[0], child[1]);
            UI.FloatingBox(msg, GetComponent<UIPanel>().depth + 2);
            yield return new WaitForSeconds(1);
        }
    }
}
