// The PLAYER members that belong to no job area.
using System;
using System.Collections.Generic;
using Share;

public static partial class PLAYER
{
    private static Action coinChanged;

    /// <summary>The highest-scoring card of one slot's candidates, null when the worn item scores as well.</summary>
    private static CardInfo GetBest(List<CardInfo> cards)
    {
        CardInfo best = null;
        foreach (CardInfo card in cards)
            if (best == null || card.EquipScore > best.EquipScore)
                best = card;
        if (best == null || best.ItemType < 0 || best.ItemType >= equipSlots.Length || equipSlots[best.ItemType] == 0)
            return best;
        CardInfo worn = GetCardByUID(equipSlots[best.ItemType]);
        return worn != null && worn.EquipScore >= best.EquipScore ? null : best;
    }
}
