/*
 * Keeps the cost value passed to Init in curPlayerCurrencyValue and, on wake, caches this panel's
 * labels and sprites by name.
 */
using System.Collections.Generic;

public class Panel_ShopRefreshDialog : IPanel
{
    Dictionary<string, UILabel> labels;
    Dictionary<string, UISprite> sprites;

    float curPlayerCurrencyValue = 0;

    public void Init(float curCostValue)
    {
        curPlayerCurrencyValue = curCostValue;
    }

    protected override void OnAwake()
    {
        labels = UI.GetUIElement<UILabel>(transform);
        sprites = UI.GetUIElement<UISprite>(transform);
    }
}
