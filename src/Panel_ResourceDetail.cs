using UnityEngine;

/// <summary>Tooltip of a currency: its name and what it is for.</summary>
public class Panel_ResourceDetail : IPanel
{
    private UILabel resName;
    private UILabel detail;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_ResourceDetail>(this);
        resName = transform.Find("Label_Name").GetComponent<UILabel>();
        detail = transform.Find("Label_Detail").GetComponent<UILabel>();
        // One tap on the mask closes the tooltip.
        UIEventListener.Get(transform.Find("Sprite_Mask").gameObject).onClick = go => SetVisible(false);
    }

    /// <summary>
    /// Both labels are filled from item.resID through the Coin lookups: the first label gets the
    /// currency's name and the second gets its description.
    /// </summary>
    public void Init(ListItem_ItemNew item, Vector2 dir)
    {
        resName.text = Coin.QueryCoinNameCN(item.resID);
        detail.text = Coin.QueryCoinDetail(item.resID);
    }
}
