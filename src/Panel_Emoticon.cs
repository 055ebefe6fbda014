/*
 * Fills the emoticon panel with one list item per entry of the "Emoticon" data table, at most 20.
 * The items are placed in rows of seven from start_offset, 80 units apart, and each is bound to
 * its data row.
 */
using UnityEngine;

/*
 * 实现 发送表情频道
 */
public class Panel_Emoticon : IPanel
{
    Transform m_group_emoticon;
    public Vector3 icon_step = new Vector3(80, 80, 0);
    public Vector3 start_offset = new Vector3(-640, 128, 0);
    int m_horz_count = 7;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_Emoticon>(this);
        m_group_emoticon = transform.FindChild("_Group_Emoticon");
        BindUI_Emoticon();

        SetShowPosition_BottomRight();
    }

    void BindUI_Emoticon()
    {
        var lst = DataProperty.DataListManager.inst.GetDataList("Emoticon");
        Vector3 vec = Vector3.zero;
        for (int i = 0; i < lst.Count; ++i)
        {
            if (i >= 20)
                break;

            // For example, entry 9 lands in column 2 of row 1, at x = -640 + 160 = -480 and y =
            // 128 - 80 = 48.
            vec.x = start_offset.x + (i % m_horz_count) * icon_step.x;
            vec.y = start_offset.y - (i / m_horz_count) * icon_step.y;

            var item = UI.CreateListItem<ListItem_Emoticon>(m_group_emoticon, vec);
            if (item != null)
            {
                var data = lst.GetByIndex(i);
                item.Bind(data);
            }
        }
    }
}
