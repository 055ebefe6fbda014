/*
 * Renders one row of a welfare gift-pack list and routes that row's button click. Each public Init
 * method stores the row's Data and state in fields and splits a '|'-separated reward string into
 * PLAYER.RewardInfo entries. InitReward then fills the shared "Grid" with item cells, and the Init
 * method styles the labels and sprites for state 0, state 1 or any other value before binding one
 * click handler. The handlers later read mData, myState or mCurItem back to choose between paying,
 * claiming and opening another panel, so Awake and then an Init call must run before any click. A
 * row can be initialised again, and widgets a given Init does not touch keep what an earlier call
 * left on them.
 */
using DataProperty;
using Holoville.HOTween;
using Share;
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Each InitGiftN method is paired with an OnGiftNClick handler that casts
/// GiftPackManager.curGiftPack to the matching GiftPackN type. A row must therefore be initialised
/// while the matching pack is current.
/// </summary>
public class ListItem_WelfareActivity : MonoBehaviour
{
    /// <summary>
    /// Filled once in Awake and keyed by child name. Indexing with a name the prefab lacks throws
    /// KeyNotFoundException, so every key used below must exist in the prefab.
    /// </summary>
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    /// <summary>
    /// Parent of the reward cells. InitReward reuses its children by index, creates extra children
    /// and destroys surplus ones, then asks the UIGrid on it to reposition them.
    /// </summary>
    private Transform grid;
    /// <summary>
    /// Read by every click handler except the continuous-pack ones. InitGift2 stores null here for
    /// its "return" row, and InitGift11 stores the ContinousItem's Datas.
    /// </summary>
    private Data mData;
    /// <summary>
    /// Holds the state passed to the last Init that sets it. Handlers treat 0 as "pay or go to
    /// shop" and other values as "claim", except OnGift7Click, which also pays on 2. InitGift2
    /// leaves it unchanged because OnGift2Click does not read it.
    /// </summary>
    private int myState = 0;
    private GameObject vipObj;
    private GameObject continousObj;
    /// <summary>
    /// Set only by InitGift11 and passed to GiftPack11.Pay when the continuous-pack buy button is
    /// clicked.
    /// </summary>
    private GiftPack11.ContinousItem mCurItem;

    void Awake()
    {
        // Both lookups must finish before any Init method, because every Init indexes these
        // dictionaries.
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        grid = this.transform.Find("Grid");
        // If a child named "VIP" or "Continous" is missing, Transform.Find returns null and
        // reading .gameObject throws. Both sub-objects start hidden, and only InitGift10 and
        // InitGift11 change them.
        vipObj = this.transform.Find("VIP").gameObject;
        vipObj.SetActive(false);
        continousObj = this.transform.Find("Continous").gameObject;
        continousObj.SetActive(false);
    }

    /// <summary>
    /// Builds either a level-reward row or, when data is null, a single "return" row whose rewards
    /// come from the current GiftPack2. State 0 means locked, 1 means claimable, and any other
    /// value means already claimed.
    /// </summary>
    public void InitGift2(Data data,int state)
    {
        mData = data;
        // Moves the button to y = -19 and keeps its x. Only this Init repositions the button.
        mSprites["Btn"].transform.localPosition = new Vector3(mSprites["Btn"].transform.localPosition.x,-19,0);
        mLabels["Desc"].text = string.Empty;
        mSprites["Tag"].alpha = 0;
        mSprites["CardIconBg"].alpha = 0;
        // The null-data row has no button: it shows the "return" sprite on Get when state is 1 and
        // the red frame ("kuang") otherwise.
        if (data == null)
        {
            mLabels["Title"].text = TEXT.LABEL("ReturnImmed");
            mSprites["Get"].spriteName = "return";
            mSprites["Get"].enabled = state == 1 ? true : false;
            mSprites["Btn"].gameObject.SetActive(false);
            mSprites["Bg"].spriteName = state == 1 ? "bg1" : "red_bg";
            mSprites["kuang"].enabled = state == 1 ? false : true;
            mLabels["Text"].text = string.Empty;
        }
        else 
        {
            mLabels["Title"].text = string.Format(TEXT.LABEL("RoleLevelCondi"), data.GetInt("Level"));
            mSprites["Red"].enabled = false;
            mSprites["Btn"].gameObject.SetActive(true);
            // State 0 grays the button and disables its collider, so a click cannot reach
            // OnGift2Click until the level is met.
            if (state == 0)
            {
                mSprites["Get"].enabled = false;
                mSprites["Btn"].spriteName = "btn_new_gray";
                mSprites["Btn"].collider.enabled = false;
                mLabels["Btn"].effectColor = COLOR.EffColor_Gray;
                mLabels["Btn"].text = TEXT.LABEL("AbtainReward");
                mSprites["Red"].enabled = false;
                mSprites["kuang"].enabled = false;
                mSprites["Bg"].spriteName = "red_bg";
                mSprites["btnkuang"].enabled = false;
                mLabels["Text"].text = string.Format(TEXT.LABEL("Gift2VIPGet"), data.GetInt("Level"));

            }
            else if (state == 1)
            {
                mSprites["Get"].enabled = false;
                mSprites["Btn"].spriteName = "btn_new_red";
                mSprites["Btn"].collider.enabled = true;
                mLabels["Btn"].effectColor = COLOR.EffColor_Red;
                mLabels["Btn"].text = TEXT.LABEL("AbtainReward");
                mSprites["Red"].enabled = true;
                mSprites["kuang"].enabled = true;
                mSprites["Bg"].spriteName = "red_bg";
                mSprites["btnkuang"].enabled = true;
                mLabels["Text"].text = string.Format(TEXT.LABEL("Gift2VIPGet"), data.GetInt("Level"));
            }
            else
            {
                mSprites["Get"].enabled = true;
                mSprites["Btn"].gameObject.SetActive(false);
                mSprites["Red"].enabled = false;
                mSprites["kuang"].enabled = false;
                mSprites["Bg"].spriteName = "bg1";
                mLabels["Text"].text = string.Empty;
            }
        }

        List<PLAYER.RewardInfo> rewardList = new List<PLAYER.RewardInfo>();
        // For the null-data row the reward string comes from the current pack cast to GiftPack2,
        // so that pack must be current here.
        string rewardStr = data != null ? data.GetString("Reward") : (GiftPackManager.curGiftPack as GiftPack2).Reward;
        // Each '|' segment becomes one reward cell. For example, "a|b|c" gives three entries and
        // therefore three grid children.
        string[] rewardArray = rewardStr.Split('|');
        foreach (string reward in rewardArray)
        {
            PLAYER.RewardInfo info = PLAYER.ParseReward(reward);
            rewardList.Add(info);
        }
        // No Data is passed, so no "Tip" texts are shown, and the cells use the 0.85 scale.
        InitReward(rewardList);

        // Assigning onClick replaces any handler an earlier Init bound to the same button, so only
        // the latest gift type responds.
        UIEventListener.Get(mSprites["Btn"].gameObject).onClick = OnGift2Click;
    }

