// One row of the camp leaderboard in Panel_RankList, shown as a ListItem_CampRankRes row.
using UnityEngine;

public class ListItem_CampRank : MonoBehaviour
{
    public void Init(CampCelebrity celebrity)
    {
        ListItem_CampRankRes res = GetComponent<ListItem_CampRankRes>();
        if (res == null)
            res = gameObject.AddComponent<ListItem_CampRankRes>();
        res.SendMessage("InitWidgets");   // its widget maps: the row has no Awake of its own
        res.Init(celebrity);
    }
}
