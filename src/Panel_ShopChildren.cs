/*
 * Container for the shop preview and detail subpanels. OnAwake hands itself to both through Init.
 * The Open methods make the container visible before passing the goods to a subpanel, and Close
 * hides both subpanels along with the container. RefreshShop forwards to Panel_ShopSystem.
 */
using UnityEngine;

public class Panel_ShopChildren : IPanel
{
    private Panel_ShopPreview preview;
    private Panel_ShopDetail detail;

    public void OpenPreview(IGoods goods)
    {
        if (!IsVisible())
        {
            SetVisible(true);
        }
        preview.Open(goods);
    }

    public void OpenDetail(IGoods goods)
    {
        if (!IsVisible())
        {
            SetVisible(true);
        }
        detail.Open(goods);
    }

    public void Close()
    {
        preview.gameObject.SetActive(false);
        detail.gameObject.SetActive(false);
        SetVisible(false);
    }

    public void RefreshShop()
    {
        var shopSystemPanel = UI.GetPanel<Panel_ShopSystem>();
        shopSystemPanel.OnRefresh();
    }

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_ShopChildren>(this);
        preview = transform.Find("Panel_ShopPreview").GetComponent<Panel_ShopPreview>();
        preview.Init(this);

        detail = transform.Find("Panel_ShopDetail").GetComponent<Panel_ShopDetail>();
        detail.Init(this);
    }
}