    /// <summary>
    /// Row for a diamond gift. State 0 shows a buy button, state 1 shows a claim button, and any
    /// other state shows it as already obtained. OnGift3Click uses myState to choose between Pay
    /// and GetReward.
    /// </summary>
    public void InitGift3(Data data, int state)
    {
        mData = data;
        myState = state;
        mLabels["Desc"].text = string.Empty;
        mSprites["Tag"].alpha = 0;
        mSprites["CardIconBg"].alpha = 0;
        
        // The title format receives "Diamond" twice and "DiamondText" once, so the localized
        // string can use up to three placeholders.
        mLabels["Title"].text = string.Format(TEXT.LABEL("Gift3Title"), data.GetInt("Diamond"),data.GetInt("DiamondText"),data.GetInt("Diamond"));
        List<PLAYER.RewardInfo> rewardList = new List<PLAYER.RewardInfo>();
        string rewardStr = data.GetString("Reward");
        string[] rewardArray = rewardStr.Split('|');
        foreach (string reward in rewardArray)
        {
            PLAYER.RewardInfo info = PLAYER.ParseReward(reward);
            rewardList.Add(info);
        }
        // Passing mData lets InitReward read its "Tip" column and attach one tip per reward cell
        // by index.
        InitReward(rewardList,false,mData);

        mSprites["Btn"].gameObject.SetActive(true);
        if (state == 0)
        {
            mSprites["Get"].enabled = false;
            mSprites["Btn"].spriteName = "btn_new_yellow";
            mLabels["Btn"].text = TEXT.LABEL("buy");
            mLabels["Btn"].effectColor = COLOR.EffColor_Orange;
            // "Num" fills the once-per-day text in both state 0 and state 1.
            mLabels["Text"].text = string.Format(TEXT.LABEL("OncePerDay"),mData.GetInt("Num"));
            mSprites["Red"].enabled = false;
            mSprites["Bg"].spriteName = "red_bg";
            mSprites["kuang"].enabled = false;
            mSprites["btnkuang"].enabled = false;
        }
        else if (state == 1)
        {
            mSprites["Get"].enabled = false;
            mSprites["Btn"].spriteName = "btn_new_red";
            mLabels["Btn"].text = TEXT.LABEL("AbtainReward");
            mLabels["Btn"].effectColor = COLOR.EffColor_Red;
            mLabels["Text"].text =string.Format(TEXT.LABEL("OncePerDay"),mData.GetInt("Num"));
            mSprites["Red"].enabled = true;
            mSprites["Bg"].spriteName = "red_bg";
            mSprites["kuang"].enabled = true;
            mSprites["btnkuang"].enabled = true;
        }
        else
        {
            // Claimed rows hide the button, so OnGift3Click cannot fire for them.
            mSprites["Get"].enabled = true;
            mLabels["Text"].text = string.Empty;
            mSprites["Btn"].gameObject.SetActive(false);
            mSprites["Bg"].spriteName = "bg1";
        }
          
        UIEventListener.Get(mSprites["Btn"].gameObject).onClick = OnGift3Click;
    }

    
    /// <summary>
    /// Fills the grid with one ListItem_ItemNew per reward and resolves each reward ID to a plain
    /// item, pet or card. It applies the optional tip texts and removes leftover cells from earlier
    /// calls. isEff switches to a 0.95 scale with the "UI_Overstory" effect.
    /// </summary>
    private void InitReward(List<PLAYER.RewardInfo> rewardList, bool isEff = false, Data rewardData = null)
    {
        List<string> tips = new List<string>();
        // Tips come from the '|'-separated "Tip" field. Tip i labels reward cell i, and any reward
        // beyond the number of tips gets none.
        if (rewardData != null)
        {
            string[] rewardTips = rewardData.GetString("Tip").Split('|');
            if (rewardTips.Length > 0)
            {
                for (int i = 0; i < rewardTips.Length; i++)
                {
                    tips.Add(rewardTips[i]);
                }
            }
        }

        for (int i = 0; i < rewardList.Count; i++)
        {
            ListItem_ItemNew item;
            // Existing children are reused in order and cleared with Reset, so a row
            // re-initialised with fewer or more rewards does not rebuild the whole grid.
            if (i < grid.childCount)
            {
                item = grid.GetChild(i).GetComponent<ListItem_ItemNew>();
                item.Reset();
            }
            else
            {
                // New cells get a UIDragScrollView so that dragging on an item still scrolls the
                // surrounding NGUI scroll view.
                item = UI.CreateListItem<ListItem_ItemNew>(grid);
                UIDragScrollView sv = item.gameObject.AddComponent<UIDragScrollView>();
            }
            int itemId = 0;
            if (isEff)
            {
                item.transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
            }
            else
            {
                item.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
            }
            item.inPackage = false;
            // A "JOB" placeholder inside a reward ID is replaced by the current actor's
            // "JobItemId", padded to two digits. For example, 7 becomes "07" and 12 stays "12".
            // The replacement is written back into the RewardInfo, so the list holds the resolved
            // ID afterwards.
            if (rewardList[i].ID.Contains("JOB"))
            {
                string id=string.Empty;
                int jobid = PLAYER.CurrentActor.jobData.GetInt("JobItemId");
                if (jobid < 10)
                {
                    id = "0" + jobid;
                }
                else
                {
                    id = jobid.ToString();
                }
                rewardList[i].ID = rewardList[i].ID.Replace("JOB", id);
            }
            // int.Parse throws FormatException if the ID is still not numeric after the
            // replacement.
            itemId = int.Parse(rewardList[i].ID);
            // IDs below 1000 go straight to item.Init with the count. IDs strictly between
            // 40000000 and 50000000 are looked up in the "Pet" table. Everything else, including
            // exactly 40000000 and IDs from 1000 upward below the pet range, is looked up in the
            // "Card" table.
            if (itemId < 1000)
            {
                item.Init(itemId, ZALVEROUtil.ToInt(rewardList[i].Num));
            }
            else if (itemId > 40000000 && itemId < 50000000)
            {
                Data petData = DataListManager.inst.GetData("Pet", itemId);
                PetInfo pet = new PetInfo(petData);
                item.Init(pet, 0);
                // For pet pieces the shown count is replaced with the reward's MinNum.
                if (pet.isPiece)
                {
                    rewardList[i].Num = rewardList[i].MinNum.ToString();
                }
                // A count of "0" or an empty count is shown as 1. For example, Num "" becomes "1"
                // before SetCount.
                if (rewardList[i].Num == "0" || string.IsNullOrEmpty(rewardList[i].Num))
                {
                    rewardList[i].Num = "1";
                }
                item.SetCount(ZALVEROUtil.ToInt(rewardList[i].Num));
                if (isEff)
                {
                    // Pets pass true and cards pass false as setEff's first argument, both with
                    // the same effect name.
                    item.setEff(true, "UI_Overstory");
                }
            }
            else
            {
                Data crdData = DataListManager.inst.GetData("Card", itemId);
                CardInfo crd = new CardInfo(crdData);
                item.Init(crd, false, false, true);
                item.SetCount(ZALVEROUtil.ToInt(rewardList[i].Num));
                if (isEff)
                {
                    item.setEff(false, "UI_Overstory");
                }
            }

            // Only the first tips.Count cells get a yellow tip. A reused cell loses an older tip
            // only if Reset clears it.
            if (i < tips.Count)
            {
                item.EnableYellowTip(tips[i]);
            }

        }
        // Removes surplus children from the end of the used range. DestroyImmediate detaches each
        // one at once, so childCount drops and the loop ends. For example, 5 children and 3
        // rewards destroy index 3 twice.
        while (rewardList.Count < grid.childCount)
        {
            UnityEngine.GameObject.DestroyImmediate(grid.GetChild(rewardList.Count).gameObject);
        }
        // Reposition lays out the new set of children, which is needed after cells were added or
        // destroyed.
        grid.GetComponent<UIGrid>().Reposition();
    }


