// The tavern; invite a hunter, buy the card he offers or more deals,
// and the tavern box's cards (refresh it, buy one).
using System.Collections.Generic;
using UnityEngine;

public class Panel_Hunter : IPanel
{
    private Dictionary<string, UILabel> mLabels;
    private Transform mBoxGrid;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_Hunter>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mBoxGrid = transform.Find("Box/Grid");
        // The tavern opens over a closed screen (UI.CloseAllPanel); leaving it brings the screen back.
        UIEventListener.Get(transform.Find("Close").gameObject).onClick = go => { SetVisible(false); UI.RecoverAll(); };
        UIEventListener.Get(transform.Find("Invite").gameObject).onClick = go => Send(NET.GAME_REQ.Request_HunterInvite);
        UIEventListener.Get(transform.Find("Deal").gameObject).onClick = OnDealClick;
        UIEventListener.Get(transform.Find("BuyDeal").gameObject).onClick = go => Send(NET.GAME_REQ.Request_HunterBuyCnt);
        UIEventListener.Get(transform.Find("Refresh").gameObject).onClick = go => Send(NET.GAME_REQ.Request_HunterRefreshBox);
        UIEventListener.Get(transform.Find("BuyBox").gameObject).onClick = go => Send(NET.GAME_REQ.Request_HunterBuyBoxCard);
    }

    void Send(System.Action request)
    {
        UI.Wait(true, null);
        request();
    }

    void OnDealClick(GameObject go)
    {
        HunterManager mgr = Singleton<HunterManager>.inst;
        if (mgr.HunterId <= 0 || mgr.DealNum <= 0)
        {
            UI.FloatingBox(TEXT.MESSAGE(mgr.HunterId <= 0 ? "Hunter_NoHunter" : "Hunter_FAIL_NO_TIMES"));
            return;
        }
        Send(NET.GAME_REQ.Request_HunterBuyCard);
    }

    protected override void OnOpen()
    {
        Invalidate();
    }

    protected override void OnInvalidate()
    {
        HunterManager mgr = Singleton<HunterManager>.inst;
        mLabels["DealNum"].text = mgr.DealNum.ToString();
        mLabels["Hunter"].text = mgr.HunterId.ToString();
        while (mBoxGrid.childCount > 0)
            Object.DestroyImmediate(mBoxGrid.GetChild(0).gameObject);
        foreach (int card in mgr.BoxCards)
            UI.CreateListItem<ListItem_ItemNew>(mBoxGrid, Vector3.zero).Init(new Share.CardInfo(0, card));
        mBoxGrid.GetComponent<UIGrid>().Reposition();
    }
}
