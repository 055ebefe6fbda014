// The single dungeon list by area, normal or elite,
// the areas (ListItem_DungeonStages) on the left and the chosen area's dungeons (ScrollViewItem_Dungeon) on the right;
// the box of the chosen area's stars.
using System.Collections.Generic;
using UnityEngine;

public class Panel_DungeonStage : IPanel
{
    public enum Mode { Normal, Elite }

    /// <summary>
    /// Kept between openings; OnOpen rebuilds the list in the mode last used.
    /// </summary>
    private Mode mMode = Mode.Normal;
    private Dictionary<string, UISprite> mSprites;
    private Transform mStageGrid;
    private ScrollViewItem_Dungeon mDungeons;
    private ListItem_DungeonStages mCurStage;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_DungeonStage>(this);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mStageGrid = transform.Find("Stages/Grid");
        mDungeons = transform.Find("Dungeons").GetComponent<ScrollViewItem_Dungeon>();
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = go => SetVisible(false);
        UIEventListener.Get(mSprites["Normal"].gameObject).onClick = go => SwitchTab(true);
        UIEventListener.Get(mSprites["Elite"].gameObject).onClick = go => SwitchTab(false);
        // The box request passes 1 for normal, 2 for elite, with the chosen area's ID.
        UIEventListener.Get(mSprites["Box"].gameObject).onClick = go => { UI.Wait(true, null); NET.GAME_REQ.Requeset_OpenDungeonRewardBox(mMode == Mode.Normal ? 1 : 2, mCurStage.Info.ID, 0); };
    }

    protected override void OnOpen()
    {
        SwitchTab(mMode == Mode.Normal);
    }

    /// <summary>true shows the normal dungeons, false the elite ones.</summary>
    public void SwitchTab(bool normal)
    {
        // Rebuilds the area list from scratch on every switch and open; mCurStage is cleared so
        // the first area made becomes the chosen one.
        mMode = normal ? Mode.Normal : Mode.Elite;
        while (mStageGrid.childCount > 0)
            Object.DestroyImmediate(mStageGrid.GetChild(0).gameObject);
        mCurStage = null;
        int level = PLAYER.CurrentActorInfo != null ? PLAYER.CurrentActorInfo.level : 0;
        foreach (DungeonMap map in PLAYER.DungeonMapInfo)
        {
            ListItem_DungeonStages item = UI.CreateListItem<ListItem_DungeonStages>(mStageGrid, Vector3.zero);
            // An area is unlocked when the player's level reaches its UnlockLevel; with no current
            // actor the level counts as 0, so every area with a positive UnlockLevel shows locked.
            item.Init(map, level >= map.UnlockLevel, normal ? 1 : 2);
            EventDelegate.Add(item.GetComponent<UIToggle>().onChange, item.OnTogChanged);
            if (mCurStage == null)
                OnStageChanged(item);
        }
        mStageGrid.GetComponent<UIGrid>().Reposition();
    }

    public void OnStageChanged(ListItem_DungeonStages stage)
    {
        // Shows the chosen area's normal or elite dungeon list, by the current mode, with its lock
        // state and unlock level.
        mCurStage = stage;
        List<int> list = mMode == Mode.Normal ? stage.Info.NormalList : stage.Info.EliteList;
        mDungeons.Init(list, mMode, stage.IsLock, stage.UnLockLevel);
    }
}
