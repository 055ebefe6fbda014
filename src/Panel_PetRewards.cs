/*
 * Lists the pet tree's resources. Init clears the grid and adds one item for every coin of every
 * pet resource, with the count scaled by that pet's multiple, then lays the grid out.
 */
using UnityEngine;
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;

/// <summary>
/// What the pet tree gave today: each pet's resources (currency and count) and its multiple.
/// </summary>
public class Panel_PetRewards : IPanel
{
    private Dictionary<string, UISprite> mSprites;
    private UIGrid grid;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_PetRewards>(this);
        mSprites = UI.GetUIElement<UISprite>(transform);
        grid = transform.Find("Scroll View/Grid").GetComponent<UIGrid>();
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = go => SetVisible(false);
    }

    public void Init(List<PKS_ZC_PetResource> resources)
    {
        // DestroyImmediate lowers childCount at once, so the loop ends and old items are gone
        // before the new ones are added.
        while (grid.transform.childCount > 0)
            DestroyImmediate(grid.transform.GetChild(0).gameObject);
        foreach (PKS_ZC_PetResource res in resources)
        {
            foreach (PKS_ZC_Coin coin in res.Resources)
            {
                ListItem_ItemNew item = UI.CreateListItem<ListItem_ItemNew>(grid.transform);
                // A Count of 20 with Multiples 3 shows 60; a Multiples of 0 or less is raised to 1
                // and shows 20.
                item.Init(coin.CoinNum, coin.Count * Mathf.Max(res.Multiples, 1), true);
            }
        }
        grid.Reposition();
    }
}
