// The NET.GAME_RES reply handlers of the zone, movement, combat, character
// sheet, job change, title and skill jobs.
using System.Collections.Generic;
using System.IO;
using DataProperty;
using Message.Server.Game.Protocol.ZC;
using Share;
using UnityEngine;
using Util;

public static partial class NET
{
    internal static partial class GAME_RES
    {
        /// <summary>
        /// Returns false while no current actor info is bound, so every id is then treated as
        /// belonging to another actor.
        /// </summary>
        private static bool IsMine(int instanceId)
        {
            return PLAYER.CurrentActorInfo != null && PLAYER.CurrentActorInfo.id == instanceId;
        }

        /// <summary>
        /// Does nothing unless the player info panel exists. The local player's id redraws the
        /// player part and the current target's id redraws the target part. Any other id leaves the
        /// HUD as it is. The local check comes first, so an id matching both only redraws the
        /// player part.
        /// </summary>
        private static void RefreshHud(int instanceId)
        {
            if (!UI.GetPanelExist<Panel_PlayerInfoSimple>())
                return;
            Panel_PlayerInfoSimple hud = UI.GetPanel<Panel_PlayerInfoSimple>();
            if (IsMine(instanceId))
                hud.Invalidate_PlayerHud();
            else if (PLAYER.CurrentActor != null && PLAYER.CurrentActor.TargetInfo != null && PLAYER.CurrentActor.TargetInfo.id == instanceId)
                hud.Invalidate_TargetHud();
        }

        // Movement that the server or the local joystick decided: the actor walks, charges or is
        // knocked back to the destination. Its position is where the actor stood at the start (Info.cPos).
        internal static void OnMove(Actor actor, PKS_ZC_FieldObject_MOVE msg)
        {
            // The start position is optional. When it is missing, cPos keeps the value the client
            // already had and the actor moves on from there.
            if (msg.position != null)
                actor.Info.cPos = new Vec2(msg.position.x, msg.position.y);
            actor.Info.dPos = new Vec2(msg.destination.x, msg.destination.y);
            // A scale of 0 or less falls back to normal speed. For example 0 becomes 1 and -2
            // becomes 1, while 1.5 stays 1.5.
            actor.SetSpeedScale(msg.speed_scale > 0f ? msg.speed_scale : 1f);
            // A duration of 0 or less leaves whatever duration the actor already had.
            if (msg.duration > 0f)
                actor.SetDuration(msg.duration);
            // Charge and knock-fly are applied even to a dead actor; only the plain run needs a
            // living one. The run passes true as the second argument only when the actor is
            // already in RUN.
            if (msg.movetype == PKS_ZC_FieldObject_MOVE.MoveType.Charge)
                actor.ChangeState(CharacterState.CHARGE, true);
            else if (msg.movetype == PKS_ZC_FieldObject_MOVE.MoveType.KnockFly)
                actor.ChangeState(CharacterState.KNOCKFLY, true);
            else if (!actor.IsDead)
                actor.ChangeState(CharacterState.RUN, actor.State == CharacterState.RUN);
        }

        /// <summary>
        /// The info, stat and nature parts of the message go to their binders in that order.
        /// </summary>
        private static bool OnCharacterEnter(MemoryStream stream)
        {
            PKS_ZC_CHARACTER_ENTER msg = m_protocol.OnMessageParse<PKS_ZC_CHARACTER_ENTER>(stream);
            BindCharacterInfo(msg.info);
            BindCharacterStat(msg.stat);
            BindNature(msg.nature);
            return true;
        }

        private static bool OnCharacterLeave(MemoryStream stream)
        {
            PKS_ZC_CHARACTER_LEAVE msg = m_protocol.OnMessageParse<PKS_ZC_CHARACTER_LEAVE>(stream);
            // One message can remove several actors. Each id in the list is removed in turn.
            foreach (int id in msg.instance_id_list)
                CharacterManager.inst.RemoveActor(id);
            return true;
        }

        private static bool OnCharacterStop(MemoryStream stream)
        {
            PKS_ZC_CHARACTER_STOP msg = m_protocol.OnMessageParse<PKS_ZC_CHARACTER_STOP>(stream);
            Actor actor = CharacterManager.inst.GetActor(msg.instance_id);
            // A stop that has no position is ignored completely, including the state change below.
            if (actor != null && msg.position != null)
            {
                // The current and destination positions are set to the same point so that no
                // distance is left to walk. BindPosition then places the actor there.
                actor.Info.cPos = new Vec2(msg.position.x, msg.position.y);
                actor.Info.dPos = new Vec2(msg.position.x, msg.position.y);
                actor.BindPosition(true);
                // Only a moving actor drops to IDLE. An actor that is attacking or casting keeps
                // its state.
                if (actor.IsMove)
                    actor.ChangeState(CharacterState.IDLE);
            }
            return true;
        }

