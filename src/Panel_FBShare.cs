// The project's Panel_FBShare (missing from the tree): the Facebook share window; sharing asks the
// server for the share reward (once a day, see SDKUtil.FBRedEvent).
using UnityEngine;

public class Panel_FBShare : IPanel
{
    UILabel mStatus;
    UISprite mEvent;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_FBShare>(this);
        mStatus = transform.Find("Sprite_Share/Label_Status").GetComponent<UILabel>();
        mEvent = transform.Find("Sprite_Share/event").GetComponent<UISprite>();
        UIEventListener.Get(transform.Find("Sprite_Share").gameObject).onClick = OnShareClick;
        UIEventListener.Get(transform.Find("Sprite_Close").gameObject).onClick = OnCloseClick;
    }

    protected override void OnOpen()
    {
        bool canShare = Singleton<SDKUtil>.inst.FBRedEvent();
        SetStatus(!canShare);
        SetEvent(canShare);
    }

    // received: today's share reward has been taken.
    public void SetStatus(bool received)
    {
        mStatus.text = TEXT.LABEL(received ? "FBShareDone" : "FBShare");
    }

    public void SetEvent(bool enable)
    {
        mEvent.enabled = enable;
    }

    void OnShareClick(GameObject go)
    {
        if (!Singleton<SDKUtil>.inst.FBRedEvent())
        {
            UI.FloatingBox(TEXT.MESSAGE("FBShareRewardDone"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            return;
        }
        NET.GAME_REQ.Request_FBShare();
    }

    void OnCloseClick(GameObject go)
    {
        SetVisible(false);
    }
}
