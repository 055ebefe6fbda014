/*
 * Displays one holiday entry and grows its background sprite to fit the description text.
 */
using UnityEngine;
using DataProperty;

public class ListItem_ActivityHoliday : MonoBehaviour
{
    UILabel labelName;
    UILabel labelTime;
    UILabel labelDetail;
    UISprite bg;
    Data myData;
    public int offset;

    /// <summary>
    /// Awake must run first. Example: with bg height 100 and a label that grows from 20 to 50, the
    /// delta is 30, so offset is 80 and bg becomes 130. Each call adds to the current bg height.
    /// </summary>
    public void Init(Data data)
    {
        myData = data;

        labelName.text = data.GetString("HolidayName");
        labelTime.text = data.GetString("EndTime");
        int a = labelDetail.height;
        labelDetail.text = data.GetString("Description");
        offset = (int)(bg.height * 0.5f) + (labelDetail.height - a);
        bg.height += labelDetail.height - a;
    }

    void Awake()
    {
        labelName = transform.Find("TitleBg/Name").GetComponent<UILabel>();
        labelTime = transform.Find("Time").GetComponent<UILabel>();
        labelDetail = transform.Find("Detail").GetComponent<UILabel>();
        bg = transform.Find("Bg").GetComponent<UISprite>();
    }
}
