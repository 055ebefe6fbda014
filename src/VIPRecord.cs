// The recharge history view of Panel_VIP: the fetched records, newest first, with a button for
using System.Linq;
using UnityEngine;

// the next page and one to delete a record.
public class VIPRecord : MonoBehaviour
{
    private Transform grid;

    void Awake()
    {
        grid = transform.Find("ScrollView/Grid");
        UIEventListener.Get(transform.Find("Sprite_Next").gameObject).onClick = go => VIPManager.Inst.RequestNextPage();
    }

    public void Init()
    {
        while (grid.childCount > 0)
            DestroyImmediate(grid.GetChild(0).gameObject);
        foreach (RechargeRecord record in VIPManager.Inst.Records.Values.OrderByDescending(r => r.Time))
        {
            ListItem_RechargeRecord item = UI.CreateListItem<ListItem_RechargeRecord>(grid, Vector3.zero);
            item.InitWidget(record, OnRemove);
        }
        grid.GetComponent<UIGrid>().Reposition();
    }

    private void OnRemove(RechargeRecord record)
    {
        NET.GAME_REQ.Request_GetDeleteRechargeHistory(record.ID);
        VIPManager.Inst.Records.Remove(record.ID);
        Init();
    }
}