        /// <summary>
        /// Shared by the single HP, broadcast HP and combined HP/EP handlers, so all three update
        /// an actor the same way. An id with no actor info returns before anything changes.
        /// </summary>
        private static void SetHP(int instanceId, int hp, int maxHp)
        {
            Actor_Info info = CharacterManager.inst.GetActorInfo(instanceId);
            if (info == null)
                return;
            info.hp = hp;
            // Current HP is stored twice, in info.hp and in the CAL_HP nature key. Both are
            // written together so that they stay equal.
            info.nature[NatureType.CAL_HP] = hp;
            // A max of 0 or less keeps the stored max. For example hp 50 with maxHp 0 and a stored
            // max of 200 leaves the gauge at 50 of 200.
            if (maxHp > 0)
                info.nature[NatureType.PRO_MAX_HP] = maxHp;
            Actor actor = CharacterManager.inst.GetActor(instanceId);
            if (actor != null && actor.m_gaugeBar != null)
                actor.m_gaugeBar.SetState(hp, info.nature[NatureType.PRO_MAX_HP], true);
            // Death fires once: an actor already dead is not killed again. When only the info
            // exists and no actor is spawned, just the data changes.
            if (actor != null && hp <= 0 && !actor.IsDead)
                actor.OnDead();
            RefreshHud(instanceId);
        }

        /// <summary>
        /// EP lives in the stat table under "EP" and "MaxEP". Unlike SetHP, the max is written
        /// every time, so a 0 in the message is stored as 0.
        /// </summary>
        private static void SetEP(int instanceId, int ep, int maxEp)
        {
            Actor_Info info = CharacterManager.inst.GetActorInfo(instanceId);
            if (info == null)
                return;
            info.stat["EP"] = ep;
            info.stat["MaxEP"] = maxEp;
            RefreshHud(instanceId);
        }

        private static bool OnCharacterHP(MemoryStream stream)
        {
            PKS_ZC_CHARACTER_HP msg = m_protocol.OnMessageParse<PKS_ZC_CHARACTER_HP>(stream);
            SetHP(msg.instance_id, msg.hp, msg.max_hp);
            return true;
        }

        private static bool OnCharacterHPBroadcast(MemoryStream stream)
        {
            PKS_ZC_CHARACTER_HP_BROADCAST msg = m_protocol.OnMessageParse<PKS_ZC_CHARACTER_HP_BROADCAST>(stream);
            SetHP(msg.instance_id, msg.hp, msg.max_hp);
            return true;
        }

        private static bool OnCharacterEP(MemoryStream stream)
        {
            PKS_ZC_CHARACTER_EP msg = m_protocol.OnMessageParse<PKS_ZC_CHARACTER_EP>(stream);
            SetEP(msg.instance_id, msg.ep, msg.max_ep);
            return true;
        }

        private static bool OnCharacterHPEP(MemoryStream stream)
        {
            PKS_ZC_CHARACTER_HPEP msg = m_protocol.OnMessageParse<PKS_ZC_CHARACTER_HPEP>(stream);
            // All HP entries are applied before any EP entry. Each entry takes the same path as a
            // single message.
            foreach (PKS_ZC_CHARACTER_HP hp in msg.hplist)
                SetHP(hp.instance_id, hp.hp, hp.max_hp);
            foreach (PKS_ZC_CHARACTER_EP ep in msg.eplist)
                SetEP(ep.instance_id, ep.ep, ep.max_ep);
            return true;
        }

        /// <summary>
        /// Flags the actor so that its buff display is redrawn later. The HUD buff row is redrawn
        /// at once, but only when the owner is the local player or the current target.
        /// </summary>
        private static void BuffChanged(int ownerId)
        {
            Actor actor = CharacterManager.inst.GetActor(ownerId);
            if (actor != null)
                actor.isInvalidateBuff = true;
            if (UI.GetPanelExist<Panel_PlayerInfoSimple>() && (IsMine(ownerId) || (PLAYER.CurrentActor != null && PLAYER.CurrentActor.TargetInfo != null && PLAYER.CurrentActor.TargetInfo.id == ownerId)))
                UI.GetPanel<Panel_PlayerInfoSimple>().Invalidate_Buff();
        }