    /// <summary>
    /// Row for a cumulative payment target. payMoney is the amount already paid, and it is used
    /// only to show the shortfall in state 0. In state 0 OnGift4Click opens the VIP panel instead
    /// of claiming.
    /// </summary>
    public void InitGift4(Data data, int state,int payMoney)
    {
        mData = data;
        myState = state;
        mLabels["Desc"].text = string.Empty;
        mSprites["Tag"].alpha = 0;
        mSprites["CardIconBg"].alpha = 0;
        mLabels["Title"].text = string.Format(TEXT.LABEL("Gift4Title"), data.GetInt("Money"));
        List<PLAYER.RewardInfo> rewardList = new List<PLAYER.RewardInfo>();
        string rewardStr = data.GetString("Reward");
        string[] rewardArray = rewardStr.Split('|');

        foreach (string reward in rewardArray)
        {
            PLAYER.RewardInfo info = PLAYER.ParseReward(reward);
            rewardList.Add(info);
        }
        InitReward(rewardList,false,mData);

        if (state == 0)
        {
            mSprites["Btn"].gameObject.SetActive(true);
            mSprites["Get"].enabled = false;
            mSprites["Btn"].spriteName = "btn_new_yellow";
            mLabels["Btn"].text = TEXT.LABEL("PayMoney");
            mLabels["Btn"].effectColor = COLOR.EffColor_Orange;
            // Shortfall is Money minus payMoney. For example, Money 100 and payMoney 30 show 70.
            // Nothing clamps the result, so a payMoney above Money shows a negative number.
            mLabels["Text"].text = string.Format(TEXT.LABEL("ShortOfMoney"),(data.GetInt("Money")-payMoney));
            mSprites["Red"].enabled = false;
            mSprites["Bg"].spriteName = "red_bg";
            mSprites["kuang"].enabled = false;
            mSprites["btnkuang"].enabled = false;
        }
        else if (state == 1)
        {
            mSprites["Get"].enabled = false;
            mSprites["Btn"].gameObject.SetActive(true);
            mSprites["Btn"].spriteName = "btn_new_red";
            mLabels["Btn"].text = TEXT.LABEL("AbtainReward");
            mLabels["Btn"].effectColor = COLOR.EffColor_Red;
            mLabels["Text"].text = TEXT.LABEL("MeetCondition");
            mSprites["Red"].enabled = true;
            mSprites["Bg"].spriteName = "red_bg";
            mSprites["kuang"].enabled = true;
            mSprites["btnkuang"].enabled = true;
        }
        else
        {
            // Claimed state hides the button, so only states 0 and 1 can trigger OnGift4Click.
            mSprites["Get"].enabled = true;
            mLabels["Text"].text = string.Empty;
            mSprites["Btn"].gameObject.SetActive(false);
            mSprites["Bg"].spriteName = "bg1";
        }
        UIEventListener.Get(mSprites["Btn"].gameObject).onClick = OnGift4Click;
    }

