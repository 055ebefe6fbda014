// Find a player by name and show him as a row to add.
using UnityEngine;

public class Panel_FriendsInfo : IPanel
{
    UIInput mInput;
    Transform mGrid;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_FriendsInfo>(this);
        mInput = transform.Find("Input_Name").GetComponent<UIInput>();
        mGrid = transform.Find("Grid");
        UIEventListener.Get(transform.Find("Button_Find").gameObject).onClick = OnFindClick;
        UIEventListener.Get(transform.Find("Button_Close").gameObject).onClick = go => SetVisible(false);
    }

    void OnFindClick(GameObject go)
    {
        string name = mInput.value.Trim();
        if (string.IsNullOrEmpty(name))
        {
            UI.FloatingBox(TEXT.MESSAGE("InputTip"), 100);
            return;
        }
        Friends.Find(name, OnFind);
    }

    void OnFind(IFriend friend)
    {
        for (int i = mGrid.childCount - 1; i >= 0; i--)
            Destroy(mGrid.GetChild(i).gameObject);
        if (friend != null)
            UI.CreateListItem<ListItem_Friends>(mGrid, Vector3.zero, null, "UI/ListItem/Friends/").Init(2, friend);
    }
}