        private static bool OnCharacterBuff(MemoryStream stream)
        {
            PKS_ZC_CHARACTER_BUFF msg = m_protocol.OnMessageParse<PKS_ZC_CHARACTER_BUFF>(stream);
            Actor_Info info = CharacterManager.inst.GetActorInfo(msg.instance_id);
            if (info != null)
            {
                // The message holds the whole list, so the old buffs are cleared first. Buffs left
                // out of the list are dropped, and an empty list removes every buff.
                info.BuffClear();
                foreach (PKS_ZC_BUFF buff in msg.buff_list)
                    info.BuffAdd(buff);
                BuffChanged(msg.instance_id);
            }
            return true;
        }

        // One buff added or refreshed; a remaining time of 0 or less removes it.
        private static bool OnBuff(MemoryStream stream)
        {
            PKS_ZC_BUFF msg = m_protocol.OnMessageParse<PKS_ZC_BUFF>(stream);
            Actor_Info info = CharacterManager.inst.GetActorInfo(msg.owner_instance_id);
            if (info != null)
            {
                if (msg.remnanttime > 0f)
                    info.BuffAdd(msg);
                else
                    info.BuffRemove(msg.buff_instanceid);
                BuffChanged(msg.owner_instance_id);
            }
            return true;
        }

        private static bool OnCharacterBuffs(MemoryStream stream)
        {
            PKS_ZC_BUFFS msg = m_protocol.OnMessageParse<PKS_ZC_BUFFS>(stream);
            // The actor can be null when only its info is known. BuffUpdateStatus gets both so it
            // can update the data without a spawned actor.
            Actor actor = CharacterManager.inst.GetActor(msg.OwnerId);
            Actor_Info info = CharacterManager.inst.GetActorInfo(msg.OwnerId);
            if (info != null)
            {
                info.BuffUpdateStatus(msg.Buffs, msg.OwnerId, actor);
                BuffChanged(msg.OwnerId);
            }
            return true;
        }

        private static bool OnCharacterAttack(MemoryStream stream)
        {
            PKS_ZC_CHARACTER_ATTACK msg = m_protocol.OnMessageParse<PKS_ZC_CHARACTER_ATTACK>(stream);
            Actor attacker = CharacterManager.inst.GetActor(msg.attacker_id);
            // An unknown attacker drops the whole message, including the damage it carries.
            if (attacker == null)
                return true;
            // An attack speed of 0 or less keeps the attacker's current speed.
            if (msg.attack_speed > 0)
                attacker.SetAttackSpeed(msg.attack_speed);
            // Only the first damage entry chooses the target and the facing. The other targets
            // still take damage below.
            if (msg.damage_list.Count > 0)
            {
                Actor target = CharacterManager.inst.GetActor(msg.damage_list[0].target_id);
                if (target != null)
                {
                    attacker.SetTarget(target.Info);
                    attacker.SetForward(attacker.Pos, target.Pos);
                }
            }
            // The local actor is never switched to ATTACK here; only other living actors play the
            // attack state from this message.
            if (!attacker.IsMyActor && !attacker.IsDead)
                attacker.ChangeState(CharacterState.ATTACK, true);
            // Passes half of the attacker's attack time with the damage list. For example an
            // attack time of 0.8 gives 0.4.
            attacker.ProcessDamageList(msg.damage_list, string.Empty, attacker.GetAttackTime() * 0.5f);
            return true;
        }

        /// <summary>
        /// Returns the row of the "Skill" data list for this id, or null when there is none.
        /// Callers check for null before using it.
        /// </summary>
        internal static Data GetSkillData(int skillId)
        {
            return DataListManager.inst.GetData("Skill", skillId);
        }

        internal static void GetSkillInfoAndData(PKS_ZC_CHARACTER_SKILL msg, out SkillInfo skillInfo, out Data skillData)
        {
            skillData = GetSkillData(msg.skill_id);
            // A skill the player does not own gets a new SkillInfo for that id, so skillInfo is
            // never null afterwards.
            skillInfo = PLAYER.GetSkillInfoByID(msg.skill_id) ?? new SkillInfo(msg.skill_id);
        }

