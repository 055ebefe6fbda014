// One line of arena rewards, a title and its reward icons with counts.
using System.Collections.Generic;
using UnityEngine;

public class ListItem_ArenaRewardGroup : MonoBehaviour
{
    public UIGrid myGrid;
    private UILabel mTitle;

    void Awake()
    {
        mTitle = transform.Find("Title").GetComponent<UILabel>();
        myGrid = transform.Find("Grid").GetComponent<UIGrid>();
    }

    public void Init(string title, List<string> iconNames, List<int> counts)
    {
        mTitle.text = title;
        // DestroyImmediate drops the child count at once. Plain Destroy keeps children until the
        // end of the frame, so this loop would never finish.
        while (myGrid.transform.childCount > 0)
            Object.DestroyImmediate(myGrid.transform.GetChild(0).gameObject);
        // counts must be at least as long as iconNames. Each icon name is parsed to an int for
        // ListItem_ItemNew.Init.
        for (int i = 0; i < iconNames.Count; i++)
        {
            ListItem_ItemNew item = UI.CreateListItem<ListItem_ItemNew>(myGrid.transform, Vector3.zero);
            item.Init(ZALVEROUtil.ToInt(iconNames[i]), counts[i], true);
        }
        // Lays the new items out after all of them exist.
        myGrid.Reposition();
    }
}
