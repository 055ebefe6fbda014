/*
 * Shows the semifinal bracket: four camp labels and the family names taken from
 * FamilyBattleManager.inst.familyDic. Two buttons ask the server to enter one of the two matches
 * in dungeonAry.
 */
using System.Collections.Generic;
using UnityEngine;


public class Panel_FamilyBattleWatch : IPanel
{
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_FamilyBattleWatch>(this);
        mLabels = UI.GetUIElement<UILabel>(base.transform);
        mSprites = UI.GetUIElement<UISprite>(base.transform);
        UIEventListener.Get(mSprites["AB"].gameObject).onClick = OnABClick;
        UIEventListener.Get(mSprites["CD"].gameObject).onClick = OnCDClick;
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnCloseBtnClick;
    }
    protected override void OnOpen()
    {
        mLabels["SemiTitle"].text = TEXT.LABEL("SemiTitle");//四强赛
        mLabels["TitleLeft"].text = TEXT.LABEL("SeeMatch1");

        mLabels["Camp0"].text = TEXT.LABEL("RoyalNo1");
        mLabels["Camp1"].text = TEXT.LABEL("FreedomNo2");
        mLabels["Camp2"].text = TEXT.LABEL("FreedomNo1");
        mLabels["Camp3"].text = TEXT.LABEL("RoyalNo2");

        // Slots 0 and 3 take the two families in group 2, and slots 1 and 2 take the two in group
        // 1. Each group needs at least two entries, or the indexing throws.
        mLabels["Name0"].text = FamilyBattleManager.inst.familyDic[2][0].Name;
        mLabels["Name1"].text = FamilyBattleManager.inst.familyDic[1][0].Name;
        mLabels["Name2"].text = FamilyBattleManager.inst.familyDic[1][1].Name;
        mLabels["Name3"].text = FamilyBattleManager.inst.familyDic[2][1].Name;
    }
    void OnCloseBtnClick(GameObject go)
    {
        SetVisible(false);
    }

    void OnABClick(GameObject go)
    {
        // The wait state is switched on before the request; nothing in this panel switches it off.
        UI.Wait(true);
        NET.GAME_REQ.Request_EnterFamilyWar(FamilyBattleManager.inst.dungeonAry[0]);
    }
    void OnCDClick(GameObject go)
    {
        UI.Wait(true);
        NET.GAME_REQ.Request_EnterFamilyWar(FamilyBattleManager.inst.dungeonAry[1]);
    }
}