    /// <summary>
    /// Row for a recharge-count gift. The title amount comes from the "VipRecharge" table rather
    /// than from data itself, and numTimes is the count reached so far, shown against the required
    /// "Num".
    /// </summary>
    public void InitGift5(Data data, int state,int numTimes)
    {
        myState = state;
        mData = data;
        int type = data.GetInt("Type");
        mLabels["Desc"].text = string.Empty;
        mSprites["Tag"].alpha = 0;
        mSprites["CardIconBg"].alpha = 0;
        DataList list = DataListManager.inst.GetDataList("VipRecharge");
        int money = 0;
        // Takes "Money" from the first VipRecharge row whose "Type" equals this row's Type. If no
        // row matches, money stays 0 and the title shows 0.
        for (int i = 0; i < list.Count; i++)
        {
            Data d = list.GetByIndex(i);
            if (d.GetInt("Type") == type)
            {
                money = d.GetInt("Money");
                break;
            }
        }
        mLabels["Title"].text = string.Format(TEXT.LABEL("Gift5Title"), money);
        List<PLAYER.RewardInfo> rewardList = new List<PLAYER.RewardInfo>();
        string rewardStr = data.GetString("Reward");
        string[] rewardArray = rewardStr.Split('|');
        foreach (string reward in rewardArray)
        {
            PLAYER.RewardInfo info = PLAYER.ParseReward(reward);
            rewardList.Add(info);
        }
        InitReward(rewardList,false,mData);
        if (state == 0)
        {
            mSprites["Get"].enabled = false;
            mSprites["Btn"].spriteName = "btn_new_yellow";
            mLabels["Btn"].text = TEXT.LABEL("PayMoney");
            mLabels["Btn"].effectColor = COLOR.EffColor_Orange;
            // Shows numTimes against "Num". For example, numTimes 2 and Num 5 fill the Gift5Times
            // format with 2 and 5.
            mLabels["Text"].text = string.Format(TEXT.LABEL("Gift5Times"),numTimes,data.GetInt("Num"));
            mSprites["Red"].enabled = false;
            mSprites["Bg"].spriteName = "red_bg";
            mSprites["kuang"].enabled = false;
            mSprites["btnkuang"].enabled = false;
        }
        else if (state == 1)
        {
            mSprites["Get"].enabled = false;
            mSprites["Btn"].spriteName = "btn_new_red";
            mLabels["Btn"].text = TEXT.LABEL("AbtainReward");
            mLabels["Btn"].effectColor = COLOR.EffColor_Red;
            mLabels["Text"].text = string.Format(TEXT.LABEL("Gift5Times"),numTimes,data.GetInt("Num"));
            mSprites["Red"].enabled = true;
            mSprites["Bg"].spriteName = "red_bg";
            mSprites["kuang"].enabled = true;
            mSprites["btnkuang"].enabled = true;
        }
        else
        {
            mSprites["Get"].enabled = true;
            mLabels["Text"].text = string.Empty;
            mSprites["Btn"].gameObject.SetActive(false);
            mSprites["Bg"].spriteName = "bg1";
        }

        UIEventListener.Get(mSprites["Btn"].gameObject).onClick = OnGift5Click;
    }

    /// <summary>
    /// Row whose title shows both "Money" and "RMB". In state 0 it shows the shortfall against
    /// payMoney, and in state 1 it shows a claim button.
    /// </summary>
    public void InitGift6(Data data, int state, int payMoney)
    {
        mData = data;
        myState = state;
        mLabels["Desc"].text = string.Empty;
        mSprites["Tag"].alpha = 0;
        mSprites["CardIconBg"].alpha = 0;
        mLabels["Title"].text = string.Format(TEXT.LABEL("Gift6Title"), data.GetInt("Money"),data.GetInt("RMB"));
        List<PLAYER.RewardInfo> rewardList = new List<PLAYER.RewardInfo>();
        string rewardStr = data.GetString("Reward");
        string[] rewardArray = rewardStr.Split('|');
        mSprites["Btn"].gameObject.SetActive(true);
        foreach (string reward in rewardArray)
        {
            PLAYER.RewardInfo info = PLAYER.ParseReward(reward);
            rewardList.Add(info);
        }
        InitReward(rewardList,false,mData);

        if (state == 0)
        {
            mSprites["Get"].enabled = false;
            mSprites["Btn"].spriteName = "btn_new_yellow";
            mLabels["Btn"].text = TEXT.LABEL("PayMoney");
            mLabels["Btn"].effectColor = COLOR.EffColor_Orange;
            // Same shortfall arithmetic as in InitGift4: Money minus payMoney, with no clamping.
            mLabels["Text"].text = string.Format(TEXT.LABEL("ShortOfMoney"), (data.GetInt("Money") - payMoney));
            mSprites["Red"].enabled = false;
            mSprites["Bg"].spriteName = "red_bg";
            mSprites["kuang"].enabled = false;
            mSprites["btnkuang"].enabled = false;
        }
        else if (state == 1)
        {
            mSprites["Get"].enabled = false;
            mSprites["Btn"].spriteName = "btn_new_red";
            mLabels["Btn"].text = TEXT.LABEL("AbtainReward");
            mLabels["Btn"].effectColor = COLOR.EffColor_Red;
            mLabels["Text"].text = TEXT.LABEL("MeetCondition");
            mSprites["Red"].enabled = true;
            mSprites["Bg"].spriteName = "red_bg";
            mSprites["kuang"].enabled = true;
            mSprites["btnkuang"].enabled = true;
        }
        else
        {
            mSprites["Get"].enabled = true;
            mLabels["Text"].text = string.Empty;
            mSprites["Btn"].gameObject.SetActive(false);
            mSprites["Bg"].spriteName = "bg1";
        }
        UIEventListener.Get(mSprites["Btn"].gameObject).onClick = OnGift6Click;
    }

