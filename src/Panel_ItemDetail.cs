using Share;
using UnityEngine;

/// <summary>
/// Tooltip of an item that is not worn: name, kind, level, text and sale price, with Use and Sell
/// for items in the bag.
/// </summary>
public class Panel_ItemDetail : IPanel
{
    private CardInfo card;
    private IPanel srcPanel;
    private UILabel itemName;
    private UILabel type;
    private UILabel level;
    private UILabel detail;
    private UILabel price;
    private GameObject btns;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_ItemDetail>(this);
        itemName = transform.Find("Label_Name").GetComponent<UILabel>();
        type = transform.Find("Label_Type").GetComponent<UILabel>();
        level = transform.Find("Label_Level").GetComponent<UILabel>();
        detail = transform.Find("Label_Detail").GetComponent<UILabel>();
        price = transform.Find("Label_Price").GetComponent<UILabel>();
        btns = transform.Find("Btns").gameObject;
        UIEventListener.Get(transform.Find("Btns/Sprite_Use").gameObject).onClick = OnUseClick;
        UIEventListener.Get(transform.Find("Btns/Sprite_Sell").gameObject).onClick = OnSellClick;
        UIEventListener.Get(transform.Find("Sprite_Mask").gameObject).onClick = go => SetVisible(false);
    }

    public void Init(ListItem_ItemNew item, Vector2 dir, bool showDetailBtns = true, bool isBattle = false, IPanel srcPanel = null)
    {
        Bind(item.CardInfo, srcPanel);
        btns.SetActive(showDetailBtns && item.inPackage && !isBattle);
    }

    /// <summary>Shows a card that is not in the bag, at a place of the screen.</summary>
    public void Init(CardInfo card, Vector3 localPosition, IPanel srcPanel)
    {
        transform.localPosition = localPosition;
        Bind(card, srcPanel);
    }

    private void Bind(CardInfo card, IPanel srcPanel)
    {
        this.card = card;
        this.srcPanel = srcPanel;
        btns.SetActive(false);
        itemName.text = card.CNName;
        type.text = card.TypeName;
        level.text = "Lv" + card.levelLimit;
        level.color = PLAYER.CurrentActorInfo.level < card.levelLimit ? COLOR.PaleRedColor : Color.white;
        detail.text = card.ItemDescription + "\n" + card.SpecDescribe;
        price.text = card.CanSell ? card.SellPrice.ToString() : string.Empty;
    }

    private void OnUseClick(GameObject go)
    {
        SetVisible(false);
        if (card.pileNum > 1)
        {
            Panel_UseItem panel = UI.GetPanel<Panel_UseItem>();
            panel.Item = card;
            panel.OnUseSuccess = null;
            panel.SetVisible(true);
        }
        else
        {
            card.Use(1);
        }
    }

    private void OnSellClick(GameObject go)
    {
        if (!card.CanSell)
        {
            UI.FloatingBox(TEXT.MESSAGE("CannotSell"));
            return;
        }
        SetVisible(false);
        card.Sell(msg =>
        {
            if (srcPanel != null)
                srcPanel.Invalidate();
        });
    }
}
