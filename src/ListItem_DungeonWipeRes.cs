/*
 * Displays one wipe-reward entry. Callers fill ID, GOLD, EXP and IconList and then call
 * OnAvalidate, which writes the title, exp and gold labels. It then creates one
 * ListItem_DungeonItem per reward under the Grid child of the ItemList scroll view and repositions
 * the grid.
 */
using System.Collections.Generic;
using UnityEngine;

public class ListItem_DungeonWipeRes : MonoBehaviour {
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    private UIScrollView mItemRoot;
    private Transform mGrid;

    private UIGrid iGrid;

    public int ID = 0;

    public string GOLD = string.Empty;

    public string EXP = string.Empty;

    public List<PLAYER.RewardInfo> IconList = new List<PLAYER.RewardInfo>();

    private void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mItemRoot = transform.FindChild("ItemList").GetComponent<UIScrollView>();
        mGrid = mItemRoot.GetComponent<Transform>().FindChild("Grid");
    }

    public void OnAvalidate()
    {
        // ID is zero-based, so ID 0 shows as 1 after the title text.
        mLabels["Title"].text = TEXT.LABEL("WIPEREWARD_TITLE") + " " + (ID+1);
        mLabels["Exp"].text = TEXT.LABEL("rewardEXP")+" "+EXP;
        mLabels["Gold"].text = TEXT.LABEL("rewardGold")+" "+GOLD;

        iGrid = mGrid.GetComponent<UIGrid>();

        for (int i = 0; i < IconList.Count; i++)
        {
            // Items get only an atlas and an icon, so they keep the default MONSTER styling of
            // ListItem_DungeonItem.
            ListItem_DungeonItem item = UI.CreateListItem<ListItem_DungeonItem>(mGrid, Vector3.zero, null, "UI/ListItem/Dungeon/");
            item.Atlas = IconList[i].AtlasName;
            item.Icon = IconList[i].Icon;
            item.OnAvalidate();
        }

        // Reposition lays out the children created in the loop above.
        iGrid.Reposition();
    }
}
