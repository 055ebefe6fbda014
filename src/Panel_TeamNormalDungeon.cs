// The teams published for the chosen team dungeon
// (TeamManager.teamList, one ListItem_DungeonTeam each); create a team for it or publish or unpublish the own one,
// or call for help (players in no team are asked to join it).
using UnityEngine;

public class Panel_TeamNormalDungeon : IPanel
{
    private Transform mGrid;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_TeamNormalDungeon>(this);
        mGrid = transform.Find("ScrollView/Grid");
        UIEventListener.Get(transform.Find("Close").gameObject).onClick = go => SetVisible(false);
        UIEventListener.Get(transform.Find("Create").gameObject).onClick = go => TeamManager.CreateTeam(TeamManager.TeamType, TeamManager.NewTeamType);
        UIEventListener.Get(transform.Find("Publish").gameObject).onClick = go => TeamManager.PublishTeam();
        UIEventListener.Get(transform.Find("Unpublish").gameObject).onClick = go => TeamManager.UnpublishTeam();
        UIEventListener.Get(transform.Find("Help").gameObject).onClick = go => TeamManager.NeedHelp();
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
            // The tile tells the team dungeons apart by their DungeonType, and checks its day's count (cType1) and buys (cType2).
            DungeonInfo info = PLAYER.GetTeamDungeon(TeamManager.TeamType);
            item.teamType = info != null ? info.DungeonType : TeamManager.TeamType;
            switch (item.teamType)
            {
                case 9: case 10: case 11:
                    item.cType1 = CurrenciesType.TeamNormalDungeonCount_1 + (item.teamType - 9);
                    item.cType2 = CurrenciesType.TeamNormalDungeonBuyFreq_1 + (item.teamType - 9);
                    break;
                case 14: item.cType1 = CurrenciesType.TeamGuardDungeonCount; item.cType2 = CurrenciesType.TeamGuardDungeonBuyFreq; break;
                case 23: item.cType1 = CurrenciesType.TowerDungeonCount; break;
            }
            item.Init(team, TeamManager.TeamType);
        }
        mGrid.GetComponent<UIGrid>().Reposition();
    }
}
