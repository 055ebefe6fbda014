// The dungeon lottery, cards face down over the items of the list;
// turning one asks the server which item it is (PLAYER.SelectLottery).
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;
using UnityEngine;

public class Panel_DungeonResCard : IPanel
{
    private List<int> mItems = new List<int>();
    private Transform mGrid;
    private int mStep;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_DungeonResCard>(this);
        mGrid = transform.Find("Grid");
        UIEventListener.Get(transform.Find("Close").gameObject).onClick = go => SetVisible(false);
    }

    public void Init(List<int> itemList)
    {
        // Copied, so later changes to the caller's list don't reach the panel; mStep starts again
        // at 0 for the new draw.
        mItems = new List<int>(itemList);
        mStep = 0;
        while (mGrid.childCount > 0)
            Object.DestroyImmediate(mGrid.GetChild(0).gameObject);
        for (int i = 0; i < mItems.Count; i++)
        {
            ListItem_ItemNew card = UI.CreateListItem<ListItem_ItemNew>(mGrid, Vector3.zero);
            // Cards are named by index and start blank; a face is only filled by OnReward.
            card.name = "Card" + i;
            UIEventListener.Get(card.gameObject).onClick = OnCardClick;
        }
        mGrid.GetComponent<UIGrid>().Reposition();
    }

    void OnCardClick(GameObject go)
    {
        // Clearing the handler first means a card turns only once; mStep numbers the turns 1, 2, 3
        // in click order, and the card is captured so the reply fills the card that was clicked.
        UIEventListener.Get(go).onClick = null;
        mStep++;
        ListItem_ItemNew card = go.GetComponent<ListItem_ItemNew>();
        PLAYER.SelectLottery(mStep, msg => OnReward(card, msg));
    }

    void OnReward(ListItem_ItemNew card, PKS_ZC_DUNGEON_LOTTERY_REWARD msg)
    {
        UI.ReleaseWait();
        card.Init(msg.itemId, 1, true);
    }
}
