/*
 * Shows a buy offer with its price and gain, and answers OK or Cancel. Init builds a gold offer
 * from Exchanger, and OK runs the exchange; afterwards OnExchange rebuilds the offer while the
 * panel is still visible. OpenBoxInfo shows a caller's own offer and only reports the answer
 * through its callback. Whether ask is set decides which route OK takes.
 */
using Message.Server.Game.Protocol.ZC;
using UnityEngine;

/// <summary>
/// Buy box for currencies paid in diamonds. Init() offers gold through the exchange rates (the
/// day's purchases are limited by VIP level); OpenBoxInfo shows a caller's offer and hands the
/// answer back to it.
/// </summary>
public class Panel_BuyCoin : IPanel
{
    private UILabel content;
    private UILabel left;
    private UILabel price;
    private UILabel gain;
    private UISprite priceIcon;
    private UISprite gainIcon;
    private UISprite okBtn;
    private bool canBuy;
    /// <summary>
    /// Init clears this and OpenBoxInfo sets it, so it is used only for callers' offers.
    /// </summary>
    private MessageCallback_YesNo callback;
    private Ask<PKS_ZC_EXCHANGERESULTLIST> ask;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_BuyCoin>(this);
        content = transform.Find("Label_Content").GetComponent<UILabel>();
        left = transform.Find("Label_Left").GetComponent<UILabel>();
        price = transform.Find("Label_Price").GetComponent<UILabel>();
        gain = transform.Find("Label_Gain").GetComponent<UILabel>();
        priceIcon = transform.Find("Sprite_PriceIcon").GetComponent<UISprite>();
        gainIcon = transform.Find("Sprite_GainIcon").GetComponent<UISprite>();
        okBtn = transform.Find("Sprite_OK").GetComponent<UISprite>();
        UIEventListener.Get(okBtn.gameObject).onClick = OnOkClick;
        UIEventListener.Get(transform.Find("Sprite_Cancel").gameObject).onClick = OnCancelClick;
    }

    /// <summary>Offers one purchase of gold.</summary>
    public void Init()
    {
        // When Exchanger returns null nothing is shown and the old content stays. Init never makes
        // the panel visible itself.
        ask = Exchanger.Exchange(CurrenciesType.GOLD);
        callback = null;
        if (ask == null)
            return;
        // args[0] is the count shown in ShopCanBuyCnt, and buying is allowed only while it is
        // above 0. args[2] and args[3] become the price and gain.
        Show(TEXT.LABEL("buy") + TEXT.LABEL("Coin1"), string.Format(TEXT.LABEL("ShopCanBuyCnt"), ask.args[0]),
            "diamond", "Coin1", (int)ask.args[2], (int)ask.args[3], 0 < (int)ask.args[0]);
    }

    public void OpenBoxInfo(string contentText, string leftText, string priceIconName, string gainIconName, int priceNum, int gainNum, bool canBuy, MessageCallback_YesNo callback)
    {
        ask = null;
        this.callback = callback;
        Show(contentText, leftText, priceIconName, gainIconName, priceNum, gainNum, canBuy);
        SetVisible(true);
    }

    public void OpenBoxInfo(string contentText, string leftText, string priceIconName, string gainIconName, RewardCurencise priceNum, int gainNum, bool canBuy, MessageCallback_YesNo callback)
    {
        // Converts the RewardCurencise value to int and passes it on as the price.
        OpenBoxInfo(contentText, leftText, priceIconName, gainIconName, (int)priceNum, gainNum, canBuy, callback);
    }

    private void Show(string contentText, string leftText, string priceIconName, string gainIconName, int priceNum, int gainNum, bool canBuy)
    {
        this.canBuy = canBuy;
        content.text = contentText;
        left.text = leftText;
        priceIcon.spriteName = priceIconName;
        gainIcon.spriteName = gainIconName;
        price.text = priceNum.ToString();
        gain.text = gainNum.ToString();
        // A gray button still takes clicks; OnOkClick turns them away when canBuy is false.
        okBtn.spriteName = canBuy ? "green_btn" : "grayBtn";
    }

    private void OnOkClick(GameObject go)
    {
        if (!canBuy)
        {
            UI.FloatingBox(TEXT.MESSAGE("BuyTimesUsedUp"));
            return;
        }
        if (ask != null)
        {
            // When CanBeTrue is false, a prompt to pay is shown instead of running the exchange.
            if (!ask.CanBeTrue)
            {
                UI.MessageBox_YesNo(TEXT.MESSAGE("NOTENOUGH_DIAMOND"), "MESSAGE_PAY", "MESSAGE_NO", new MessageCallback_YesNo(UI.PayBoxCallBack), "UI_Overstory");
                return;
            }
            // The panel stays open, and the result arrives in OnExchange.
            ask.callback(true, OnExchange);
            return;
        }
        // Hides the panel before the callback, so the callback can open another panel.
        SetVisible(false);
        if (callback != null)
            callback(true);
    }

    private void OnExchange(PKS_ZC_EXCHANGERESULTLIST msg)
    {
        if (msg.values.Count > 0)
            UI.TradeCompleteBox(TRADE_TYPE.BuySuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.BuySuccess);
        // If the panel is still visible, Init rebuilds the offer with the new count.
        if (IsVisible())
            Init();
    }

    private void OnCancelClick(GameObject go)
    {
        SetVisible(false);
        if (callback != null)
            callback(false);
    }
}