        // The caster turns the way the server says, moves when the skill carries it, plays the
        // skill and deals its damage list.
        internal static void ChangeToPlaySkill(Actor actor, Data skillData, PKS_ZC_CHARACTER_SKILL msg)
        {
            // The skill, id, target list and facing are all set before the SKILL state is entered
            // below.
            actor.SetSkill(msg);
            actor.skill_id = msg.skill_id;
            actor.ResetTargetList();
            actor.SetTargetList(msg.skill_id.ToString(), msg.damage_list);
            // An angle of (0,0) keeps the current facing. Otherwise the angle is added to the
            // position as a direction to face.
            if (msg.angleX != 0f || msg.angleY != 0f)
                actor.SetForward(actor.Pos, actor.Pos + new Vec2(msg.angleX, msg.angleY));
            // A position of (0,0) means the skill carries no movement, so the destination is left
            // unchanged. A destination exactly at the origin therefore cannot be sent.
            if (msg.PosX != 0f || msg.PosY != 0f)
                actor.Info.dPos = new Vec2(msg.PosX, msg.PosY);
            actor.ChangeState(CharacterState.SKILL, true);
            // Damage is only dealt when the skill row exists and the list has entries.
            if (skillData != null && msg.damage_list.Count > 0)
                actor.ProcessDamageListOrder(msg.damage_list, skillData, string.Empty);
        }

        /// <summary>
        /// Shared entry for every skill reply. A null message or an unknown caster is ignored.
        /// </summary>
        internal static void NormalCharacterSkillNew(PKS_ZC_CHARACTER_SKILL msg)
        {
            if (msg == null)
                return;
            Actor actor = CharacterManager.inst.GetActor(msg.attacker_id);
            if (actor == null)
                return;
            switch (msg.type)
            {
                case PKS_ZC_CHARACTER_SKILL.RESULT_TYPE.SUCCESS:
                case PKS_ZC_CHARACTER_SKILL.RESULT_TYPE.CHANGE_SKILL:
                    break;
                // A skill that needs charging is not played now. A coroutine on CharacterManager
                // runs the charge with the hold time and the message, and this method returns.
                case PKS_ZC_CHARACTER_SKILL.RESULT_TYPE.NEEDCHARGE:
                    CharacterManager.inst.StartCoroutine(PLAYER.StartChargeSkill(msg.HoldTime, actor, msg));
                    return;
                // Every other result is a failure. Only the local actor reacts: it clears
                // isSkillStart so another cast can start, and shows the cooldown text. Other
                // actors are left alone.
                default:
                    if (actor.IsMyActor)
                    {
                        actor.isSkillStart = false;
                        UI.MessageLine(TEXT.MESSAGE("SkillIsCD"), false);
                    }
                    return;
            }
            // For the local actor the start flag is cleared and the slot is marked as cooling down
            // before the skill plays. Other actors only need the skill row.
            if (actor.IsMyActor)
            {
                SkillInfo skillInfo;
                Data skillData;
                GetSkillInfoAndData(msg, out skillInfo, out skillData);
                actor.isSkillStart = false;
                UI.GetPanel<Panel_Attack>().SetEquipSlotSkillIsCooltime(skillInfo.skillID);
                ChangeToPlaySkill(actor, skillData, msg);
            }
            else
            {
                ChangeToPlaySkill(actor, GetSkillData(msg.skill_id), msg);
            }
        }

        private static bool OnCharacterSkill(MemoryStream stream)
        {
            NormalCharacterSkillNew(m_protocol.OnMessageParse<PKS_ZC_CHARACTER_SKILL>(stream));
            return true;
        }

        private static bool OnCharacterBuffDamage(MemoryStream stream)
        {
            PKS_ZC_CHARACTER_BUFFDAMAGE msg = m_protocol.OnMessageParse<PKS_ZC_CHARACTER_BUFFDAMAGE>(stream);
            Actor attacker = CharacterManager.inst.GetActor(msg.attacker_id);
            if (attacker != null)
            {
                Data buff = DataListManager.inst.GetData("Buff", msg.buff_id);
                // The hit effect comes from the Buff row's HitEffect, or is empty when that row is
                // missing. The skill data may be null.
                attacker.OnCheckDamageTargets(msg.HoldTime, msg.damage_list, buff != null ? buff.GetString("HitEffect") : string.Empty, true, GetSkillData(msg.skill_id));
            }
            return true;
        }

