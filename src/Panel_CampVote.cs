/*
 * Lists the candidates of a camp election and lets the player run for office. Init sorts the
 * candidates by power, fills the grid by reusing existing rows and hiding spare ones, and sets the
 * run-for button and a title line from the highest prestige. OnOpen resets the scroll position and
 * starts a coroutine counting down to the next weekly election taken from the CampConfig data.
 * Dragging the list past its edge asks CampManager for the next election page.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

using DataProperty;

public class Panel_CampVote : IPanel
{
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;

    UIScrollView mScrollView;
    UIGrid grid;

    /// <summary>
    /// Help overlay, hidden at start, shown by the Info button and hidden by the Mask.
    /// </summary>
    GameObject detailPanel;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_CampVote>(this);

        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);

        grid = transform.Find("Scroll View/Grid").GetComponent<UIGrid>();
        mScrollView = transform.Find("Scroll View").GetComponent<UIScrollView>();

        detailPanel = transform.Find("DetailPanel").gameObject;
        detailPanel.SetActive(false);

        mScrollView.OnFinalDragFinish = OnDragFinish;

        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnClickClose;
        UIEventListener.Get(mSprites["RunFor"].gameObject).onClick = OnRunFor;
        UIEventListener.Get(mSprites["Info"].gameObject).onClick = OnInfoClick;
        UIEventListener.Get(mSprites["Mask"].gameObject).onClick = OnCloseHelp;
    }

    /// <summary>
    /// Requests more entries only when the clip offset's y is below zero and the SpringPanel is
    /// still enabled, meaning it is still springing back, once a drag ends.
    /// </summary>
    void OnDragFinish()
    {
        Vector2 clipOffset = mScrollView.GetComponent<UIPanel>().clipOffset;

        SpringPanel panel = mScrollView.gameObject.GetComponent<SpringPanel>();

        if (clipOffset.y < 0f && (null != panel) && panel.enabled)
        {
            CampManager.RequestNextElection();
        }
    }

    void OnInfoClick(GameObject go)
    {
        detailPanel.SetActive(true);

        mLabels["DetailTitle"].text = TEXT.LABEL(5225);
        mLabels["Detail"].text = TEXT.LABEL(5226);
    }

    void OnCloseHelp(GameObject go)
    {
        detailPanel.SetActive(false);
    }

    /// <summary>
    /// Sorts by power in descending order. Equal powers compare as 0, and List.Sort is not stable,
    /// so tied candidates may come out in any order.
    /// </summary>
    public void Init(List<CampCandidates> pcList)
    {
        bool haveJoin = false;

        int prestige = 0;
        string famous = string.Empty;

        pcList.Sort(
            delegate(CampCandidates mem1, CampCandidates mem2)
            {
                if (mem1.Power > mem2.Power)
                {
                    return -1;
                }
                else if (mem1.Power == mem2.Power)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
        );

        // Rows already under the grid are reused in order, and new ones are created only past that
        // count.
        int itemIdx = grid.transform.childCount;
        int i = 0;
        for (; i < pcList.Count; i++)
        {
            ListItem_CampVote item = null;
            CampCandidates pc = pcList[i];
            if (i < itemIdx)
            {
                item = grid.transform.GetChild(i).GetComponent<ListItem_CampVote>();
            }
            else
            {
                item = UI.CreateListItem<ListItem_CampVote>(grid.transform);
            }
            item.gameObject.SetActive(true);
            item.Init(pc);
            if (pc.Uid == PLAYER.current_character_uid)
            {
                haveJoin = true;
            }
            if (pc.Prestige > prestige)
            {
                prestige = pc.Prestige;
            }
        }

        // Rows left over from a longer earlier list are hidden, not destroyed.
        for (; i < itemIdx; i++)
        {
            grid.transform.GetChild(i).gameObject.SetActive(false);
        }

        DataList fameList = DataListManager.inst.GetDataList("CampTitle");
        // Finds the first CampTitle row whose Renown exceeds the highest candidate prestige and
        // takes the title three rows before it. If the first higher row is at index 5, the title
        // comes from index 2. If it is at index 1, i1-3 = -2 is clamped up to 0. If no row
        // exceeds, famous stays empty.
        for (int i1 = 0; i1 < fameList.Count; i1++)
        {
            Data fame = fameList.GetByIndex(i1);
            int denpu = fame.GetInt("Renown");
            if (denpu > prestige)
            {
                int idx = Mathf.Clamp(i1 - 3, 0, (i1 - 3));
                famous = fameList.GetByIndex(idx).Name;
                break;
            }
        }

        // If the player's own uid is among the candidates, the run-for button is greyed and its
        // collider disabled so it can't be clicked again.
        if (haveJoin)
        {
            mSprites["RunFor"].spriteName = "btn_new_gray";
            mLabels["Join"].text = TEXT.LABEL("HaveJoin");
            mLabels["Join"].effectColor = COLOR.EffColor_Gray;
            mLabels["Join"].spacingX = 0;
            mSprites["RunFor"].collider.enabled = false;
        }
        else
        {
            mSprites["RunFor"].spriteName = "btn_new_red";
            mLabels["Join"].text = TEXT.LABEL("JoinSelect");
            mLabels["Join"].effectColor = COLOR.EffColor_Red;
            mLabels["Join"].spacingX = 3;

            mSprites["RunFor"].collider.enabled = true;
        }

        string msg = string.Format(TEXT.MESSAGE("CampFamousV"), famous);
        mLabels["Text"].text = msg;

        grid.Reposition();
    }

    #region Event
    void OnClickClose(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick1);
        SetVisible(false,false);
    }

    void OnRunFor(GameObject go)
    {
        if (TeamManager.InTeam)
        {
            UI.FloatingBox(TEXT.MESSAGE("CampRunForError"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            return;
        }

        // childCount counts every grid child, active or not. With two or more, the player must
        // confirm a PK before running; otherwise RunFor is sent directly.
        if (grid.transform.childCount >= 2)
        {
            UI.MessageBoxInfo1(TEXT.MESSAGE("CampFamousPK"), "MESSAGE_PK", "MESSAGE_NO", false, "UI_Overstory", new MessageCallback_YesNo(MessageBoxCallback));
        }
        else
        {
            CampManager.RunFor();
        }
    }

    static void MessageBoxCallback(bool isYes)
    {
        if (isYes)
        {
            CampManager.RunFor();
        }
    }
    #endregion

    /// <summary>
    /// Moves the scroll view back to its start and zeroes the clip offset, then waits until the end
    /// of the frame before repositioning the grid.
    /// </summary>
    IEnumerator Reset()
    {
        grid.transform.parent.localPosition = Vector3.up * -12.1f;
        grid.transform.parent.GetComponent<UIPanel>().clipOffset = Vector2.zero;

        yield return new WaitForEndOfFrame();
        grid.Reposition();
    }

    protected override void OnOpen()
    {
        base.StartCoroutine(Reset());

        //Next election time
        Data config = DataListManager.inst.GetData("CampConfig", 1);

        // A configured day of 7 is mapped to 0 so it matches DayOfWeek, where Sunday is 0.
        int electionDay = (config.GetInt("CampElectionDay") != 7) ? config.GetInt("CampElectionDay") : 0;
        string[] electionTime = config.GetString("CampElectionTime").Split(':');

        DateTime sTime = RefreshTimer.inst.GetSyncTime();
        // Days until the next election day this week or the following one. For example, Wednesday
        // (3) with a Sunday election (0) gives 0 + 7 - 3 = 4 days; the same weekday gives 0.
        int spanDay = ((int)sTime.DayOfWeek <= electionDay) ? (electionDay - (int)sTime.DayOfWeek) : (electionDay + 7 - (int)sTime.DayOfWeek);
        DateTime electionDate = sTime.AddDays(spanDay);
        // The time comes from an "hour:minute" string; seconds are set to 0.
        electionDate = new DateTime(electionDate.Year, electionDate.Month, electionDate.Day, ZALVEROUtil.ToInt(electionTime[0]), ZALVEROUtil.ToInt(electionTime[1]), 0);

        TimeSpan span = electionDate - sTime;
        // On election day after the set time the span is negative, so no countdown runs and the
        // label is cleared.
        if (span.Ticks > 0)
        {
            base.StartCoroutine(DoTimer(span, mLabels["Time"]));
        }
        else
        {
            mLabels["Time"].text = string.Empty;
        }
    }

    /// <summary>
    /// Counts down in whole minutes, using Time.time rather than the sync clock. Seconds are
    /// dropped from the start value, and each 60 seconds elapsed removes one minute, borrowing from
    /// hours and days. For example, 1 day 0 h 0 min becomes 0 days 23 h 59 min after the first
    /// minute.
    /// </summary>
    IEnumerator DoTimer(TimeSpan ts, UILabel label)
    {
        float lastTime = Time.time;
        int day = (ts.Days <= 0) ? 0 : ts.Days;
		int hour = (ts.TotalSeconds <= 0) ? 0 : ts.Hours;
        int minute = (ts.TotalSeconds <= 0) ? 0 : ts.Minutes;
        label.enabled = true;
        label.text = string.Format(TEXT.MESSAGE("CampVoteRestTime"), day, hour, minute);

        while (day > 0 || hour > 0 || minute > 0)
        {
            if ((Time.time - lastTime) >= 60)
            {
                minute -= 1;
                if (minute < 0)
                {
                    minute = 59;
                    hour -= 1;
                }

                if (hour < 0)
                {
                    hour = 23;
                    day -= 1;
                }

                // Keeps days from going negative once the last hour has been borrowed.
                if (day < 0)
                {
                    day = 0;
                }
                lastTime = Time.time;
                label.text = string.Format(TEXT.MESSAGE("CampVoteRestTime"), day, hour, minute);
            }
            yield return new WaitForEndOfFrame();
        }
        // The label is cleared once day, hour and minute all reach zero.
        label.text = string.Empty;
    }
    void OnDestroy()
    {
        // Stops the timer and reset coroutines along with the panel.
        base.StopAllCoroutines();
    }

    protected override void OnInvalidate()
    {

    }
}
