/*
 * Binds each VIPManager recharge item to a ListItem_VIPItem in the grid, in dictionary enumeration
 * order, once in Awake and again on each Init call.
 */
using UnityEngine;

public class VIPContent : MonoBehaviour
{
    UITable mTable;
    VIPManager mManager;
    
    void Awake()
    {
        mTable = transform.FindChild("ScrollView/Grid").GetComponent<UITable>();
        mManager = VIPManager.Inst;
        Init();
    }

    public void Init()
    {
        int i = 0;
        foreach (var v in mManager.RechargeItems)
        {
            // The grid needs at least as many children as RechargeItems has entries, because
            // GetChild throws when the index is out of range.
            ListItem_VIPItem item = mTable.transform.GetChild(i).GetComponent<ListItem_VIPItem>();
            item.Init(v.Value);
            i++;
        }
    }
}