        // Kill rewards fly from the killed actor to the owner; ids below EmptySkill are currencies.
        private static bool OnReward(MemoryStream stream)
        {
            PKS_ZC_REWARD msg = m_protocol.OnMessageParse<PKS_ZC_REWARD>(stream);
            Actor from = CharacterManager.inst.GetActor(msg.TargetId);
            Actor to = CharacterManager.inst.GetActor(msg.OwnerId);
            // Both the killed actor and the owner must be spawned, otherwise every reward in the
            // message is skipped.
            if (from == null || to == null)
                return true;
            for (int i = 0; i < msg.RewardId.Count; i++)
            {
                int id = msg.RewardId[i];
                // A reward that has no matching count is shown with 0.
                int num = i < msg.RewardNum.Count ? msg.RewardNum[i] : 0;
                // Exp is tested first, then ids below EmptySkill, then the Pet table. For example
                // the Exp currency id gives EXP, another small id gives GOLD, an id with a Pet row
                // gives PET and anything else gives ITEM.
                DropItem.DropType type = id == (int)CurrenciesType.Exp ? DropItem.DropType.EXP
                    : id < PLAYER.EmptySkill ? DropItem.DropType.GOLD
                    : DataListManager.inst.GetData("Pet", id) != null ? DropItem.DropType.PET : DropItem.DropType.ITEM;
                // Each reward starts its own coroutine and is told the total number of rewards.
                // Gold and exp pass -1 as the id, while items and pets pass their own id.
                CharacterManager.inst.StartCoroutine(CharacterManager.inst.DropItemWait(from, to, type, num, msg.RewardId.Count, type == DropItem.DropType.GOLD || type == DropItem.DropType.EXP ? -1 : id));
            }
            return true;
        }

        private static bool OnLevelUp(MemoryStream stream)
        {
            PKS_ZC_LEVELUP msg = m_protocol.OnMessageParse<PKS_ZC_LEVELUP>(stream);
            Actor_Info info = CharacterManager.inst.GetActorInfo(msg.instance_id);
            if (info == null)
                return true;
            // The old level is kept before it is overwritten so that the unlocks between the old
            // and new level can be found.
            int oldLevel = info.level;
            // When info is missing the level stays as it was, but the stats and nature are still
            // bound.
            if (msg.info != null)
                info.level = msg.info.level;
            BindCharacterStat(msg.stat);
            BindNature(msg.nature);
            Actor actor = CharacterManager.inst.GetActor(msg.instance_id);
            if (actor != null)
                actor.OnLevelUp();
            if (IsMine(msg.instance_id))
            {
                if (msg.currencies != null)
                    Coin.SetCoinInfo(msg.currencies, true);
                PLAYER.BindExp();
                PLAYER.UpdateBasicSkillLockStatus(info.level, 1);
                // A menu function that this level opens (its Limit row's level; an icon to fly to the menu) is revealed.
                foreach (Data limit in DataListManager.inst.GetDataList("Limit").AllData.Values)
                    if (limit.GetInt("level") > oldLevel && limit.GetInt("level") <= info.level && limit.GetString("icon") != string.Empty)
                    {
                        // A row counts when its level is above the old level and at most the new
                        // one. For example going from 9 to 11 shows the rows of levels 10 and 11,
                        // but not the row of level 9.
                        Panel_MenuUnLock unlock = UI.GetPanel<Panel_MenuUnLock>();
                        unlock.Init(limit.ID);
                        unlock.SetVisible(true);
                    }
                UI.MessageLine(TEXT.MESSAGE("LevelUp") + " Lv" + info.level, false);
                if (UI.GetPanelExist<Panel_PlayerInfoSimple>())
                    UI.GetPanel<Panel_PlayerInfoSimple>().Invalidate_PlayerHud();
            }
            return true;
        }

        private static bool OnPCLevelUp(MemoryStream stream)
        {
            PKS_ZC_LEVELUP_BROADCAST msg = m_protocol.OnMessageParse<PKS_ZC_LEVELUP_BROADCAST>(stream);
            // A broadcast without info is ignored.
            if (msg.info == null)
                return true;
            Actor_Info info = CharacterManager.inst.GetActorInfo(msg.info.id);
            if (info != null)
                info.level = msg.info.level;
            Actor actor = CharacterManager.inst.GetActor(msg.info.id);
            if (actor != null)
                actor.OnLevelUp();
            RefreshHud(msg.info.id);
            return true;
        }

