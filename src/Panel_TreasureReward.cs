// The rewards just won (a treasure event, a quest turned in, a box opened).
using System.Collections.Generic;
using Share;
using UnityEngine;

public class Panel_TreasureReward : IPanel
{
    private Transform mGrid;
    private UILabel mTitle;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_TreasureReward>(this);
        mGrid = transform.Find("Grid");
        mTitle = transform.Find("Title").GetComponent<UILabel>();
        UIEventListener.Get(transform.Find("Confirm").gameObject).onClick = OnConfirmClick;
    }

    /// <summary>type: the treasure event kind (RandomEvent), 0 for other rewards.</summary>
    public void Init(List<PLAYER.RewardInfo> rewards, int type = 0)
    {
        // A positive type picks the label key "TreasureEvent" + type, so 3 gives "TreasureEvent3".
        // A type of 0 or less uses "GetReward".
        mTitle.text = TEXT.LABEL(type > 0 ? "TreasureEvent" + type : "GetReward");
        // DestroyImmediate lowers childCount at once. Destroy only acts at the end of the frame,
        // so this loop would never end with it.
        while (mGrid.childCount > 0)
            Object.DestroyImmediate(mGrid.GetChild(0).gameObject);
        foreach (PLAYER.RewardInfo reward in rewards)
        {
            ListItem_ItemNew item = UI.CreateListItem<ListItem_ItemNew>(mGrid, Vector3.zero);
            int id = ZALVEROUtil.ToInt(reward.ID);
            // Rewards with DataInfo and an id of 1000 or more are shown as cards built from that
            // data, marked as not in the bag. Everything else is shown from its id and count.
            if (reward.DataInfo != null && id >= 1000)
            {
                item.inPackage = false;
                item.Init(new CardInfo(reward.DataInfo));
            }
            else
                item.Init(id, ZALVEROUtil.ToInt(reward.Num), true);
        }
        // The grid is laid out once, after every reward item exists.
        mGrid.GetComponent<UIGrid>().Reposition();
    }

    void OnConfirmClick(GameObject go)
    {
        SetVisible(false);
        QuestManager.isTreasureComplete = false;
    }
}
