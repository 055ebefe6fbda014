// What an interaction between actors does on this client
// (PKS_ZC_INTERACTION and its broadcast), and collecting (treasure digging, zone goods).
public static class INTERACTION
{
    /// <summary>"EMOTICON": the actor plays emoticon argInt; "ZoneMove" (a warp NPC's, NPC type ZoneMove): the zone move
    /// panel opens with its zone list; the world boss's (its trigger tapped): its entry panel opens for it; "Priest" (the
    /// priest NPC's): the registry is asked for, whose answer opens the priest's panel; any other message with a text shows that text.</summary>
    public static void OnInteraction(Actor interactor, string message, string argString, int argInt, float argFloat)
    {
        if (interactor != null && message == "EMOTICON")
            interactor.PlayEmoticon(argInt);
        else if (message == "ZoneMove")
            UI.SetVisiblePanel<Panel_ZoneMove>(true);
        else if (interactor != null && interactor.Info.IsWorldBoss)
        {
            PLAYER.curTBDInfo = new TeamBossDungeon(interactor.npcData);
            UI.SetVisiblePanel<Panel_WorldBossEntry>(true);
        }
        else if (message == DEF.MuShiName)
            NET.GAME_REQ.Request_WeddingGoRegistry(1);
        else if (!string.IsNullOrEmpty(argString))
            UI.MessageLine(argString, false);
    }

    public static void OnInteractionBroadCast(Actor interactor, string message, string argString, int argInt, float argFloat)
    {
        OnInteraction(interactor, message, argString, argInt, argFloat);
    }

    /// <summary>The player collects with skillID: a treasure dig ends at once; zone goods are asked of the server.</summary>
    public static void OnNPCCollect(Actor target, int skillID)
    {
        Actor me = PLAYER.CurrentActor;
        if (me == null)
            return;
        if (QuestManager.IsTreasuring)
        {
            QuestManager.FindTreasureFinish();
            return;
        }
        if (target == null)
            return;
        me.IsCollecting = true;
        me.CollectSkillID = skillID;
        me.CollectTargetID = target.Info.id;
        NET.GAME_REQ.Request_Collect(target.Info.id);
    }
}
