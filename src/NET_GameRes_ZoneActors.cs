/*
 * Handles the zone-server messages that bring actors into the client world, update them and remove
 * them. Each On... handler parses one message type from the stream with m_protocol.OnMessageParse,
 * passes the result to a helper or straight to CharacterManager, and returns true. The helpers
 * without the prefix take a message that is already parsed. Player characters go through three
 * binds in a fixed order: info, then stat, then nature. The local player is found by
 * PLAYER.current_character_uid. BindCharacterInfo copies that player's instance id into
 * PLAYER.current_character_Id, which the move and pet handlers compare against.
 */
using UnityEngine;
using System.IO;
using System;
using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;
using Share;
using Util;
using System.Linq;

using System.Collections.Generic;

public static partial class NET
{
    internal static partial class GAME_RES
    {
        private static bool OnEnterZone(MemoryStream stream)
        {
            PKS_ZC_ENTER_ZONE pkil_enter_world = m_protocol.OnMessageParse<PKS_ZC_ENTER_ZONE>(stream);

            // Only SUCCESS rebuilds the zone state. FULLPC, LEVEL and TICKET show a floating
            // message, and any other result shows nothing. EnterMap_AfterOnce at the end still
            // runs for every result, failures included.
            if (pkil_enter_world.result == PKS_ZC_ENTER_ZONE.RESULT.SUCCESS)
            {
                PLAYER.MapTransforming = true;
                // Both the normal state and the current state of the battle assistant go back to
                // None before the new map loads, so no assist mode carries over between zones.
                BattleAssistManager.inst.NormalSetState(BattleAssistManager.State.None);
                BattleAssistManager.inst.SetCurState(BattleAssistManager.State.None);
                MapManager.inst.LoadMap(pkil_enter_world.zoneID);
                CheckFirEnter(pkil_enter_world);

                // The channel fields are taken from the reply, and both pathfinding flags are
                // cleared, so a path started in the old zone is not resumed here.
                PLAYER.TotalChannel = pkil_enter_world.totalchannel;
                PLAYER.Channel = pkil_enter_world.channel;
                PLAYER.IsFindPathInClient = false;
                PLAYER.IsFindPathByJoystick = false;
                PLAYER.EnterWorldMap = true;
                // Counts one for each successful zone entry; failed entries never reach this line.
                PLAYER.PassWorldMapNum++;
                PLAYER.SetDungeonEnd();

                // The character queue is cleared before the local player is bound below, so the
                // new binds start from an empty queue.
                CharacterManager.inst.ClearQueue();

                // Info comes first because BindCharacterStat and BindNature both look the actor up
                // with GetActorInfo and do nothing when no entry is found.
                BindCharacterInfo(pkil_enter_world.myself.info);
                BindCharacterStat(pkil_enter_world.myself.stat);
                BindNature(pkil_enter_world.myself.nature);

                Coin.SetCoinInfo(pkil_enter_world.myself.currencies);
                
                ZooGameCamera.inst.MoveMainCamera(false);
                // Camp setup runs only when the myself block belongs to the character this client
                // selected.
                if (pkil_enter_world.myself.info.uid == PLAYER.current_character_uid)
                {
                    List<int> kit = new  List<int>();
                    // Each totem id is kept in the range 0..200. For example, Totem1 = 250 becomes
                    // 200 and Totem1 = -5 becomes 0. The list is built in Totem1..Totem4 order.
                    int totemBaseId = Mathf.Clamp(pkil_enter_world.myself.info.Totem1, 0, 200);
                    kit.Add(totemBaseId);
                    totemBaseId = Mathf.Clamp(pkil_enter_world.myself.info.Totem2, 0, 200);
                    kit.Add(totemBaseId);
                    totemBaseId = Mathf.Clamp(pkil_enter_world.myself.info.Totem3, 0, 200);
                    kit.Add(totemBaseId);
                    totemBaseId = Mathf.Clamp(pkil_enter_world.myself.info.Totem4, 0, 200);
                    kit.Add(totemBaseId);
                    CampManager.Init((Util.CampType)pkil_enter_world.myself.info.camp, kit);
                }
                PLAYER.UpdateReviveInfo();
            }
            else if (pkil_enter_world.result == PKS_ZC_ENTER_ZONE.RESULT.FULLPC)
            {
                // A full zone leaves the player where they are. The current actor, if one exists,
                // is put back to idle before the message shows.
                if (PLAYER.CurrentActor != null)
                {
                    PLAYER.CurrentActor.ChangeToIdle();
                }
                UI.FloatingBox(TEXT.MESSAGE("FullPC"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            }
            else if (pkil_enter_world.result == PKS_ZC_ENTER_ZONE.RESULT.LEVEL)
            {
                UI.FloatingBox(TEXT.MESSAGE("LackLevel"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            }
            else if (pkil_enter_world.result == PKS_ZC_ENTER_ZONE.RESULT.TICKET)
            {
                UI.FloatingBox(TEXT.MESSAGE("PVPExpTicketNotEnough"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            }

            // Runs after every branch, including results that match none of the cases above.
            PLAYER.EnterMap_AfterOnce();
            return true;
        }

        private static bool OnEnterOtherZone(MemoryStream stream)
        {
            PKS_ZC_ENTER_OTHER_ZONE pkil_enter_world = m_protocol.OnMessageParse<PKS_ZC_ENTER_OTHER_ZONE>(stream);

            // The captcha is stored on PLAYER before connecting because OnConnectOtherZone reads
            // PLAYER.CAPTCHA back when the connection is made.
            HOST.current_server_ip = pkil_enter_world.ip;
            HOST.zone_port = pkil_enter_world.port;
            PLAYER.CAPTCHA = pkil_enter_world.CAPTCHA;

            m_protocol.ConnectToZoneServer(OnConnectOtherZone);
            return true;
        }

        /// <summary>
        /// Runs as the connect callback and sends the enter-world request for the current account
        /// and character. It passes null, so no reply callback is given here.
        /// </summary>
        private static void OnConnectOtherZone()
        {
            PKS_CZ_ENTER_WORLD go_world = new PKS_CZ_ENTER_WORLD();
            go_world.account_uid = PLAYER.account_uid;
            go_world.account_id = PLAYER.account_id;
            go_world.character_uid = PLAYER.current_character_uid;
            go_world.CAPTCHA = PLAYER.CAPTCHA;
            m_protocol.Send(go_world, null);
        }

        private static bool OnEnterZoneApc(System.IO.MemoryStream stream)
        {
            PKS_ZC_APC_INFOList apc_list = m_protocol.OnMessageParse<PKS_ZC_APC_INFOList>(stream);
            // Each APC in the list is bound in the order the server sent it.
            foreach (var item in apc_list.Apc_list)
            {
                CharacterManager.inst.BindAPC(item);
            }
            return true;
        }

        private static bool OnEnterZonePet(System.IO.MemoryStream stream)
        {
            PKS_ZC_PET_INFOList pet_list = m_protocol.OnMessageParse<PKS_ZC_PET_INFOList>(stream);
            foreach (var item in pet_list.pet_list)
            {
                CharacterManager.inst.BindPetSimple(item);
            }
            return true;
        }

        private static bool OnInitPet(System.IO.MemoryStream stream)
        {
            PKS_ZC_PET_LIST pet_list = m_protocol.OnMessageParse<PKS_ZC_PET_LIST>(stream);
            // The whole message is kept on PLAYER as well as being passed to InitPetList.
            PLAYER.PetList = pet_list;
            PLAYER.InitPetList(pet_list);
            PLAYER.fruitFreeNum = pet_list.FruitFreeNum;
            PLAYER.fruitNum = pet_list.FruitNum;
            PLAYER.crystalNum = pet_list.CrystalNum;
            // True only when CrystalTenNum is exactly -1. For example, -1 gives true, while 0 or 3
            // give false.
            PLAYER.firstCrystalTen = pet_list.CrystalTenNum == -1;
            // Both times are cast to int before the timers start, so values beyond int range do
            // not survive the cast.
            PLAYER.InitPetTimer((int)pet_list.FruitTime, (int)pet_list.CrystalTime);

            // The mount list from the same message is bound separately through BindPetList.
            BindPetList(pet_list.Mounts);
            return true;
        }

        private static bool OnEnterZoneDerive(System.IO.MemoryStream stream)
        {
            PKS_ZC_DERIVE_INFOList derive_list = m_protocol.OnMessageParse<PKS_ZC_DERIVE_INFOList>(stream);
            foreach (var item in derive_list.derive_list)
            {
                CharacterManager.inst.BindDerive(item);
            }
            return true;
        }

        private static bool OnEnterZoneNpc(MemoryStream stream)
        {
            PKS_ZC_NPC_INFOList npc_list = m_protocol.OnMessageParse<PKS_ZC_NPC_INFOList>(stream);
            foreach (var item in npc_list.npc_list)
            {
                // NPCs are bound before the goods list is bound.
                CharacterManager.inst.BindNPC(item);
            }

            foreach (var item in npc_list.goods_list)
            {
                CharacterManager.inst.BindNPCItem(item);
            }
            return true;
        }

        private static bool OnEnterZoneMonster(System.IO.MemoryStream stream)
        {
            PKS_ZC_MONSTER_INFOList msg = m_protocol.OnMessageParse<PKS_ZC_MONSTER_INFOList>(stream);

            foreach (var item in msg.monster_list)
            {
                CharacterManager.inst.BindMonster(item.monsterInfo);
                // Move info is optional. When present it is attached by the monster's instance_id,
                // right after the monster itself is bound.
                if (item.moveInfo != null)
                    CharacterManager.inst.BindMonsterMoveInfo(item.monsterInfo.instance_id, item.moveInfo);
            }

            return true;
        }

        private static bool OnPCEnetr(System.IO.MemoryStream stream)
        {
            PKS_ZC_CHARACTER_ENTERList msg = m_protocol.OnMessageParse<PKS_ZC_CHARACTER_ENTERList>(stream);
            foreach (var item in msg.character_list)
            {
                // Each character in the list gets the three binds in order, all built from the
                // same item by the GetChar... converters.
                BindCharacterInfo(GetCharInfo(item));
                BindCharacterStat(GetCharStat(item));
                BindNature(GetCharNature(item));
            }
            return true;
        }

        private static void SimplePCEnter(PKS_ZC_CHAR_SIMPLE_INFO msg)
        {
            BindCharacterInfo(GetCharInfo(msg));
            BindCharacterStat(GetCharStat(msg));
            BindNature(GetCharNature(msg));
            // Without move info the character is only placed. With it, a move toward destX/destY
            // starts as a coroutine on CharacterManager and plays out over later frames.
            if (msg.moveInfo != null)
            {
                var minfo = msg.moveInfo;
                CharacterManager.inst.StartCoroutine(CharacterManager.inst.ActorMove(msg.id, minfo.destX, minfo.destY, minfo.duration, minfo.speedScale, minfo.targetId, minfo.moveType));
            }
        }

        private static bool OnSimplePCEnter(System.IO.MemoryStream stream)
        {
            PKS_ZC_CHAR_SIMPLE_INFO msg = m_protocol.OnMessageParse<PKS_ZC_CHAR_SIMPLE_INFO>(stream);
            SimplePCEnter(msg);
            return true;
        }

        /// <summary>
        /// Builds a full character-info message from the simple one. Only the fields copied here
        /// are filled; every other field keeps the default of a new PKS_ZC_CHARACTER_INFO.
        /// </summary>
        private static PKS_ZC_CHARACTER_INFO GetCharInfo(PKS_ZC_CHAR_SIMPLE_INFO info)
        {
            PKS_ZC_CHARACTER_INFO msg = new PKS_ZC_CHARACTER_INFO();
            msg.id = info.id;
            msg.uid = info.uid;
            msg.name = info.name;
            msg.jobID = info.jobID;
            msg.angle = info.angle;
            msg.dummyBLWeapon = info.dummyBLWeapon;
            msg.dummyHead = info.dummyHead;
            msg.dummyHeadMiddle = info.dummyHeadMiddle;
            msg.dummyHeadTop = info.dummyHeadTop;
            msg.dummyMount = info.dummyMount;
            msg.dummyRoot = info.dummyRoot;
            msg.level = info.level;
            msg.isFlying = info.isFlying;
            msg.posX = info.posX;
            msg.posY = info.posY;
            msg.camp = info.camp;
            msg.Fid = info.Fid;
            msg.brickId = info.brickId;
            msg.TitleId = info.TitleId;
           
            return msg;
        }
        private static PKS_ZC_CHARACTER_STAT GetCharStat(PKS_ZC_CHAR_SIMPLE_INFO info)
        {
            // Only the instance id is set and no property is added, so BindCharacterStat finds the
            // actor's info but has nothing to write.
            PKS_ZC_CHARACTER_STAT msg = new PKS_ZC_CHARACTER_STAT();
            msg.instance_id = info.id;
            PKS_ZC_PROPERTY pro = new PKS_ZC_PROPERTY();
            return msg;
        }
        private static PKS_ZC_NATURELIST GetCharNature(PKS_ZC_CHAR_SIMPLE_INFO info)
        {
            // Produces exactly three nature entries: speed, hp and maxHp, each under its own fixed
            // key. The list is therefore never empty, so BindNature does not stop at its
            // empty-list check.
            PKS_ZC_NATURELIST msg = new PKS_ZC_NATURELIST();
            msg.InstanceId = info.id;
            PKS_ZC_NATURE nature = new PKS_ZC_NATURE();
            nature.key = 22;
            nature.value = info.speed;
            msg.list.Add(nature);

            PKS_ZC_NATURE nature2 = new PKS_ZC_NATURE();
            nature2.key = 32;
            nature2.value = info.hp;
            msg.list.Add(nature2);

            PKS_ZC_NATURE nature3 = new PKS_ZC_NATURE();
            nature3.key = 1;
            nature3.value = info.maxHp;
            msg.list.Add(nature3);

            return msg;
        }
        [Obsolete]
        private static bool OnEnterZone2(MemoryStream stream)
        {
            // Reads nothing from the stream and only reports the message as handled.
            return true;
        }

        private static bool OnCharacterInfo(MemoryStream stream)
        {
            PKS_ZC_CHARACTER_INFO msg = m_protocol.OnMessageParse<PKS_ZC_CHARACTER_INFO>(stream);
            BindCharacterInfo(msg);

            return true;
        }

        /// <summary>
        /// needDestoryActor is passed unchanged to BindPC. When the bound character is the local
        /// player, the camp-leader and famous flags are copied, and its instance id becomes
        /// PLAYER.current_character_Id. Later pet and move messages are matched against that id.
        /// </summary>
        private static void BindCharacterInfo(PKS_ZC_CHARACTER_INFO msg, bool needDestoryActor = true)
        {
            CharacterManager.inst.BindPC(msg, needDestoryActor);
            if (msg.uid == PLAYER.current_character_uid)
            {
                CampManager.IsCampLeader = msg.IsCampLeader;
                PLAYER.current_character_Id = msg.id;
                CampBattleManager.inst.IsFamous = msg.IsFamous;
                PLAYER.BindExp();
            }
        }

        private static bool OnPetInfo(MemoryStream stream)
        {
            PKS_ZC_PET_INFO msg = m_protocol.OnMessageParse<PKS_ZC_PET_INFO>(stream);
            // Pet state on PLAYER is updated for every pet message, whether or not an actor is
            // bound below.
            PLAYER.UpdatePetInfo(msg.pet_uid, (int)msg.instance_id, msg.isEquip, msg.isExist);
            // A pet whose isEquip equals SUMMON_PET is recorded on PLAYER only and is not bound as
            // an actor here.
            if (msg.isEquip != (int)MsgDefine.COMMON.SUMMON_PET)
            {
                CharacterManager.inst.BindPet(msg);
            }

            // The owner is compared by instance id, so this works only after BindCharacterInfo has
            // set current_character_Id.
            if (msg.owner_instance_id == PLAYER.current_character_Id && PLAYER.CurrentActor)
            {
                PLAYER.CurrentActor.hasPetNum = 1;
            }

            return true;
        }
        private static bool OnPetSimpleInfo(MemoryStream stream)
        {
            PKS_ZC_PET_SIMPLE_INFO msg = m_protocol.OnMessageParse<PKS_ZC_PET_SIMPLE_INFO>(stream);
            CharacterManager.inst.BindPetSimple(msg);
            return true;
        }

        /// <summary>
        /// Removal has two parts. First, if the pet belongs to the local player, PLAYER's record of
        /// it is cleared. Second, the pet actor is taken out of the world.
        /// </summary>
        private static void PetRemove(PKS_ZC_PET_REMOVE msg)
        {
            if (msg.owner_instance_id == PLAYER.current_character_Id)
            {
                // The pet uid is looked up from the instance id, then its equip and exist values
                // are both set to 0.
                ulong uID = PLAYER.GetPetUId(msg.instance_id);
                PLAYER.UpdatePetInfo(uID, msg.instance_id, 0, 0);
                if (PLAYER.CurrentActor)
                {
                    PLAYER.CurrentActor.hasPetNum = 0;
                    // When the current quest has WrapPressed set, the player drops its target and
                    // enters the WRAP state once the pet is gone.
                    if (PLAYER.curQuestInfo != null && PLAYER.curQuestInfo.WrapPressed == true)
                    {
                        PLAYER.CurrentActor.ReleaseTarget();
                        PLAYER.CurrentActor.ChangeState(CharacterState.WRAP);
                    }
                }

            }
            var actor = CharacterManager.inst.GetActor(msg.instance_id);
            if (actor != null)
            {
                // A dead pet goes through OnDead, and the AlreadyOnDead check stops a second call.
                // A pet that is not dead is removed at once.
                if (msg.isDead)
                {
                    if (actor.AlreadyOnDead == false)
                    {
                        actor.OnDead();
                    }
                }
                else
                {
                    CharacterManager.inst.RemoveActor(msg.instance_id);
                }
            }
            else if (CharacterManager.inst.GetActorInfo(msg.instance_id) != null)
            {
                CharacterManager.inst.StartCoroutine(CharacterManager.inst.ActorRemoveDelay(msg.instance_id));
            }
        }

        private static bool OnRemovePet(MemoryStream stream)
        {
            PKS_ZC_PET_REMOVE msg = m_protocol.OnMessageParse<PKS_ZC_PET_REMOVE>(stream);
            PetRemove(msg);
            return true;
        }
        private static bool OnAPCInfo(System.IO.MemoryStream stream)
        {
            PKS_ZC_APC_INFO msg = m_protocol.OnMessageParse<PKS_ZC_APC_INFO>(stream);
            CharacterManager.inst.BindAPC(msg);
            return true;
        }

        private static bool OnAPCRemove(MemoryStream stream)
        {
            PKS_ZC_APC_REMOVE msg = m_protocol.OnMessageParse<PKS_ZC_APC_REMOVE>(stream);
            var actor = CharacterManager.inst.GetActor(msg.instance_id);
            // Nothing happens for an actor that is missing or already dead. A visible APC goes to
            // the DEAD state, while a hidden one is removed at once.
            if (actor && !actor.IsDead)
            {
                if (actor.IsVisible)
                {
                    actor.ChangeState(CharacterState.DEAD);
                }
                else
                {
                    CharacterManager.inst.RemoveActor(msg.instance_id);
                }
            }
            return true;
        }

        private static void SkillProcess(PKS_ZC_SKILL_SKILLPROCESS msg)
        {
            var actor = CharacterManager.inst.GetActor(msg.instance_id);
            if (actor != null)
            {
                // Only actors other than the local player get isSkillStart set.
                if (actor.IsMyActor == false)
                {
                    actor.isSkillStart = true;
                }

                // The server's X/Z coordinates fill the two Vec2 values: the actor's position and
                // the input position that SetForward uses to turn it.
                Util.Vec2 pos = new Util.Vec2(msg.posX, msg.posZ);
                Util.Vec2 input_pos = new Util.Vec2(msg.input_posX, msg.input_posZ);
                actor.SetForward(pos, input_pos);
            }
        }

        private static bool OnSkillProcess(MemoryStream stream)
        {
            PKS_ZC_SKILL_SKILLPROCESS msg = m_protocol.OnMessageParse<PKS_ZC_SKILL_SKILLPROCESS>(stream);
            SkillProcess(msg);
            return true;
        }

        private static bool OnMonsterSimpleInfo(System.IO.MemoryStream stream)
        {
            PKS_ZC_MONSTER_SIMPLE_INFO msg = m_protocol.OnMessageParse<PKS_ZC_MONSTER_SIMPLE_INFO>(stream);
            CharacterManager.inst.BindMonsterSimple(msg);
            // In a camp-battle dungeon, each simple monster message turns the hook off on the
            // LeaveDungeon part of the player info panel.
            if (PLAYER.CurDungeonInfo != null && PLAYER.CurDungeonInfo.DungeonType == (int)MsgDefine.DungeonType.CAMPBATTLE)
            {
                Panel_PlayerInfoSimple panel = UI.GetPanel<Panel_PlayerInfoSimple>();
                panel.LeaveDungeon.OnHookEnable(false);
            }
            return true;
        }

        private static void MonsterRemove(PKS_ZC_MONSTER_REMOVE msg)
        {
            Actor actor = CharacterManager.inst.GetActor(msg.instance_id);
            if (actor != null)
            {
                // The dungeon condition is updated with 0 and the actor's PRO_MAX_HP nature value
                // before the dead-or-remove decision.
                actor.UpdateDungeonCondition(0, actor.Info.nature[NatureType.PRO_MAX_HP]);
                if (msg.isDead)
                {
                    if (actor.AlreadyOnDead == false)
                    {
                        actor.OnDead();
                    }
                }
                else
                {
                    CharacterManager.inst.RemoveActor(msg.instance_id);
                }
            }
            else if (CharacterManager.inst.GetActorInfo(msg.instance_id) != null)
            {
                CharacterManager.inst.StartCoroutine(CharacterManager.inst.ActorRemoveDelay(msg.instance_id));
            }
        }

        private static bool OnMonsterRemove(System.IO.MemoryStream stream)
        {
            PKS_ZC_MONSTER_REMOVE msg = m_protocol.OnMessageParse<PKS_ZC_MONSTER_REMOVE>(stream);

            MonsterRemove(msg);
            return true;
        }

        private static bool OnDeriveSimpleInfo(System.IO.MemoryStream stream)
        {
            PKS_ZC_DERIVE_SIMPLE_INFO msg = m_protocol.OnMessageParse<PKS_ZC_DERIVE_SIMPLE_INFO>(stream);
            CharacterManager.inst.BindSimpleDerive(msg);
            return true;
        }

        private static void DeriveRemove(PKS_ZC_DERIVE_REMOVE msg)
        {
            var actor = CharacterManager.inst.GetActor(msg.instance_id);
            // Same rule as OnAPCRemove: a visible derive plays its DEAD state, and a hidden one is
            // removed at once.
            if (actor && !actor.IsDead)
            {
                if (actor.IsVisible)
                {
                    actor.ChangeState(CharacterState.DEAD);
                }
                else
                {
                    CharacterManager.inst.RemoveActor(msg.instance_id);
                }
            }
        }

        private static bool OnDeriveRemove(System.IO.MemoryStream stream)
        {
            PKS_ZC_DERIVE_REMOVE msg = m_protocol.OnMessageParse<PKS_ZC_DERIVE_REMOVE>(stream);
            DeriveRemove(msg);
            return true;
        }
        private static bool OnInstancesRemove(MemoryStream stream)
        {
            PKS_ZC_INSTANCES_REMOVE msg = m_protocol.OnMessageParse<PKS_ZC_INSTANCES_REMOVE>(stream);
            // Only ids that have a live actor are removed. Unlike MonsterRemove, ids that have
            // only info get no delayed removal.
            foreach (var id in msg.instanceList)
            {
                Actor actor = CharacterManager.inst.GetActor(id);
                if (actor != null)
                {
                    CharacterManager.inst.RemoveActor(id);
                }
            }

            return true;
        }
        private static bool OnNpcInfo(MemoryStream stream)
        {
            PKS_ZC_NPC_INFO msg = m_protocol.OnMessageParse<PKS_ZC_NPC_INFO>(stream);
            CharacterManager.inst.BindNPC(msg);
            return true;
        }

        private static bool OnWorldBossInfo(MemoryStream stream)
        {
            PKS_ZC_NPC_APPEAR msg = m_protocol.OnMessageParse<PKS_ZC_NPC_APPEAR>(stream);
            // Each NPC in the appear list is bound through the same BindNPC path as single NPC
            // messages.
            foreach (var info in msg.npcList)
            {
                CharacterManager.inst.BindNPC(info);
            }

            return true;
        }

        private static bool OnWorldBossRemove(MemoryStream stream)
        {
            PKS_ZC_NPC_DISAPPEAR msg = m_protocol.OnMessageParse<PKS_ZC_NPC_DISAPPEAR>(stream);
            // RemoveActor is called for every id with no existence check first.
            foreach (var instanceID in msg.npcList)
            {
                CharacterManager.inst.RemoveActor(instanceID);
            }
            return true;
        }



        private static bool OnCharacterStat(MemoryStream stream)
        {
            PKS_ZC_CHARACTER_STAT msg = m_protocol.OnMessageParse<PKS_ZC_CHARACTER_STAT>(stream);
            BindCharacterStat(msg);
            return true;
        }

        /// <summary>
        /// A null message, or an instance id with no actor info, is ignored. Otherwise each
        /// property overwrites the value stored under its key.
        /// </summary>
        private static void BindCharacterStat(PKS_ZC_CHARACTER_STAT msg)
        {
            if (msg == null)
                return;
            var actorInfo = CharacterManager.inst.GetActorInfo(msg.instance_id);
            if (actorInfo != null)
            {
                bool isInit = false;
                if (actorInfo.stat == null || actorInfo.stat.Count == 0)
                {
                    isInit = true;
                }
                foreach (PKS_ZC_PROPERTY info in msg.property_list)
                {
                    // Entries keyed "Power" are always skipped and never written into the stat
                    // table.
                    if (info.key == "Power")
                    {
                        continue;
                    }
                    actorInfo.stat[info.key] = info.value;
                }
            }
        }

        private static bool OnNATURELIST(MemoryStream stream)
        {
            PKS_ZC_NATURELIST msg = m_protocol.OnMessageParse<PKS_ZC_NATURELIST>(stream);
            BindNature(msg);
            return true;
        }
        

        /// <summary>
        /// Nature values apply only when the actor info exists and the result is success. An empty
        /// list returns before any hp is read.
        /// </summary>
        private static void BindNature(PKS_ZC_NATURELIST msg)
        {
            if (msg == null)
                return ;
            var actorInfo = CharacterManager.inst.GetActorInfo(msg.InstanceId);
            if (actorInfo != null && msg.result == PKS_ZC_NATURELIST.Result.success)
            {
                if (msg.list.Count <= 0)
                    return;

                foreach (PKS_ZC_NATURE info in msg.list)
                {
                    // Each entry overwrites its key. For example, a list holding only a new hp
                    // value changes that key and keeps every other stored nature value.
                    actorInfo.nature[info.key] = info.value;
                }
                // actorInfo.hp is always refreshed from the CAL_HP nature value, whether or not
                // this message contained that key.
                int hp = actorInfo.nature[NatureType.CAL_HP];
                actorInfo.hp = hp;

                Actor actor = CharacterManager.inst.GetActor(msg.InstanceId);
                // hp of 0 or below puts an existing actor into the DEAD state, with false passed
                // as the second argument.
                if (actor != null && hp <= 0)
                {
                    actor.ChangeState(CharacterState.DEAD,false);
                }

                // The local player's exp is rebound. If instead the updated actor is the local
                // player's current target, the target HUD is refreshed.
                if (actorInfo.uid == PLAYER.current_character_uid)
                {
                    PLAYER.BindExp();
                }
                else if(PLAYER.CurrentActor != null &&  PLAYER.CurrentActor.TargetInfo != null && PLAYER.CurrentActor.TargetInfo.uid == actorInfo.uid )
                {
                    PLAYER.ReflushTargetHud();
                }
            }
        }

        /// <summary>
        /// Moves for unknown actors are dropped, except those for the local player, which are
        /// queued in temp as described below.
        /// </summary>
        private static void CharacterMove(PKS_ZC_FieldObject_MOVE msg)
        {
            var actor = CharacterManager.inst.GetActor(msg.instance_id);
            if (actor == null && msg.instance_id == PLAYER.current_character_Id) // its own player, bound at the zone entry and made on the next frame: it moves once made
                CharacterManager.inst.temp[msg.instance_id] = () => CharacterMove(msg);
            if (actor != null)
            {
                if (actor.IsMyActor)
                {
                    // While the joystick is in use, only Charge moves are applied to the local
                    // player; every other server move for it is dropped.
                    if (PLAYER.UsingJoystick //摇杆操作中
                        && msg.movetype != PKS_ZC_FieldObject_MOVE.MoveType.Charge)
                    {
                        return;
                    }                 
                }

                // OnMove receives the actor and the whole move message.
                OnMove(actor, msg);
            }
        }

        private static bool OnCharacterMove(System.IO.MemoryStream stream)
        {
            PKS_ZC_FieldObject_MOVE msg = m_protocol.OnMessageParse<PKS_ZC_FieldObject_MOVE>(stream);
            CharacterMove(msg);

            return true;
        }

        /// <summary>
        /// Applies a batch of moves. Unlike CharacterMove, actors not found are skipped with no
        /// queueing, and the joystick check here has no Charge exception.
        /// </summary>
        private static bool OnFieldObjectPosition(System.IO.MemoryStream stream)
        {
            PKS_ZC_FieldObject_Position msg = m_protocol.OnMessageParse<PKS_ZC_FieldObject_Position>(stream);
            foreach (PKS_ZC_FieldObject_MOVE move in msg.moveList)
            {
                var actor = CharacterManager.inst.GetActor(move.instance_id);
                if (actor != null)
                {
                    if (actor.IsMyActor)
                    {
                        // Only the local player's own entry is skipped; moves for the other
                        // actors in the list are still applied.
                        if (PLAYER.UsingJoystick)         //摇杆操作中,Actor入场不进行移动操作
                        {
                            continue;
                        }
                    }

                    OnMove(actor, move);
                }
            }

            return true;
        }
    }
}
