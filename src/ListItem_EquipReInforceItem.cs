using Share;
using UnityEngine;

/// <summary>
/// One material of the enchant recipe tree: its icon and the count held, against the count
/// needed (NeedCnt -1 shows only the held count). Depth is its level in the tree.
/// </summary>
public class ListItem_EquipReInforceItem : MonoBehaviour
{
    public int Depth;
    public int ItemID;
    public int NeedCnt;

    public void OnInvalidate()
    {
        IItems item = PLAYER.GetMaterial(ItemID);
        UI.UpdateItemIconSprite(transform.Find("Sprite_Icon").GetComponent<UISprite>(), item.AtlasName, item.IconName);
        UILabel count = transform.Find("Label_Count").GetComponent<UILabel>();
        count.text = NeedCnt < 0 ? item.CurrentCount.ToString() : item.CurrentCount + "/" + NeedCnt;
        count.color = NeedCnt >= 0 && item.CurrentCount < NeedCnt ? COLOR.PaleRedColor : Color.white;
    }
}
