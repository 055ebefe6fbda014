// The tavern of monster card hunters; deals left, the hunter invited and
// the card offered, and the tavern box.
using System;
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;
using UnityEngine;

public class HunterManager : Singleton<HunterManager>
{
    /// <summary>A hunt scene is playing: the zone holds back input and requests.</summary>
    public bool IsHunter;
    public Action onInitFinish;
    public int DealNum;
    public int HunterId;
    public int CardId;
    public List<int> BoxCards = new List<int>();
    private bool mIniting;

    /// <summary>Opens the tavern: its box is asked for first, onInitFinish follows the answer.</summary>
    public void Init()
    {
        mIniting = true;
        NET.GAME_REQ.Request_HunterOpenBox();
    }

    public void SetInfo(PKS_ZC_TAVERN_INFO msg)
    {
        DealNum = msg.DealNum;
        HunterId = msg.HunterId;
        Refresh();
    }

    public void OnBuyTradeCnt(PKS_ZC_ADD_DEALNUM msg)
    {
        if (Check(msg.Result.ToString()))
            DealNum = msg.DealNum;
        Refresh();
    }

    public void OnBuyMonsterCard(PKS_ZC_CARD_DEAL msg)
    {
        if (Check(msg.Result.ToString()))
        {
            CardId = msg.CardId;
            DealNum = Math.Max(0, DealNum - 1);
        }
        Refresh();
    }

    public void OnInvitateHunter(PKS_ZC_INVITE_HUNTER msg)
    {
        if (Check(msg.Result.ToString()))
            HunterId = msg.HunterId;
        Refresh();
    }

    public void OnBox(PKS_ZC_TAVERN_BOX_INFO msg)
    {
        UI.ReleaseWait();
        BoxCards = new List<int>(msg.Cards);
        if (mIniting)
        {
            mIniting = false;
            if (onInitFinish != null)
                onInitFinish();
        }
        Refresh();
    }

    public void OnBuyBoxCard(PKS_ZC_GET_TAVERN_BOX msg)
    {
        if (Check(msg.Result.ToString()))
        {
            CardId = msg.CardId;
            BoxCards.Remove(msg.CardId);
        }
        Refresh();
    }

    bool Check(string result)
    {
        UI.ReleaseWait();
        if (result == "SUCCESS")
            return true;
        UI.FloatingBox(TEXT.MESSAGE("Hunter_" + result));
        return false;
    }

    void Refresh()
    {
        Panel_Hunter panel = UI.GetPanelExist<Panel_Hunter>();
        if (panel != null && panel.IsVisible())
            panel.Invalidate();
    }
}
