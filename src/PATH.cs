/// <summary>
/// Central table of resource path strings for animator controllers, pickup and UI effects, UI
/// prefabs, sounds and textures. Entries that end in "/" are folder prefixes that callers append a
/// name to, while the others name a single asset. Because these are const, the compiler copies
/// their values into each referencing assembly, so changing one requires rebuilding those
/// assemblies. Paths carry no file extension.
/// </summary>
public static class PATH
{
    /// <summary>
    /// The three animator controllers share the Character/BaseAnimator folder.
    /// </summary>
    public const string BASE_ANIM_CONTROLLER = @"Character/BaseAnimator/Pc Base Animator Controller";
    public const string MOUNT_ANIM_CONTROLLER = @"Character/BaseAnimator/Mount Animator Controller";
    public const string MONSTER_ANIM_CONTROLLER = @"Character/BaseAnimator/Monster Animator Controller";

    public const string EFF_INDICATION = @"Effect/indication";
    /// <summary>
    /// The drop-box variants differ only in their colour suffix, all under the same eff_shiqu
    /// folder.
    /// </summary>
    public const string EFF_DROP_GOLD = @"Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_gold";
    public const string EFF_DROP_BOX = @"Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_box";
    public const string EFF_DROP_BOX_GREEN = @"Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_box_green";
    public const string EFF_DROP_BOX_BLUE = @"Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_box_blue";
    public const string EFF_DROP_BOX_PURPLE = @"Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_box_purple";
    public const string EFF_DROP_BOX_ORANGE = @"Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_box_orange";
    public const string EFF_DROP_BOX_GOLD = @"Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_box_gold";
    public const string EFF_DROP_BOX_PINK = @"Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_box_pink";
    public const string EFF_DROP_BOX_RED = @"Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_box_red";
    public const string EFF_DROP_EXP = @"Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_exp";
    public const string EFF_DROP_GUANGQIU = @"Effect/New_Effect/effect/xitong/eff_shiqu/eff_shiqu_guangqiu";
    /// <summary>
    /// This entry sits outside the Effect folder, unlike its neighbours.
    /// </summary>
    public const string EFF_DECAL_SHADOW = "DecalShadow/DecalShadow";

    public const string EFF_JEWEL_EQUIP = "Effect/UI/effect/UI_effect/equip_xiangqian_Bomb";
    public const string EFF_UI_AutoHunt = "Effect/UI/effect/UI_effect/UI_effect_autoacctck";
    public const string EFF_UI_AutoQuest = "Effect/UI/effect/UI_effect/UI_effect_autoquest";
    public const string EFF_UI_FreedomFlag = "Effect/UI/effect/UI_effect/UI_effect_battle_zylm";
    public const string EFF_UI_RoyalFlag = "Effect/UI/effect/UI_effect/UI_effect_battle_hjwd";
    public const string EFF_UI_BaoZang = "Effect/UI/effect/UI_effect/UI_effect_baozang";

    /// <summary>
    /// UI_BossCome equals UI_Panel + "Panel_BossCome", written out in full.
    /// </summary>
    public const string UI_LIFEGAUGE = @"UI/LifeGauge";
    public const string UI_DROP = @"UI/DropLabel";
    public const string UI_BossCome = @"UI/Panel/Panel_BossCome";
    public const string UI_QuestComplete = "Effect/UI/effect/UI_effect/UI_effect_renwuwancheng";
    public const string UI_LevelUp = "Effect/UI/effect/UI_effect/UI_effect_levelup";
    public const string UI_DunCompleteStar = "Effect/UI/effect/UI_effect/UI_effect_zhandoujiesuan_xing";
    public const string UI_DunCompleteLight = "Effect/UI/effect/UI_effect/UI_effect_zhandoujiesuan_guang";

    /// <summary>
    /// These folder prefixes end with "/", so UI_Panel_Chat + "X" gives "UI/Panel/Chat/X". A prefix
    /// without the slash would join names with no separator.
    /// </summary>
    public const string UI_Panel = @"UI/Panel/";
    public const string UI_Panel_Interaction = @"UI/Panel/Interaction/";
    public const string UI_Panel_Dialog = @"UI/Panel/Dialog/";
    public const string UI_Panel_Notify = @"UI/Panel/Notify/";
    public const string UI_Panel_JobChanging = @"UI/Panel/JobChanging/";
    public const string UI_Panel_PropertyDetail = @"UI/Panel/PropertyDetail/";
    public const string UI_Panel_Dungeon = @"UI/Panel/Dungeon/";
    public const string UI_Panel_WonderLand = @"UI/Panel/WonderLand/";
    public const string UI_Panel_OgreCard = @"UI/Panel/OgreCard/";
    public const string UI_Panel_Toast = @"UI/Panel/Dungeon/";
    public const string UI_Panel_Chat = @"UI/Panel/Chat/";
    public const string UI_Panel_Family = @"UI/Panel/Family/";
    public const string UI_Panel_FamilyDungeon = @"UI/Panel/FamilyDungeon/";
    public const string UI_Panel_Wedding = @"UI/Panel/Wedding/";
    public const string UI_Panel_Baptize = @"UI/Panel/Baptize/";
    public const string UI_ListItem_Dungeon = @"UI/ListItem/Dungeon/";
    public const string UI_ListItem_WonderLand = @"UI/ListItem/WonderLand/";
    public const string UI_ListItem = @"UI/ListItem/";
    public const string UI_ObjectItem = @"UI/ObjectItem/";
    public const string UI_Minimap = @"UI/Minimap/";
    public const string UI_Effect = @"UI/UIEffect/";
    public const string UI_IconAtlas = @"UI/Icon_Atlas/";
    /// <summary>
    /// Both sound prefixes end with "/" for appending a clip name.
    /// </summary>
    public const string SOUND_HIT = @"Sound/Battle/hit/";
    public const string SOUND_NPCRandom = @"Sound/voice_npc/";
    public const string UI_ScrollViewItem = @"UI/ScrollViewItem/";

    /// <summary>
    /// Texture is the parent folder of Hud_Icon, Npc_lihui and JobTexture.
    /// </summary>
    public const string Hud_Icon = @"UI/Texture/Hud_Icon/";
    public const string Npc_lihui = @"UI/Texture/npc_lihui/";
    public const string JobTexture = @"UI/Texture/Job/";
    public const string Texture = @"UI/Texture/";
}
