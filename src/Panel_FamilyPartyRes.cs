/*
 * Shows the family party result. On open it turns off auto-hunt, builds the merged reward list,
 * and starts staged coroutines. At 0.15 s a sound plays, at 0.35 s the HUD panels are hidden, and
 * at 0.41 s time scale is reset and the panel slides in from above. CheckEnd then sets isFinish
 * after one second and, five seconds later, closes and leaves the dungeon if CloseUI is true.
 * Confirm closes and leaves at once, and OnClose destroys the created list items.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using DataProperty;
using Share;

public class Panel_FamilyPartyRes : IPanel
{
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    private UIScrollView mItemRoot;
    private Transform mGrid;

    /// <summary>
    /// The delayed close in CheckEnd happens only when this is true; it starts false.
    /// </summary>
    public bool CloseUI = false;
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_FamilyPartyRes>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mItemRoot = transform.FindChild("Item").FindChild("ItemRoot").GetComponent<UIScrollView>();
        mGrid = mItemRoot.GetComponent<Transform>().FindChild("GridRoot");

        UIEventListener.Get(mSprites["Confirm"].gameObject).onClick += this.OnConfirmClick;
    }

    protected override void OnOpen()
    {
        // The panel starts 925 units above centre so that the tween in Open_delaytime can slide it
        // down to the origin.
        base.transform.localPosition = new Vector2(0, 925);

        PLAYER.DisableAutoHuntMode();
        // The auto state is reset only when the player info panel reports auto-hunt. OnClose
        // repeats this check.
        if(UI.GetPanel<Panel_PlayerInfoSimple>().IsAutoHunt())
        {
            PLAYER.ResetAuto(false);
        }
        
        Invalidate();
        StartCoroutine(SOUND.PlaySoundDelay("Sound/system/dun_complete2", 0.15f));
        StartCoroutine(Close_PlayerInfo(0.35f));
        StartCoroutine(Open_delaytime(0.41f));
        SOUND.PlaySound("Sound/system/jjc_huanhu");
    }

    protected override void OnInvalidate()
    {
        UpdateReward();
    }

    private void OnConfirmClick(GameObject obj)
    {
        this.SetVisible(false);
        PLAYER.SendDungeonLeave();
    }

    /// <summary>
    /// Time.time follows time scale, so this one-second wait stretches if timeScale is below 1.
    /// </summary>
    IEnumerator CheckEnd(float time)
    {
        float lastTime = Time.time;
        while(Time.time-lastTime<time)
        {
            yield return new WaitForEndOfFrame();
        }
        this.isFinish = true;
        yield return new WaitForSeconds(5);
        if (CloseUI == true)
        {
            SetVisible(false);
            PLAYER.SendDungeonLeave();
        }
    }
    IEnumerator Close_PlayerInfo(float delaytime)
    {
        yield return new WaitForSeconds(delaytime);
        UI.SetVisiblePanel<Panel_Attack>(false);
        UI.SetVisiblePanel<Panel_MiniMap>(false);
        UI.SetVisiblePanel<Panel_PlayerInfoSimple>(false);
    }
    IEnumerator Open_delaytime(float delaytime)
    {
        yield return new WaitForSeconds(delaytime);
        // Time scale goes back to 1, and fixedDeltaTime is set to 0.03 × 1 = 0.03.
        Time.timeScale = 1f;
        Time.fixedDeltaTime = 0.03f * Time.timeScale;

        SOUND.PlaySound("Sound/system/sys_status_wiz_up");
        TweenPosition.Begin(this.gameObject, 0.25f, Vector2.zero);
        StartCoroutine(CheckEnd(1.0f));
    }

    /// <summary>
    /// Merges ITEM and PET rewards by DataInfo.ID and adds up their Num. For two entries with ID 5
    /// and Num "2" and "3", the first is stored as "2", and the second adds 2 + 3 to make "5". One
    /// list item is then created per distinct ID.
    /// </summary>
    void UpdateReward()
    {
        UIGrid grid = mGrid.GetComponent<UIGrid>();
        int exp = 0;
        Dictionary<int, PLAYER.RewardInfo> dic = new Dictionary<int, PLAYER.RewardInfo>();
        for (int i = 0; i < PLAYER.FamilyPartyRewards.Count; i++)
        {
            var info = PLAYER.FamilyPartyRewards[i];
            if(info.Type == PLAYER.RewardInfo.RewardType.EXP)
            {
                exp += int.Parse(info.Num);
            }
            else if (info.Type == PLAYER.RewardInfo.RewardType.ITEM || 
                info.Type == PLAYER.RewardInfo.RewardType.PET)
            {
                var num = int.Parse(info.Num);
                var value = 0;

                if (!dic.ContainsKey(info.DataInfo.ID))
                {
                    dic.Add(info.DataInfo.ID, info);
                }
                else
                {
                    value = int.Parse(dic[info.DataInfo.ID].Num);
                }
                // The sum is written into the first RewardInfo seen for that ID, which is an entry
                // of PLAYER.FamilyPartyRewards itself.
                dic[info.DataInfo.ID].Num = (value + num).ToString();
            }
        }

        foreach (var info in dic.Values)
        {
            var item = UI.CreateListItem<ListItem_DungeonItem>(mGrid, Vector3.zero, null, "UI/ListItem/Dungeon/");
            item.Atlas = info.AtlasName;
            item.Icon = info.Icon;
            item.SetData(info.DataInfo);
            if (info.Type == PLAYER.RewardInfo.RewardType.ITEM)
            {
                item.SetType(ListItem_DungeonItem.ItemType.ITEM);
            }
            else
            {
                item.SetType(ListItem_DungeonItem.ItemType.PET);
            }

            item.Num = info.Num;
            var card = new Share.CardInfo(info.DataInfo);
            item.OnAvalidate(false);
            StartCoroutine(item.PlayItemAnimator(0.8f, "UI/Controller/ListItem_DungeonItem1"));
        }
        
        mLabels["ExpVal"].enabled = true;
        mLabels["ExpVal"].text = string.Format(TEXT.LABEL("ReceiveEXP"), PLAYER.FamilyPartyExp);
        // Dungeon type 7 shows the experience text in purple; all other types show it in green.
        if (PLAYER.CurDungeonInfo.DungeonType == 7)
            mLabels["ExpVal"].color = COLOR.Tip_Purple;
        else
            mLabels["ExpVal"].color = COLOR.Tip_Green;
        grid.Reposition();
    }

    protected override void OnClose()
    {
        PLAYER.DisableAutoHuntMode();
        if (UI.GetPanel<Panel_PlayerInfoSimple>().IsAutoHunt())
        {
            PLAYER.ResetAuto(false);
        }
        ClearOriginItem();
    }

    /// <summary>
    /// Skips if OnAwake never found the grid. GetComponentsInChildren without arguments returns
    /// only active items.
    /// </summary>
    private void ClearOriginItem()
    {
        if (mGrid == null)
        {
            return;
        }

        var items = mGrid.GetComponentsInChildren<ListItem_DungeonItem>();

        foreach (var item in items)
        {
            GameObject.Destroy(item.gameObject);
        }
    }
}
