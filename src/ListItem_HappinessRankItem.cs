// The project's rank entry for couples (missing from the tree): asks for the happiness ranking
// (Request_GetLoverRanking) and lists WeddingManager's rankings as Listitem_HappinessRank rows; the
// bottom bar shows the player's own couple when it is ranked.
using UnityEngine;

public class ListItem_HappinessRankItem : ListItem_RankItem
{
    public override void Select(string parent, string child)
    {
        base.Select(parent, child);
        NET.GAME_REQ.Request_GetLoverRanking();
        UI.Wait(true);
    }

    public override void Refresh()
    {
        UI.ReleaseWait();
        WeddingManager manager = WeddingManager.inst;
        WeddingManager.RankingInfo mine = manager.myRankingInfo;
        bottom.gameObject.SetActive(mine != null && mine.rank > 0);
        if (bottom.gameObject.activeSelf)
        {
            mLabels["MyName"].text = mine.name1 + " & " + mine.name2;
            mLabels["Rank"].text = mine.rank.ToString();
        }
        while (grid.transform.childCount > manager.rankings.Count)
            DestroyImmediate(grid.transform.GetChild(grid.transform.childCount - 1).gameObject);
        for (int i = 0; i < manager.rankings.Count; i++)
        {
            Listitem_HappinessRank row = i < grid.transform.childCount ? grid.transform.GetChild(i).GetComponent<Listitem_HappinessRank>()
                : UI.CreateListItem<Listitem_HappinessRank>(grid.transform, Vector3.zero);
            row.Init(manager.rankings[i]);
        }
        grid.Reposition();
    }
}
