/*
 * Fills one row of the discount gift-pack list from a GiftPack3 or GiftPack6 entry chosen by
 * index. Awake caches labels and sprites by name, plus the "grid" child. An Init overload then
 * sets the title, turns the pipe-separated reward string into reward entries built under grid by
 * Panel_Discount.CreateRewardList, and sets up the button and the "Get" sprite from the entry's
 * state value 0, 1 or 2. Clicking the button hides Panel_Discount and opens Panel_WelfareActivity
 * on the tab stored in tabName, which Init sets. OnEnable repositions the grid each time the row
 * becomes active.
 */
using UnityEngine;
using DataProperty;
using System.Collections.Generic;

public class ListItem_Discount : MonoBehaviour
{

    /// <summary>
    /// Widget lookups keyed by child name, filled in Awake. Init indexes them with fixed names, so
    /// the prefab must contain "Title1", "TotalValue1", "TotalValue2", "Text1", "Text2", "Btn" and
    /// "Get", or the indexer throws KeyNotFoundException.
    /// </summary>
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    Transform grid;
    /// <summary>
    /// Tab name handed to Panel_WelfareActivity in OnBtnClick; each Init path sets it before it
    /// wires the click handler.
    /// </summary>
    string tabName;

    /// <summary>
    /// GiftPack3 layout. The index picks the title key: 0 gives SantoReward1, 1 gives SantoReward2,
    /// any other index SantoReward3. The chosen text is formatted with the entry's Diamond value.
    /// </summary>
    public void Init(GiftPack3 gp3, int idx)
    {
        //title 显示若饱是第几天
        string text = idx == 0 ? TEXT.MESSAGE("SantoReward1") : idx == 1? TEXT.MESSAGE("SantoReward2") : TEXT.MESSAGE("SantoReward3");
        mLabels["Title1"].text = string.Format(text, gp3.giftList[idx].GetInt("Diamond"));
        //礼包的总价值
        mLabels["TotalValue2"].text = gp3.giftList[idx].GetString("TotalValue");

        //礼包内容
        List<PLAYER.RewardInfo> vAward = new List<PLAYER.RewardInfo>();
        string vSzAward = gp3.giftList[idx].GetString("Reward");
        // Each '|' segment becomes one reward, so "a|b" yields two entries; an empty Reward string
        // still yields one empty segment passed to ParseReward.
        string[] vSzAwardNoti = vSzAward.Split('|');
        foreach (string vNotiString in vSzAwardNoti)
        {
            PLAYER.RewardInfo vRew = PLAYER.ParseReward(vNotiString); 
            vAward.Add(vRew);
        }
        // The third argument is true here and false in the GiftPack6 overload; its effect is
        // decided inside CreateRewardList.
        Panel_Discount.CreateRewardList(grid, vAward, true);

        // The reward children just created are moved recursively onto the "UI" layer so they
        // render with the row.
        foreach (Transform child in grid)
        {
            ZooUtil.ChangeLayersRecursively(child, "UI");
        }

        mLabels["Text1"].text = string.Empty;
        mLabels["Text2"].text = string.Empty;

        tabName = "SantoFund";
        // The handler is wired in every state; in state 2 the button is deactivated, so it cannot
        // be clicked.
        UIEventListener.Get(mSprites["Btn"].gameObject).onClick = OnBtnClick;
        // State 0 shows a red purchase button priced with the entry's Money, state 1 a green claim
        // button, and state 2 the "Get" sprite with no button. Any other value leaves the widgets
        // as they were.
        if (gp3.stateList[idx] == 0)
        {
            mSprites["Btn"].gameObject.SetActive(true);
            mSprites["Btn"].spriteName = "btn_new_red";
            mSprites["Btn"].width = 201;
            mLabels["Btn"].text = string.Format(TEXT.MESSAGE("GetSanto"), gp3.giftList[idx].GetInt("Money"));
            mLabels["Btn"].effectColor = COLOR.EffColor_Red;

            mSprites["Get"].enabled = false;
        }
        else if (gp3.stateList[idx] == 1) 
        {
            mSprites["Btn"].gameObject.SetActive(true);
            mSprites["Btn"].spriteName = "tip_btn_green";
            mSprites["Btn"].width = 175;
            mLabels["Btn"].text = TEXT.LABEL("CanGet1");
            mLabels["Btn"].effectColor = COLOR.EffColor_Green;

            mSprites["Get"].enabled = false;

            mLabels["Text1"].text = string.Empty;
            mLabels["Text2"].text = string.Empty;
        }
        else if (gp3.stateList[idx] == 2) 
        {
            mSprites["Get"].enabled = true;
            mSprites["Btn"].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// GiftPack6 layout: the title is formatted with Money and RMB, the total-value labels are
    /// cleared, and state 0 shows how much more must be paid instead of a button.
    /// </summary>
    public void Init(GiftPack6 gp6, int idx)
    {
        mLabels["Title1"].text = string.Format(TEXT.LABEL("Gift6Title"), gp6.giftList[idx].GetInt("Money"), gp6.giftList[idx].GetInt("RMB"));
        List<PLAYER.RewardInfo> vAward = new List<PLAYER.RewardInfo>();

        string vSzAward = gp6.giftList[idx].GetString("Reward");
        string[] vSzAwardNoti = vSzAward.Split('|');
        foreach (string vNotiString in vSzAwardNoti)
        {
            PLAYER.RewardInfo vRew = PLAYER.ParseReward(vNotiString);
            vAward.Add(vRew);
        }
        Panel_Discount.CreateRewardList(grid, vAward, false);

        mLabels["TotalValue1"].text = string.Empty;
        mLabels["TotalValue2"].text = string.Empty;

        if (gp6.stateList[idx] == 0)
        {
            mSprites["Btn"].gameObject.SetActive(false);

            mSprites["Get"].enabled = false;

            mLabels["Text1"].text = TEXT.MESSAGE("NeedPay");
            // Plain subtraction: Money 100 with AlreadyPay 30 shows 70 through the PayMoney
            // message.
            int vMoneyCount = gp6.giftList[idx].GetInt("Money") - gp6.AlreadyPay;
            mLabels["Text2"].text = string.Format(TEXT.MESSAGE("PayMoney"), vMoneyCount);
        }
        else if (gp6.stateList[idx] == 1)
        {
            mSprites["Btn"].gameObject.SetActive(true);
            // tabName is set only here, because state 1 is the only GiftPack6 state that shows and
            // wires the button.
            tabName = "DailyCost";
            UIEventListener.Get(mSprites["Btn"].gameObject).onClick = OnBtnClick;
            mLabels["Btn"].text = TEXT.LABEL("CanGet1");

            mSprites["Get"].enabled = false;

            mLabels["Text1"].text = string.Empty;
            mLabels["Text2"].text = string.Empty;
        }
        else if(gp6.stateList[idx] == 2)
        {
            mSprites["Get"].enabled = true;
            mSprites["Btn"].gameObject.SetActive(false);
            
            mLabels["Text1"].text = string.Empty;
            mLabels["Text2"].text = string.Empty;
        }
    }

    void OnEnable()
    {
        // Unity's overloaded bool check finds the child again when the cached reference is unset
        // or destroyed.
        if (!grid) grid = transform.Find("grid");
        // Re-laying out on every enable puts reward children added by Init into grid positions.
        grid.GetComponent<UIGrid>().Reposition();
    }

    void OnBtnClick(GameObject go)
    {
        // TargetName is assigned before SetVisible(true) is called on the welfare panel.
        UI.SetVisiblePanel<Panel_Discount>(false);
        Panel_WelfareActivity vPanel = UI.GetPanel<Panel_WelfareActivity>();
        vPanel.TargetName = tabName;
        vPanel.SetVisible(true);
    }


    void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);

        
        grid = transform.Find("grid");
    }
}
