/*
 * Shows the player's gold, diamond and stamina counts in three labels, and opens the panels where
 * more can be bought. OnInvalidate reads the three values from PLAYER.Currrencise again each time
 * it runs. The two + sprites each initialise their purchase panel and then show it.
 */
using UnityEngine;

/// <summary>
/// The currency bar over the bag, shop and VIP screens: gold, diamonds and stamina, with + to buy
/// gold (Panel_BuyCoin) or diamonds (Panel_VIP).
/// </summary>
public class Panel_Resources : IPanel
{
    private UILabel gold;
    private UILabel diamond;
    private UILabel physical;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_Resources>(this);
        gold = transform.Find("Label_Gold").GetComponent<UILabel>();
        diamond = transform.Find("Label_Diamond").GetComponent<UILabel>();
        physical = transform.Find("Label_Physical").GetComponent<UILabel>();
        UIEventListener.Get(transform.Find("Sprite_AddGold").gameObject).onClick = OnAddGoldClick;
        UIEventListener.Get(transform.Find("Sprite_AddDiamond").gameObject).onClick = OnAddDiamondClick;
    }

    protected override void OnInvalidate()
    {
        // Before a character is loaded there is nothing to read, so the labels keep whatever text
        // they had.
        if (PLAYER.CurrentActorInfo == null)
            return;
        gold.text = UI.CoinFormat(PLAYER.Currrencise[CurrenciesType.GOLD]);
        diamond.text = UI.CoinFormat(PLAYER.Currrencise[CurrenciesType.Diamond]);
        // Stamina is shown as the raw number, while gold and diamonds go through UI.CoinFormat.
        physical.text = PLAYER.Currrencise[CurrenciesType.Physical].ToString();
    }

    private void OnAddGoldClick(GameObject go)
    {
        Panel_BuyCoin panel = UI.GetPanel<Panel_BuyCoin>();
        // Init runs before SetVisible, so the buy panel is filled by the time it appears.
        panel.Init();
        panel.SetVisible(true);
    }

    private void OnAddDiamondClick(GameObject go)
    {
        Panel_VIP panel = UI.GetPanel<Panel_VIP>();
        // The VIP panel is always opened in its Normal state from here.
        panel.Init(Panel_VIP.State.Normal);
        panel.SetVisible(true);
    }
}