    /// <summary>
    /// Membership-card row. Data IDs 1 and 2 are the week and month cards, and every other ID takes
    /// the permanent-card branch. This Init shows the Tag and card icon that the other Inits fade
    /// out, and it leaves the reward grid untouched.
    /// </summary>
    public void InitGift7(Data data, int state)
    {
        mData = data;
        myState = state;
        // Moves the title to make room for the card icon. Other Inits do not move it back.
        mLabels["Title"].transform.localPosition = new Vector3(-270, 54, 0);
        mSprites["Tag"].alpha = 1;
        mSprites["CardIconBg"].alpha = 1;
        if (data.ID == 1 || data.ID == 2)
        {
            mSprites["Tag"].spriteName = "E_blue";
            mLabels["Tag"].text=TEXT.LABEL("GreateValue");
            // The duration is 7 days for ID 1 and 30 days otherwise. The matching per-day diamonds
            // come from VIPManager.
            int dey = data.ID == 1 ? 7 : 30;
            int perDay = data.ID == 1 ? VIPManager.Inst.WeekCardDiamondPerDay : VIPManager.Inst.MonthCardDiamondPerDay;
            mSprites["CardIcon"].spriteName = data.ID == 1 ? "card1" : "card2";
            mSprites["Btn"].gameObject.SetActive(true);
            // State 1 (claimable) shows the remaining-claims text taken from PLAYER.Currrencise,
            // with the week or month counter chosen by ID.
            if (state == 1)
            {
                string des = string.Empty;
                if (data.ID == 1)
                {
                    des = string.Format(TEXT.LABEL("WeeklyCardDes"), PLAYER.Currrencise[CurrenciesType.WeekDiamondObtainFreq]);
                }
                else
                {
                    des = string.Format(TEXT.LABEL("MonthCardDes"), PLAYER.Currrencise[CurrenciesType.DiamondObtainFreq]);
                }
                mLabels["Desc"].text = des;
                mLabels["Title"].text = string.Format(TEXT.LABEL("MemberCardDesc"),dey,perDay);
                mSprites["Get"].enabled = false;
                // RestCnt receives the remaining count and the total: 7 for the week card and 30
                // for the month card.
                mLabels["Text"].text = data.ID == 1 ? string.Format(TEXT.LABEL("RestCnt"), PLAYER.Currrencise[CurrenciesType.WeekDiamondObtainFreq], 7) : string.Format(TEXT.LABEL("RestCnt"), PLAYER.Currrencise[CurrenciesType.DiamondObtainFreq], 30);
                mSprites["Btn"].spriteName = "btn_new_red";
                mLabels["Btn"].text = TEXT.LABEL("AbtainReward");
                mLabels["Btn"].effectColor = COLOR.EffColor_Red;
                mSprites["Red"].enabled = true;
                mSprites["Bg"].spriteName = "red_bg";
                mSprites["kuang"].enabled = true;
                mSprites["btnkuang"].enabled = true;
            }
            else if (state == 0)
            {
                // State 0 (not owned) swaps the texts: the title shows the price text, built with
                // "Diamond" twice, and Desc carries the duration and per-day line.
                mLabels["Title"].text = data.ID==1?string.Format(TEXT.LABEL("WeekCardTitle"), data.GetInt("Diamond"),data.GetInt("Diamond")):string.Format(TEXT.LABEL("MonthCardTitle"), data.GetInt("Diamond"),data.GetInt("Diamond"));
                mLabels["Desc"].text = string.Format(TEXT.LABEL("MemberCardDesc"),dey,perDay);
                mSprites["Get"].enabled = false;
                mLabels["Text"].text = data.ID == 1 ? string.Format(TEXT.LABEL("RestCnt"), PLAYER.Currrencise[CurrenciesType.WeekDiamondObtainFreq], 7) : string.Format(TEXT.LABEL("RestCnt"), PLAYER.Currrencise[CurrenciesType.DiamondObtainFreq], 30);
                mSprites["Btn"].spriteName = "btn_new_yellow";
                mLabels["Btn"].text = TEXT.LABEL("PayMoney");
                mLabels["Btn"].effectColor = COLOR.EffColor_Orange;
                mSprites["Red"].enabled = false;
                mSprites["Bg"].spriteName = "red_bg";
                mSprites["kuang"].enabled = false;
                mSprites["btnkuang"].enabled = false;
            }
            else
            {
                // Any other state means owned and already claimed today. isShowBtn becomes true
                // once the remaining count is at or below the notify threshold. For example, with
                // threshold 3 and 2 remaining, the button reappears labelled "Pay" instead of the
                // Get mark.
                string des = string.Empty;
                bool isShowBtn = false;
                mSprites["Red"].enabled = false;
                if (data.ID == 1)
                {
                    if (PLAYER.Currrencise[CurrenciesType.WeekDiamondObtainFreq] <= VIPManager.Inst.WeekCardNotifyDays)
                    {
                        isShowBtn = true;
                    }
                    des = string.Format(TEXT.LABEL("WeeklyCardDes"), PLAYER.Currrencise[CurrenciesType.WeekDiamondObtainFreq]);
                }
                else
                {
                    if (PLAYER.Currrencise[CurrenciesType.DiamondObtainFreq] <= VIPManager.Inst.MonthCardNotifyDays)
                    {
                        isShowBtn = true;
                    }
                    des = string.Format(TEXT.LABEL("MonthCardDes"), PLAYER.Currrencise[CurrenciesType.DiamondObtainFreq]);
                }
                mLabels["Desc"].text = des;
                mLabels["Title"].text = string.Format(TEXT.LABEL("MemberCardDesc"),dey,perDay);
                mLabels["Text"].text = string.Empty;
                if (isShowBtn)
                {
                    // Only the label text changes here, so the button keeps whatever sprite and
                    // colour it had. A click in this state reaches the myState == 2 branch of
                    // OnGift7Click, which calls Pay.
                    mLabels["Btn"].text = TEXT.LABEL("Pay");
                    mSprites["Btn"].gameObject.SetActive(true);
                    mSprites["Get"].enabled = false;
                }
                else
                {
                    mSprites["Btn"].gameObject.SetActive(false);
                    mSprites["Get"].enabled = true;
                }
                mSprites["Bg"].spriteName = "bg1";
                
            }
        }//永久卡
        else
        {
            // The permanent card has a fixed title, tag and icon. State 0 then overwrites the
            // title and description with the price text.
            mLabels["Title"].text = string.Format(TEXT.LABEL("PermanentCardDesc"), VIPManager.Inst.PermanentCardDiamondPerDay);
            mLabels["Text"].text = string.Empty;
            mSprites["Tag"].spriteName = "E_green";
            mLabels["Tag"].text = TEXT.LABEL("RecommandValue");
            mLabels["Desc"].text = string.Format(TEXT.LABEL("ForeverCardDes"));
            mSprites["CardIcon"].spriteName = "card3";
            mSprites["Btn"].gameObject.SetActive(true);
            if (state == 1)
            {
                mSprites["Get"].enabled = false;
                mSprites["Btn"].spriteName = "btn_new_red";
                mLabels["Btn"].text = TEXT.LABEL("AbtainReward");
                mLabels["Btn"].effectColor = COLOR.EffColor_Red;
                mSprites["Red"].enabled = true;
                mSprites["Bg"].spriteName = "red_bg";
                mSprites["kuang"].enabled = true;
                mSprites["btnkuang"].enabled = true;
            }
            else if (state == 0)
            {
                mLabels["Title"].text = string.Format(TEXT.LABEL("PermanentCardTitle"),data.GetInt("Diamond"),data.GetInt("Diamond"));
                mLabels["Desc"].text = string.Format(TEXT.LABEL("PermanentCardDesc"), VIPManager.Inst.PermanentCardDiamondPerDay);
                mSprites["Get"].enabled = false;
                mSprites["Btn"].spriteName = "btn_new_yellow";
                mLabels["Btn"].text = TEXT.LABEL("PayMoney");
                mLabels["Btn"].effectColor = COLOR.EffColor_Orange;
                mSprites["Red"].enabled = false;
                mSprites["Bg"].spriteName = "red_bg";
                mSprites["kuang"].enabled = false;
                mSprites["btnkuang"].enabled = false;
            }
            else
            {
                // Claimed permanent card: button hidden, Get mark shown, and Desc keeps the
                // ForeverCardDes text set above.
                mSprites["Get"].enabled = true;
                mSprites["Btn"].gameObject.SetActive(false);
                mSprites["Bg"].spriteName = "bg1";
            }
        }
        UIEventListener.Get(mSprites["Btn"].gameObject).onClick = OnGift7Click;
    }

