// The wonderland prayer; pray, take what it brought, or start over,
// with the rewards of each degree (ListItem_WonderLandPrayRewardPreview).
using System.Collections.Generic;
using UnityEngine;

public class Panel_WonderLandPray : IPanel
{
    /// <summary>
    /// Set by OnPray. It gates Obtain, and the degree label is shown only while it is true.
    /// </summary>
    public bool AlreadyPrayed;
    private int mDegree;
    private Dictionary<string, UILabel> mLabels;
    private ListItem_WonderLandPrayRewardPreview mPreview;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_WonderLandPray>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mPreview = transform.Find("Preview").GetComponent<ListItem_WonderLandPrayRewardPreview>();
        UIEventListener.Get(transform.Find("Close").gameObject).onClick = go => SetVisible(false);
        // The wait state is turned on before the prayer request is sent.
        UIEventListener.Get(transform.Find("Pray").gameObject).onClick = go => { UI.Wait(true, null); NET.GAME_REQ.Request_WonderLandPray(); };
        UIEventListener.Get(transform.Find("Obtain").gameObject).onClick = OnObtainClick;
        UIEventListener.Get(transform.Find("Redeem").gameObject).onClick = go => NET.GAME_REQ.Request_WonderLandPrayRedeem();
    }

    protected override void OnInvalidate()
    {
        // Degree 2 shows the text of "PrayDegree2". With no prayer the label is blank.
        mLabels["Degree"].text = AlreadyPrayed ? TEXT.LABEL("PrayDegree" + mDegree) : string.Empty;
        mPreview.OnInvalidate();
    }

    void OnObtainClick(GameObject go)
    {
        // Without a prayer, Obtain shows a message and sends nothing.
        if (!AlreadyPrayed)
        {
            UI.FloatingBox(TEXT.MESSAGE("Pray_FAIL_NO_PRAYER"));
            return;
        }
        UI.Wait(true, null);
        NET.GAME_REQ.Request_WonderLandPrayObtain();
    }

    /// <summary>A prayer reached degree on the map; degree 0: its rewards were taken.</summary>
    public void OnPray(int mapId, int degree)
    {
        // Degree 0 clears AlreadyPrayed, so Obtain refuses until the next prayer. mapId is not
        // stored.
        mDegree = degree;
        AlreadyPrayed = degree > 0;
        Invalidate();
    }
}
