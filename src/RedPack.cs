// The project's RedPack (missing from the tree): one red packet on the red-packet wall; star 0 while closed.
using System;
using Message.Server.Game.Protocol.ZC;
using static NET;

/// <summary>
/// Opening stores the callback, makes this packet RedPackManager.curPack and requests the wall info
/// for its index. The reply arrives through OnRedPackOpen, which on success hands the info to
/// RedPackManager and runs the callback once. On failure a floating message is shown and the
/// callback stays stored.
/// </summary>
public class RedPack
{
    public int index;
    public int star;
    Action mCallback;

    public RedPack(int index, int star)
    {
        this.index = index;
        this.star = star;
    }

    public bool isOpen { get { return star > 0; } }

    public void Open(Action callback)
    {
        mCallback = callback;
        RedPackManager.curPack = this;
        GAME_REQ.Request_RedPackWallInfo(index);
    }

    public void OnRedPackOpen(PKS_ZC_GET_REDPACKET_WALL msg)
    {
        if (msg.Result != PKS_ZC_GET_REDPACKET_WALL.RESULT.SUCCESS)
        {
            UI.FloatingBox(TEXT.MESSAGE("RedPackOpenFail"), 100, default(UnityEngine.Color), 400, "UI", "Sound/system/button_click_2");
            return;
        }
        RedPackManager.OnRedPackWallInfo(msg.Info);
        if (mCallback != null)
            mCallback();
        // Cleared after running so a second reply does not call it again.
        mCallback = null;
    }
}