        // Result 0 is a revive at the given point; the local player pays for it with a revive count.
        private static bool OnRevive(MemoryStream stream)
        {
            PKS_ZC_REVIVE msg = m_protocol.OnMessageParse<PKS_ZC_REVIVE>(stream);
            // The wait UI is released before the result is read, so it closes on failure as well
            // as on success.
            UI.ReleaseWait();
            // On failure only the local player is told, and the dead panel is shown again so
            // another revive can be tried.
            if (msg.result != 0)
            {
                if (IsMine(msg.instance_id))
                {
                    UI.MessageLine(TEXT.MESSAGE("ReviveFailed"), false);
                    UI.SetVisiblePanel<Panel_Dead>(true, true);
                }
                return true;
            }
            Actor actor = CharacterManager.inst.GetActor(msg.instance_id);
            if (actor != null)
                actor.Revive(new Vec2(msg.revivePosX, msg.revivePosY));
            if (IsMine(msg.instance_id))
            {
                PLAYER.OnRevived();
                UI.SetVisiblePanel<Panel_Dead>(false);
                RefreshHud(msg.instance_id);
            }
            return true;
        }

        private static bool OnNewInstance(MemoryStream stream)
        {
            PKS_ZC_NEW_INSTANCE_ID msg = m_protocol.OnMessageParse<PKS_ZC_NEW_INSTANCE_ID>(stream);
            PLAYER.current_character_Id = msg.InstanceId;
            return true;
        }

        /// <summary>
        /// The attack panel is refreshed whenever it exists. The other skill panels are refreshed
        /// only while they are visible.
        /// </summary>
        private static void RefreshSkillPanels()
        {
            if (UI.GetPanelExist<Panel_Attack>())
                UI.GetPanel<Panel_Attack>().Invalidate();
            if (UI.IsPanelVisible<Panel_SkillSlot>())
                UI.GetPanel<Panel_SkillSlot>().Invalidate();
            if (UI.IsPanelVisible<Panel_SkillOP>())
                UI.GetPanel<Panel_SkillOP>().Invalidate();
            if (UI.IsPanelVisible<Panel_BasicSkillDetail>())
                UI.GetPanel<Panel_BasicSkillDetail>().Invalidate();
            if (UI.IsPanelVisible<Panel_ComboSkillDetail>())
                UI.GetPanel<Panel_ComboSkillDetail>().Invalidate();
        }

        private static bool OnSkillUpgrade(MemoryStream stream)
        {
            PKS_ZC_SKILLUP msg = m_protocol.OnMessageParse<PKS_ZC_SKILLUP>(stream);
            UI.ReleaseWait();
            // Any result other than success stops here, after the message and before the skill
            // data changes.
            if (msg.Result != PKS_ZC_SKILLUP.RESULT.SUCCESS)
            {
                UI.MessageLine(TEXT.MESSAGE("SkillUpFailed"), false);
                return true;
            }
            SkillInfo info = PLAYER.GetSkillInfoByID(msg.skillid);
            // An id the player does not own still runs OnSkillLevelUp and refreshes the panels.
            if (info != null)
                info.Level = msg.skilllevel;
            PLAYER.OnSkillLevelUp();
            RefreshSkillPanels();
            return true;
        }

        private static bool OnSkillBreakThrough(MemoryStream stream)
        {
            PKS_ZC_SKILL_BREAKTHROUGH msg = m_protocol.OnMessageParse<PKS_ZC_SKILL_BREAKTHROUGH>(stream);
            UI.ReleaseWait();
            if (msg.Result != PKS_ZC_SKILL_BREAKTHROUGH.RESULT.SUCCESS)
            {
                UI.MessageLine(TEXT.MESSAGE("SkillBreakFailed"), false);
                return true;
            }
            PLAYER.ReplaceSkill(msg.SkillId, msg.NextId);
            RefreshSkillPanels();
            return true;
        }

        private static bool OnSkillChangeList(MemoryStream stream)
        {
            PKS_ZC_SKILL_LIST msg = m_protocol.OnMessageParse<PKS_ZC_SKILL_LIST>(stream);
            // The six slot ids are passed in slot order as one array.
            PLAYER.SetEquippedSkills(new int[] { msg.SkillId1, msg.SkillId2, msg.SkillId3, msg.SkillId4, msg.SkillId5, msg.SkillId6 });
            RefreshSkillPanels();
            return true;
        }