    /// <summary>
    /// Row for a diamond-spending target. payMoney is compared with "Diamond" to show how many
    /// diamonds are still needed. OnGift8Click opens the shop in both states.
    /// </summary>
    public void InitGift8(Data data, int state, int payMoney)
    {
        mData = data;
        myState = state;
        mLabels["Desc"].text = string.Empty;
        mSprites["Tag"].alpha = 0;
        mSprites["CardIconBg"].alpha = 0;
        mLabels["Title"].text = string.Format(TEXT.LABEL("Gift8Title"), data.GetInt("Diamond"));
        List<PLAYER.RewardInfo> rewardList = new List<PLAYER.RewardInfo>();
        string rewardStr = data.GetString("Reward");
        string[] rewardArray = rewardStr.Split('|');
        mSprites["Btn"].gameObject.SetActive(true);
        foreach (string reward in rewardArray)
        {
            PLAYER.RewardInfo info = PLAYER.ParseReward(reward);
            rewardList.Add(info);
        }
        InitReward(rewardList,false,mData);

        if (state == 0)
        {
            mSprites["Get"].enabled = false;
            mSprites["Btn"].spriteName = "btn_new_yellow";
            mLabels["Btn"].text = TEXT.LABEL("PayMoney");
            mLabels["Btn"].effectColor = COLOR.EffColor_Orange;
            // For example, Diamond 500 and payMoney 200 show 300 still needed.
            mLabels["Text"].text = string.Format(TEXT.LABEL("ShortOfDiamond"), (data.GetInt("Diamond") - payMoney));
            mSprites["Red"].enabled = false;
            mSprites["Bg"].spriteName = "red_bg";
            mSprites["kuang"].enabled = false;
            mSprites["btnkuang"].enabled = false;
        }
        else if (state == 1)
        {
            mSprites["Get"].enabled = false;
            mSprites["Btn"].spriteName = "btn_new_red";
            mLabels["Btn"].text = TEXT.LABEL("AbtainReward");
            mLabels["Btn"].effectColor = COLOR.EffColor_Red;
            mLabels["Text"].text = TEXT.LABEL("MeetCondition");
            mSprites["Red"].enabled = true;
            mSprites["Bg"].spriteName = "red_bg";
            mSprites["kuang"].enabled = true;
            mSprites["btnkuang"].enabled = true;
        }
        else
        {
            mSprites["Get"].enabled = true;
            mLabels["Text"].text = string.Empty;
            mSprites["Btn"].gameObject.SetActive(false);
            mSprites["Bg"].spriteName = "bg1";
        }
        UIEventListener.Get(mSprites["Btn"].gameObject).onClick = OnGift8Click;
    }

    /// <summary>
    /// Same diamond-target row as InitGift8, with a popup variant. When isPop is true, the title
    /// changes with the state, and the reward cells use the larger 0.95 scale with effects.
    /// </summary>
    public void InitGift9(Data data, int state, int payMoney,bool isPop=false)
    {
        mData = data;
        myState = state;
        mLabels["Desc"].text = string.Empty;
        mSprites["Tag"].alpha = 0;
        mSprites["CardIconBg"].alpha = 0;
        if (isPop)
        {
            if (state == 1)
            {
                mLabels["Title"].text = TEXT.LABEL("Gift9TitleOK");
            }
            else
            {
                // In the popup's unmet state, the title states the remaining diamonds directly.
                // For example, Diamond 500 and payMoney 450 give 50.
                mLabels["Title"].text = string.Format(TEXT.LABEL("Gift9TitlePop"), (data.GetInt("Diamond") - payMoney));
            }
        }
        else
        {
            mLabels["Title"].text = string.Format(TEXT.LABEL("Gift9Title"), data.GetInt("Diamond"));
        }
        List<PLAYER.RewardInfo> rewardList = new List<PLAYER.RewardInfo>();
        string rewardStr = data.GetString("Reward");
        string[] rewardArray = rewardStr.Split('|');
        mSprites["Btn"].gameObject.SetActive(true);
        foreach (string reward in rewardArray)
        {
            PLAYER.RewardInfo info = PLAYER.ParseReward(reward);
            rewardList.Add(info);
        }
        // isPop is passed as InitReward's isEff, so popup rows get scaled and effect-decorated
        // cells.
        InitReward(rewardList,isPop,mData);
        // Re-enables the collider first, because the popup state-0 branch below turns it off and a
        // reused row would otherwise stay unclickable.
        mSprites["Btn"].GetComponent<BoxCollider>().enabled = true;

        if (state == 0)
        {
            mSprites["Get"].enabled = false;
            // In the popup, an unmet target shows a gray, non-clickable button. In the list, it
            // shows a yellow shopping button whose click opens the shop.
            if (isPop)
            {
                mSprites["Btn"].spriteName = "btn_new_gray";
                mLabels["Btn"].text = TEXT.LABEL("PetWay1Go");
                mLabels["Btn"].effectColor = COLOR.EffColor_Gray;
                mSprites["Btn"].GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                mSprites["Btn"].spriteName = "btn_new_yellow";
                mLabels["Btn"].text = TEXT.LABEL("Shopping");
                mLabels["Btn"].effectColor = COLOR.EffColor_Orange;
                mSprites["Btn"].GetComponent<BoxCollider>().enabled = true;
            }
            mLabels["Text"].text = string.Format(TEXT.LABEL("ShortOfDiamond"), (data.GetInt("Diamond") - payMoney));
            mSprites["Red"].enabled = false;
            mSprites["Bg"].spriteName = "red_bg";
            mSprites["kuang"].enabled = false;
            mSprites["btnkuang"].enabled = false;
        }
        else if (state == 1)
        {
            mSprites["Get"].enabled = false;
            mSprites["Btn"].spriteName = "btn_new_red";
            mLabels["Btn"].text = TEXT.LABEL("AbtainReward");
            mLabels["Btn"].effectColor = COLOR.EffColor_Red;
            mLabels["Text"].text = TEXT.LABEL("MeetCondition");
            mSprites["Red"].enabled = true;
            mSprites["Bg"].spriteName = "red_bg";
            mSprites["kuang"].enabled = true;
            mSprites["btnkuang"].enabled = true;
        }
        else
        {
            mSprites["Get"].enabled = true;
            mLabels["Text"].text = string.Empty;
            mSprites["Btn"].gameObject.SetActive(false);
            mSprites["Bg"].spriteName = "bg1";
        }
        UIEventListener.Get(mSprites["Btn"].gameObject).onClick = OnGift9Click;
    }


