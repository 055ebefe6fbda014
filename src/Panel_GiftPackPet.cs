// The project's Panel_GiftPackPet (missing from the tree): the pop-up offer of a timed pet gift pack
// (a pet good of the trigger-gift shop): name, price, time left; buy sends the good's buy request.
using System;
using UnityEngine;
using Message.Server.Game.Protocol.ZC;

public class Panel_GiftPackPet : IPanel
{
    IGoods mGoods;
    UILabel mName, mPrice, mTime;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_GiftPackPet>(this);
        mName = transform.Find("Label_Name").GetComponent<UILabel>();
        mPrice = transform.Find("Label_Price").GetComponent<UILabel>();
        mTime = transform.Find("Label_Time").GetComponent<UILabel>();
        UIEventListener.Get(transform.Find("Sprite_Buy").gameObject).onClick = OnBuyClick;
        UIEventListener.Get(transform.Find("Sprite_Close").gameObject).onClick = OnCloseClick;
    }

    public void Init(IGoods goods)
    {
        mGoods = goods;
        mName.text = goods.Name;
        mPrice.text = goods.Price.ToString();
        TimeSpan rest = goods.RestTime;
        mTime.text = rest.TotalSeconds > 0 ? string.Format("{0:D2}:{1:D2}:{2:D2}", (int)rest.TotalHours, rest.Minutes, rest.Seconds) : string.Empty;
    }

    void OnBuyClick(GameObject go)
    {
        if (mGoods == null)
            return;
        if (!mGoods.CheckCoin(1))
        {
            UI.MessageBox_YesNo(TEXT.LABEL("BuyDiamond"), "MESSAGE_PAY", "MESSAGE_NO", UI.PayBoxCallBack, SOUND_PATH.BuyFaild);
            return;
        }
        mGoods.Buy(OnBuy);
    }

    void OnBuy(PKS_CC_CARD_BUY msg)
    {
        SetVisible(false);
    }

    void OnCloseClick(GameObject go)
    {
        SetVisible(false);
    }
}