        private static bool OnPVPSkillUpdate(MemoryStream stream)
        {
            PKS_ZC_JJC_SKILL msg = m_protocol.OnMessageParse<PKS_ZC_JJC_SKILL>(stream);
            PLAYER.SetEquippedSkillsPVP(msg.Skills);
            if (UI.IsPanelVisible<Panel_PVPSkillSlot>())
                UI.GetPanel<Panel_PVPSkillSlot>().Invalidate();
            RefreshSkillPanels();
            return true;
        }

        /// <summary>
        /// The job id, and the sex derived from it, are set on existing info before
        /// BindCharacterInfo runs. An unknown id only reaches the binder.
        /// </summary>
        private static void ChangeJob(PKS_ZC_CHARACTER_INFO info)
        {
            Actor_Info actorInfo = CharacterManager.inst.GetActorInfo(info.id);
            if (actorInfo != null)
            {
                actorInfo.jobID = info.jobID;
                actorInfo.sex = actorInfo.GetSex(info.jobID);
            }
            BindCharacterInfo(info);
        }

        private static bool OnCharacterJobChange(MemoryStream stream)
        {
            PKS_ZC_CHARACTER_CHANGEJOB msg = m_protocol.OnMessageParse<PKS_ZC_CHARACTER_CHANGEJOB>(stream);
            if (msg.info == null)
                return true;
            ChangeJob(msg.info);
            BindCharacterStat(msg.stat);
            BindNature(msg.nature);
            if (msg.currencies != null)
                Coin.SetCoinInfo(msg.currencies, true);
            // The job row is looked up again for the current actor from the new job id.
            if (PLAYER.CurrentActor != null)
                PLAYER.CurrentActor.jobData = DataListManager.inst.GetData("Job", msg.info.jobID);
            if (UI.GetPanelExist<Panel_PlayerInfoSimple>())
                UI.GetPanel<Panel_PlayerInfoSimple>().Invalidate_PlayerHud();
            return true;
        }

        private static bool OnPCJobChange(MemoryStream stream)
        {
            PKS_ZC_CHARACTER_CHANGEJOB_BROADCAST msg = m_protocol.OnMessageParse<PKS_ZC_CHARACTER_CHANGEJOB_BROADCAST>(stream);
            if (msg.info != null)
            {
                Actor_Info actorInfo = CharacterManager.inst.GetActorInfo(msg.info.id);
                if (actorInfo != null)
                    actorInfo.jobID = msg.info.jobID;
                // For other players only the job id is stored directly. SimplePCEnter then applies
                // the rest of the info.
                SimplePCEnter(msg.info);
            }
            return true;
        }

        private static bool OnJobChangeRes(MemoryStream stream)
        {
            PKS_CC_CHANGEJOB msg = m_protocol.OnMessageParse<PKS_CC_CHANGEJOB>(stream);
            UI.ReleaseWait();
            // The manager receives the reply for both outcomes. The failure text is shown after
            // it.
            JobChangingManager.OnJobChange(msg);
            if (msg.result != PKS_CC_CHANGEJOB.ResultType.Success)
                UI.MessageLine(TEXT.MESSAGE("JobChangeFailed"), false);
            return true;
        }

        private static bool OnCHANGECHANNEL(MemoryStream stream)
        {
            PKS_ZC_CHANGECHANNEL msg = m_protocol.OnMessageParse<PKS_ZC_CHANGECHANNEL>(stream);
            UI.ReleaseWait();
            // Every non-success result shows the "ChannelFull" text.
            if (msg.result != PKS_ZC_CHANGECHANNEL.RESULT.SUCCESS)
                UI.MessageLine(TEXT.MESSAGE("ChannelFull"), false);
            return true;
        }

        private static void ShowEmoticon(PKS_ZC_EMOTICON msg)
        {
            Actor actor = CharacterManager.inst.GetActor(msg.character_instance_id);
            if (actor != null)
                actor.PlayEmoticon(msg.emot_id);
        }

        private static bool OnEmoticon(MemoryStream stream)
        {
            ShowEmoticon(m_protocol.OnMessageParse<PKS_ZC_EMOTICON>(stream));
            return true;
        }

        private static bool OnEmoticonList(MemoryStream stream)
        {
            PKS_ZC_EMOTICONLIST msg = m_protocol.OnMessageParse<PKS_ZC_EMOTICONLIST>(stream);
            // Each entry of the list is played like a single emoticon message.
            foreach (PKS_ZC_EMOTICON e in msg.emoticonList)
                ShowEmoticon(e);
            return true;
        }

