// The stages of one wonderland map (PageIndex), the chosen one described;
// enter it, buy entries, open the map's area box, or pray.
using System.Collections.Generic;
using Message.Server.Game.Protocol.CZ;
using UnityEngine;

public class Panel_WonderLandStage : IPanel
{
    /// <summary>
    /// Key into PLAYER.WLMap for the map shown. The box request and the stage check send it plus
    /// one, so page 0 is map 1.
    /// </summary>
    public int PageIndex;
    /// <summary>The chosen stage's id.</summary>
    public int SelectedIndex;
    /// <summary>
    /// Kept between invalidates. It is replaced by the page's first stage when its StageID does not
    /// match PageIndex + 1.
    /// </summary>
    public WLDungeonInfo CurDungeon;
    private Dictionary<string, UILabel> mLabels;
    private Transform mGrid;
    private ListItem_WonderLandStageDescription mDescription;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_WonderLandStage>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mGrid = transform.Find("Stages/Grid");
        mDescription = transform.Find("Description").GetComponent<ListItem_WonderLandStageDescription>();
        UIEventListener.Get(transform.Find("Close").gameObject).onClick = go => SetVisible(false);
        UIEventListener.Get(transform.Find("Enter").gameObject).onClick = OnEnterClick;
        UIEventListener.Get(transform.Find("Buy").gameObject).onClick = go => { UI.Wait(true, null); NET.GAME_REQ.Request_WonderLandBuyEnterNum(1); };
        // Asks for the area box of map PageIndex + 1, with 0 as the second argument.
        UIEventListener.Get(transform.Find("Box").gameObject).onClick = go => { UI.Wait(true, null); NET.GAME_REQ.Request_WonderLandBoxReward(PageIndex + 1, 0); };
        UIEventListener.Get(transform.Find("Pray").gameObject).onClick = go => UI.SetVisiblePanel<Panel_WonderLandPray>(true);
    }

    protected override void OnOpen()
    {
        Invalidate();
    }

    protected override void OnInvalidate()
    {
        // DestroyImmediate lowers childCount at once, so the loop ends.
        while (mGrid.childCount > 0)
            Object.DestroyImmediate(mGrid.GetChild(0).gameObject);
        // For an unknown page the grid stays empty and the labels keep their old text.
        if (!PLAYER.WLMap.ContainsKey(PageIndex))
            return;
        mLabels["Title"].text = PLAYER.WLMap[PageIndex].Title;
        mLabels["Count"].text = PLAYER.WonderLandEnterNumber.ToString();
        foreach (int id in PLAYER.WLMap[PageIndex].StageList)
        {
            ScrollViewItem_WonderLandMonster item = UI.CreateListItem<ScrollViewItem_WonderLandMonster>(mGrid, Vector3.zero);
            // The item's name stores the stage id, which the click handler parses back.
            item.name = id.ToString();
            item.Info = PLAYER.GetWLDungeonInfo(id);
            item.OnAvalidate();
            // The handler reads the id from the clicked object's name instead of capturing the
            // loop variable.
            UIEventListener.Get(item.gameObject).onClick = go => Select(ZALVEROUtil.ToInt(go.name));
        }
        mGrid.GetComponent<UIGrid>().Reposition();
        // The current dungeon is kept only if its StageID equals PageIndex + 1; on page 2, StageID
        // must be 3. Otherwise the page's first stage is taken, or id 0 when the page has no
        // stages.
        if (CurDungeon == null || CurDungeon.StageID != PageIndex + 1)
            CurDungeon = PLAYER.GetWLDungeonInfo(PLAYER.WLMap[PageIndex].StageList.Count > 0 ? PLAYER.WLMap[PageIndex].StageList[0] : 0);
        // If the lookup found nothing, no stage is selected and the description keeps its old
        // contents.
        if (CurDungeon != null)
            Select(CurDungeon.ID);
    }

    void Select(int id)
    {
        SelectedIndex = id;
        CurDungeon = PLAYER.GetWLDungeonInfo(id);
        mDescription.Info = CurDungeon;
        mDescription.OnInvalidate();
    }

    void OnEnterClick(GameObject go)
    {
        // Refused when no stage is chosen or the stage is locked.
        if (CurDungeon == null || CurDungeon.LockStatus == WLDungeonInfo.Status.Lock)
        {
            UI.FloatingBox(TEXT.MESSAGE("WonderLandLocked"));
            return;
        }
        // Refused when no entries are left; the Buy button adds one.
        if (PLAYER.WonderLandEnterNumber <= 0)
        {
            UI.FloatingBox(TEXT.MESSAGE("DungeonNotEnough"));
            return;
        }
        UI.Wait(true, null);
        NET.GAME_REQ.Request_EnterDungeon(CurDungeon.ID, PLAYER.CurrentActorInfo.uid, PKS_CZ_ENTER_DUNGEON.DungeonIdType.Wonderland);
    }
}
