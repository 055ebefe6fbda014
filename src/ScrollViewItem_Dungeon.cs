/*
 * Fills one page of a dungeon scroll view. The page shows either a locked notice with the unlock
 * level or a table of dungeon entries, one per ID, looked up in the player's normal or elite
 * dungeon data. Table rows are pooled: existing rows are re-initialised, missing ones are created,
 * surplus ones are hidden, and then the table is laid out again.
 */
using UnityEngine;
using System.Collections.Generic;
using DataProperty;
using Share;

public class ScrollViewItem_Dungeon : MonoBehaviour {

    private Vector3 mOriginPos;
    private UILabel mLock;
    private UISprite mArrow;
    private Transform mTable;
    private List<ListItem_Dungeon> mItem = new List<ListItem_Dungeon>();

    void Awake()
    {
        mLock = transform.FindChild("Label_Unlock").GetComponent<UILabel>();
        mArrow = transform.FindChild("Sprite_Arrow").GetComponent<UISprite>();
        mTable = transform.Find("ScrollView/Table");
    }

    public void Init(List<int> list, Panel_DungeonStage.Mode mode, bool isLock, int lockLevel)
    {
        if (isLock)
        {
            mLock.gameObject.SetActive(true);
            mTable.gameObject.SetActive(false);
            mArrow.gameObject.SetActive(false);

            mLock.text = string.Format(TEXT.LABEL("DungeonUnlock"), lockLevel);
            // A locked page returns before touching the table, so its old rows keep their state
            // and are only hidden along with the table.
            return;
        }
        else
        {
            mLock.gameObject.SetActive(false);
            mTable.gameObject.SetActive(true);
            mArrow.gameObject.SetActive(true);
        }
     
        Dictionary<int, DungeonInfo> dict = null;
        
        if (mode == Panel_DungeonStage.Mode.Normal)
        {
            dict = PLAYER.TotalNormalDungeonInfo;
        }
        else if (mode == Panel_DungeonStage.Mode.Elite)
        {
            dict = PLAYER.TotalEliteDungeonInfo;
        }

        // The count is taken before any row is created, so new rows are not counted and the
        // trailing loop only hides rows that already existed. Example: 5 children and 3 IDs reuse
        // rows 0 to 2 and hide rows 3 and 4, while 7 IDs reuse all 5 rows and create 2 more.
        int childCnt = mTable.childCount;
        int row = 0;

        for (row = 0; row < list.Count; row++)
        {
            ListItem_Dungeon item = null;

            DungeonInfo info = dict[list[row]];

            if (row < childCnt)
            {
                item = mTable.transform.GetChild(row).GetComponent<ListItem_Dungeon>();
                // The second argument is true only for the dungeon whose state is Processing.
                item.Init(info, info.DungeonStat == DungeonInfo.Stat.Processing);
                mTable.transform.GetChild(row).gameObject.SetActive(true);
            }
            else
            {
                item = UI.CreateListItem<ListItem_Dungeon>(mTable, Vector3.zero);

                item.Init(info, info.DungeonStat == DungeonInfo.Stat.Processing);
            }
        }

        for (; row < childCnt; row++)
        {
            mTable.transform.GetChild(row).gameObject.SetActive(false);
        }

        // This call is needed after rows are shown, hidden or added, so the table lays its active
        // children out again.
        mTable.GetComponent<UITable>().Reposition();
    }
}
