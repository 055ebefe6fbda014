/*
 * Shows one beginner-gift reward row for one of four welfare kinds: seven-day, level, online-time
 * or the fourth kind (WelfareChristmas). Each Init overload stores its welfare in its own field,
 * fills the labels, rebuilds the reward icons in the grid and sets the claim button from the
 * welfare's State. The claim button and the state refresh both pick the first non-null welfare
 * field, checked in the order 1, 2, 3, 4. For online-time rewards that are not yet due, a
 * coroutine counts down on the Timer label and then enables the button. Awake must run before any
 * Init, because Init reads the cached label and sprite dictionaries.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using Share;


using Message.Server.Game.Protocol.ZC;
using DataProperty;

//==========================================================================================
// 新手礼包
//==========================================================================================
public class ListItem_Welfare : MonoBehaviour
{
    /// <summary>
    /// Only the field set by the Init overload used is non-null. These fields are never cleared, so
    /// if one item gets a second Init with another welfare kind, the earlier field still wins in
    /// InitBtnState and OnReviveClick.
    /// </summary>
    Welfare7Days welfare1;
    WelfareLevel welfare2;
    WelfareOnline welfare3;
    WelfareChristmas welfare4;

    // UI
    Dictionary<string, UILabel> mLabels;
    /// <summary>
    /// Filled in Awake and keyed by child element name, such as "GetBtn", "Flag" and "Reward" for
    /// sprites and "Text1", "Timer" and "Get" for labels.
    /// </summary>
    Dictionary<string, UISprite> mSprites;
    Transform grid;

    //----------------------------------------------------------------------
    public void Init(Welfare7Days welfare)
    {
        welfare1 = welfare;

        // Seven-day rows use Text1 with the row's Id formatted into the label text. Level and
        // online rows use Text2 and Text21 instead.
        mLabels["Text1"].gameObject.SetActive(true);
        mLabels["Text2"].gameObject.SetActive(false);

        mLabels["Text1"].text = string.Format(TEXT.LABEL("5111"), welfare1.Id);
        // The Reward sprite is set here from State and may be changed again by InitBtnState, which
        // runs afterwards.
        mSprites["Reward"].enabled = welfare1.State != 0;

        InitReward(welfare1.RewardList);
        InitBtnState(welfare1.State);
    }

    //----------------------------------------------------------------------
    public void Init(WelfareLevel welfare)
    {
        welfare2 = welfare;

        mLabels["Text2"].gameObject.SetActive(true);
        mLabels["Text1"].gameObject.SetActive(false);

        mLabels["Text2"].text = TEXT.LABEL(5110);
        mLabels["Text21"].text = "[ff0000]" + welfare2.Level + "[-]" + TEXT.LABEL("Lv");

        InitReward(welfare2.RewardList);
        // InitState runs before InitBtnState so that the button reflects the welfare's current
        // State.
        welfare2.InitState();
        InitBtnState(welfare2.State);
    }

    //----------------------------------------------------------------------
    public void Init(WelfareOnline welfare)
    {
        welfare3 = welfare;

        mLabels["Text2"].gameObject.SetActive(true);
        mLabels["Text1"].gameObject.SetActive(false);

        mLabels["Text2"].text = TEXT.LABEL(5112);
        // NeedOnlineTime is shown as it is, with no extra formatting.
        mLabels["Text21"].text = welfare3.NeedOnlineTime;

        InitReward(welfare3.RewardList);
        InitBtnState(welfare3.State);
    }

    //----------------------------------------------------------------------
    public void Init(WelfareChristmas welfare)
    {
        welfare4 = welfare;

        mLabels["Text1"].gameObject.SetActive(true);
        mLabels["Text2"].gameObject.SetActive(false);

        mLabels["Text1"].text = string.Format(TEXT.LABEL("5111"), welfare4.Id);
        mSprites["Reward"].enabled = welfare4.State != 0;

        InitReward(welfare4.RewardList);
        InitBtnState(welfare4.State);
    }

    // 清除列表
    void ClearGrid()
    {
        // DestroyImmediate removes the child at once, so childCount drops on each pass. With a
        // deferred Destroy the count would not change during this frame and the loop would never
        // end.
        while (grid.childCount > 0)
            DestroyImmediate(grid.GetChild(0).gameObject);
    }

    // 奖励.
    void InitReward(List<PLAYER.RewardInfo> rewardList)
    {
        // Removes the icons of any earlier Init so that rewards do not pile up when the row is
        // reused.
        ClearGrid();
        for (int i = 0; i < rewardList.Count; i++)
        {
            ListItem_ItemNew item = UI.CreateListItem<ListItem_ItemNew>(grid, Vector3.zero, null, null);
            int resid = 0;
            // The "JOB" token is replaced with the current actor's JobItemId, padded to two
            // digits: 7 becomes "07" and 12 stays "12". The new ID is written back into the shared
            // RewardInfo, so later calls no longer find the token.
            if (rewardList[i].ID.Contains("JOB"))
            {
                string jobStr = string.Empty;
                int itemId = PLAYER.CurrentActor.jobData.GetInt("JobItemId");
                if (itemId < 10)
                    jobStr = "0" + itemId;
                else
                    jobStr = itemId.ToString();

                rewardList[i].ID = rewardList[i].ID.Replace("JOB", jobStr);
            }
            // The ID picks the kind of icon. Values below 1000 are plain resources. Values
            // strictly between 40000000 and 50000000 are looked up in the Pet table. Every other
            // value, including exactly 40000000 and 50000000, is looked up in the Card table.
            // int.Parse throws if the ID is still not numeric.
            resid = int.Parse(rewardList[i].ID);
            if (resid < 1000)
            {
                item.Init(resid, ZALVEROUtil.ToInt(rewardList[i].Num), true);
            }
            else if (resid > 40000000 && resid < 50000000)//pet
            {
                Data data = DataListManager.inst.GetData("Pet", resid);
                PetInfo petInfo = new PetInfo(data);
                item.Init(petInfo, 0);
                item.EnableDrag();
                // A pet with an empty or "0" count is shown as 1. The corrected count is also
                // stored back into the reward entry.
                if (rewardList[i].Num == "0" || string.IsNullOrEmpty(rewardList[i].Num))
                {
                    rewardList[i].Num = "1";
                }
                item.SetCount(ZALVEROUtil.ToInt(rewardList[i].Num));
            }
            else
            {
                Data data = DataListManager.inst.GetData("Card", resid);
                CardInfo cardInfo = new CardInfo(data);
                item.Init(cardInfo, false, false, true);
                item.EnableDrag();
                item.SetCount(ZALVEROUtil.ToInt(rewardList[i].Num));
            }
        }

        // The UIGrid lays out the new children only when Reposition is called.
        grid.GetComponent<UIGrid>().Reposition();
    }

    //----------------------------------------------------------------------
    void InitBtnState(int state)
    {
        // State 0 hides the button and shows Flag. State 1 makes the button green and clickable.
        // State 2 shows a gray button with its collider turned off. Any other value changes
        // nothing.
        switch (state)
        {
            case 0:
                mSprites["GetBtn"].gameObject.SetActive(false);
                mSprites["Flag"].enabled = true;
                mSprites["Reward"].enabled = false;

                // For the fourth welfare kind, the Reward sprite stays visible even in state 0.
                if (welfare4 != null)
                    mSprites["Reward"].enabled = welfare4 != null;

                break;

            case 1:
                if (welfare1 != null)
                {
                    mSprites["GetBtn"].gameObject.SetActive(true);

                    mSprites["GetBtn"].spriteName = "greenBtn";
                    mSprites["GetBtn"].collider.enabled = true;
                    mLabels["Get"].effectColor = COLOR.EffColor_Green;
                }
                else if (welfare2 != null)
                {
                    mSprites["GetBtn"].gameObject.SetActive(true);

                    mSprites["GetBtn"].spriteName = "greenBtn";
                    mSprites["GetBtn"].collider.enabled = true;
                    mLabels["Get"].effectColor = COLOR.EffColor_Green;
                }
                else if (welfare3 != null)
                {
                    // An online reward that is still counting down hides the button. DoTimer shows
                    // the remaining time and enables the button when it reaches zero.
                    if (PLAYER.RestOnlineTime.TotalSeconds > 0)
                    {
                        mSprites["GetBtn"].gameObject.SetActive(false);

                        StartCoroutine(DoTimer(PLAYER.RestOnlineTime, mLabels["Timer"]));
                    }
                    else
                    {
                        mSprites["GetBtn"].gameObject.SetActive(true);

                        mSprites["GetBtn"].spriteName = "greenBtn";
                        mSprites["GetBtn"].collider.enabled = true;

                        mLabels["Timer"].text = string.Empty;

                        mLabels["Get"].effectColor = COLOR.EffColor_Green;
                    }
                }

                mSprites["Flag"].enabled = false;
                mSprites["Reward"].enabled = welfare1 != null;

                // This runs after the checks for kinds 1 to 3, so for the fourth welfare kind it
                // turns on both the green button and the Reward sprite.
                if (welfare4 != null)
                {
                    mSprites["GetBtn"].gameObject.SetActive(true);

                    mSprites["GetBtn"].spriteName = "greenBtn";
                    mSprites["GetBtn"].collider.enabled = true;
                    mLabels["Get"].effectColor = COLOR.EffColor_Green;
                    mSprites["Reward"].enabled = true;
                }

                break;

            case 2:
                mSprites["GetBtn"].gameObject.SetActive(true);
                mSprites["Flag"].enabled = false;

                mSprites["GetBtn"].spriteName = "grayBtn";
                mSprites["GetBtn"].collider.enabled = false;

                // The Reward sprite is shown only for seven-day rows and the fourth welfare kind.
                mSprites["Reward"].enabled = welfare1 != null;
                if (welfare4 != null)
                    mSprites["Reward"].enabled = welfare4 != null;

                mLabels["Get"].effectColor = COLOR.EffColor_Gray;

                break;
        }
    }

    /// <summary>
    /// The countdown is driven by Time.time: one second is removed each time at least one second
    /// has passed since the last tick, and the check runs every frame. Whole days in the TimeSpan
    /// are dropped, because only Hours, Minutes and Seconds are read. The DateTime takes today's
    /// date and is used only to format the time as "HH : mm : ss".
    /// </summary>
    IEnumerator DoTimer(TimeSpan ts, UILabel label)
    {
        float lastTime = Time.time;

        int hour = ts.TotalSeconds > 0 ? ts.Hours : 0;
        int minute = ts.TotalSeconds > 0 ? ts.Minutes : 0;
        int second = ts.TotalSeconds > 0 ? ts.Seconds : 0;

        DateTime dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
            hour, minute, second);

        label.enabled = true;

        label.text = string.Format("{0:HH : mm : ss}", dt);

        while (hour > 0 || minute > 0 || second > 0)
        {
            if (Time.time - lastTime >= 1)
            {
                // Borrowing works like a clock. For example, 1:00:00 ticks to 0:59:59, because the
                // second wraps to 59 and takes one from the minute, and the minute wraps to 59 and
                // takes one from the hour.
                second--;
                if (second < 0)
                {
                    second = 59;
                    minute--;
                }

                if (minute < 0)
                {
                    minute = 59;
                    hour--;
                }

                if (hour < 0)
                    hour = 0;

                lastTime = Time.time;

                dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                    hour, minute, second);

                label.text = string.Format("{0:HH : mm : ss}", dt);
            }

            yield return new WaitForEndOfFrame();
        }

        label.text = string.Empty;

        // When the countdown ends, the button is enabled here directly, without reading State
        // again.
        mSprites["GetBtn"].gameObject.SetActive(true);
        mSprites["GetBtn"].spriteName = "greenBtn";
        mLabels["Get"].effectColor = COLOR.EffColor_Green;
        mSprites["GetBtn"].collider.enabled = true;
    }

    //----------------------------------------------------------------------
    void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        grid = transform.Find("grid");
        // Every click on the button goes through OnReviveClick, which sends the claim for
        // whichever welfare field is set.
        UIEventListener.Get(mSprites["GetBtn"].gameObject).onClick = OnReviveClick;
    }

    //----------------------------------------------------------------------
    void OnDestroy()
    {
        mLabels["Timer"].text = string.Empty;

        // Ends any running DoTimer so that it cannot touch the UI after this item is destroyed.
        StopAllCoroutines();
    }

    //----------------------------------------------------------------------
    void OnReviveClick(GameObject go)
    {
        if (welfare1 != null)
        {
            int cnt = welfare1.GetRewardCnt();
            // When the bag cannot hold cnt more items, a floating message is shown. The claim
            // request below is still sent.
            if (!PLAYER.CheckPackageVolume(cnt))
                UI.FloatingBox(TEXT.MESSAGE("PackFullBuy"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");

            // Only the seven-day kind and the fourth kind pass a callback that refreshes the
            // button from the new State. Level and online claims pass null, so this row is not
            // refreshed here.
            welfare1.Get(OnGet1);
        }
        else if (welfare2 != null)
        {
            int cnt = welfare2.GetRewardCnt();
            if (!PLAYER.CheckPackageVolume(cnt))
                UI.FloatingBox(TEXT.MESSAGE("PackFullBuy"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");

            welfare2.Get(null);
        }
        else if (welfare3 != null)
        {
            int cnt = welfare3.GetRewardCnt();
            if (!PLAYER.CheckPackageVolume(cnt))
                UI.FloatingBox(TEXT.MESSAGE("PackFullBuy"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");

            welfare3.Get(null);
        }
        else if (welfare4 != null)
        {
            int cnt = welfare4.GetRewardCnt();
            if (!PLAYER.CheckPackageVolume(cnt))
                UI.FloatingBox(TEXT.MESSAGE("PackFullBuy"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");

            welfare4.Get(OnGet2);
        }
    }

    void OnGet1(PKS_ZC_FIRST_SEVEN_DAILY msg)
    {
        InitBtnState(welfare1.State);
    }

    void OnGet2(PKS_ZC_CHRISTMAS_SEVEN_DAILY msg)
    {
        InitBtnState(welfare4.State);
    }
}
