// The emoticon picker of the chat input.
using UnityEngine;

public class Panel_ChatEmoticon : IPanel
{
    public bool ChannelMode = true;

    public void SetShowMode(bool channelMode)
    {
        ChannelMode = channelMode;
    }

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_ChatEmoticon>(this);
        Transform group = transform.Find("Grid");
        DataProperty.DataList list = DataProperty.DataListManager.inst.GetDataList("Emoticon");
        for (int i = 0; list != null && i < list.Count; i++)
        {
            // Seven icons to a row, 80 units apart: entry 9 sits in column 2, row 1, at (160,
            // -80). Without the Emoticon list nothing is made.
            ListItem_ChatEmoticon item = UI.CreateListItem<ListItem_ChatEmoticon>(group, new Vector3((i % 7) * 80, -(i / 7) * 80, 0), null, "UI/ListItem/Chat/");
            if (item != null) item.Bind(list.GetByIndex(i));
        }
    }
}