    /// <summary>
    /// VIP gift row that uses the separate BuyBtn inside the VIP sub-object instead of Btn. States
    /// 0 and 1 show the original and current price, and any other state shows the already-bought
    /// mark. OnGift10Click pays in every state.
    /// </summary>
    public void InitGift10(Data data, int state,int numTimes, int shotMoney)
    {
        myState = state;
        mData = data;
        mSprites["Get"].enabled = false;
        mSprites["Btn"].gameObject.SetActive(false);
        vipObj.gameObject.SetActive(true);
        mSprites["Tag"].alpha = 0;
        mSprites["CardIconBg"].alpha = 0;
        mLabels["Text"].text = string.Empty;
        // The title combines the required "Level" with the purchase count: numTimes bought out of
        // "Num".
        mLabels["Title"].text = string.Format(TEXT.LABEL("GiftPack10Title"), data.GetInt("Level"),numTimes,data.GetInt("Num"));
        List<PLAYER.RewardInfo> rewardList = new List<PLAYER.RewardInfo>();
        string rewardStr = data.GetString("Reward");
        string[] rewardArray = rewardStr.Split('|');
        foreach (string reward in rewardArray)
        {
            PLAYER.RewardInfo info = PLAYER.ParseReward(reward);
            rewardList.Add(info);
        }
        InitReward(rewardList, false,data);

        mLabels["ShortDiamond"].text = string.Empty;
        mSprites["BuyBtn"].gameObject.SetActive(true);
        mLabels["BuyBtn"].text = TEXT.LABEL("buy");
        // States 0 and 1 both show "Diamond" as the first price and "Price" as the second. Only
        // state 1 sets the red button sprite, re-enables the collider and sets the red label
        // colours.
        if (state == 0)
        {
            mLabels["Diamond1"].text = data.GetInt("Diamond").ToString();
            mSprites["Diamond2"].gameObject.SetActive(true);
            mLabels["Diamond2"].text = data.GetInt("Price").ToString();
            mSprites["Red1"].enabled = true;
            mSprites["Bg"].spriteName = "red_bg";
            mSprites["kuang"].enabled = false;
            mSprites["AlreadyBuy"].enabled = false;
        }
        else if (state == 1)
        {
            mSprites["BuyBtn"].spriteName = "redBtn";
            mSprites["BuyBtn"].collider.enabled = true;
            mLabels["BuyBtn"].text = TEXT.LABEL("buy");
            mLabels["BuyBtn"].effectColor = COLOR.EffColor_Red;
            mLabels["Diamond1"].effectColor = COLOR.EffColor_Red;
            mSprites["Diamond2"].gameObject.SetActive(true);
            mLabels["Diamond1"].text = data.GetInt("Diamond").ToString();
            mLabels["Diamond2"].text = data.GetInt("Price").ToString();
            mSprites["Red1"].enabled = true;
            mSprites["AlreadyBuy"].enabled = false;
        }
        else
        {
            // Bought state hides BuyBtn, so OnGift10Click cannot fire again for this row.
            mSprites["BuyBtn"].gameObject.SetActive(false);
            mSprites["AlreadyBuy"].enabled = true;
            mSprites["Diamond2"].gameObject.SetActive(false);
            mSprites["Bg"].spriteName = "bg1";
        }

        // The handler is bound to BuyBtn, not Btn, which this Init hid earlier.
        UIEventListener.Get(mSprites["BuyBtn"].gameObject).onClick = OnGift10Click;
    }

    /// <summary>
    /// 逐日赠送
    /// </summary>
    public void InitGift11(GiftPack11 gp,GiftPack11.ContinousItem item)
    {
        // mData is taken from the item, and the item itself is kept in mCurItem for
        // OnContinousPay.
        mData = item.Datas;
        mCurItem = item;
        mSprites["Tag"].alpha = 0;
        mSprites["CardIconBg"].alpha = 0;
        mSprites["Red"].enabled = false;
        vipObj.gameObject.SetActive(false);
        // markDay is the smaller of the pack's elapsed DuringDay and the item's required During.
        // For example, During 7 with DuringDay 9 shows 7, and with DuringDay 3 shows 3.
        int markDay =gp.DuringDay>=item.During?item.During:gp.DuringDay;
        mLabels["Title"].text = string.Format(TEXT.LABEL("ContinuousRecharge"), item.During,markDay,item.During);
        List<PLAYER.RewardInfo> rewardList = new List<PLAYER.RewardInfo>();
        string rewardStr = item.Reward;
        string[] rewardArray = rewardStr.Split('|');
        foreach (string reward in rewardArray)
        {
            PLAYER.RewardInfo info = PLAYER.ParseReward(reward);
            rewardList.Add(info);
        }
        // No Data is passed here, so these reward cells get no tips.
        InitReward(rewardList,false,null);
        mLabels["ShortDiamond"].text = string.Empty;
        mSprites["Get"].enabled = false;
        mLabels["Btn"].text = TEXT.LABEL("GoTo");
        mSprites["Btn"].spriteName = "btn_new_yellow";
        mSprites["btnkuang"].enabled = false;
        mLabels["Text"].text = string.Empty;
        continousObj.SetActive(true);
        mSprites["ContinousAlready"].enabled = false;
        mLabels["ContinousOri"].text = item.OriginPriece.ToString();
        mLabels["ContinousNow"].text = item.DiscountPriece.ToString();
        // Each status binds its own handler. CanNotBuy leads to the VIP panel, CanBuy pays for
        // mCurItem, and Obtained hides the button and shows the already-obtained mark, so no
        // handler is bound for it.
        if (item.Status == GiftPack11.State.CanNotBuy)
        {
            UIEventListener.Get(mSprites["Btn"].gameObject).onClick = OnContinousGoto;
        }
        else if (item.Status == GiftPack11.State.CanBuy)
        {
            mSprites["Btn"].spriteName = "btn_new_red";
            mSprites["btnkuang"].enabled = true;
            mLabels["Btn"].text = TEXT.LABEL("buy");
            mSprites["Red"].enabled = true;
            UIEventListener.Get(mSprites["Btn"].gameObject).onClick = OnContinousPay;
        }
        else if (item.Status == GiftPack11.State.Obtained)
        {
            mSprites["Btn"].gameObject.SetActive(false);
            mSprites["ContinousAlready"].enabled = true;
        }
    }

