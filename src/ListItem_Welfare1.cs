/*
 * Shows one daily sign-in cell with a single reward icon, a count label and an optional times
 * badge. Init fills the labels, creates the reward icon and then sets the mask, check mark,
 * highlight and click handler from the sign-in State. Tapping the cell's background sends the
 * claim request through the welfare's Get. Awake must run before Init, because Init reads the
 * cached label and sprite dictionaries.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

using UnityEngine;
using Share;


using Message.Server.Game.Protocol.ZC;
using DataProperty;

//==========================================================================================
// 每日签到
//==========================================================================================
public class ListItem_Welfare1 : MonoBehaviour
{
    public WelfareSign welfare;

    // UI
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;

    //----------------------------------------------------------------------
    public void Init(WelfareSign welfare)
    {
        this.welfare = welfare;

        // The Flag badge and the Times label appear only when Times is positive. With zero, the
        // Flag is made transparent and the label keeps its old text.
        if (welfare.Times > 0)
        {
            mSprites["Flag"].alpha = 1;
            mLabels["Times"].text = string.Format(TEXT.LABEL(5115), welfare.Times);
        }
        else
            mSprites["Flag"].alpha = 0;

        mLabels["Count"].text = "x" + welfare.Count;
        InitReward(welfare.Reward);
        InitBtnState(welfare.State);
    }

    // 奖励.
    void InitReward(PLAYER.RewardInfo reward)
    {
        // The icon is created directly under this cell, not in a grid. No earlier icon is removed
        // first.
        ListItem_ItemNew item = UI.CreateListItem<ListItem_ItemNew>(transform, Vector3.zero, null, null);
        int resid = 0;
        // The "JOB" token is replaced with the actor's JobItemId padded to two digits, for example
        // 5 becomes "05". The new ID is written back into the reward.
        if (reward.ID.Contains("JOB"))
        {
            string jobStr = string.Empty;
            int itemId = PLAYER.CurrentActor.jobData.GetInt("JobItemId");
            if (itemId < 10)
                jobStr = "0" + itemId;
            else
                jobStr = itemId.ToString();

            reward.ID = reward.ID.Replace("JOB", jobStr);
        }
        resid = int.Parse(reward.ID);
        if (resid < 1000)
        {
            item.Init(resid, ZALVEROUtil.ToInt(reward.Num), true);
        }
        else if (resid > 40000000 && resid < 50000000)
        {
            Data data = DataListManager.inst.GetData("Pet", resid);
            PetInfo petInfo = new PetInfo(data);
            item.inPackage = false;
            item.Init(petInfo, 0);
        }
        else
        {
            Data data = DataListManager.inst.GetData("Card", resid);
            CardInfo cardInfo = new CardInfo(data);
            item.inPackage = false;
            item.Init(cardInfo, false, false, true);
        }

        // The icon's collider is turned off so that taps reach the background, and its count label
        // is cleared because the Count label already shows the amount.
        item.GetComponent<BoxCollider>().enabled = false;
        item.transform.Find("Label_ResCount").GetComponent<UILabel>().text = string.Empty;
    }

    //----------------------------------------------------------------------
    void InitBtnState(int state)
    {
        // Only state 1 keeps a click handler and shows the highlight. States 0 and 2 remove the
        // handler, and state 0 also shows the mask and check mark. Any other value leaves the
        // handler that Awake assigned.
        switch (state)
        {
            case 0:
                UIEventListener.Get(mSprites["Bg"].gameObject).onClick = null;
                mSprites["Mask"].enabled = true;
                mSprites["Ok"].enabled = true;
                mSprites["Highlight"].alpha = 0;
                break;

            case 1:
                UIEventListener.Get(mSprites["Bg"].gameObject).onClick = OnReviveClick;
                mSprites["Mask"].enabled = false;
                mSprites["Ok"].enabled = false;
                mSprites["Highlight"].alpha = 1;
                break;

            case 2:
                UIEventListener.Get(mSprites["Bg"].gameObject).onClick = null;
                mSprites["Mask"].enabled = false;
                mSprites["Ok"].enabled = false;
                mSprites["Highlight"].alpha = 0;
                break;
        }
    }

    //----------------------------------------------------------------------
    void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);

        UIEventListener.Get(mSprites["Bg"].gameObject).onClick = OnReviveClick;
    }

    //----------------------------------------------------------------------
    void OnReviveClick(GameObject go)
    {
        // A full bag only shows a message. The claim is still sent for this single item.
        if (!PLAYER.CheckPackageVolume(1))
            UI.FloatingBox(TEXT.MESSAGE("PackFullBuy"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
        welfare.Get(null);
    }
}
