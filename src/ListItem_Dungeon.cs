/*
 * Renders one dungeon entry in a list. Awake caches the child labels and sprites by name, and Init
 * fills the icon, title and stars from a DungeonInfo and toggles the highlight and new-badge
 * sprites. Init also switches between a lit, clickable look and a dark, non-clickable one
 * depending on whether the dungeon is locked. A click on an unlocked item opens the shared
 * Panel_DungeonEntry for that dungeon ID when the dungeon can be entered, and otherwise shows the
 * player's limit message. Init must run after Awake, because it indexes the cached dictionaries.
 */
using System.Collections.Generic;
using UnityEngine;

public class ListItem_Dungeon : MonoBehaviour
{
    private const string Star = "star";
    private const string StarDark = "star_dark";

    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    /// <summary>
    /// Static, so one callback slot is shared across all instances; OnItemClick invokes Done after
    /// opening the entry panel, and only if it is set.
    /// </summary>
    public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();
    private DungeonInfo mCurDungeon;

    private void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
    }

    public void Init(DungeonInfo info, bool isSelect)
    {
        mCurDungeon = info;

        int star = mCurDungeon.StarNum;

        UI.UpdateItemIconSprite(mSprites["Icon"], mCurDungeon.Altas, mCurDungeon.Icon);
        UpdateStar(mCurDungeon.StarNum);
        mLabels["Title"].text = mCurDungeon.Name;

        if (isSelect)
        {
            mSprites["BgLight"].enabled = true;
            mSprites["New"].enabled = true;
        }
        else
        {
            mSprites["BgLight"].enabled = false;
            mSprites["New"].enabled = false;
        }

        // Locked items get a black-tinted icon, a dark background and no click handler; clearing
        // onClick removes any handler left by an earlier Init on the same object.
        if ((int)mCurDungeon.DungeonStat != (int)DungeonInfo.Stat.LOCKED)
        {
            mSprites["Icon"].color = COLOR.WhiteColor;
            mSprites["Bg"].spriteName = "listitem_bg";
            UIEventListener.Get(gameObject).onClick = OnItemClick;
        }
        else if ((int)mCurDungeon.DungeonStat == (int)DungeonInfo.Stat.LOCKED)
        {
            mSprites["Icon"].color = COLOR.BlackColor;
            mSprites["Bg"].spriteName = "listitem_bg_dark";
            UIEventListener.Get(gameObject).onClick = null;
        }
    }

    /// <summary>
    /// 更新星星状态
    /// </summary>
    /// <param name="cnt">已达成目标数</param>
    private void UpdateStar(int cnt)
    {
        // All three stars are reset to dark first, then lit in order by threshold: cnt 2 lights
        // Star1 and Star2 and leaves Star3 dark, cnt 0 or below leaves all dark, and any value
        // above 3 lights all three.
        mSprites["Star1"].spriteName = StarDark;
        mSprites["Star2"].spriteName = StarDark;
        mSprites["Star3"].spriteName = StarDark;

        if (cnt > 0)
        {
            mSprites["Star1"].spriteName = Star;
        }
        if (cnt > 1)
        {
            mSprites["Star2"].spriteName = Star;
        }
        if (cnt > 2)
        {
            mSprites["Star3"].spriteName = Star;
        }
    }

    private void OnItemClick(GameObject obj)
    {
        if (mCurDungeon.CanEnter == true)
        {
            Panel_DungeonEntry panel = UI.GetPanel<Panel_DungeonEntry>();

            // The ID is assigned before Invalidate so the panel refreshes for this dungeon before
            // it is shown.
            panel.ID = mCurDungeon.ID;
            panel.Invalidate();
            panel.SetVisible(true);

            if (GuideDoneList.Done != null)
                GuideDoneList.Done();
        }
        else
        {
            PLAYER.ShowLimitInfomation(mCurDungeon);
        }
    }
}