    private void ClearGrid()
    {
        // Destroys children from index 0 until none are left. DestroyImmediate removes each child
        // at once, so the count drops every pass.
        while (grid.childCount > 0)
        {
            GameObject.DestroyImmediate(grid.GetChild(0).gameObject);
        }
    }

    private void OnGift2Click(GameObject go)
    {
        // Claims the level reward using the row's ID and "Level". The null-data row hides its
        // button, so mData is set whenever this runs from a click.
        GiftPack2 gp = GiftPackManager.curGiftPack as GiftPack2;
        gp.GetReward(mData.ID, mData.GetInt("Level"));
    }

    private void OnGift3Click(GameObject go)
    {
        // State 0 starts a purchase of mData, and any other state claims it. Rows in the claimed
        // state have no visible button.
        GiftPack3 gp = GiftPackManager.curGiftPack as GiftPack3;
        if (myState == 0)
        {
            gp.Pay(mData);
        }
        else
        {
            gp.GetReward(mData);
        }
    }

    private void OnGift4Click(GameObject go)
    {
        GiftPack4 gp = GiftPackManager.curGiftPack as GiftPack4;
        if (myState == 0)
        {
            // An unmet payment target opens the VIP panel and records which entry to return to in
            // gp.curIndex.
            Panel_VIP vip = UI.GetPanel<Panel_VIP>();
            vip.Init(Panel_VIP.State.Normal);
            vip.SetVisible(true);
            // curIndex equals ID - 1 - (time - 1) * 12. For example, ID 14 with time 2 gives 1,
            // and ID 3 with time 1 gives 2.
            gp.curIndex = mData.ID - 1 - (mData.GetInt("time") - 1) * 12;
        }
        else
        {
            gp.GetReward(mData);
        }
    }
    private void OnGift5Click(GameObject go)
    {
        GiftPack5 gp = GiftPackManager.curGiftPack as GiftPack5;
        if (myState == 0)
        {
            // Pays while the target is unmet (state 0) and claims otherwise.
            gp.Pay(mData);
        }
        else
        {

            gp.GetReward(mData);
        }
    }

    private void OnGift10Click(GameObject go)
    {
        GiftPack10 gp = GiftPackManager.curGiftPack as GiftPack10;
        // Calls Pay regardless of myState. The bought state hides BuyBtn, so this runs only for
        // states 0 and 1.
        gp.Pay(mData);
    }

    


    private void OnGift6Click(GameObject go)
    {
        // State 0 pays and any other state claims, like OnGift3Click.
        GiftPack6 gp = GiftPackManager.curGiftPack as GiftPack6;
        if (myState == 0)
        {
            gp.Pay(mData);
        }
        else
        {
            gp.GetReward(mData);
        }
    }

    private void OnGift7Click(GameObject go)
    {
        GiftPack7 gp = GiftPackManager.curGiftPack as GiftPack7;
        // Both 0 (not owned) and 2 (owned, renewal button shown) pay for the card. Any other state
        // claims by card ID.
        if (myState == 0)
        {
            gp.Pay(mData);
        }
        else if (myState == 2)
        {
            gp.Pay(mData);
        }
        else
        {
            gp.GetReward(mData.ID);
        }
    }
    private void OnGift8Click(GameObject go)
    {
        // Pays or claims, then opens the shop panel in both cases, with the welfare panel left as
        // it is.
        GiftPack8 gp = GiftPackManager.curGiftPack as GiftPack8;
        if (myState == 0)
        {
            gp.Pay(mData);
        }
        else
        {
            gp.GetReward(mData);
        }
        Panel_ShopSystem shop = UI.GetPanel<Panel_ShopSystem>();
        shop.Init(1);
        shop.SetVisible(true);
    }

    private void OnGift9Click(GameObject go)
    {
        GiftPack9 gp = GiftPackManager.curGiftPack as GiftPack9;
        if (myState == 0)
        {
            // State 0 closes the welfare panel before opening the shop. The popup variant disables
            // the button in this state, so only list rows reach this branch.
            UI.GetPanel<Panel_WelfareActivity>().SetVisible(false);
            Panel_ShopSystem shop = UI.GetPanel<Panel_ShopSystem>();
            shop.Init(1);
            shop.SetVisible(true);
        }
        else
        {
            gp.GetReward(mData);
        }
    }

    /// <summary>
    /// 逐日赠送 前往
    /// </summary>
    /// <param name="go"></param>
    private void OnContinousGoto(GameObject go)
    {
        // Opens the VIP panel in Normal state on top of the welfare panel, without recording any
        // index as OnGift4Click does.
        Panel_VIP vip = UI.GetPanel<Panel_VIP>();
        vip.Init(Panel_VIP.State.Normal);
        vip.SetVisible(true);
    }

    /// <summary>
    /// 逐日赠送 支付
    /// </summary>
    /// <param name="go"></param>
    private void OnContinousPay(GameObject go)
    {
        // Relies on mCurItem set by the last InitGift11 call and on GiftPack11 being the current
        // pack.
        GiftPack11 gp = GiftPackManager.curGiftPack as GiftPack11;
        gp.Pay(mCurItem);
    }
}
