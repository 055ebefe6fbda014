/*
 * Combines a material: the caller sets ItemID (and optionally Depth) and invalidates, OnInvalidate
 * redraws the name, cost and one material row per recipe entry, and Combine checks the card, sets
 * combineAll and starts the combine, redrawing the panel when the reply's callback runs.
 */
using System.Collections.Generic;
using Share;
using UnityEngine;

/// <summary>
/// Combines a material (ItemID) from lower ones: the recipe's materials with the counts held and
/// needed, the gold it costs, and Combine / Combine all.
/// </summary>
public class Panel_EquipCombine : IPanel
{
    public int ItemID;
    public int Depth;
    private Transform grid;
    private UILabel itemName;
    private UILabel cost;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_EquipCombine>(this);
        grid = transform.Find("Grid");
        itemName = transform.Find("Label_Name").GetComponent<UILabel>();
        cost = transform.Find("Label_Cost").GetComponent<UILabel>();
        UIEventListener.Get(transform.Find("Sprite_Combine").gameObject).onClick = go => Combine(false);
        UIEventListener.Get(transform.Find("Sprite_CombineAll").gameObject).onClick = go => Combine(true);
        UIEventListener.Get(transform.Find("Sprite_Close").gameObject).onClick = go => SetVisible(false);
    }

    private CardInfo Card
    {
        get { return (CardInfo)PLAYER.GetMaterial(ItemID); }
    }

    protected override void OnInvalidate()
    {
        // A positive Depth raises the panel's depth by that much from its current value: depth 10
        // with Depth 5 becomes 15.
        if (Depth > 0)
            SetDepth(GetComponent<UIPanel>().depth + Depth);
        CardInfo card = Card;
        itemName.text = card.CNName;
        cost.text = card.CombineCost.ToString();
        // Rows are rebuilt each time; DestroyImmediate lets childCount fall inside the loop.
        while (grid.childCount > 0)
            DestroyImmediate(grid.GetChild(0).gameObject);
        foreach (INeedMaterial need in card.NeedList)
        {
            ListItem_EquipReInforceItem item = UI.CreateListItem<ListItem_EquipReInforceItem>(grid, Vector3.zero);
            item.ItemID = need.Material.ID;
            item.NeedCnt = need.NeedCount;
            item.OnInvalidate();
        }
        grid.GetComponent<UIGrid>().Reposition();
    }

    private void Combine(bool all)
    {
        CardInfo card = Card;
        // Not enough materials shows a message and sends nothing.
        if (!card.CanCombine)
        {
            UI.FloatingBox(TEXT.MESSAGE("CombineNotEnough"));
            return;
        }
        card.combineAll = all;
        card.Combine(msg => Invalidate());
    }
}
