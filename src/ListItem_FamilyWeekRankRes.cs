// One row of the family war's weekly ranking (rank, family, leader, week contribution).
using UnityEngine;

public class ListItem_FamilyWeekRankRes : MonoBehaviour
{
    FamilyInfo mInfo;

    public void Init(FamilyInfo info, int index)
    {
        mInfo = info;
        transform.Find("Rank").GetComponent<UILabel>().text = (index + 1).ToString();
        transform.Find("FamilyName").GetComponent<UILabel>().text = info.Name;
        transform.Find("Name").GetComponent<UILabel>().text = info.TopOne != null ? info.TopOne.Name : string.Empty;
        transform.Find("Contribution").GetComponent<UILabel>().text = info.WeekContribute.ToString();
    }
}
