/*
 * Sorts family rank list items by their HistoryContribution, highest first, whenever the NGUI grid
 * orders its children.
 */
using UnityEngine;

public class FamilyRankGrid : UIGrid
{
    protected override void Sort(BetterList<Transform> list)
    {
        list.Sort(delegate(Transform c1, Transform c2)
        {
            ListItem_FamilyRankRes l1 = c1.GetComponent<ListItem_FamilyRankRes>();
            ListItem_FamilyRankRes l2 = c2.GetComponent<ListItem_FamilyRankRes>();

            // Equal contributions compare as 0, and a larger value returns -1 so it goes first.
            if (l1.Info.HistoryContribution == l2.Info.HistoryContribution)
            {
                return 0;
            }
            else if (l1.Info.HistoryContribution > l2.Info.HistoryContribution)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        });
    }
}
