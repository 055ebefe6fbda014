/*
 * Creates a ListItem_Items under the child named "Spot" plus the spot number and fills it with a
 * card.
 */
using UnityEngine;


public class ListItem_ItemAll : MonoBehaviour
{
    public void AddItemInAll(Share.CardInfo m, int spot)
    {
        ListItem_Items arrItem = UI.CreateListItem<ListItem_Items>(transform.Find("Spot" + spot), Vector3.zero);
        arrItem.Init(m);
    }
}
