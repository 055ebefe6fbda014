// The teams published for the chosen team dungeon
// (TeamManager.teamList, one ListItem_DungeonTeam each); create a team for it or publish the own one.
using UnityEngine;

public class Panel_TeamNormalDungeon : IPanel
{
    private Transform mGrid;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_TeamNormalDungeon>(this);
        mGrid = transform.Find("ScrollView/Grid");
        UIEventListener.Get(transform.Find("Close").gameObject).onClick = go => SetVisible(false);
        UIEventListener.Get(transform.Find("Create").gameObject).onClick = go => TeamManager.CreateTeam(TeamManager.TeamType, TeamManager.TeamType);
        UIEventListener.Get(transform.Find("Publish").gameObject).onClick = go => TeamManager.PublishTeam();
    }

    protected override void OnOpen()
    {
        Invalidate();
    }

    protected override void OnInvalidate()
    {
        while (mGrid.childCount > 0)
            Object.DestroyImmediate(mGrid.GetChild(0).gameObject);
        foreach (Team team in TeamManager.teamList)
        {
            ListItem_DungeonTeam item = UI.CreateListItem<ListItem_DungeonTeam>(mGrid, Vector3.zero);
            item.teamType = TeamManager.TeamType;
            item.Init(team, TeamManager.TeamType);
        }
        mGrid.GetComponent<UIGrid>().Reposition();
    }
}
