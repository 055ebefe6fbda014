/*
 * Registers every server-to-client game message with the protocol table. Each message type's
 * Engine.Foundation Id value becomes the key for a Protocol.Responser that wraps one handler
 * method of the static partial class NET. Bind first runs the two GenerateId calls, then makes one
 * AddResponser call per type, grouped by feature. Bind keeps no state of its own and only links
 * keys to methods through m_protocol. Renaming a handler or a message type means changing its line
 * here as well.
 */
using Engine.Foundation;

/// <summary>
/// Net.
/// 网络层.
/// </summary>
public static partial class NET
{
    /// <summary>
    /// GAME_RES.
    /// 游戏资源.
    /// </summary>
    internal static partial class GAME_RES
    {
        /// <summary>
        /// Bind.
        /// 绑定.
        /// </summary>
        internal static void Bind()
        {
            // The two GenerateId calls run before any registration, so every Id<...>.Value read
            // below happens after them. Keep them at the top of Bind. Any AddResponser moved above
            // them would read its key before these calls have run.
            Message.Server.Game.Protocol.CZ.Api.GenerateId();
            // The ZC call is the one that pairs with the keys below, because every registration
            // reads an Id<...> of a type in the ZC namespace. The CZ call sits beside it and
            // registers no handler here.
            Message.Server.Game.Protocol.ZC.Api.GenerateId();
            // Each registration keys one message type's Id value to one Protocol.Responser that
            // wraps a handler method of this class. From here to the end of Bind the pattern never
            // changes. Adding a message means one more AddResponser with its type and its handler.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ENTER_WORLD>.Value, new Protocol.Responser(
                    OnEnterWorld));
            // Leaving the world and returning to the barrack are bound to separate handlers, so
            // each server reply reaches its own logic.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_LEAVE_WORLD>.Value, new Protocol.Responser(
                    OnLeaveWorld));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_BACK_TO_BARRACK>.Value, new Protocol.Responser(
                    OnBackToBarrack));
            // The handler name drops the _ID of the type name. When tracing this message, search
            // for PKS_ZC_NEW_INSTANCE_ID, not for a method named after it.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_NEW_INSTANCE_ID>.Value, new Protocol.Responser(
                    OnNewInstance));
            // Map choice gets its own responser, apart from world entry and zone entry.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CHOOSE_MAP>.Value, new Protocol.Responser(
                    OnChooseMap));
            // Character info and character stat (bound further down) are separate message types
            // with separate handlers.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CHARACTER_INFO>.Value, new Protocol.Responser(
                    OnCharacterInfo));
            // The single-record messages here (monster, NPC, pet) pair with the list messages
            // registered later, such as PKS_ZC_MONSTER_INFOList and PKS_ZC_NPC_INFOList. Each form
            // has its own handler, so a change to one handler does not reach the other.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_MONSTER_SIMPLE_INFO>.Value,
                new Protocol.Responser(OnMonsterSimpleInfo));
            // This is a single NPC record. Its list form, PKS_ZC_NPC_INFOList, is bound further
            // down to OnEnterZoneNpc, not to this method.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_NPC_INFO>.Value, new Protocol.Responser(
                    OnNpcInfo));
            // PKS_ZC_PET_INFO and PKS_ZC_PET_SIMPLE_INFO are two message types with two handlers.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PET_INFO>.Value, new Protocol.Responser(
                    OnPetInfo));
            // The list form of pet records, PKS_ZC_PET_INFOList, goes to OnEnterZonePet. That is a
            // third pet-record handler, separate from OnPetInfo and OnPetSimpleInfo.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PET_SIMPLE_INFO>.Value, new Protocol.Responser(
                    OnPetSimpleInfo));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CHARACTER_STAT>.Value, new Protocol.Responser(
                    OnCharacterStat));
            // The handler name OnNATURELIST keeps the message's own spelling.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_NATURELIST>.Value, new Protocol.Responser(
                    OnNATURELIST));
            // Character enter and character leave are bound one after the other. The list form,
            // PKS_ZC_CHARACTER_ENTERList, is bound further down to OnPCEnetr.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CHARACTER_ENTER>.Value, new Protocol.Responser(
                    OnCharacterEnter));
            // Bind has no list form for leaving. Entering has one, PKS_ZC_CHARACTER_ENTERList.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CHARACTER_LEAVE>.Value, new Protocol.Responser(
                    OnCharacterLeave));
            // PKS_ZC_ENTER_ZONE and PKS_ZC_ENTER_OTHER_ZONE each have their own handler.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ENTER_ZONE>.Value, new Protocol.Responser(
                    OnEnterZone));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ENTER_OTHER_ZONE>.Value, new Protocol.Responser(
                    OnEnterOtherZone));
            // Dungeon messages start here. PKS_ZC_DUNGEONSTATES goes to OnDungeonInit, and
            // PKS_ZC_DUNGEON_REWARD goes to OnDungeonResult. The handler names do not follow the
            // message names, so look up the pair here before renaming either side.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ENTER_DUNGEON>.Value, new Protocol.Responser(
                    OnEnterDungeon));
            // PKS_ZC_DUNGEON_MONSTER_REWARDS and PKS_ZC_DUNGEON_AREA_REWARD have separate
            // handlers, OnDungeonRewards and OnDungeonBoxReward.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_DUNGEON_MONSTER_REWARDS>.Value,
                new Protocol.Responser(OnDungeonRewards));
            // Among the dungeon bindings, this handler name is one of the few that follow the type
            // name.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_DUNGEON_RAIDS>.Value, new Protocol.Responser(
                    OnDungeonRaids));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_DUNGEONSTATES>.Value, new Protocol.Responser(
                    OnDungeonInit));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_DUNGEON_AREA_REWARD>.Value,
                new Protocol.Responser(OnDungeonBoxReward));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_DUNGEON_REWARD>.Value, new Protocol.Responser(
                    OnDungeonResult));
            // The reset-number and buy-stamina messages are bound to OnDungeonRestNumber and
            // OnDungeonBuyStamina.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_RESET_DUNGEON_NUMBER>.Value,
                new Protocol.Responser(OnDungeonRestNumber));
            // The message name spells it BUY_BENEFIT_DUGEON_COUNT. That is the type's real name,
            // and this line has to match it.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_BUY_BENEFIT_DUGEON_COUNT>.Value,
                new Protocol.Responser(OnBenefitDungeonBuy));
            // The type says RESET while the handler says Buy, so search by the type name when
            // tracing this pair.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_RESET_DUNGEON_STAMINA>.Value,
                new Protocol.Responser(OnDungeonBuyStamina));
            // Wonderland messages follow. PKS_ZC_GET_PRAYER and PKS_ZC_AREA_REWARD carry no
            // WONDERLAND prefix, yet they are bound to the Wonderland handlers.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_WONDERLAND_STATE>.Value,
                new Protocol.Responser(OnWonderLandState));
            // The state binding just above gets PKS_ZC_WONDERLAND_STATE: the stage list, the enter
            // and buy counts, and the prayer map, degree and slots. This binding's message carries
            // one prayer's RESULT (SUCCESS, FAIL_NO_TIMES or FAIL_NO_DIAMOND), a MapId and a
            // Degree. An absent Result decodes as SUCCESS.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_WONDERLAND_PRAYER>.Value,
                new Protocol.Responser(OnWonderLandPray));
            // Kept apart from the prayer reply above: PKS_ZC_WONDERLAND_PRAYER and
            // PKS_ZC_GET_PRAYER reach two different methods.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_GET_PRAYER>.Value, new Protocol.Responser(
                    OnWonderLandPrayObtain));
            // The handler name speaks of buying enter numbers, the same words as the EnterNumber
            // and BuyNumber fields of PKS_ZC_WONDERLAND_STATE. The counts in that state and this
            // message are separate payloads.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ADD_WONDERLAND_C_NUMBER>.Value,
                new Protocol.Responser(OnWonderLandBuyEnterNum));
            // PKS_ZC_AREA_REWARD goes to OnWonderLandBoxReward, while PKS_ZC_DUNGEON_AREA_REWARD
            // goes to OnDungeonBoxReward. The two are distinct types.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_AREA_REWARD>.Value, new Protocol.Responser(
                    OnWonderLandBoxReward));
            // The list forms for entering a zone start here. Players, monsters, NPCs, derives,
            // pets and APCs each get their own handler.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CHARACTER_ENTERList>.Value,
                new Protocol.Responser(OnPCEnetr));
            // PKS_ZC_CHAR_SIMPLE_INFO is bound to OnSimplePCEnter.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CHAR_SIMPLE_INFO>.Value, new Protocol.Responser(
                    OnSimplePCEnter));
            // This is the list form of monster records. The single PKS_ZC_MONSTER_SIMPLE_INFO goes
            // to OnMonsterSimpleInfo, and removals go to OnMonsterRemove.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_MONSTER_INFOList>.Value,
                new Protocol.Responser(OnEnterZoneMonster));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_NPC_INFOList>.Value, new Protocol.Responser(
                    OnEnterZoneNpc));
            // Derive records come as three types: this list, PKS_ZC_DERIVE_SIMPLE_INFO and
            // PKS_ZC_DERIVE_REMOVE. Each is bound to its own handler.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_DERIVE_INFOList>.Value,
                new Protocol.Responser(OnEnterZoneDerive));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PET_INFOList>.Value, new Protocol.Responser(
                    OnEnterZonePet));
            // PKS_ZC_PET_LIST goes to OnInitPet. PKS_ZC_UPDATE_PET_LIST is bound later to
            // OnPetUpdate.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PET_LIST>.Value, new Protocol.Responser(
                    OnInitPet));
            // The single PKS_ZC_APC_INFO is bound much later, to OnAPCInfo. PKS_ZC_APC_REMOVE goes
            // to OnAPCRemove.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_APC_INFOList>.Value, new Protocol.Responser(
                    OnEnterZoneApc));
            // The removal messages follow. Each object kind has its own removal message, and
            // PKS_ZC_INSTANCES_REMOVE goes to a separate handler.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_MONSTER_REMOVE>.Value, new Protocol.Responser(
                    OnMonsterRemove));
            // Placed among the removal bindings, although this type is a simple-info record, not a
            // removal.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_DERIVE_SIMPLE_INFO>.Value,
                new Protocol.Responser(OnDeriveSimpleInfo));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_DERIVE_REMOVE>.Value, new Protocol.Responser(
                    OnDeriveRemove));
            // PKS_ZC_PET_REMOVE goes to OnRemovePet, and PKS_ZC_REMOVE_PET is bound further down
            // to OnPetRemove. These are two distinct types with two handlers, so keep each pairing
            // as written.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PET_REMOVE>.Value, new Protocol.Responser(
                    OnRemovePet));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_APC_REMOVE>.Value, new Protocol.Responser(
                    OnAPCRemove));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_INSTANCES_REMOVE>.Value, new Protocol.Responser(
                    OnInstancesRemove));
            // PKS_ZC_BATTLE_ENTER and PKS_ZC_CHECK_ENTER are separate messages. The second one
            // goes to OnCheckJJCEnter.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_BATTLE_ENTER>.Value, new Protocol.Responser(
                    OnBattleEntry));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CHECK_ENTER>.Value, new Protocol.Responser(
                    OnCheckJJCEnter));
            // The field-object move message is bound to OnCharacterMove, and the position message
            // is bound to OnFieldObjectPosition.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FieldObject_MOVE>.Value, new Protocol.Responser(
                    OnCharacterMove));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FieldObject_Position>.Value,
                new Protocol.Responser(OnFieldObjectPosition));
            // Stop has its own type and handler, next to the move and position pair above.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CHARACTER_STOP>.Value, new Protocol.Responser(
                    OnCharacterStop));
            // HP, EP and the combined HP/EP message each get their own responser. The HP broadcast
            // is also separate from the HP message itself.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CHARACTER_HP>.Value, new Protocol.Responser(
                    OnCharacterHP));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CHARACTER_HP_BROADCAST>.Value,
                new Protocol.Responser(OnCharacterHPBroadcast));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CHARACTER_EP>.Value, new Protocol.Responser(
                    OnCharacterEP));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CHARACTER_HPEP>.Value, new Protocol.Responser(
                    OnCharacterHPEP));
            // Three buff messages, three handlers: PKS_ZC_CHARACTER_BUFF goes to OnCharacterBuff,
            // PKS_ZC_BUFF goes to OnBuff, and PKS_ZC_BUFFS goes to OnCharacterBuffs.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CHARACTER_BUFF>.Value, new Protocol.Responser(
                    OnCharacterBuff));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_BUFF>.Value, new Protocol.Responser(OnBuff));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_BUFFS>.Value, new Protocol.Responser(
                    OnCharacterBuffs));
            // The message name spells it CONTRAL and is kept as it stands. The handler is
            // OnActorControl.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CONTRAL>.Value, new Protocol.Responser(
                    OnActorControl));
            // Attack, skill, buff damage and skill process follow as four separate types, each
            // with its own handler.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CHARACTER_ATTACK>.Value, new Protocol.Responser(
                    OnCharacterAttack));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CHARACTER_SKILL>.Value, new Protocol.Responser(
                    OnCharacterSkill));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CHARACTER_BUFFDAMAGE>.Value,
                new Protocol.Responser(OnCharacterBuffDamage));
            // The handler name drops the doubled SKILL of the type name PKS_ZC_SKILL_SKILLPROCESS.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_SKILL_SKILLPROCESS>.Value,
                new Protocol.Responser(OnSkillProcess));
            // Reward, level up and revive come next. The level-up broadcast goes to OnPCLevelUp,
            // apart from OnLevelUp.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_REWARD>.Value, new Protocol.Responser(
                    OnReward));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_LEVELUP>.Value, new Protocol.Responser(
                    OnLevelUp));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_LEVELUP_BROADCAST>.Value, new Protocol.Responser(
                    OnPCLevelUp));
            // PKS_ZC_PET_REVIVE is a separate type, bound to OnPetRevive in the pet group, so the
            // two revive messages never share a handler.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_REVIVE>.Value, new Protocol.Responser(
                    OnRevive));
            // The card and item group starts here.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CARD_EQUIP>.Value, new Protocol.Responser(
                    OnCardEquip));
            // Card equip and unequip are two types. The monster card equip and unequip further
            // down are two more, with their own handlers.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CARD_UNEQUIP>.Value, new Protocol.Responser(
                    OnCardUnEquip));
            // In Bind, mail items have their own update type, PKS_ZC_UPDATE_EMAILITEMS, bound to
            // OnEmailItemsUpdate. Only PKS_ZC_ITEM_UPDATE is keyed to OnItemsUpdate.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_UPDATE>.Value, new Protocol.Responser(
                    OnItemsUpdate));
            // Opening the shop and getting the shop are two types. The gift shop further down uses
            // PKS_ZC_ADD_GIFT_SHOP and PKS_ZC_BUY_GIFT_SHOP instead.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_OPEN_SHOP>.Value, new Protocol.Responser(
                    OnOpenShop));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_GET_SHOP>.Value, new Protocol.Responser(
                    OnGetShop));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CARD_REMOVE>.Value, new Protocol.Responser(
                    OnCardRemove));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_SELL>.Value, new Protocol.Responser(
                    OnItemSell));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CARD_ADD>.Value, new Protocol.Responser(
                    OnCardAdd));
            // PKS_CC_CARD_BUY carries a CC prefix but sits in the ZC namespace like every other
            // type here. It is bound to OnItemBuy.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_CC_CARD_BUY>.Value, new Protocol.Responser(
                    OnItemBuy));
            // The handler keeps the type's upper-case name after On, as OnNATURELIST and
            // OnCHANGECHANNEL do.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_EXCHANGERESULTLIST>.Value,
                new Protocol.Responser(OnEXCHANGERESULTLIST));
            // PKS_ZC_EQUIP_STRENGTHEN goes to OnItemRefine, and PKS_ZC_EQUIP_STAR goes to
            // OnItemRaiseStar.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_STRENGTHEN>.Value, new Protocol.Responser(
                    OnItemRefine));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_STAR>.Value, new Protocol.Responser(
                    OnItemRaiseStar));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_USE>.Value, new Protocol.Responser(
                    OnItemUse));
            // Chat messages start here. PKS_ZC_CHAT goes to OnChat and PKS_ZC_CHAT_LIST goes to
            // OnTextChatMsg. PKS_ZC_SILENCE goes to OnForbitTalk.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CHAT>.Value, new Protocol.Responser(OnChat));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CHAT_LIST>.Value, new Protocol.Responser(
                    OnTextChatMsg));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_SILENCE>.Value, new Protocol.Responser(
                    OnForbitTalk));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_EMOTICON>.Value, new Protocol.Responser(
                    OnEmoticon));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_EMOTICONLIST>.Value, new Protocol.Responser(
                    OnEmoticonList));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_POSE>.Value, new Protocol.Responser(OnPose));
            // The interaction message, its broadcast and its UI-open message are three separate
            // types.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_INTERACTION>.Value, new Protocol.Responser(
                    OnInteraction));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_INTERACTION_BROADCAST>.Value,
                new Protocol.Responser(OnInteractionBroadCast));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_INTERACTION_UIOPEN>.Value, new Protocol.Responser(
                    OnInteractionOpenUI));
            // Quest messages start here. PKS_ZC_QUEST_LIST goes to QuestInit, which has no On
            // prefix. PKS_ZC_UPDATE_QUESTS is bound further down to OnQuestInfoList.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_QUEST_LIST>.Value, new Protocol.Responser(
                    QuestInit));
            // This is a single quest record. The plural PKS_ZC_UPDATE_QUESTS goes to
            // OnQuestInfoList, much further down, beside the lottery bindings.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_QUEST>.Value, new Protocol.Responser(
                    OnQuestInfo));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_QUEST_NOTIFY>.Value, new Protocol.Responser(
                    OnQuestNotify));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_QUEST_REMOVE>.Value, new Protocol.Responser(
                    OnQuestRemove));
            // Grouped with the quests by its handler name, although the type name has no QUEST in
            // it.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PLAY_WRAP>.Value, new Protocol.Responser(
                    OnQuestPlayWrap));
            // Skill upgrade, breakthrough, skill list and the JJC skill message each get their own
            // handler.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_SKILLUP>.Value, new Protocol.Responser(
                    OnSkillUpgrade));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_SKILL_BREAKTHROUGH>.Value,
                new Protocol.Responser(OnSkillBreakThrough));
            // The type says LIST and the handler says ChangeList, so search by the type when
            // tracing.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_SKILL_LIST>.Value, new Protocol.Responser(
                    OnSkillChangeList));
            // An arena (JJC) type, bound here in the skill group rather than in the JJC group
            // further down.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_JJC_SKILL>.Value, new Protocol.Responser(
                    OnPVPSkillUpdate));
            // There are three job-change bindings: the player's own change, the broadcast, and
            // PKS_CC_CHANGEJOB. PKS_CC_CHANGEJOB also carries a CC prefix inside the ZC namespace.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CHARACTER_CHANGEJOB>.Value,
                new Protocol.Responser(OnCharacterJobChange));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CHARACTER_CHANGEJOB_BROADCAST>.Value,
                new Protocol.Responser(OnPCJobChange));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_CC_CHANGEJOB>.Value, new Protocol.Responser(
                    OnJobChangeRes));
            // This is a single APC record, bound far from its zone-entry list form,
            // PKS_ZC_APC_INFOList.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_APC_INFO>.Value, new Protocol.Responser(
                    OnAPCInfo));
            // The handler name shares no word with the type name. Look the pair up here before
            // renaming either side.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PC_EQUIP_INFO>.Value, new Protocol.Responser(
                    OnShowTargetEquip));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CHANGECHANNEL>.Value, new Protocol.Responser(
                    OnCHANGECHANNEL));
            // PKS_ZC_AnotherSiteLogin goes to OnAnotherSiteLogin. The mixed-case message names
            // from here on are the types' real names.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_AnotherSiteLogin>.Value, new Protocol.Responser(
                    OnAnotherSiteLogin));
            // Ability books, currencies, recast and pet resource messages follow.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_AbilityBook>.Value, new Protocol.Responser(
                    OnAbilityBook));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_Currencies>.Value, new Protocol.Responser(
                    OnCurrencies));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_RecastResult>.Value, new Protocol.Responser(
                    OnRecastResult));
            // "Word" is spelled that way in the type name, and the handler name repeats it.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_EnterWordAbilityBooksInfo>.Value,
                new Protocol.Responser(OnEnterWordAbilityBooksInfo));
            // Pet resources come as a list type and a singular type, PKS_ZC_PetResource, each
            // bound to its own handler.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PetResourcesList>.Value, new Protocol.Responser(
                    OnPetResourcesList));
            // The name AbiltyAttribute is spelled the same way in both the type and the handler.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_AbiltyAttribute>.Value, new Protocol.Responser(
                    OnAbiltyAttribute));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PetResource>.Value, new Protocol.Responser(
                    OnPetResource));
            // Slot 2, slot 3, and slots 2 and 3 together are three separate message types.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_AbilityOpenSlot2>.Value,
                new Protocol.Responser(OnAbilityOpenSlot2));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_AbilityOpenSlot3>.Value,
                new Protocol.Responser(OnAbilityOpenSlot3));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_AbilityOpenSlot2And3>.Value,
                new Protocol.Responser(OnAbilityOpenSlot2And3));
            // PKS_ZC_PetBuy and PKS_ZC_PetHatch go to handlers named after the type.
            // PKS_ZC_PET_REINCARNATION is bound later to OnPetHatch, which is a different method
            // from OnPKS_ZC_PetHatch.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PetBuy>.Value, new Protocol.Responser(
                    OnPKS_ZC_PetBuy));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PetHatch>.Value, new Protocol.Responser(
                    OnPKS_ZC_PetHatch));
            // Arena (JJC) messages start here.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_JJC_ENTER>.Value, new Protocol.Responser(
                    OnJJCPanelEnter));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_JJC_REFRESH_CHALLENGER>.Value,
                new Protocol.Responser(OnJJCRefreshChallenger));
            // Of the arena handlers, only OnJJCPanelEnter, OnJJCRefreshChallenger, OnJJCEnable and
            // OnCheckJJCEnter keep JJC in their names. The rest use Rank, Arena or Challenge.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_JJC_SHOW_RANK>.Value, new Protocol.Responser(
                    OnShowRankList));
            // The type says VS_RECORD and the handler says ArenaFightRecList.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_JJC_SHOW_VS_RECORD>.Value,
                new Protocol.Responser(OnShowArenaFightRecList));
            // The type says CHALLENGE_NOW and the handler says ChallengeImmed, so match them by
            // this line rather than by name.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_JJC_CHALLENGE_NOW>.Value, new Protocol.Responser(
                    OnChallengeImmed));
            // This is a purchase of challenges, separate from the dungeon-count purchase types
            // bound elsewhere in Bind.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_JJC_BUY_CHALLENGE>.Value, new Protocol.Responser(
                    OnBuyChallengeCnt));
            // PKS_ZC_JJC_CHALLENGE_RESULT goes to OnStartChallenge, and PKS_ZC_JJC_NEW goes to
            // OnRankGoDown. The handler names do not mirror the message names.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_JJC_CHALLENGE_RESULT>.Value,
                new Protocol.Responser(OnStartChallenge));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_JJC_NEW>.Value,
                new Protocol.Responser(OnRankGoDown));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_JJC_ENABLE>.Value,
                new Protocol.Responser(OnJJCEnable));
            // PKS_ZC_JJC_VIDEO goes to OnShowReply.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_JJC_VIDEO>.Value, new Protocol.Responser(
                    OnShowReply));
            // The BOSSWORNING spelling belongs to the message type itself.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_BOSSWORNING>.Value, new Protocol.Responser(
                    OnBossWorning));
            // The equipment upgrade group follows. PKS_ZC_ITEM_REINFORCE goes to OnItemActive, and
            // PKS_ZC_ITEM_CALLREINFORCE goes to OnItemReinforce. Check both lines before renaming
            // either handler.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_REINFORCE>.Value, new Protocol.Responser(
                    OnItemActive));
            // The type name ends in COMBIN, and the handler spells it Combine.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_COMBIN>.Value, new Protocol.Responser(
                    OnItemCombine));
            // The type says CONVERSION and the handler says Convert.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_CONVERSION>.Value, new Protocol.Responser(
                    OnItemConvert));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_FORGE>.Value, new Protocol.Responser(
                    OnItemForge));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_CALLREINFORCE>.Value,
                new Protocol.Responser(OnItemReinforce));
            // The handler name adds Equip and writes ReInforce with a capital I, unlike
            // OnItemReinforce. Search for the exact casing.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_REINFORCE_STATES>.Value,
                new Protocol.Responser(OnInitEquipReInforceState));
            // Monster card messages follow. PKS_ZC_MONSTERCARD_REINFORCE goes to
            // OnMonsterCardUpgrade.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_MONSTERCARD_EQUIP>.Value,
                new Protocol.Responser(OnMonsterEquipResult));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_MONSTERCARD_UNEQUIP>.Value,
                new Protocol.Responser(OnMonsterUnequipResult));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_MONSTERCARD_INFO>.Value, new Protocol.Responser(
                    OnMonsterCardInfo));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_MONSTERCARD_UPDATE>.Value,
                new Protocol.Responser(OnMonsterCardUpdate));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_MONSTERCARD_REINFORCE>.Value,
                new Protocol.Responser(OnMonsterCardUpgrade));
            // PKS_ZC_POWER goes to OnUpdateBattlePower.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_POWER>.Value, new Protocol.Responser(
                    OnUpdateBattlePower));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_SEND>.Value, new Protocol.Responser(OnSend));
            // The handler adds Rec to the front of the name.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_GUIDE_INFO>.Value, new Protocol.Responser(
                    OnRecGuideInfo));
            // Friend messages start here. Heart messages come in five kinds: the list, send,
            // receive, notify and has-new. Each has its own handler.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FRIEND_LIST>.Value, new Protocol.Responser(
                    OnFriendListResult));
            // The type says NEARBY and the handler says NearBy, with a capital B.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PLAYER_NEARBY>.Value, new Protocol.Responser(
                    OnNearByResult));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_HEART_LIST>.Value, new Protocol.Responser(
                    OnHeartListResult));
            // The type says SEARCH and the handler says Find.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_SEARCH_FRIEND_INFO>.Value,
                new Protocol.Responser(OnFindFriendResult));
            // The type says PLAYER_DETAIL_INFO while the handler speaks of a friend.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PLAYER_DETAIL_INFO>.Value,
                new Protocol.Responser(OnFriendDetail));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ADD_FRIEND>.Value, new Protocol.Responser(
                    OnAddFriend));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_REMOVE_FRIEND>.Value, new Protocol.Responser(
                    OnRemoveFriend));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_SEND_HEART>.Value, new Protocol.Responser(
                    OnSendHeart));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_RECEIVE_HEART>.Value, new Protocol.Responser(
                    OnReceiveHeart));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_NOTIFY_HEART>.Value, new Protocol.Responser(
                    OnNotiFyHeart));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_HAS_NEW_HEART>.Value, new Protocol.Responser(
                    OnNewHeart));
            // This friend challenge is separate from the arena challenge types and from
            // PKS_ZC_ASK_PVP_CHALLENGE and PKS_ZC_PVP_CHALLENGE in the team group.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FRIEND_CHALLENGE>.Value,
                new Protocol.Responser(OnFriendChallenge));
            // Mail messages start here.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_EMAIL_OPENE_BOX>.Value, new Protocol.Responser(
                    OnEmailOpen));
            // The type says READ and the handler says Detail.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_EMAIL_READ>.Value, new Protocol.Responser(
                    OnEmailDetail));
            // The only mail type without EMAIL in its name. Its handler adds the Email prefix.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ATTACHMENT_PICKUP>.Value,
                new Protocol.Responser(OnEmailAttachment));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_EMAIL_REMIND>.Value, new Protocol.Responser(
                    OnEmailRemind));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_UPDATE_EMAILITEMS>.Value,
                new Protocol.Responser(OnEmailItemsUpdate));
            // Activity value and the activity reward message have separate handlers.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ACTIVITY_VALUE>.Value,
                new Protocol.Responser(OnActivityBoxInfo));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_GET_ACTIVITY_REWARD>.Value,
                new Protocol.Responser(OnGetActivityReward));
            // The tavern messages are bound to handlers named for a hunter: OnHunterTradeCnt,
            // OnHunterBuyCnt, OnHunterBox and so on.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_TAVERN_INFO>.Value, new Protocol.Responser(
                    OnHunterTradeCnt));
            // PKS_ZC_TAVERN_INFO, bound just above to OnHunterTradeCnt, carries DealNum under tag
            // 1 and HunterId under tag 2. This ADD_DEALNUM type shares the DEALNUM name but is a
            // separate message.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ADD_DEALNUM>.Value, new Protocol.Responser(
                    OnHunterBuyCnt));
            // The type says CARD_DEAL and the handler speaks of buying a monster card.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CARD_DEAL>.Value, new Protocol.Responser(
                    OnHunterBuyMonsterCard));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_INVITE_HUNTER>.Value, new Protocol.Responser(
                    OnHunterInvite));
            // The message carries a list of int card ids under tag 1. They are appended into a
            // list created with the message, so an empty box decodes as an empty list.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_TAVERN_BOX_INFO>.Value, new Protocol.Responser(
                    OnHunterBox));
            // GET_TAVERN_BOX is separate from the box info above, with its own handler.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_GET_TAVERN_BOX>.Value, new Protocol.Responser(
                    OnHunterBoxCard));
            // PKS_ZC_ADD_INVENTORY_COUNT goes to OnPackAdd, and PKS_ZC_ITEM_UNRAVEL goes to
            // OnItemDecompose.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ADD_INVENTORY_COUNT>.Value,
                new Protocol.Responser(OnPackAdd));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_UNRAVEL>.Value, new Protocol.Responser(
                    OnItemDecompose));
            // The mosaic, excise and punch messages go to OnJewelAss, OnJewelDisass and
            // OnJewelPun.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_MOSAIC>.Value, new Protocol.Responser(
                    OnJewelAss));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_EXCISE>.Value, new Protocol.Responser(
                    OnJewelDisass));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_PUNCH>.Value, new Protocol.Responser(
                    OnJewelPun));
            // The lottery list and the lottery reward are two types with two handlers.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_DUNGEON_LOTTERY_LIST>.Value,
                new Protocol.Responser(OnDungeonLottery));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_DUNGEON_LOTTERY_REWARD>.Value,
                new Protocol.Responser(OnDungeonLotteryReward));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_UPDATE_QUESTS>.Value, new Protocol.Responser(
                    OnQuestInfoList));
            // The broadcast list has its own type, apart from the chat and announcement types.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_BROADCAST_LIST>.Value, new Protocol.Responser(
                    OnBroadcastList));
            // The pet group starts here. PKS_ZC_PET_GAIN_REINFORCE_EXP goes to OnPetQualityEXP1.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PET_ACTIVATION>.Value, new Protocol.Responser(
                    OnPetActive));
            // The message holds two lists of PKS_ZC_PET, Pets under tag 1 and Pieces under tag 2,
            // and both arrive in the one message.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_UPDATE_PET_LIST>.Value, new Protocol.Responser(
                    OnPetUpdate));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_REMOVE_PET>.Value, new Protocol.Responser(
                    OnPetRemove));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PET_FIGHTING>.Value, new Protocol.Responser(
                    OnPetFighting));
            // The type says GAIN_EXP and the handler says LevelEXP. The reinforce variant goes to
            // OnPetQualityEXP1.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PET_GAIN_EXP>.Value, new Protocol.Responser(
                    OnPetLevelEXP));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PET_REVIVE>.Value, new Protocol.Responser(
                    OnPetRevive));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PET_GAIN_REINFORCE_EXP>.Value,
                new Protocol.Responser(OnPetQualityEXP1));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PET_RAISE_STAR>.Value,
                new Protocol.Responser(OnPetRaiseStar));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PET_REINCARNATION>.Value,
                new Protocol.Responser(OnPetHatch));
            // Treasure and treasure refresh are two types with two handlers.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PET_TREASURE>.Value, new Protocol.Responser(
                    OnPetTreasure));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PET_TREASURE_REFRESH>.Value,
                new Protocol.Responser(OnPetTreasureRefresh));
            // Bound in the pet group, apart from the mount bindings further down:
            // PKS_ZC_ACTIVATE_MOUNTS, PKS_ZC_UPDATE_MOUNT_PET_LIST and PKS_ZC_PET_MOUNTS.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_GET_LEGEND_MOUNTS>.Value,
                new Protocol.Responser(OnGetGiftMount));
            // Camp messages start here.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_JOININ_CAMP>.Value, new Protocol.Responser(
                    OnCampJoin));
            // The type says REPLACE and the handler says Change.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_REPLACE_CAMP>.Value, new Protocol.Responser(
                    OnCampChange));
            // The message carries Result (SUCCESS, NOT_FINISH_QUEST or FAIL), TotemId and Num. An
            // omitted Result decodes as SUCCESS, the zero value.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_TOTEM_CHARGED>.Value, new Protocol.Responser(
                    OnCampTotemCharge));
            // Team messages start here. The invite and ask-to-join flows each send the request,
            // the reply and the answer as separate types.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_INVITE_JOIN_TEAM>.Value,
                new Protocol.Responser(OnInviteJoinTeam));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ASK_INVITE_JOIN_TEAM>.Value,
                new Protocol.Responser(OnAskInviteJoinTeam));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ANSWER_INVITE_JOIN_TEAM>.Value,
                new Protocol.Responser(OnAnswerInviteJoinTeam));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CREATE_TEAM>.Value, new Protocol.Responser(
                    OnCreateTeam));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ASK_JOIN_TEAM>.Value, new Protocol.Responser(
                    OnAskJoinTeam));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_JOIN_TEAM>.Value, new Protocol.Responser(
                    OnJoinTeam));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ANSWER_ASK_JOIN_TEAM>.Value,
                new Protocol.Responser(OnAnswerJoinTeam));
            // The message is one member record: uid, charName, job, level, hp, maxHp and isOnline.
            // Records nested in PKS_ZC_TEAM_INFO.memberList arrive as part of their parent
            // message, not as separate messages.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_TEAM_MEMBER>.Value, new Protocol.Responser(
                    OnTeamMember));
            // Leaving a team yourself and another member leaving are two types with two handlers.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_QUIT_TEAM>.Value, new Protocol.Responser(
                    OnQuitTeam));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_MEMBER_QUIT_TEAM>.Value, new Protocol.Responser(
                    OnMemberQuitTeam));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_KICK_TEAM_MEMBER>.Value, new Protocol.Responser(
                    OnKickTeamMember));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PUBLISH_TEAM>.Value, new Protocol.Responser(
                    OnPublishTeam));
            // The message nests teams and members. It is a list of PKS_ZC_TEAM_INFO, each with
            // teamID, teamType, captainUid, captainCamp and its own memberList.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_TEAM_TYPE_LIST>.Value, new Protocol.Responser(
                    OnTeamTypeList));
            // The message is one required int result, written even when it is 0.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_UNPUBLISH_TEAM>.Value,
                new Protocol.Responser(OnUnpublishTeam));
            // The ask and the transfer itself are two types. The handler writes ASK in upper case.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ASK_TRANSFER_CAPTAIN>.Value,
                new Protocol.Responser(OnASKTransferCaptain));
            // The message carries a required result int and the required newCaptainUid, so both
            // are always on the wire.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_TRANSFER_CAPTAIN>.Value,
                new Protocol.Responser(OnTransferCaptain));
            // The message carries only memberUid.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_TEAM_MEMBER_ONLINE>.Value,
                new Protocol.Responser(OnTeamMemberOnline));
            // The message carries memberUid plus captainUid, both required.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_TEAM_MEMBER_OFFLINE>.Value,
                new Protocol.Responser(OnTeamMemberOffline));
            // The message carries memberUid, hp and maxHp, all required. memberUid holds the same
            // value as PKS_ZC_TEAM_MEMBER.uid.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_TEAM_MEMBER_HP>.Value, new Protocol.Responser(
                    OnTeamMemberHP));
            // PKS_ZC_ANSWER_JOIN_TEAM goes to OnAnswerCaptain, while PKS_ZC_ANSWER_ASK_JOIN_TEAM
            // goes to OnAnswerJoinTeam. The two names are close, so check both bindings before
            // changing either.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ANSWER_JOIN_TEAM>.Value,
                new Protocol.Responser(OnAnswerCaptain));
            // One of three purchase types for dungeon counts, beside
            // PKS_ZC_BUY_BENEFIT_DUGEON_COUNT and PKS_ZC_BUY_FAMILY_DUNGEON_COUNT. Each has its
            // own handler.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_BUY_TEAM_DUNGEON_COUNT>.Value,
                new Protocol.Responser(OnTeamNormalDungeonBuy));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FOLLOW_CAPTAIN>.Value, new Protocol.Responser(
                    OnFollowCaptain));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_MAP_WAITING_TIME_END>.Value,
                new Protocol.Responser(OnMapWaitingEnd));
            // Asking for a PvP challenge and the challenge reply are two types with two handlers.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ASK_PVP_CHALLENGE>.Value, new Protocol.Responser(
                    OnAskPVPChallenge));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PVP_CHALLENGE>.Value, new Protocol.Responser(
                    OnPVPChallenge));
            // The message name spells it STREANGER. It goes to OnReflushOnLine.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_STREANGER_LIST>.Value, new Protocol.Responser(
                    OnReflushOnLine));
            // PKS_ZC_NPC_APPEAR and PKS_ZC_NPC_DISAPPEAR are bound to the world boss handlers.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_NPC_APPEAR>.Value, new Protocol.Responser(
                    OnWorldBossInfo));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_NPC_DISAPPEAR>.Value, new Protocol.Responser(
                    OnWorldBossRemove));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ENTER_TEAM_BOSS_DUNGEON>.Value,
                new Protocol.Responser(OnEnterTeamBossDungeon));
            // PKS_ZC_ACQUISITION_TASK and PKS_ZC_GET_ACQUISITION_TASK are two types. The second
            // goes to OnReceiveBuildMession.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ACQUISITION_TASK>.Value, new Protocol.Responser(
                    OnAcquisitionTask));
            // The handler name shares no word with the type name, so look the pair up here.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_GET_ACQUISITION_TASK>.Value,
                new Protocol.Responser(OnReceiveBuildMession));
            // The type says ANNOUNCEMENT and the handler says Notice.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ANNOUNCEMENT>.Value, new Protocol.Responser(
                    OnNotice));
            // The wedding speaker is a separate type, PKS_ZC_LOVER_USE_WEDDINGSPEAKER, bound to
            // OnGetWeddingTrumpet.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_USE_SPEAKER>.Value, new Protocol.Responser(
                    OnSpeaker));
            // The heartbeat and offline-login messages are bound here with the rest, through the
            // same responser table.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_HEARTBEAT>.Value, new Protocol.Responser(
                    OnHeartbeat));
            // The type says OFFLINE_LOGIN and the handler says UseReconnect.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_OFFLINE_LOGIN>.Value, new Protocol.Responser(
                    OnUseReconnect));
            // The type says BRICK_ID and the handler says GemId.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ACQUISITION_BRICK_ID>.Value,
                new Protocol.Responser(OnReceiveGemId));
            // Dead and kill in PvP are two types with two handlers.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PVP_DEAD>.Value, new Protocol.Responser(
                    OnResponsePVPDead));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PVP_KILL>.Value, new Protocol.Responser(
                    OnResponsePVPKill));
            // The welfare and daily reward group starts here.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_WELFARE>.Value, new Protocol.Responser(
                    OnWelfare));
            // The seven-day welfare and the Christmas seven-day daily message are separate types
            // with separate handlers.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FIRST_SEVEN_DAILY>.Value,
                new Protocol.Responser(OnWelfare7Days));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CHRISTMAS_SEVEN_DAILY>.Value,
                new Protocol.Responser(OnChristmas));
            // The type says SIGNING_DAILY and the handler says Sign.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_SIGNING_DAILY>.Value, new Protocol.Responser(
                    OnSign));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_LEVEL_REWARD>.Value, new Protocol.Responser(
                    OnWelfareLevel));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ONLINE_REWARD>.Value, new Protocol.Responser(
                    OnWelfareOnline));
            // Offline reward info and getting the offline reward are two types. Their handlers say
            // OfflineExp and GetOfflineExp.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_OFFLINE_REWARD_INFO>.Value,
                new Protocol.Responser(OnOfflineExp));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_GET_OFFLINE_REWARD>.Value,
                new Protocol.Responser(OnGetOfflineExp));
            // The camp election, vote, worship and title messages follow.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CHANGE_NAME>.Value, new Protocol.Responser(
                    OnChangeName));
            // Opening the election, the vote and running for office follow as three types.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_OPEN_ELECTION>.Value, new Protocol.Responser(
                    OnOpenElection));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CAMP_VOTE>.Value, new Protocol.Responser(
                    OnCampVote));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CAMP_RUNFOR>.Value, new Protocol.Responser(
                    OnCampRunFor));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CAMP_WORSHIP>.Value, new Protocol.Responser(
                    OnCampWorship));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CAMP_CELEBRITY>.Value,
                new Protocol.Responser(OnCampCelebrity));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CAMP_LEADERBOARD>.Value,
                new Protocol.Responser(OnCampLeaderBoard));
            // Opening the worship view and worship itself, PKS_ZC_CAMP_WORSHIP, are separate types
            // with separate handlers.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_OPEN_CAMP_WORSHIP>.Value,
                new Protocol.Responser(OnCampOpenWorship));
            // Opening the celebrity view and the celebrity message, PKS_ZC_CAMP_CELEBRITY, are
            // separate types.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_OPEN_CAMP_CELEBRITY>.Value,
                new Protocol.Responser(OnCampOpenCelebrity));
            // Camp titles go to OnCampChangeTitle, and the family title assignment goes to
            // OnFamilyChangeTitle. PKS_ZC_UPDATE_TITLE is a third, unrelated title type.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CHANGE_TITLE>.Value, new Protocol.Responser(
                    OnCampChangeTitle));
            // Family messages start here.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_LIST>.Value, new Protocol.Responser(
                    OnFamilyInfo));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_DETAIL_INFO>.Value,
                new Protocol.Responser(OnFamilyDetailInfo));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_SEARCH_FAMILY>.Value, new Protocol.Responser(
                    OnFamilySearchResult));
            // The type says JOIN_FAMILY and the handler says JoinResult.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_JOIN_FAMILY>.Value, new Protocol.Responser(
                    OnFamilyJoinResult));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CREATE_FAMILY>.Value, new Protocol.Responser(
                    OnFamilyCreateResult));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_APPLY_LIST>.Value,
                new Protocol.Responser(OnFamilyApplyList));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_QUIT_FAMILY>.Value, new Protocol.Responser(
                    OnFamilyQuit));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ASSIGN_FAMILY_TITLE>.Value,
                new Protocol.Responser(OnFamilyChangeTitle));
            // The type says APPLICATION_AGREE and the handler says ApplyAcceptResult.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_APPLICATION_AGREE>.Value,
                new Protocol.Responser(OnFamilyApplyAcceptResult));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_KICK_FAMILY_MEMBER>.Value,
                new Protocol.Responser(OnFamilyKick));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_RANK>.Value, new Protocol.Responser(
                    OnFamilyRank));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_BLESS>.Value, new Protocol.Responser(
                    OnFamilyBless));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_CONTENT_EDIT>.Value,
                new Protocol.Responser(OnFamilyEditContent));
            // The message is one int result, not required, so a 0 result is omitted and reads back
            // as 0.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_UNFREEZE_FAMILY_CONTRIBUTION>.Value,
                new Protocol.Responser(OnFamilyUnlockContribution));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_HELP_FAMILY_MEMBER>.Value,
                new Protocol.Responser(OnFamilyHelp));
            // The type says NOTIFY and the handler says InfoChange.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_NOTIFY>.Value, new Protocol.Responser(
                    OnFamilyInfoChange));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_PRACTICE>.Value, new Protocol.Responser(
                    OnFamilyPractice));
            // Practice and practice info are two types with two handlers.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_PRACTICE_INFO>.Value,
                new Protocol.Responser(OnFamilyPracticeInfo));
            // A single new applicant has its own type, apart from PKS_ZC_FAMILY_APPLY_LIST.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_NEW_FAMILY_APPLICANT>.Value,
                new Protocol.Responser(OnFamilyNewApplication));
            // Treasure event messages follow.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_TREASURE_EVENT_REWRD>.Value,
                new Protocol.Responser(OnTreasureEventReward));
            // The type says USE_TREASURE and the handler says StartTreasure.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_USE_TREASURE>.Value, new Protocol.Responser(
                    OnStartTreasure));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_TREASURE_KILL_MONSTER>.Value,
                new Protocol.Responser(OnTreasureKillMonster));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_TREASURE_TEAM_DUNGEON>.Value,
                new Protocol.Responser(OnTreasureTeamDungeon));
            // Team help has no TREASURE in its name, yet it is bound in the treasure group.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_NEED_TEAM_HELP>.Value, new Protocol.Responser(
                    OnNeedTeamHelp));
            // Camp battle messages follow.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CAMPBATTLE_AREA_PROCESS>.Value,
                new Protocol.Responser(OnCampBattleAreaProcess));
            // The type says AREA_CHANGE and the handler drops Area.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CAMPBATTLE_AREA_CHANGE>.Value,
                new Protocol.Responser(OnCampBattleChange));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CAMPBATTLE_AREA_ALLDONE>.Value,
                new Protocol.Responser(OnCampBattleAreaDone));
            // The only camp battle type here that does not start with CAMPBATTLE.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_NOTIFY_CAMP_BATTLE_START>.Value,
                new Protocol.Responser(OnCampBattleNotify));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CAMPBATTLE_KILL>.Value, new Protocol.Responser(
                    OnCampBattleKill));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CAMPBATTLE_AREA_RESULT>.Value,
                new Protocol.Responser(OnCampBattleResult));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CAMPBATTLE_INFO>.Value, new Protocol.Responser(
                    OnCampBattleInfo));
            // The type says CHANGE_FAMOUS and the handler says CampFamous.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CHANGE_FAMOUS>.Value, new Protocol.Responser(
                    OnCampFamous));
            // The type says NOTOPEN and the handler says Limit.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CAMPBATTLE_NOTOPEN>.Value,
                new Protocol.Responser(OnCampBattleLimit));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CAMPBATTLE_EQUAL>.Value,
                new Protocol.Responser(OnCampBattleEqualResult));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CAMPBATTLE_LAST_WINNER>.Value,
                new Protocol.Responser(OnCampBattleLastWinner));
            // PKS_ZC_NOTIFY_PEEPED goes to OnNotifyPeeded.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_NOTIFY_PEEPED>.Value, new Protocol.Responser(
                    OnNotifyPeeded));
            // Activation code, first reward and the fund and recharge rewards follow.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ACTIVATION_CODE>.Value,
                new Protocol.Responser(OnActivationCode));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_GET_FIRST_REWARD>.Value,
                new Protocol.Responser(OnFirstReward));
            // The growth fund and the SANTO fund are two types with two handlers.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_GET_GROWTH_FUND>.Value,
                new Protocol.Responser(OnGrowthFund));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_GET_SANTO_FUND>.Value,
                new Protocol.Responser(OnSantoFund));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ACCUMULATE_REWARD>.Value,
                new Protocol.Responser(OnAccumulateReward));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_DAILY_REWARD>.Value, new Protocol.Responser(
                    OnDailyReward));
            // Daily cost and daily diamond cost are separate types with separate handlers.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_DAILY_COST>.Value, new Protocol.Responser(
                    OnDailyCostReward));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_DAILY_COST_DIAMOND>.Value,
                new Protocol.Responser(OnDailyCostDiamondReward));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ACCUMULATE_DIAMOND_REWARD>.Value,
                new Protocol.Responser(OnAccumulateDiamondReward));
            // VIP recharge and getting the VIP reward are two types. The recharge history follows
            // as a third.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_VIP_RECHARGE>.Value, new Protocol.Responser(
                    OnVIPRecharge));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_GET_VIP_REWARD>.Value, new Protocol.Responser(
                    OnGetVIPReward));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_RECHARGE_HISTORY>.Value,
                new Protocol.Responser(OnRechargeHistory));
            // Goddess pool, mount and title messages follow.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_GET_GODDESS_POOL>.Value,
                new Protocol.Responser(OnGetGoddessPool));
            // Getting and opening the goddess pool are two types with two handlers.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_OPEN_GODDESS_POOL>.Value,
                new Protocol.Responser(OnOpenGoddessPool));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ACTIVATE_MOUNTS>.Value,
                new Protocol.Responser(OnActivateMounts));
            // The message is a list of PKS_ZC_MOUNT_PET appended into a list created with the
            // message. The pet-list update uses a different record type, PKS_ZC_PET.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_UPDATE_MOUNT_PET_LIST>.Value,
                new Protocol.Responser(OnUpdateMounts));
            // The type says PET_MOUNTS and the handler says Mounts.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PET_MOUNTS>.Value, new Protocol.Responser(
                    OnMounts));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_TITLE_LIST>.Value, new Protocol.Responser(
                    OnTitleList));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_UPDATE_TITLE>.Value, new Protocol.Responser(
                    OnUpdateTitle));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_TITLE_FAILED>.Value,
                new Protocol.Responser(OnEquipTitleFailed));
            // The honor battle handlers carry no On prefix.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CAMP_HONOR_BATTLE_NOTIFY>.Value,
                new Protocol.Responser(HonorBattleInfo));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CAMP_HONOR_BATTLE_ALL_INFO>.Value,
                new Protocol.Responser(HonorBattleAllInfo));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CAMP_HONOR_BATTLE_END>.Value,
                new Protocol.Responser(HonorBattleEnd));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CAMP_HONOR_BATTLE_RANK>.Value,
                new Protocol.Responser(HonorBattleRank));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_CAMP_HONOR_BATTLE_REWARD>.Value,
                new Protocol.Responser(HonorBattleReward));
            // The gift shop, turntable and bonus treasure messages follow.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ADD_GIFT_SHOP>.Value, new Protocol.Responser(
                    OnAddGiftShop));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_BUY_GIFT_SHOP>.Value, new Protocol.Responser(
                    OnBuyGiftShop));
            // The message carries a Group int plus Items. Each item is a Name string, which stays
            // null when absent, and an Id.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_TURNTABLE_HISTORY>.Value,
                new Protocol.Responser(OnLuckyRecordList));
            // The type says TURNTABLE and the handler says Lucky.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_GET_TURNTABLE_REWARD>.Value,
                new Protocol.Responser(OnLuckyReward));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_GET_BONUS_TREASURE>.Value,
                new Protocol.Responser(OnGetBonusTreasure));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_PVE_EXP_BOSS>.Value, new Protocol.Responser(
                    OnPVEExpBoss));
            // Mount strengthening by level and by star are two types. They are separate from
            // PKS_ZC_PET_RAISE_STAR.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_MOUNTS_STRENGTHEN_LEVEL>.Value,
                new Protocol.Responser(OnMountLevel));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_MOUNTS_STRENGTHEN_STAR>.Value,
                new Protocol.Responser(OnMountStar));
            // The family bar and family dungeon messages follow.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ENTER_FAMILY_BAR>.Value, new Protocol.Responser(
                    OnEnterFamilyBar));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_BAR_ITEM>.Value, new Protocol.Responser(
                    OnFamilyBarItem));
            // Three family dungeon history lists follow: first wins, single damage and accumulated
            // damage. Each has its own handler.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_DUNGEON_FIRST_WIN_LIST>.Value,
                new Protocol.Responser(OnFamilyDungeonRecFastPassHis));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_DUNGEON_SINGLE_DAMAGE_LIST>.Value,
                new Protocol.Responser(OnFamilyDungeonRecSingleHis));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_DUNGEON_ACCUMULATE_DAMAGE_LIST>.Value,
                new Protocol.Responser(OnFamilyDungeonRecFamilyDamageHis));
            // Three family dungeon reward types follow: reward, kill reward and leave reward.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_DUNGEON_REWARD>.Value,
                new Protocol.Responser(OnFamilyDungeonReward));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_DUNGEON_KILL_REWARD>.Value,
                new Protocol.Responser(OnFamilyDungeonKillReward));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_DUNGEON_LEAVE_REWARD>.Value,
                new Protocol.Responser(OnFamilyDungeonLeaveReward));
            // The type says VIEW and the handler says BattleInfo.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_DUNGEON_VIEW>.Value,
                new Protocol.Responser(OnFamilyDungeonBattleInfo));
            // The handler adds Rec to the front, as the family dungeon history handlers do.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_BUY_FAMILY_DUNGEON_COUNT>.Value,
                new Protocol.Responser(OnRecFamilyDungeonBuy));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ENTER_FAMILY_DUNGEON>.Value,
                new Protocol.Responser(OnFamilyDungeonEnter));
            // Privilege gift, recharge-treasure days and Facebook share rewards are bound here,
            // between the family dungeon and family war groups.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_GET_PRIVILEGE_GIFT_REWARD>.Value,
                new Protocol.Responser(OnPrivilegeReward));
            // The type says RECHARGE_TREASURE_DAYS and the handler says ContinousReward.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_GET_RECHARGE_TREASURE_DAYS>.Value,
                new Protocol.Responser(OnContinousReward));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FACEBOOK_SHARE_REWARD>.Value,
                new Protocol.Responser(OnFBShareResult));
            // Family war messages follow. The message name spells it MEMVER. The type name is kept
            // as it stands.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_WAR_LIST>.Value, new Protocol.Responser(
                    OnFamilyWarList));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_WAR_MEMVER_LIST>.Value,
                new Protocol.Responser(OnFamilyWarMemberList));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_SAVE_FAMILY_WAR_MEMBER>.Value,
                new Protocol.Responser(OnFamilySaveWarMemberList));
            // This GET_ reward goes to OnFamilyWarGetReward. PKS_ZC_FAMILY_WAR_REWARD, a few lines
            // down, goes to a different method, OnFamilyBattleReward.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_GET_FAMILY_WAR_REWARD>.Value,
                new Protocol.Responser(OnFamilyWarGetReward));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ENTER_FAMILY_WAR>.Value, new Protocol.Responser(
                    OnFamilyWarEnter));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_NOTICE_FAMILY_WAR_MEMBER>.Value,
                new Protocol.Responser(OnNoticeFamilyWarMember));
            // This type has no FAMILY in its name, yet its handler places it in the family war
            // group.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_COLLECT_ITEM>.Value, new Protocol.Responser(
                    OnFamilyWarCollect));
            // From here on the handlers say FamilyBattle while the types say FAMILY_WAR.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_WAR_REWARD>.Value,
                new Protocol.Responser(OnFamilyBattleReward));
            // The type ends in SORCE and the handler says BattleInfo.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_WAR_SORCE>.Value,
                new Protocol.Responser(OnFamilyBattleInfo));
            // Adding one buff and the buff list are two types, PKS_ZC_ADD_FAMILY_WAR_BUFF and
            // PKS_ZC_FAMILY_WAR_BUFFS.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ADD_FAMILY_WAR_BUFF>.Value,
                new Protocol.Responser(OnFamilyBattleBuffInfo));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_FAMILY_WAR_BUFFS>.Value,
                new Protocol.Responser(OnFamilyBattleBuffsInfo));
            // The observer reward is separate from both family war reward types above.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_GET_FAMILY_WAR_OBSERVER_REWARD>.Value,
                new Protocol.Responser(OnFamilyBattleOBReward));
            // PKS_ZC_DUNGEON_COUNT_DOWN goes to OnTowerDungeon.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_DUNGEON_COUNT_DOWN>.Value,
                new Protocol.Responser(OnTowerDungeon));
            // The red packet wall messages follow.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_GET_REDPACKET_WALL>.Value,
                new Protocol.Responser(OnRedPackOpen));
            // Getting and resetting the red packet wall are two types with two handlers.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_RESET_REDPACKET_WALL>.Value,
                new Protocol.Responser(OnRedPackReset));
            // Wedding messages start here. Every type carries the LOVER prefix except the marriage
            // dungeon entry.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_GET_ENGAGEMENT>.Value,
                new Protocol.Responser(OnWeddingGoRegistry));
            // The type says GET_WEDDINGTIMES and the handler says GetWeddingTimes. Choosing a time
            // has its own type, which follows.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_GET_WEDDINGTIMES>.Value,
                new Protocol.Responser(OnGetWeddingTimes));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_CHOOSE_WEDDINGTIME>.Value,
                new Protocol.Responser(OnChooseWeddingTimes));
            // The married request and the married answer are two types with two handlers.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_GET_MARRIED_REQUSET>.Value,
                new Protocol.Responser(OnGetMarriedRequest));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_GET_MARRIED_ANSWER>.Value,
                new Protocol.Responser(OnGetMarriedAnswer));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_ENTER_MARRIAGE_DUNGEON>.Value,
                new Protocol.Responser(OnEnterMarriageDungeon));
            // The lover card info and PKS_ZC_LOVER_CHAR_INFO are different types. They go to
            // OnGetWeddingInfo and OnGetLoverInfo.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_GET_LOVER_CARDINFO>.Value,
                new Protocol.Responser(OnGetWeddingInfo));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_GET_GIFTBAG>.Value, new Protocol.Responser(
                    OnGetMarriageGift));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_DIVORCE>.Value, new Protocol.Responser(
                    OnGetDivorce));
            // The type says LOVER_FAIL and the handler says GetFailMessage.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_FAIL>.Value, new Protocol.Responser(
                    OnGetFailMessage));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_GET_CURRENT_IDENTITY>.Value,
                new Protocol.Responser(OnGetCurrentWeddingIdentity));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_SELECT>.Value, new Protocol.Responser(
                    OnWeddingItemSelect));
            // The type says REWARD_NUMBER and the handler says WeddingResult.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_REWARD_NUMBER>.Value,
                new Protocol.Responser(OnWeddingResult));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_NOTIFY_PARTIES>.Value,
                new Protocol.Responser(OnWeddingNotifyParties));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_USE_WEDDINGSPEAKER>.Value,
                new Protocol.Responser(OnGetWeddingTrumpet));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_GOTO_PRIEST>.Value,
                new Protocol.Responser(OnWeddingGotoPriest));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_SEND_WEDDINGINVITATION>.Value,
                new Protocol.Responser(OnSendWeddingInvitation));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_CHAR_INFO>.Value, new Protocol.Responser(
                    OnGetLoverInfo));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_SHOW_RANK>.Value, new Protocol.Responser(
                    OnGetLoverRanking));
            // The type says BULLET_SCREEN and the handler says Barrage.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_SEND_BULLET_SCREEN>.Value,
                new Protocol.Responser(OnGetBarrage));
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_LOVER_SEND_FIREWORKS>.Value,
                new Protocol.Responser(OnGetFirework));
            // The equipment baptize messages come last. The message names spell it BATPIZE, and
            // the handlers spell it Baptize.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_BATPIZE>.Value, new Protocol.Responser(
                    OnBaptizeOne));
            // The type says BATCH and the handler says Ten.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_BATPIZE_BATCH>.Value,
                new Protocol.Responser(OnBaptizeTen));
            // The temporary batch result has its own type and handler, apart from the batch
            // itself.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_BATPIZE_TEMP>.Value,
                new Protocol.Responser(OnGetTempBaptizeTen));
            // Choosing a baptize result has its own type, apart from the single, batch and
            // temporary ones.
            m_protocol.AddResponser(
                Engine.Foundation.Id<Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_BATPIZE_CHOOSE>.Value,
                new Protocol.Responser(OnBaptizeChoose));
        }
    }
}
