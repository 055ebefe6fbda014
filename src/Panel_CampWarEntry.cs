/*
 * Entry dialog for the camp battle: opening fills the help and time labels and requests the battle
 * info from the server. The Enter button checks, in order, that the feature passes Verification
 * and that CampBattleManager allows entering the world map, showing a floating message and
 * stopping on either failure. On success it points the player at the battle's world map, resets
 * auto-pathfinding and switches the actor into the WRAP state.
 */
using System.Collections.Generic;

using DataProperty;
using Util;

public class Panel_CampWarEntry : IPanel
{
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_CampWarEntry>(this);

        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);

        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnClickClose;
        UIEventListener.Get(mSprites["Entry"].gameObject).onClick = OnClickEnter;
    }

    protected override void OnOpen()
    {
        mLabels["Name"].text = TEXT.LABEL("CampBattleHelp");
        mLabels["Time"].text = TEXT.LABEL("CampBattleTime");
        NET.GAME_REQ.Request_CampBattleInfo();
    }

    protected override void OnInvalidate()
    {
        
    }

    #region Event
    void OnClickClose(UnityEngine.GameObject go)
    {
        SetVisible(false,false);
    }

    bool CheckOpen()
    {
        return Verification.Verify(114, PLAYER.CurrentActor, null);
    }

    void OnClickEnter(UnityEngine.GameObject go)
    {
        if (!CheckOpen())
        {
            UI.FloatingBox(TEXT.MESSAGE("Function_Closed"), 100, default(UnityEngine.Color), 400, "UI", "Sound/system/button_click_2");
            return;
        }

        bool canEnter = Singleton<CampBattleManager>.inst.CanEnterWorldMap(PLAYER.CurrentActor);
        if (!canEnter)
        {
            UI.FloatingBox(TEXT.MESSAGE("CampBattleMapClose"), 100, default(UnityEngine.Color), 400, "UI", "Sound/system/button_click_2");
            return;
        }
        // The warp target is the battle's map ID. Auto-pathfinding is switched off with an empty
        // target and type -1, so no earlier path resumes after the warp.
        PLAYER.WrapToWorldMapIndex = Singleton<CampBattleManager>.inst.BattleID;
        PLAYER.isAutoPathfinding = 0;
        PLAYER.autoPFTarget = string.Empty;
        PLAYER.autoPFType = -1;
        PLAYER.CurrentActorInfo.WrapInfo = Share.Actor_Info.QuestWrapStatus.Start;
        // The wrap info is marked as started before changing state.
        PLAYER.CurrentActor.ChangeState(CharacterState.WRAP, true);

        QuestManager.FindTreasureState = false;
        // OnCloseEvent is cleared just before hiding, so any handler set on it is dropped along
        // with this panel.
        OnCloseEvent = null;
        SetVisible(false,false);
    }
    #endregion
}
