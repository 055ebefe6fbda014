/*
 * Death screen with two choices: a recall revive of the type in the player state, or an immediate
 * full-HP revive paid in diamonds. OnOpen sets the texts and, when free seconds remain, starts
 * DoTimer, which counts them down and then calls UpdateReviveBtn by name. That method activates
 * child 1 of the Revive sprite, and OnButton_Revive treats an active child 1 as a free revive and
 * skips the diamond check. InitReviveBtn restores the paid state on each open.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;

public class Panel_Dead : IPanel
{
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_Dead>(this);

        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);

        EnableFade(1f);

        UIEventListener.Get(mSprites["Recall"].gameObject).onClick = OnButton_Recall;
        UIEventListener.Get(mSprites["Revive"].gameObject).onClick = OnButton_Revive;
        openTime = Time.time;
    }

    protected override void OnOpen()
    {
        // Only HOME and ENTRANCE set the recall text here. Other types keep the text from the
        // previous open.
        if (PLAYER.ReviveType == Util.ReviveType.HOME)
        {
            mLabels["Recall"].text = TEXT.LABEL("HomeRevive");
            mLabels["Text1"].enabled = false;
        }
        else if (PLAYER.ReviveType == Util.ReviveType.ENTRANCE)
        {
            mLabels["Recall"].text = TEXT.LABEL("EntranceRevive");
            mLabels["Text1"].enabled = false;
        }

        // This is checked after the revive type, so a boss dungeon shows the cancel text and Text1
        // whatever that type is.
        if(PLAYER.IsBossDungeon)
        {
            mLabels["Recall"].text = TEXT.LABEL("CancelFight");
            mLabels["Text1"].enabled = true;
        }
        mLabels["Diamond"].text = TEXT.LABEL("ReviveImmed") + "     " + PLAYER.ReviveCost;
        mLabels["Immed"].text = TEXT.LABEL("ReviveImmed1");
        isTimePass = false;

        int seconds = PLAYER.ReviveSeconds;
        if(seconds == 999999)//没有免费时间
        {
            mLabels["Text2"].gameObject.SetActive(false);
        }
        else
        {
            mLabels["Text2"].gameObject.SetActive(true);
            // With 0 seconds, Text2 stays active but no timer starts, so the button is not
            // switched to the free state.
            if (seconds > 0)
            {
                // Invoke looks the method up by this string, so renaming UpdateReviveBtn breaks
                // the switch without a compile error.
                StartCoroutine(DoTimer(seconds, mLabels["Text2"], "UpdateReviveBtn"));
            }
        }
        

        // When seconds > 0, DoTimer yields before it can finish, so this reset runs before the
        // timer switches the button.
        InitReviveBtn();
    }

    float openTime;
    bool isTimePass;
    public void OnButton_Recall(GameObject go)
    {
        FamilyDungeonManager manager = FamilyDungeonManager.Inst;
        // In a family dungeon with no result panel showing, recall leaves the dungeon instead and
        // flags the leave as coming from a revive.
        if (manager.IsInFamilyDungeon())
        {
            if (UI.IsPanelVisible<Panel_FamilyDungeonRes>())
            {
                UI.Wait(true);
                NET.GAME_REQ.Revive(PLAYER.ReviveType);
                SetVisible(false);
            }
            else
            {
                UI.Wait(true);
                FamilyDungeonManager.Inst.LeaveFromRevive = true;
                FamilyDungeonManager.Inst.RequestLeaveDungeon();
                SetVisible(false);
            }
        }
        else
        {
            UI.Wait(true);
            NET.GAME_REQ.Revive(PLAYER.ReviveType);
            SetVisible(false);
        }
    }

    public void OnButton_Revive(GameObject go)
    {
        // The checks run in order: the revive limit first, then the free state, then whether the
        // diamond balance covers ReviveCost. With a cost of 10 and 8 diamonds, the pay prompt
        // opens.
        if (PLAYER.ExceededLimit)
        {
            UI.FloatingBox(TEXT.MESSAGE("ReviveTimeExceeded"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
        }
        else if (mSprites["Revive"].transform.GetChild(1).gameObject.activeSelf)
        {
            UI.Wait(true);
            NET.GAME_REQ.Revive(Util.ReviveType.FULLHP_SHOWUP);
            SetVisible(false);
        }
        else if (PLAYER.ReviveCost <= PLAYER.Currrencise[CurrenciesType.Diamond])
        {
            UI.Wait(true);
            NET.GAME_REQ.Revive(Util.ReviveType.FULLHP_SHOWUP);
            SetVisible(false);
        }
        else
        {
            UI.MessageBox_YesNo(TEXT.MESSAGE("NOTENOUGH_DIAMOND"), UI.PayBoxCallBack);
        }
    }

    IEnumerator DoTimer(int seconds, UILabel label, string finishCall)
    {
        float lastTime = Time.time;
        // The count is split into hours, minutes and seconds so that minutes stay below 60.
        int hour = seconds / 3600;
        int minute = (seconds % 3600) / 60;
        int second = seconds % 60;
        // DateTime rejects hours above 23, so seconds must stay below 86400.
        DateTime dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hour, minute, second);
        string str = string.Format("{0:mm : ss}", dt);
        label.text = PLAYER.PROPADD_Color + str + "[-]" + TEXT.LABEL("ReviveFree");
        label.enabled = true;

        while (hour > 0 || minute > 0 || second > 0)
        {
            // Every frame checks the elapsed time but takes off at most one second per check, and
            // lastTime restarts from now.
            if (Time.time - lastTime >= 1f)
            {
                // The borrow works like this: 1:00 becomes 0:59 because second drops to -1, wraps
                // to 59, and minute drops to 0.
                second--;
                if (second < 0)
                {
                    second = 59;
                    minute--;
                }
                if (minute < 0 )
                {
                    minute = 59;
                    hour--;
                }
                if(hour<0)
                {
                    hour = 0;
                }

                lastTime = Time.time;
                dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hour, minute, second);
                str = string.Format("{0:mm:ss}", dt);
                label.text = PLAYER.PROPADD_Color + str + "[-]" + TEXT.LABEL("ReviveFree");
            }
            yield return new WaitForEndOfFrame();
        }

        // This is reached once all three parts are zero. Hours are counted but not shown by the
        // mm:ss format.
        isTimePass = true;
        
        label.enabled = false;

        Invoke(finishCall, 0f);
    }

    void InitReviveBtn()
    {
        mSprites["Revive"].transform.GetChild(0).gameObject.SetActive(true);
        mSprites["Revive"].transform.GetChild(1).gameObject.SetActive(false);
    }
    void UpdateReviveBtn()
    {
        mSprites["Revive"].transform.GetChild(0).gameObject.SetActive(false);
        mSprites["Revive"].transform.GetChild(1).gameObject.SetActive(true);
    }
}
