// The wedding lottery (the player's numbers, the diamonds in the pool, the drawn numbers and the player's wins).
using System.Collections.Generic;
using UnityEngine;

public class Panel_WeddingReward : IPanel
{
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_WeddingReward>(this);
        UIEventListener.Get(transform.Find("Close").gameObject).onClick = delegate { SetVisible(false, false); };
    }

    public void UpdateMyNums()
    {
        var mgr = WeddingManager.inst;
        transform.Find("MyNums").GetComponent<UILabel>().text = string.Join(" ", mgr.myNums);
        transform.Find("Diamond").GetComponent<UILabel>().text = mgr.rewardDiamond.ToString();
    }

    public void ShowResult(List<string> numbers, List<int> myCounts)
    {
        UpdateMyNums();
        transform.Find("Numbers").GetComponent<UILabel>().text = string.Join(" ", numbers);
        transform.Find("MyCounts").GetComponent<UILabel>().text = string.Join(" ", myCounts);
    }
}