        private static bool OnPose(MemoryStream stream)
        {
            PKS_ZC_POSE msg = m_protocol.OnMessageParse<PKS_ZC_POSE>(stream);
            Actor actor = CharacterManager.inst.GetActor(msg.character_instance_id);
            if (actor != null)
            {
                // The pose id is stored in the actor info as well as played.
                actor.Info.pose_id = msg.pose_id;
                actor.PlayPose(msg.pose_id);
            }
            return true;
        }

        // An interaction (NPC, gathering) finished: its rewards are shown and the quest goes on.
        private static bool OnInteractionOpenUI(MemoryStream stream)
        {
            PKS_ZC_INTERACTION_UIOPEN msg = m_protocol.OnMessageParse<PKS_ZC_INTERACTION_UIOPEN>(stream);
            for (int i = 0; i < msg.RewardIds.Count; i++)
            {
                // Reward ids are turned into strings for ParseReward, and a missing count becomes
                // 0. Each line passes 0.3 times its index, so the rewards get 0, 0.3, 0.6 and so
                // on.
                PLAYER.RewardInfo reward = PLAYER.ParseReward(msg.RewardIds[i].ToString(), i < msg.RewardNums.Count ? msg.RewardNums[i] : 0);
                UI.MessageLine_Reward(reward.Num, 0.3f * i, null, reward.Icon);
            }
            // The quest is completed after every reward line has been queued.
            QuestManager.OnComplete(msg);
            return true;
        }

        private static bool OnTitleList(MemoryStream stream)
        {
            PKS_ZC_TITLE_LIST msg = m_protocol.OnMessageParse<PKS_ZC_TITLE_LIST>(stream);
            // The message carries the whole list, so old titles are cleared and an empty list
            // leaves none.
            PLAYER.titleDic.Clear();
            foreach (PKS_ZC_TITLE_INFO t in msg.Titles)
                PLAYER.titleDic[t.Id] = new Title(t.Id, t.EquipIndex);
            return true;
        }

        // A new title, or the one worn changed (CoverId is the title now shown, -1 for none).
        private static bool OnUpdateTitle(MemoryStream stream)
        {
            PKS_ZC_UPDATE_TITLE msg = m_protocol.OnMessageParse<PKS_ZC_UPDATE_TITLE>(stream);
            if (msg.Titles != null)
            {
                // When the new entry carries an equip index other than -1, every stored title has
                // isEquip set to -1 before the entry is stored.
                if (msg.Titles.EquipIndex != -1)
                    foreach (Title t in PLAYER.titleDic.Values)
                        t.isEquip = -1;
                PLAYER.titleDic[msg.Titles.Id] = new Title(msg.Titles.Id, msg.Titles.EquipIndex);
            }
            // The shown title is changed even when the message carries no title entry.
            if (PLAYER.CurrentActor != null)
                PLAYER.CurrentActor.ChangeTitle(msg.CoverId);
            if (UI.IsPanelVisible<Panel_RoleInfo>())
                UI.GetPanel<Panel_RoleInfo>().OnInvalidate();
            return true;
        }

        private static bool OnEquipTitleFailed(MemoryStream stream)
        {
            m_protocol.OnMessageParse<PKS_ZC_EQUIP_TITLE_FAILED>(stream);
            // Shows a fixed failure text whatever the message held.
            UI.MessageLine(TEXT.MESSAGE("EquipTitleFailed"), false);
            return true;
        }

        private static bool OnUpdateBattlePower(MemoryStream stream)
        {
            PLAYER.UpdateBattlePower(m_protocol.OnMessageParse<PKS_ZC_POWER>(stream));
            return true;
        }

        private static bool OnBossWorning(MemoryStream stream)
        {
            PKS_ZC_BOSSWORNING msg = m_protocol.OnMessageParse<PKS_ZC_BOSSWORNING>(stream);
            // The warning effect is destroyed after 3 seconds when it was created. The boss name
            // is shown only when its Monster row exists.
            GameObject go = OBJ.CreateObject(PATH.UI_BossCome, UI.GetGroupUIMSG(), true);
            if (go != null)
                Object.Destroy(go, 3f);
            Data boss = DataListManager.inst.GetData("Monster", msg.bossId);
            if (boss != null)
                UI.MessageLine(boss.GetString("MonsterName"), true);
            return true;
        }
    }
}
