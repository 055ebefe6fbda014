/*
 * Keeps the client-side roster of every actor on the current map. The Bind* methods turn server
 * messages into Actor_Info records cached by instance id and queue that id. Each OnProcess tick
 * drains the queue, building an Actor GameObject per record through a type-specific Create*
 * method: all at once, or one per frame once auto-creation is switched on. It then ticks buffs,
 * actors and drop effects. Removal is deferred: RemoveActor and the RemoveAll variants only mark
 * ids, and ProcessActorList destroys them after its update loop. The static CanHit and CanHelp
 * resolve pet, derive and APC owners and apply the map's PVP type, and several coroutines wait
 * frame by frame for an actor to exist before running mount, wrap or move logic.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Util;
using DataProperty;
using System;
using Share;

using Message.Server.Game.Protocol.ZC;

/// <summary>
/// Calls StartCoroutine, StopCoroutine and Invoke on itself, so the singleton base must supply
/// Unity component behaviour; other systems reach it through Singleton&lt;CharacterManager&gt;.inst
/// or CharacterManager.inst.
/// </summary>
public class CharacterManager : Singleton<CharacterManager>
{

    // COMMON
    public bool IsNew = false;
    public bool Isprepared = false;

    public List<PKS_ZC_MONSTER_INFO> tempmon = new List<PKS_ZC_MONSTER_INFO>();
    public List<PKS_ZC_NPC_INFO> tempnpc = new List<PKS_ZC_NPC_INFO>();
    public List<PKS_ZC_PET_INFO> temppet = new List<PKS_ZC_PET_INFO>();
    public List<PKS_ZC_APC_INFO> tempapc = new List<PKS_ZC_APC_INFO>();

    private static GameObject dropItemPrefab;

    /// <summary>
    /// Ids waiting to get an Actor built. AddActor enqueues on every bind, so one id can appear
    /// several times; the creation loops skip an id that already has a live Actor.
    /// </summary>
    private Queue<int> queueActors = new Queue<int>();
    /// <summary>
    /// Live actors by instance id. An entry is added only by the creation loops and removed by
    /// ProcessActorList, BindPC, ChangeActorId or wholesale by OnLeaveZone.
    /// </summary>
    private Dictionary<int, Actor> m_actor_list = new Dictionary<int, Actor>();
    /// <summary>
    /// Ids marked for destruction. They are processed and the list cleared only at the end of
    /// ProcessActorList, after the per-actor update loop, so marking never changes m_actor_list
    /// while it is being enumerated.
    /// </summary>
    private List<int> m_actor_remove_list = new List<int>();
    /// <summary>
    /// Cached actor records by instance id. AddActor stores a record only when none exists, so the
    /// first object stored for an id stays in place and later binds update that same object through
    /// GetActorInfo.
    /// </summary>
    private Dictionary<int, Actor_Info> m_actorInfo_list = new Dictionary<int, Actor_Info>();
    /// <summary>
    /// BindDerive and BindSimpleDerive append the raw message on every call; RemoveFromTempDerive
    /// takes out one matching entry by instance id.
    /// </summary>
    public List<PKS_ZC_DERIVE_INFO> tempderive = new List<PKS_ZC_DERIVE_INFO>();

    public Dictionary<int, Actor> ActorList
    {
        get { return m_actor_list; }
    }
    private GameObject m_root_monster = null;
    /// <summary>
    /// Boss actors registered by the creation loops; ProcessActorList drops an id here whenever it
    /// handles that id's removal.
    /// </summary>
    public Dictionary<int, Actor> BossList = new Dictionary<int, Actor>();
    /// <summary>
    /// Selects how OnProcess handles queued ids: false builds them synchronously in
    /// CheckCreateActor, true moves them to autoCreateActors for the AutoCreateActor coroutine.
    /// DelayAutoCreate sets it and OnLeaveZone clears it.
    /// </summary>
    private bool m_isAutoCreateActor = false;
    private Queue<int> autoCreateActors = new Queue<int>();
    /// <summary>
    /// One-shot callbacks by instance id. A creation loop invokes the callback right after the
    /// actor with that id is built and activated, then removes it.
    /// </summary>
    public Dictionary<int, Action> temp = new Dictionary<int, Action>();

    /// <summary>
    /// 当角色进入一个地图时
    /// </summary>
    public void OnEnterZone()
    {
        // Finds or makes the parent object that CreateMonster, CreatePet and CreateDerive attach
        // to; without it those actors stay unparented.
        CreateMonsterPool();
        FaceToCamera();
    }

    /// <summary>
    /// 离开地图时，一些善后的处理
    /// </summary>
    public void OnLeaveZone()
    {
        // The coroutine is stopped by its string name, which matches only because DelayAutoCreate
        // started it by the same name.
        StopCoroutine("AutoCreateActor");
        m_isAutoCreateActor = false;

        // Titles are hidden while the actors are still reachable, since the list is cleared right
        // after.
        foreach (KeyValuePair<int, Actor> item in m_actor_list)
        {
            item.Value.SetVisibleTitle(false);
        }

        // Only the live-actor and pending-removal collections are emptied here; cached records and
        // the creation queue stay until ClearQueue runs.
        m_actor_list.Clear();
        m_actor_remove_list.Clear();

        PLAYER.neighborhood.Clear();

        // Every tracked drop effect is handed to Destroy and the list emptied, so ProcessDropItem
        // has nothing left to tick in the next map.
        foreach (DropItem item in m_dropItem_List)
        {
            GameObject.Destroy(item);
        }
        m_dropItem_List.Clear();

        if (Eff_AutoPath != null)
        {
            GameObject.Destroy(Eff_AutoPath);
        }

        GameManager.inst.TurnOffAllAutoEff();
    }

    /// <summary>
    /// 停止所有怪物
    /// </summary>
    public void StopAllMonster()
    {
        foreach (Actor a in m_actor_list.Values)
        {
            // Only visible, still-living monsters are forced to DEAD; hidden or already dead ones
            // and all non-monsters are left as they are.
            if (a.Info.IsMonster && !a.IsDead && a.IsVisible)
            {
                a.ChangeState(CharacterState.DEAD, true);
            }
        }
    }

    /// <summary>
    /// 清除角色生成队列
    /// </summary>
    public void ClearQueue()
    {
        // Empties the pending-creation queue and the record cache together, so ids queued before
        // the call find no record when dequeued and are skipped.
        queueActors.Clear();
        m_actorInfo_list.Clear();
        IsNew = true;
    }

    bool IsExistActor(int instance_id)
    {
        return m_actor_list.ContainsKey(instance_id);
    }
    /// <summary>
    /// Returns true as soon as one registered boss is in the REVIVE state, and false for an empty
    /// BossList.
    /// </summary>
    public bool HasBossRevive()
    {
        bool IsReviving = false;
        foreach (Actor A in BossList.Values)
        {
            if (A.State == CharacterState.REVIVE)
            {
                IsReviving = true;
                break;
            }
        }
        return IsReviving;
    }

    /// <summary>
    /// 绑定角色影子
    /// </summary>
    public void BindDecalShadow()
    {
        // Binds a shadow on every live actor; actors built later are not covered by this call.
        foreach (KeyValuePair<int, Actor> actor in m_actor_list)
        {
            Actor A = actor.Value;
            A.BindShadow();
        }
    }

    /// <summary>
    /// 绑定角色基础信息
    /// </summary>
    /// <param name="actorInfo">角色缓存信息</param>
    /// <param name="info">网络协议消息</param>
    /// <param name="jobData">职业信息</param>
    void BindBasicPCInfo(Actor_Info actorInfo, PKS_ZC_CHARACTER_INFO info, Data jobData)
    {
        // Copies identity, facing, appearance slots, camp, family and title from the message. The
        // HUD icon is "hud_face_" plus the job table's type column, and the attack sound also
        // comes from the job row.
        actorInfo.isPc = true;
        actorInfo.name = info.name;
        actorInfo.jobID = info.jobID;
        actorInfo.uid = info.uid;
        actorInfo.id = info.id;
        actorInfo.lookAngle = info.angle;
        actorInfo.gemId = info.brickId;

        actorInfo.sex = actorInfo.GetSex(info.jobID);
        actorInfo.hairId = info.dummyHead;
        actorInfo.hairColorId = info.hairColor;
        actorInfo.eyeId = info.dummyEye;
        actorInfo.weaponBL = info.dummyBLWeapon;
        actorInfo.weaponBR = info.dummyBRWeapon;
        actorInfo.headTopId = info.dummyHeadTop;
        actorInfo.headMiddleId = info.dummyHeadMiddle;
        actorInfo.headBottomId = info.dummyHeadBottom;
        actorInfo.mountId = info.dummyMount;
        actorInfo.rootId = info.dummyRoot;

        actorInfo.hudIcon = "hud_face_" + jobData.GetString("type");
        actorInfo.atksound = jobData.GetString("AtkSound");

        actorInfo.Camp = (CampType)info.camp;
        actorInfo.FamilyID = info.Fid;
        actorInfo.titleID = info.TitleId;
    }

    /// <summary>
    /// 玩家pvp绑定(只有位置和阵营信息)
    /// </summary>
    /// <param name="actorInfo"></param>
    public void BindPVPPC(Actor_Info actorInfo,Vec2 Pos)
    {
        actorInfo.cPos = Pos;
        actorInfo.dPos = Pos;
        AddActor(actorInfo);
    }


    /// <summary>
    /// 绑定玩家角色
    /// </summary>
    /// <param name="info"></param>
    public void BindPC(PKS_ZC_CHARACTER_INFO info,bool needDestory=true)
    {
        // A cached record keeps its identity and appearance: only mount, root and title are
        // refreshed and SaveBuff is called. UpdatePC is the path that rewrites every basic field
        // of a cached record.
        Actor_Info actorInfo = GetActorInfo(info.id);

        if (actorInfo != null)
        {
            actorInfo.mountId = info.dummyMount;
            actorInfo.rootId = info.dummyRoot;
            actorInfo.titleID = info.TitleId;
            actorInfo.SaveBuff();
        }
        if (actorInfo == null)
        {
            Data jobData = DataListManager.inst.GetData("Job", info.jobID);
            actorInfo = new Actor_Info();
            actorInfo.type = ActorType.PC;

            BindBasicPCInfo(actorInfo, info, jobData);
        }
        // For the local character, when petFlag is set, the facing saved in PLAYER.saveLookAngle
        // replaces the message's angle, and the flag is cleared so this applies once.
        if (PLAYER.current_character_uid == info.uid && PLAYER.CurrentActorInfo != null && PLAYER.petFlag == true)
        {
            actorInfo.lookAngle = PLAYER.saveLookAngle;
            PLAYER.petFlag = false;
        }

        actorInfo.cPos = new Vec2(info.posX, info.posY);
        actorInfo.dPos = new Vec2(info.posX, info.posY);
        actorInfo.level = info.level;

        actorInfo.IsFlying = info.isFlying;
        // A flying character starts its wrap status in Process.
        if (actorInfo.IsFlying)
        {
            actorInfo.WrapInfo = Actor_Info.QuestWrapStatus.Process;
        }
        Actor actor = null;
        // If a live actor exists for this id, its position is bound and, by default, the old
        // GameObject is destroyed immediately and unlisted. GetActor then returns null for this
        // id, so the queued id builds a fresh actor from the updated record. With needDestory
        // false, the old actor stays and the creation loop skips the id.
        m_actor_list.TryGetValue(info.id, out actor);
        if (actor)
        {
            actor.BindPosition(true);
            if (needDestory)
            {
                // 删除引用
                PLAYER.neighborhood.Remove(actor);

                // 从ActorList中删除
                actor.SetVisibleTitle(false);
                GameObject.DestroyImmediate(actor.gameObject);
                m_actor_list.Remove(info.id);
            }
        }
        AddActor(actorInfo);
    }

    public void BindMonsterSimple(PKS_ZC_MONSTER_SIMPLE_INFO info)
    {
        // Same record building as BindMonster, plus the optional isBorn flag and a follow-up move.
        Actor_Info actorInfo = GetActorInfo(info.monsterInfo.instance_id);
        // 角色不在当前缓存
        if (actorInfo == null)
        {
            #region mon
            int type_id = info.monsterInfo.type_id;
            Data data = DataListManager.inst.GetData("Monster", type_id);
            actorInfo = new Actor_Info();
            actorInfo.type = ActorType.MONSTER;
            actorInfo.isPc = false;
            // The table's IsBoss must be exactly 1 and CanHit exactly the string "TRUE"; any other
            // value gives false.
            actorInfo.isBoss = data.GetInt("IsBoss") == 1 ? true : false;
            actorInfo.isCanHit = data.GetString("CanHit") == "TRUE" ? true : false;

            actorInfo.jobID = data.Name;
            actorInfo.name = data.GetString("MonsterName");
            actorInfo.Job = data.GetString("Job");
            actorInfo.Race = data.GetString("Race");
            actorInfo.atlasName = data.GetString("AtlasDungeon");
            actorInfo.hudIcon = data.GetString("HudIconName");
            actorInfo.id = info.monsterInfo.instance_id;
            actorInfo.atksound = data.GetString("AtkSound");
            actorInfo.level = data.GetInt("level");
            #endregion
        }

        actorInfo.cPos = new Vec2(info.monsterInfo.pos.x, info.monsterInfo.pos.y);
        actorInfo.hp = info.monsterInfo.hp;
        // The nature table mirrors the current and maximum hp, so whatever reads nature sees the
        // values from this message.
        actorInfo.nature[NatureType.CAL_HP] = actorInfo.hp;
        actorInfo.nature[NatureType.PRO_MAX_HP] = info.monsterInfo.hp_max;

        actorInfo.lookAngle = info.monsterInfo.angle;
        actorInfo.initAngle = info.monsterInfo.angle;

        // An actor that already exists gets its position bound from the updated record; a new one
        // takes cPos when it is built.
        Actor bindActor = GetActor(info.monsterInfo.instance_id);
        if (bindActor != null)
        {
            bindActor.BindPosition(true);
        }

        // Buffs are cleared and rebuilt from the message, so a rebind replaces the buff set rather
        // than adding to it.
        actorInfo.BuffClear();
        foreach (PKS_ZC_BUFF buff in info.monsterInfo.buff_list)
        {
            actorInfo.BuffAdd(buff);
        }
        if (info.isBorn)
        {
            actorInfo.IsBorn = true;
        }
        else
        {
            actorInfo.IsBorn = false;
        }
        // The record is queued before the move starts. ActorMove polls each frame until a later
        // OnProcess has built the actor, so the move also works for a newly seen monster.
        AddActor(actorInfo);
        if (info.moveInfo != null)
        {
            PKS_ZC_MONSTER_SIMPLE_INFO.MOVE_INFO move = info.moveInfo;
            StartCoroutine(ActorMove(info.monsterInfo.instance_id, move.destX, move.destY, move.duration, move.speedScale, move.targetId, move.moveType));
        }
    }
    public void BindMonsterMoveInfo(int instanceID, PKS_ZC_MONSTER_SIMPLE_INFO.MOVE_INFO move)
    {
        // A null move block does nothing; otherwise the move is started as a coroutine and takes
        // effect once the actor exists.
        if (move != null)
        {
            StartCoroutine(ActorMove(instanceID, move.destX, move.destY, move.duration, move.speedScale, move.targetId, move.moveType));
        }
    }
    /// <summary>
    /// Waits delay seconds, plays the dead clip, then after 0.05 s forces normalized time 1 so the
    /// actor shows the clip's last frame. The null checks stop the steps if the actor was destroyed
    /// while waiting.
    /// </summary>
    public IEnumerator ActorPlayDeadLastFrame(Actor actor, float delay = 0.1f)
    {
        yield return new WaitForSeconds(delay);
        if (actor != null)
        {
            actor.mAnimator.Play("dead");
        }
        yield return new WaitForSeconds(0.05f);
        if (actor != null)
        {
            actor.mAnimator.ForceStateNormalizedTime(1f);
        }

    }

    /// <summary>
    /// Polls once per frame until an actor with this id exists, then marks it for deferred removal.
    /// The coroutine keeps polling for as long as no actor has that id.
    /// </summary>
    public IEnumerator ActorRemoveDelay(int instanceID)
    {

        Actor actorMove = null;
        while (!actorMove)
        {
            actorMove = Singleton<CharacterManager>.inst.GetActor(instanceID);
            yield return new WaitForEndOfFrame();
        }
        Singleton<CharacterManager>.inst.RemoveActor(instanceID);
    }
    /// <summary>
    /// Waits frame by frame for the actor, then builds a synthetic move message whose start is the
    /// actor's current position. It hands the message to NET.GAME_RES.OnMove, the same handler as a
    /// server-sent move.
    /// </summary>
    public IEnumerator ActorMove(int instanceID, float dstX, float dstY, float duration, float speedScale, int targetId, int moveType)
    {

        Actor actorMove = null;
        while (!actorMove)
        {
            actorMove = Singleton<CharacterManager>.inst.GetActor(instanceID);
            yield return new WaitForEndOfFrame();
        }

        PKS_ZC_FieldObject_MOVE msg = new PKS_ZC_FieldObject_MOVE();
        msg.destination = new PKS_ZC_VEC2();
        msg.destination.x = dstX;
        msg.destination.y = dstY;

        msg.duration = duration;
        msg.position = new PKS_ZC_VEC2();
        msg.position.x = actorMove.Pos.x;
        msg.position.y = actorMove.Pos.y;
        msg.speed_scale = speedScale;
        msg.target_id = targetId;
        // The integer move type is cast directly to the message enum, so it must use the same
        // numbering.
        msg.movetype = (PKS_ZC_FieldObject_MOVE.MoveType)moveType;

        NET.GAME_RES.OnMove(actorMove, msg);
    }
    public void BindMonster(PKS_ZC_MONSTER_INFO info)
    {
        // Record creation from the Monster table is shared with BindMonsterSimple. This variant
        // always clears IsBorn and starts no movement.
        Actor_Info actorInfo = GetActorInfo(info.instance_id);

        // 角色不在当前缓存
        if (actorInfo == null)
        {
            #region mon
            int type_id = info.type_id;
            Data data = DataListManager.inst.GetData("Monster", type_id);
            actorInfo = new Actor_Info();
            actorInfo.type = ActorType.MONSTER;
            actorInfo.isPc = false;
            actorInfo.isBoss = data.GetInt("IsBoss") == 1 ? true : false;
            actorInfo.isCanHit = data.GetString("CanHit") == "TRUE" ? true : false;
            actorInfo.jobID = data.Name;
            actorInfo.name = data.GetString("MonsterName");
            actorInfo.Job = data.GetString("Job");
            actorInfo.Race = data.GetString("Race");
            actorInfo.atlasName = data.GetString("AtlasDungeon");
            actorInfo.hudIcon = data.GetString("HudIconName");
            actorInfo.id = info.instance_id;
            actorInfo.atksound = data.GetString("AtkSound");
            actorInfo.level = data.GetInt("level");
            #endregion
        }

        actorInfo.cPos = new Vec2(info.pos.x, info.pos.y);
        actorInfo.hp = info.hp;
        actorInfo.nature[NatureType.CAL_HP] = info.hp;
        actorInfo.nature[NatureType.PRO_MAX_HP] = info.hp_max;
        actorInfo.lookAngle = info.angle;
        actorInfo.initAngle = info.angle;
        actorInfo.BuffClear();
        foreach (PKS_ZC_BUFF buff in info.buff_list)
        {
            actorInfo.BuffAdd(buff);
        }
        actorInfo.IsBorn = false;
        AddActor(actorInfo);
    }

    /// <summary>
    /// 绑定Pet角色
    /// </summary>
    /// <param name="info"></param>
    public void BindPet(PKS_ZC_PET_INFO info)
    {
        // Pet records are built from the Pet table, with the HUD icon formed as "hud_type_icon_"
        // plus the race; a cached record keeps its identity and only its position, hp, level and
        // buffs are refreshed.
        Actor_Info actorInfo = GetActorInfo(info.instance_id);

        // 角色不在当前缓存
        if (actorInfo == null)
        {
            #region pet
            int type_id = info.type_id;
            Data data = DataListManager.inst.GetData("Pet", type_id);
            actorInfo = new Actor_Info();
            actorInfo.type = ActorType.PET;
            actorInfo.isPc = false;
            actorInfo.isBoss = false;
            actorInfo.isPet = true;

            actorInfo.jobID = data.Name;
            actorInfo.name = data.GetString("PetName");
            actorInfo.Job = data.GetString("Job");
            actorInfo.Race = data.GetString("Race");

            actorInfo.hudIcon = "hud_type_icon_" + actorInfo.Race;
            actorInfo.id = info.instance_id;
            actorInfo.pet_uid = info.pet_uid;
            actorInfo.atksound = data.GetString("AtkSound");
            #endregion
        }

        actorInfo.cPos = new Vec2(info.pos.x, info.pos.y);
        actorInfo.hp = info.hp;
        actorInfo.nature[NatureType.CAL_HP] = info.hp;
        actorInfo.nature[NatureType.PRO_MAX_HP] = info.hp_max;
        actorInfo.level = info.level;
        actorInfo.BuffClear();
        foreach (PKS_ZC_BUFF buff in info.buff_list)
        {
            actorInfo.BuffAdd(buff);
        }
        AddActor(actorInfo);
    }

    /// <summary>
    /// 绑定Pet角色
    /// </summary>
    /// <param name="info"></param>
    public void BindPetSimple(PKS_ZC_PET_SIMPLE_INFO info)
    {
        // Same as BindPet, but also records the owner instance id and may start a move once the
        // pet exists.
        Actor_Info actorInfo = GetActorInfo(info.petInfo.instance_id);

        // 角色不在当前缓存
        if (actorInfo == null)
        {
            #region pet
            int type_id = info.petInfo.type_id;
            Data data = DataListManager.inst.GetData("Pet", type_id);
            actorInfo = new Actor_Info();
            actorInfo.type = ActorType.PET;
            actorInfo.isPc = false;
            actorInfo.isBoss = false;
            actorInfo.isPet = true;

            actorInfo.jobID = data.Name;
            actorInfo.name = data.GetString("PetName");
            actorInfo.Job = data.GetString("Job");
            actorInfo.Race = data.GetString("Race");

            actorInfo.hudIcon = "hud_type_icon_" + actorInfo.Race;
            actorInfo.id = info.petInfo.instance_id;
            actorInfo.pet_uid = info.petInfo.pet_uid;
            actorInfo.atksound = data.GetString("AtkSound");
            #endregion
        }

        actorInfo.cPos = new Vec2(info.petInfo.pos.x, info.petInfo.pos.y);
        actorInfo.hp = info.petInfo.hp;

        // The owner id lets CanHit and CanHelp judge the pet by its master.
        actorInfo.owner_instance_id = info.petInfo.owner_instance_id;

        actorInfo.nature[NatureType.CAL_HP] = info.petInfo.hp;
        actorInfo.nature[NatureType.PRO_MAX_HP] = info.petInfo.hp_max;
        actorInfo.level = info.petInfo.level;
        actorInfo.BuffClear();
        foreach (PKS_ZC_BUFF buff in info.petInfo.buff_list)
        {
            actorInfo.BuffAdd(buff);
        }
        AddActor(actorInfo);

        if (info.moveInfo != null)
        {
            PKS_ZC_PET_SIMPLE_INFO.MOVE_INFO move = info.moveInfo;
            StartCoroutine(ActorMove(info.petInfo.instance_id, move.destX, move.destY, move.duration, move.speedScale, move.targetId, move.moveType));
        }
    }

    /// <summary>
    /// 绑定APC角色
    /// </summary>
    /// <param name="info"></param>
    public void BindAPC(PKS_ZC_APC_INFO info)
    {
        // Unlike the other binds, every field is rewritten here, whether the record is new or
        // cached. The job table lookup runs on every call.
        Actor_Info actorInfo = GetActorInfo(info.info.id);
        if (actorInfo == null)
        {
            actorInfo = new Actor_Info();
        }

        Data jobData = DataListManager.inst.GetData("Job", info.info.jobID);

        actorInfo.type = ActorType.APC;
        actorInfo.isAPC = true;

        actorInfo.name = info.info.name;
        actorInfo.jobID = info.info.jobID;
        actorInfo.uid = info.info.uid;
        actorInfo.id = info.info.id;

        actorInfo.cPos = new Vec2(info.info.posX, info.info.posY);
        actorInfo.hp = info.info.hp;
        actorInfo.nature[NatureType.CAL_HP] = info.info.hp;
        actorInfo.nature[NatureType.PRO_MAX_HP] = info.info.maxHp;
        actorInfo.sex = actorInfo.GetSex(info.info.jobID);
        // The HUD icon name joins "hud_face_", the root appearance id, an underscore and the sex
        // from GetSex.
        actorInfo.hudIcon = "hud_face_" + info.info.dummyRoot + "_" + actorInfo.sex;
        actorInfo.lookAngle = info.info.angle;

        actorInfo.sex = actorInfo.GetSex(info.info.jobID);
        actorInfo.hairId = info.info.dummyHead;
        actorInfo.weaponBL = info.info.dummyBLWeapon;
        actorInfo.headTopId = info.info.dummyHeadTop;
        actorInfo.headMiddleId = info.info.dummyHeadMiddle;
        actorInfo.mountId = info.info.dummyMount;
        actorInfo.level = info.info.level;
        actorInfo.atksound = jobData.GetString("AtkSound");

        actorInfo.BuffClear();
        foreach (PKS_ZC_BUFF buff in info.buff_list)
        {
            actorInfo.BuffAdd(buff);
        }
        AddActor(actorInfo);
    }

    public void BindNPCItem(PKS_ZC_GOODS_INFO msg)
    {
        // Goods records are built once from the Goods table, keyed by the item's name; later calls
        // only move and turn the cached record.
        Actor_Info actorInfo = GetActorInfo(msg.InstanceId);
        if (actorInfo == null)
        {
            string npcName = msg.Name;
            Data data = DataListManager.inst.GetData("Goods", npcName);
            actorInfo = new Actor_Info();
            actorInfo.type = ActorType.GOODS;
            actorInfo.isPc = false;

            actorInfo.IsTrigger = false;
            actorInfo.IsGoods = true;

            #region 是否属于旗杆

            // A positive battleArea marks the item as a flag. CAMPOWNER 1 gives UnityCamp, 2 gives
            // ForceCamp, and any other value gives no camp.
            if (data.GetInt("battleArea") > 0)
            {
                actorInfo.IsFlag = true;
                if (msg.CAMPOWNER == 1)
                {
                    actorInfo.Camp = CampType.UnityCamp;
                }
                else if (msg.CAMPOWNER == 2)
                {
                    actorInfo.Camp = CampType.ForceCamp;
                }
                else
                {
                    actorInfo.Camp = CampType.None;
                }
            }

            #endregion
            actorInfo.name = data.GetString("NpcName");
            actorInfo.jobID = msg.Name;
            actorInfo.hudIcon = data.GetString("HudIconName");
            actorInfo.id = msg.InstanceId;

            #region Goods 关联任务
            if (actorInfo.IsGoods)
            {
                // The quest list is a colon-separated string: "101:102" adds 101 and 102. Each
                // part is converted with ZALVEROUtil.ToInt, and an empty or missing string adds
                // nothing.
                string _questList = data.GetString("questList");
                if (!string.IsNullOrEmpty(_questList))
                {
                    string[] list = _questList.Split(':');
                    foreach (string e in list)
                    {
                        actorInfo.questList.Add(ZALVEROUtil.ToInt(e));
                    }
                }
            }
            #endregion
        }
        actorInfo.cPos = new Vec2(msg.X, msg.Y);
        actorInfo.lookAngle = msg.Angle;
        actorInfo.initAngle = msg.Angle;
        AddActor(actorInfo);
    }

    /// <summary>
    /// 绑定任务NPC
    /// </summary>
    public void BindNPC(PKS_ZC_NPC_INFO msg)
    {
        // Trigger records come from the NPC table and are built only the first time an id is seen.
        // The holiday check below runs only then, and a cached record skips it.
        Actor_Info actorInfo = GetActorInfo(msg.instance_id);
        if (actorInfo == null)
        {
            string npcName = msg.npcName;   //NPC 
            Data data = DataListManager.inst.GetData("NPC", npcName);

            int holiday = data.GetInt("Holiday");

            // A Holiday value of 0 returns before anything is cached or queued. A value of 1
            // proceeds only when GameManager.inst.ChristmasActivityCheck passes, and any other
            // value proceeds.
            if (holiday == 0)
            {
                return; //无节假日限定NPC   不生成
            }
            else if (holiday == 1 && !GameManager.inst.ChristmasActivityCheck())
            {
                return; // 圣诞节限定NPC 判断当前时间是否处于圣诞节   不符合条件不生成直接略过
            }

            actorInfo = new Actor_Info();
            actorInfo.type = ActorType.TRIGGER;
            actorInfo.isPc = false;
            actorInfo.IsTrigger = true;
            // World-boss status comes from the table's specType being exactly 1.
            actorInfo.IsWorldBoss = data.GetInt("specType") == 1;
            actorInfo.name = data.GetString("NpcName");
            actorInfo.level = data.GetInt("level");
            actorInfo.jobID = msg.npcName;
            actorInfo.hudIcon = data.GetString("HudIconName");
            actorInfo.id = msg.instance_id;

            #region Trigger 关联任务
            if (actorInfo.IsTrigger)
            {
                string _questList = data.GetString("questList");
                if (!string.IsNullOrEmpty(_questList))
                {
                    string[] list = _questList.Split(':');
                    foreach (string e in list)
                    {
                        actorInfo.questList.Add(ZALVEROUtil.ToInt(e));
                    }
                }
            }
            #endregion
        }
        actorInfo.cPos = new Vec2(msg.x, msg.y);
        actorInfo.lookAngle = msg.angle;
        actorInfo.initAngle = msg.angle;

        // Maps the message's quest state onto the head mark; a state outside these four leaves the
        // previous mark unchanged.
        if (msg.quest_type == PKS_ZC_NPC_INFO.TYPE_QUEST.NONE)
        {
            actorInfo.mark = MarkType.NONE;
        }
        else if (msg.quest_type == PKS_ZC_NPC_INFO.TYPE_QUEST.AVAIABLE)
        {
            actorInfo.mark = MarkType.QUEST_AVAIABLE;
        }
        else if (msg.quest_type == PKS_ZC_NPC_INFO.TYPE_QUEST.PRGORESS)
        {
            actorInfo.mark = MarkType.QUEST_PROGRESS;
        }
        else if (msg.quest_type == PKS_ZC_NPC_INFO.TYPE_QUEST.COMPLETE)
        {
            actorInfo.mark = MarkType.QUEST_COMPLETE;
        }
        AddActor(actorInfo);
    }

    /// <summary>
    /// 添加角色到缓存列表
    /// </summary>
    /// <param name="info"></param>
    internal void AddActor(Actor_Info info)
    {
        // Every call enqueues the id, even for an existing record. If BindPC runs twice for one id
        // within a frame, the id is queued twice, and the second dequeue finds the actor already
        // built and only reaches the boss check.
        queueActors.Enqueue(info.id);

        // An existing record is not replaced. Callers that fetched it with GetActorInfo changed it
        // in place, and a different object passed for a cached id is ignored.
        if (GetActorInfo(info.id) == null)
        {
            m_actorInfo_list.Add(info.id, info);
        }
    }

    /// <summary>
    /// 移除角色从缓存列表
    /// </summary>
    /// <param name="instance_id"></param>
    internal void RemoveActor(int instance_id)
    {
        // Only ids with a live Actor are marked, so a record still waiting in the queue is not
        // cancelled by this call.
        Actor actor = GetActor(instance_id);

        if (actor != null)
        {
            m_actor_remove_list.Add(instance_id);
        }
    }

    /// <summary>
    /// 清除地图中所有角色
    /// </summary>
    public void RemoveAll()
    {
        // Marks every live actor, the local player included. The actual destruction happens in the
        // next ProcessActorList.
        foreach (Actor actor in m_actor_list.Values)
        {
            if (actor != null)
            {
                m_actor_remove_list.Add(actor.Info.id);
            }
        }
    }
    /// <summary>
    /// 清除地图中所有Pet
    /// </summary>
    public void RemoveAllPet()
    {
        // Only actors whose record has isPet set are marked; derives are left alone.
        foreach (Actor actor in m_actor_list.Values)
        {
            if (actor.Info.isPet)
            {
                m_actor_remove_list.Add(actor.Info.id);
            }
        }
    }

    /// <summary>
    /// 除了npc和player
    /// </summary>
    public void RemoveExceptPlayerAndNPC()
    {
        // Keeps the local actor, triggers and goods; everything else, including other players, is
        // marked.
        foreach (Actor actor in m_actor_list.Values)
        {
            if (!actor.IsMyActor && !actor.Info.IsTrigger && !actor.Info.IsGoods)
            {
                m_actor_remove_list.Add(actor.Info.id);
            }
        }
    }

    /// <summary>
    /// 更改角色Id
    /// </summary>
    public void ChangeActorId(int before, int after)
    {
        // Re-keys both the live actor and its record from before to after. before must have a live
        // actor, or actor.Info throws; after must be free in both dictionaries, or Dictionary.Add
        // throws.
        Actor actor = GetActor(before);
        Actor_Info actorInfo = actor.Info;
        actorInfo.id = after;
        m_actor_list.Add(after, actor);
        m_actor_list.Remove(before);
        m_actorInfo_list.Remove(before);
        m_actorInfo_list.Add(after, actorInfo);
    }

    /// <summary>
    /// 生成角色(怪物)池的父根物体
    /// </summary>
    private void CreateMonsterPool()
    {
        // An object already in the scene with this name is reused, so entering a map again does
        // not make a second root.
        string root_monster = "_Group_Monster";
        m_root_monster = GameObject.Find(root_monster);

        if (m_root_monster == null)
        {
            m_root_monster = new GameObject(root_monster);
        }
    }

    /// <summary>
    /// instance_id 获取角色
    /// </summary>
    /// <param name="instance_id"></param>
    /// <returns></returns>
    public Actor GetActor(int instance_id)
    {
        Actor actor = null;
        m_actor_list.TryGetValue(instance_id, out actor);
        return actor;
    }


    /// <summary>
    /// Searches cached records rather than live actors, so a trigger that is queued but not yet
    /// built can be found; with several matches the first one the dictionary enumerates is
    /// returned.
    /// </summary>
    public Actor_Info GetTriggerInfoByKeyName(string keyName)
    {
        foreach (KeyValuePair<int, Actor_Info> item in m_actorInfo_list)
        {
            if (item.Value.IsTrigger && item.Value.jobID == keyName)
            {
                return item.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// 通过角色Id获取角色信息
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public Actor_Info GetActorInfo(int id)
    {
        Actor_Info a = null;
        m_actorInfo_list.TryGetValue(id, out a);
        return a;
    }

    public void OnProcess(float deltaTime)
    {
        // Creation runs before any processing so actors built this tick are updated in the same
        // tick. In auto mode the whole queue moves to the coroutine's queue, to be built one per
        // frame.
        if (!m_isAutoCreateActor)
        {
            CheckCreateActor();
        }
        else
        {
            while (queueActors.Count > 0)
            {
                autoCreateActors.Enqueue(queueActors.Dequeue());
            }
        }
        // Buff timers tick before actors are processed, then drop effects, then the guide-time NPC
        // reload.
        ProcessActorInfoList(deltaTime);
        ProcessActorList(deltaTime);
        ProcessDropItem(deltaTime);
        ProcessReloadNPC();

        BattleAssistManager.inst.CheckShowCollect();     // [新增] 点击采集
        BattleAssistManager.inst.UpdateAutoPathEffect(); // 寻路完毕触发的自动战斗特效
    }

    private void CheckCreateActor()
    {
        while (queueActors.Count > 0)
        {
            // A record may be gone, cleared by ClearQueue or removed with its actor, in which case
            // the id is dropped silently.
            int id = queueActors.Dequeue();
            Actor_Info actorInfo = GetActorInfo(id);

            if (actorInfo != null)
            {
                Actor actor = GetActor(id);
                // An id that already has an actor skips creation, which absorbs duplicate queue
                // entries.
                if (actor == null)
                {
                    // Dispatches on the record type. A type with no branch leaves actor null, so
                    // nothing is registered.
                    if (actorInfo.type == ActorType.PC)
                    {
                        actor = CreatePC(actorInfo);
                    }
                    else if (actorInfo.type == ActorType.MONSTER)
                    {
                        actor = CreateMonster(actorInfo);
                    }
                    else if (actorInfo.type == ActorType.TRIGGER)
                    {
                        actor = CreateTrigger(actorInfo);
                    }
                    else if (actorInfo.type == ActorType.DERIVE)
                    {
                        actor = CreateDerive(actorInfo);
                    }
                    else if (actorInfo.type == ActorType.PET)
                    {
                        actor = CreatePet(actorInfo);
                    }
                    else if (actorInfo.type == ActorType.APC)
                    {
                        actor = CreateAPC(actorInfo);
                    }
                    else if (actorInfo.type == ActorType.GOODS)
                    {
                        actor = CreateGoods(actorInfo);
                    }
                    else if (actorInfo.type == Share.ActorType.WEDDINGCHAR)
                    {
                        actor = CreateWeddingChar(actorInfo);
                    }

                    if (actor != null)
                    {
                        // Add cannot collide here because GetActor just returned null for this id.
                        m_actor_list.Add(actorInfo.id, actor);
                        actor.OnActivated();
                        // A pending callback runs only after OnActivated, so it sees a fully
                        // registered actor, and it is removed so it runs once.
                        if (temp.ContainsKey(actor.Info.id))
                        {
                            temp[actor.Info.id]();
                            lock (temp)
                            {
                                temp.Remove(actor.Info.id);
                            }
                        }
                        // The local character shows the camp gem only when the camp-build quest
                        // exists and is complete.
                        if (actor.Info.uid == PLAYER.current_character_uid)
                        {
                            if (QuestManager.campBuildQuest != null && QuestManager.campBuildQuest.IsComplete)
                            {
                                actor.m_gaugeBar.ShowGem(CampManager.GemId.ToString());
                            }

                        }
                        else
                        {
                            // Any other actor created with zero hp goes straight to DEAD and then
                            // to the last frame of its dead clip, so it appears as a corpse
                            // instead of playing the fall.
                            if (actor.Info.hp == 0)
                            {
                                actor.ChangeState(CharacterState.DEAD,true);
                                StartCoroutine(ActorPlayDeadLastFrame(actor, 0.1f));
                            }
                            
                            if (actor.Info.gemId != 0)
                            {
                                actor.m_gaugeBar.ShowGem(actor.Info.gemId.ToString());
                            }
                        }
                    }
                }
                // Bosses are registered even when the actor already existed, and the ContainsKey
                // check keeps a repeated id from throwing.
                if (actor != null && actor.Info.isBoss == true)
                {
                    if (!BossList.ContainsKey(actor.Info.id))
                    {
                        BossList.Add(actor.Info.id, actor);
                    }
                }
            }
        }
    }

    public void StartAutoCreateActor()
    {
        // Auto-creation starts 0.5 s later through Invoke by method name; until then OnProcess
        // keeps building actors synchronously.
        Invoke("DelayAutoCreate", 0.5f);
    }

    public void DelayAutoCreate()
    {
        m_isAutoCreateActor = true;

        // Stopping before starting ensures only one AutoCreateActor runs, even if this is called
        // again.
        StopCoroutine("AutoCreateActor");
        StartCoroutine("AutoCreateActor");
    }
    private IEnumerator AutoCreateActor()
    {
        while (m_isAutoCreateActor)
        {
            // At most one id is handled per frame, which spreads instantiation cost over frames.
            // The dispatch and post-creation steps repeat CheckCreateActor's.
            if (autoCreateActors != null && autoCreateActors.Count > 0)
            {
                int id = autoCreateActors.Dequeue();
                Actor_Info actorInfo = GetActorInfo(id);

                if (actorInfo != null)
                {
                    Actor actor = GetActor(id);
                    if (actor == null)
                    {
                        if (actorInfo.type == ActorType.PC)
                        {
                            actor = CreatePC(actorInfo);
                        }
                        else if (actorInfo.type == ActorType.MONSTER)
                        {
                            actor = CreateMonster(actorInfo);
                        }
                        else if (actorInfo.type == ActorType.TRIGGER)
                        {
                            actor = CreateTrigger(actorInfo);
                        }
                        else if (actorInfo.type == ActorType.DERIVE)
                        {
                            actor = CreateDerive(actorInfo);
                        }
                        else if (actorInfo.type == ActorType.PET)
                        {
                            actor = CreatePet(actorInfo);
                        }
                        else if (actorInfo.type == ActorType.APC)
                        {
                            actor = CreateAPC(actorInfo);
                        }
                        else if (actorInfo.type == ActorType.GOODS)
                        {
                            actor = CreateGoods(actorInfo);
                        }

                        if (actor != null)
                        {
                            m_actor_list.Add(actorInfo.id, actor);
                            actor.OnActivated();
                            if (temp.ContainsKey(actor.Info.id))
                            {
                                temp[actor.Info.id]();
                                lock (temp)
                                {
                                    temp.Remove(actor.Info.id);
                                }
                                
                            }
                            if (actor.Info.uid == PLAYER.current_character_uid)
                            {
                                if (QuestManager.campBuildQuest != null && QuestManager.campBuildQuest.IsComplete)
                                {
                                    actor.m_gaugeBar.ShowGem(CampManager.GemId.ToString());
                                }

                            }
                            else
                            {
                                if (actor.Info.hp == 0)
                                {
                                    actor.ChangeState(CharacterState.DEAD, true);
                                    StartCoroutine(ActorPlayDeadLastFrame(actor, 0.1f));
                                }
                               
                                if (actor.Info.gemId != 0)
                                {
                                    actor.m_gaugeBar.ShowGem(actor.Info.gemId.ToString());
                                }
                            }
                        }
                    }
                    if (actor != null && actor.Info.isBoss == true)
                    {
                        if (!BossList.ContainsKey(actor.Info.id))
                        {
                            BossList.Add(actor.Info.id, actor);
                        }
                    }
                }
            }
            // Yields every frame even with an empty queue, so the loop keeps running until
            // m_isAutoCreateActor goes false and is re-checked.
            yield return new WaitForEndOfFrame();
        }
    }

    private void ProcessActorInfoList(float deltaTime)
    {
        foreach (KeyValuePair<int, Actor_Info> item in m_actorInfo_list)
        {
            // Buff timers tick for every cached record, including ones whose actor is not built
            // yet.
            item.Value.ProcessBuffTime(deltaTime, item.Value.id);
        }
    }

    private void ProcessActorList(float deltaTime)
    {
        foreach (KeyValuePair<int, Actor> item in m_actor_list)
        {
            // Visibility is checked before each actor's Process, so Process sees this frame's
            // visibility.
            item.Value.CheckVisible();
            item.Value.Process(deltaTime);
        }

        // Removals run after the loop because changing a Dictionary while enumerating it throws.
        // The record is removed with the actor, so a later bind of the same id builds a fresh
        // record.
        foreach (int instance_id in m_actor_remove_list)
        {
            Actor actor = GetActor(instance_id);
            if (actor != null)
            {
                PLAYER.RemoveNeighbor(actor);

                // 从ActorList中删除
                actor.OnDestroyActor();

                m_actorInfo_list.Remove(instance_id);
                m_actor_list.Remove(instance_id);
            }

            // The boss entry is dropped even if the actor had already disappeared.
            if (BossList.ContainsKey(instance_id))
            {
                BossList.Remove(instance_id);
            }
        }
        m_actor_remove_list.Clear();
    }

    #region 创建角色
    private Actor CreateWeddingChar(Share.Actor_Info actorInfo)
    {
        GameObject actorTemplate = (GameObject)Singleton<ResManager>.inst.ResLoad("Character/BasePrefab/Character", typeof(GameObject));
        GameObject selfobj = (GameObject)GameObject.Instantiate(actorTemplate);
        Actor actor = selfobj.GetComponent<Actor>();
        actor.m_current_animID = "std";
        // The Actor component is disabled right after setup, so its Unity update callbacks do not
        // run, and the object is placed directly at cPos on the ground plane (y = 0).
        actor.SetActorInfo(actorInfo);
        actor.SetVisibleTitle(true);
        actor.enabled = false;
        selfobj.transform.localPosition = new UnityEngine.Vector3(actorInfo.cPos.x, 0f, actorInfo.cPos.y);
        selfobj.transform.localRotation = Quaternion.identity;
        return actor;
    }
    /// <summary>
    /// 创建PC角色
    /// </summary>
    /// <param name="actorInfo"></param>
    /// <returns></returns>
    private Actor CreatePC(Actor_Info actorInfo)
    {
        GameObject actorTemplate = (GameObject)ResManager.inst.ResLoad("Character/BasePrefab/Character", typeof(GameObject));
        GameObject selfobj = (GameObject)GameObject.Instantiate(actorTemplate);
        selfobj.layer = LayerMask.NameToLayer("Character"); // as the prefab held it: a tap picks the player
        // The GameObject is named after the instance id, so the scene hierarchy shows which actor
        // it is.
        selfobj.name = actorInfo.id.ToString();
        Actor actor = selfobj.GetComponent<Actor>();
        actor.SetActorInfo(actorInfo);
        // Race is overwritten with "PC" after SetActorInfo, so the stored record carries this
        // value from now on.
        actor.Info.Race = "PC";

        actorInfo.AttackInfo.InitList(actorInfo);
        // Only the local player's actor rebinds the fight-mount list.
        if (actorInfo.uid == PLAYER.current_character_uid)
        {
            PLAYER.BindFightMountList();
        }

        actor.RecoverBuff();
        return actor;
    }

    /// <summary>
    /// 创建Monster角色
    /// </summary>
    /// <param name="actorInfo"></param>
    /// <returns></returns>
    private Actor CreateMonster(Actor_Info actorInfo)
    {
        string monsterID = actorInfo.jobID;
        Data monsterData = DataListManager.inst.GetData("Monster", monsterID);

        GameObject actorTemplate = (GameObject)ResManager.inst.ResLoad("Character/BasePrefab/Character", typeof(GameObject));
        GameObject selfobj = (GameObject)GameObject.Instantiate(actorTemplate);
        selfobj.layer = LayerMask.NameToLayer("Character");
        selfobj.name = actorInfo.id.ToString();

        // The box collider and Actor are added at runtime on the prefab instance, unlike the
        // player path, which takes the prefab's own Actor.
        BoxCollider boxCollider = selfobj.AddComponent<BoxCollider>();
        Actor actor = selfobj.AddComponent<Actor>();
        actor.SetActorInfo(actorInfo);
        if (m_root_monster != null)
        {
            // Parented under the pool root with local position zero; world placement is left to
            // the actor.
            selfobj.transform.parent = m_root_monster.transform;
            selfobj.transform.localPosition = Vector3.zero;
        }
        // The most recently built boss becomes MapManager's CurrentBoss. A monster whose table
        // type is "Boss_SiYeH" also gets a one-shot ground effect.
        if (actorInfo.isBoss)
        {
            Singleton<MapManager>.inst.CurrentBoss = actor;
            if (monsterData.GetString("type") == "Boss_SiYeH")
            {
                EFF.Effect2(actor, "Boss_SiYeHua_DiMian", 0f, false, false);
            }
        }
        // Box-race monsters get a fixed distanceUp of 2.54 on their shader_mananger component,
        // which must already be on the prefab or GetComponent returns null.
        if (actorInfo.Race == "Box")
        {
            actor.GetComponent<shader_mananger>().distanceUp = 2.54f;
        }

        return actor;
    }
    private Actor CreatePet(Actor_Info actorInfo)
    {
        string monsterID = actorInfo.jobID;
        Data pet = DataListManager.inst.GetData("Pet", monsterID);

        // Pets start from an empty GameObject, not the character prefab.
        GameObject selfobj = new GameObject();
        selfobj.layer = LayerMask.NameToLayer("Character");
        selfobj.name = actorInfo.id.ToString();
        Actor actor = selfobj.AddComponent<Actor>();
        actor.SetActorInfo(actorInfo);

        // 宠物特效加载
        if (!string.IsNullOrEmpty(pet.GetString("PetEff1")))
        {
            actor.m_pet_eff[0] = EFF.Effect2(actor, pet.GetString("PetEff" + 1), 0, true, true);
        }
        if (!string.IsNullOrEmpty(pet.GetString("PetEff2")))
        {
            actor.m_pet_eff[1] = EFF.Effect2(actor, pet.GetString("PetEff" + 2), 0, true, true);
        }
        if (!string.IsNullOrEmpty(pet.GetString("PetEff3")))
        {
            actor.m_pet_eff[2] = EFF.Effect2(actor, pet.GetString("PetEff" + 3), 0, true, true);
        }

        if (m_root_monster != null)
        {
            selfobj.transform.parent = m_root_monster.transform;
            selfobj.transform.localPosition = Vector3.zero;
        }

        // 玩家前位置
        Vector3 lookPosV3 = PLAYER.CurrentActor.transform.position + PLAYER.CurrentActor.transform.forward * 2f;
        Vec2 nowPos = new Vec2(lookPosV3.x, lookPosV3.z);
        actor.SetForward(PLAYER.CurrentActor.Pos, nowPos);

        return actor;
    }
    private Actor CreateAPC(Actor_Info actorInfo)
    {
        // Unlike the other prefab-based creators, this keeps the prefab's layer and sets no Race.
        GameObject actorTemplate = (GameObject)ResManager.inst.ResLoad("Character/BasePrefab/Character", typeof(GameObject));
        GameObject selfobj = (GameObject)GameObject.Instantiate(actorTemplate);
        selfobj.name = actorInfo.id.ToString();
        Actor actor = selfobj.GetComponent<Actor>();
        actor.SetActorInfo(actorInfo);
        return actor;
    }
    private Actor CreateTrigger(Actor_Info actorInfo)
    {
        GameObject actorTemplate = (GameObject)ResManager.inst.ResLoad("Character/BasePrefab/Character", typeof(GameObject));
        GameObject selfobj = (GameObject)GameObject.Instantiate(actorTemplate);
        selfobj.layer = LayerMask.NameToLayer("Character");
        selfobj.name = actorInfo.id.ToString();
        Actor actor = selfobj.GetComponent<Actor>();
        actor.SetActorInfo(actorInfo);
        // Triggers get Race "NPC", which overwrites any table value in the shared record.
        actor.Info.Race = "NPC";
        return actor;
    }

    private Actor CreateGoods(Actor_Info actorInfo)
    {
        GameObject actorTemplate = (GameObject)ResManager.inst.ResLoad("Character/BasePrefab/Character", typeof(GameObject));
        GameObject selfobj = (GameObject)GameObject.Instantiate(actorTemplate);
        selfobj.layer = LayerMask.NameToLayer("Character");
        selfobj.name = actorInfo.id.ToString();
        Actor actor = selfobj.GetComponent<Actor>();
        actor.SetActorInfo(actorInfo);
        // Goods get Race "Goods" in the same way.
        actor.Info.Race = "Goods";
        return actor;
    }
    
    #endregion

    #region 自动寻路完毕开始自动战斗

    GameObject Eff_AutoPath;

    /// <summary>
    /// 检测是否有寻路结束的特效
    /// </summary>
    public void CheckAutoPath_Eff()
    {
        if (PLAYER.CurrentActor != null)
        {
            // The auto-path effect is created only while auto-pathfinding is 1, the player is
            // moving, no loading panel shows, no treasure search is active and no effect exists
            // yet.
            if (PLAYER.isAutoPathfinding == 1 && Eff_AutoPath == null && PLAYER.CurrentActor.IsMove && !UI.IsPanelVisible<Panel_Loading>() && PLAYER.SearchTreasure == null)
            {
                if (Eff_AutoPath == null)
                {
                    Eff_AutoPath = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_autoquest", UI.GetRoot(), true);
                }
            }
            else if ((PLAYER.isAutoPathfinding == 0 && Eff_AutoPath != null) || !PLAYER.CurrentActor.IsMove)
            {
                GameObject.Destroy(Eff_AutoPath);
            }
        }
    }
    #endregion

    #region 道具拾取

    private List<DropItem> m_dropItem_List = new List<DropItem>();
    private List<DropItem> m_dropItem_remove_list = new List<DropItem>();

    /// <summary>
    /// 掉落道具
    /// </summary>
    /// <param name="from"></param>
    /// <param name="to"></param>
    /// <param name="num"></param>
    public void OnDropItem(Actor from, Actor to, DropItem.DropType type, int num,int rewardcount, int id = -1)
    {
        GameObject go = null;

        #region 拾取道具逻辑
        // Each drop type picks an effect prefab; types not listed below fall back to the gold
        // effect.
        if (type == DropItem.DropType.GOLD)
        {
            go = GameObject.Instantiate(Singleton<ResManager>.inst.ResLoad("Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_gold", typeof(GameObject))) as GameObject;
        }
        else if (type == DropItem.DropType.ITEM)
        {
            // Item drops with an id pick a box colour from the card's Quality. An unknown card is
            // logged and gets int.MinValue, which falls into the default box.
            if (id != -1)
            {
                Data data = DataListManager.inst.GetData("Card", id);

                if (data == null)
                {
                    LogSystem.LogError("Error_cardId: " + id);
                }
                int _cardQua = data != null ? data.GetInt("Quality") : int.MinValue;

                string _boxPath = null;
                switch (_cardQua)
                {
                    case (int)Util.ItemQuality.Green:
                        _boxPath = "Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_box_green";
                        break;
                    case (int)Util.ItemQuality.Blue:
                        _boxPath = "Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_box_blue";
                        break;
                    case (int)Util.ItemQuality.Purple:
                        _boxPath = "Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_box_purple";
                        break;
                    case (int)Util.ItemQuality.Orange:
                        _boxPath = "Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_box_orange";
                        break;
                    case (int)Util.ItemQuality.Gold:
                        _boxPath = "Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_box_gold";
                        break;
                    case (int)Util.ItemQuality.PInk:
                        _boxPath = "Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_box_pink";
                        break;
                    case (int)Util.ItemQuality.Red:
                        _boxPath = "Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_box_red";
                        break;
                    default:
                        _boxPath = "Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_box";
                        break;
                }

                go = GameObject.Instantiate(Singleton<ResManager>.inst.ResLoad(_boxPath, typeof(GameObject))) as GameObject;
            }
            else
            {
                go = GameObject.Instantiate(Singleton<ResManager>.inst.ResLoad("Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_box", typeof(GameObject))) as GameObject;
            }
        }
        else if (type == DropItem.DropType.PET)
        {
            // Pet drops pick the box colour from the Pet table in the same way.
            if (id != -1)
            {
                Data data = DataListManager.inst.GetData("Pet", id);

                int _petQua = data.GetInt("Quality");

                string _boxPath = null;
                switch (_petQua)
                {
                    case (int)Util.ItemQuality.Green:
                        _boxPath = "Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_box_green";
                        break;
                    case (int)Util.ItemQuality.Blue:
                        _boxPath = "Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_box_blue";
                        break;
                    case (int)Util.ItemQuality.Purple:
                        _boxPath = "Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_box_purple";
                        break;
                    case (int)Util.ItemQuality.Orange:
                        _boxPath = "Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_box_orange";
                        break;
                    case (int)Util.ItemQuality.Gold:
                        _boxPath = "Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_box_gold";
                        break;
                    case (int)Util.ItemQuality.PInk:
                        _boxPath = "Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_box_pink";
                        break;
                    case (int)Util.ItemQuality.Red:
                        _boxPath = "Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_box_red";
                        break;
                    default:
                        _boxPath = "Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_box";
                        break;
                }

                go = GameObject.Instantiate(Singleton<ResManager>.inst.ResLoad(_boxPath, typeof(GameObject))) as GameObject;
            }
            else
            {
                go = GameObject.Instantiate(Singleton<ResManager>.inst.ResLoad("Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_box", typeof(GameObject))) as GameObject;
            }
        }
        else if (type == DropItem.DropType.EXP)
        {
            go = GameObject.Instantiate(Singleton<ResManager>.inst.ResLoad("Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_exp", typeof(GameObject))) as GameObject;
        }
        else
        {
            go = GameObject.Instantiate(Singleton<ResManager>.inst.ResLoad("Effect/New_Effect/effect/xitong/eff_shiqu/eff_drop_gold", typeof(GameObject))) as GameObject;
        }
        #endregion

        // 道具存根
        if (go != null)
        {
            // The prefab must carry a DropItem component. Init hands it the source, target, type,
            // amount, reward count and id, and the item is then ticked by ProcessDropItem.
            DropItem item = go.GetComponent<DropItem>();
            item.Init(from, to, type, num, rewardcount, id);
            m_dropItem_List.Add(item);
        }
    }

    /// <summary>
    /// Waits frame by frame while the source is alive and still exists; the drop is made only if
    /// the source still exists once it is dead.
    /// </summary>
    public IEnumerator DropItemWait(Actor from, Actor to, DropItem.DropType type, int num, int rewardcount, int id)
    {
        while (from != null && !from.IsDead)
        {
            yield return new WaitForEndOfFrame();
        }

        if (from != null)
        {
            OnDropItem(from, to, type, num, rewardcount, id);
        }
    }

    private void ProcessDropItem(float deltaTime)
    {
        // Items report IsEnd during Process and are collected into a second list, because
        // List.Remove during the foreach would throw.
        foreach (DropItem dropItem in m_dropItem_List)
        {
            dropItem.Process(deltaTime);
            if (dropItem.IsEnd)
            {
                m_dropItem_remove_list.Add(dropItem);
            }
        }

        foreach (DropItem dropItem in m_dropItem_remove_list)
        {
            m_dropItem_List.Remove(dropItem);
            // Each finished item is unlisted before Release, so it is never processed again.
            dropItem.Release();
        }
        m_dropItem_remove_list.Clear();
    }
    #endregion

    #region 多笛卡尔转换

    Vec2 left = new Vec2();

    Vec2 right = new Vec2();

    Vec2 pivot = new Vec2();

    Vec2 lookpoint = new Vec2();
    public List<Actor> GetGoodsList()
    {
        // Returns a new list each call with every goods or flag actor, visible or not.
        List<Actor> actorList = new List<Actor>();
        foreach (Actor actor in m_actor_list.Values)
        {
            if (actor.Info.IsGoods || actor.Info.IsFlag)
            {
                actorList.Add(actor);
            }
        }
        return actorList;

    }

    public Actor GetNearestEnemyInRange(Vec2 pivot, float range)
    {
        Actor result = null;
        // nearestValue starts at 100, so nothing 100 units or more away is returned, even when
        // range is larger: with range 150, an enemy at 120 gives null.
        float nearestValue = 100;
        foreach (Actor actor in m_actor_list.Values)
        {
            // Hostility is judged from the local player's side through CanHit, and dead actors are
            // skipped.
            if (CanHit(PLAYER.CurrentActor, actor) && !actor.IsDead)
            {
                float v = (pivot - actor.Pos).magnitude;
                if (v < range && v < nearestValue)
                {
                    nearestValue = v;
                    result = actor;
                }
            }
        }
        return result;
    }

    public Actor GetNearestGoodsInRange(Vec2 pivot, float range)
    {
        Actor result = null;
        float nearestValue = 100;
        foreach (Actor actor in m_actor_list.Values)
        {
            if (actor.Info.IsGoods || actor.Info.IsFlag)
            {
                // Hidden goods and flags are skipped; the 100-unit cap applies as above.
                if (actor.IsVisible)
                {
                    float v = (pivot - actor.Pos).magnitude;
                    if (v < range && v < nearestValue)
                    {
                        nearestValue = v;
                        result = actor;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// 优先取得最近的NPC  针对NPC头上有问号的需求
    /// </summary>
    /// <param name="pivot"></param>
    /// <param name="range"></param>
    /// <returns></returns>
    public Actor GetNearestNPCInRange(Vec2 pivot, float range)
    {
        Actor result = null;
        float nearestValue = 100;
        foreach (Actor actor in m_actor_list.Values)
        {
            // Any trigger counts here, and the nearest one within range and under 100 units wins.
            if (actor.Info.IsTrigger)
            {
                float v = (pivot - actor.Pos).magnitude;
                if (v < range && v < nearestValue)
                {
                    nearestValue = v;
                    result = actor;
                }
            }
        }
        return result;
    }


    public Actor GetNearestTriggerWarpInRange(Vec2 pivot, float range)
    {
        Actor result = null;
        float nearestValue = 100;
        foreach (Actor actor in m_actor_list.Values)
        {
            // Only triggers whose actor is a warp point are considered.
            if (actor.Info.IsTrigger && actor.isTriggerWarp)
            {
                float v = (pivot - actor.Pos).magnitude;
                if (v < range && v < nearestValue)
                {
                    nearestValue = v;
                    result = actor;
                }
            }
        }
        return result;
    }
    public Actor GetNearestTriggerInRange(Vec2 pivot, float range)
    {
        Actor result = null;
        float nearestValue = 100;
        foreach (Actor actor in m_actor_list.Values)
        {
            if (actor.Info.IsTrigger)
            {
                float v = (pivot - actor.Pos).magnitude;
                if (v < range && v < nearestValue)
                {
                    nearestValue = v;
                    result = actor;
                }
            }
        }
        return result;
    }

    public static float AngleBetween(Vec2 vector1, Vec2 vector2)
    {
        // The 2D cross product gives the sine term and the dot product the cosine term, and Atan2
        // turns them into a signed angle in degrees. From (1,0) to (0,1): sin 1, cos 0, so 90; the
        // reverse order gives -90.
        double sin = vector1.x * vector2.y - vector2.x * vector1.y;
        double cos = vector1.x * vector2.x + vector1.y * vector2.y;

        return (float)(Math.Atan2(sin, cos) * (180 / Math.PI));
    }

    public Actor GetNearestEnemyInRangeInPan(Vec2 pivot, Vec2 lookpoint, float range, float panAngle, List<int> savedList)
    {
        if (m_actor_list == null)
        {
            return null;
        }

        Actor result = null;
        float nearestValue = 100;

        int actorCount = m_actor_list.Count;
        // The fan is centred on the look direction: a panAngle of 90 accepts targets up to 45
        // degrees to either side.
        float halfFanAngle = panAngle / 2;
        // Iterates over a copy of the live actors.
        List<Actor> actors = new List<Actor>(m_actor_list.Values);
        // If lookpoint equals pivot, look is the zero vector and Atan2(0, 0) is 0, so every target
        // passes the angle test.
        Vec2 look = lookpoint - pivot;
        for (int i = 0; i < actors.Count; i++)
        {
            Actor actor = actors[i];
            Vec2 point = actor.Pos - pivot;
            float angle = AngleBetween(look, point);
            if (Mathf.Abs(angle) <= halfFanAngle && CanHit(PLAYER.CurrentActor, actor) && !actor.IsDead)
            {
                float v = (pivot - actor.Pos).magnitude;
                if (v < range)
                {
                    // Every hittable, living actor inside the fan and range is appended to
                    // savedList, which is never cleared here, so the caller supplies it empty or
                    // accepts accumulation.
                    savedList.Add(actor.Info.id);
                }
                // The nearest candidate is still capped at 100 units, as in the other searches.
                if (v < range && v < nearestValue)
                {
                    nearestValue = v;
                    result = actor;
                }
            }


        }

        return result;
    }

    /// <summary>
    /// 求两个点的直接距离
    /// </summary>
    /// <param name="fir"></param>
    /// <param name="sec"></param>
    /// <returns></returns>
    public float GetDistance(Actor fir, Actor sec)
    {
        // Plain Euclidean distance between the two actors' map positions.
        double dice = Math.Sqrt(Math.Pow((sec.Pos.x - fir.Pos.x), 2) + Math.Pow((sec.Pos.y - fir.Pos.y), 2));
        return (float)dice;
    }
    /// <summary>
    /// 是否在给定的范围里 1米左右的范围  再作为扇形有效范围接口
    /// </summary>
    /// <param name="fir"></param>
    /// <param name="sec"></param>
    /// <param name="range"></param>
    /// <returns></returns>
    public bool IsDistanceInRange(Actor fir, Actor sec, float range)
    {
        if (fir == null || sec == null)
        {
            return false;
        }

        float dice = GetDistance(fir, sec);
        // One unit is added before the check, so the target must sit at least 1 unit inside range:
        // with range 5, a distance of 3.9 gives 4.9 and passes, while 4.5 gives 5.5 and fails.
        if (dice + 1 > range)
        {
            return false;
        }
        return true;
    }

    #endregion

    #region Map

    /// <summary>
    /// 刷新小地图图标显示
    /// </summary>
    public void UpdateMiniMapIcon()
    {
        foreach (KeyValuePair<int, Actor> item in m_actor_list)
        {
            Actor actor = item.Value;

            // Only non-player actors with a record refresh their minimap icon.
            if (actor.Info != null && !actor.Info.isPc)
            {
                actor.CheckShowMinimap();
            }
        }
    }

    #endregion
    #region Derive
    /// <summary>
    /// 绑定召唤生物
    /// </summary>
    /// <param name="info"></param>
    public void BindDerive(PKS_ZC_DERIVE_INFO info)
    {
        // Derive records are built from the Derive table; cached ones keep their identity and get
        // position, hp, level, lifetime, owner and buffs refreshed.
        Actor_Info actorInfo = GetActorInfo(info.instance_id);

        // 角色不在当前缓存
        if (actorInfo == null)
        {
            #region pet
            int type_id = info.type_id;
            Data data = DataListManager.inst.GetData("Derive", type_id);
            actorInfo = new Actor_Info();
            actorInfo.type = ActorType.DERIVE;
            actorInfo.isPc = false;
            actorInfo.isBoss = false;
            actorInfo.isDerive = true;

            actorInfo.jobID = data.Name;
            actorInfo.name = data.GetString("DeriveName");
            actorInfo.Job = data.GetString("Job");
            actorInfo.Race = data.GetString("Race");

            actorInfo.hudIcon = "hud_type_icon_" + actorInfo.Race;
            actorInfo.id = info.instance_id;
            #endregion
        }

        actorInfo.cPos = new Vec2(info.pos.x, info.pos.y);
        actorInfo.hp = info.hp;
        actorInfo.nature[NatureType.CAL_HP] = info.hp;
        actorInfo.nature[NatureType.PRO_MAX_HP] = info.hp_max;
        actorInfo.level = info.level;
        actorInfo.life = info.life;
        actorInfo.elapsed_life = info.elapsed_life;
        actorInfo.owner_instance_id = info.owner_instance_id;
        actorInfo.BuffClear();
        foreach (PKS_ZC_BUFF buff in info.buff_list)
        {
            actorInfo.BuffAdd(buff);
        }
        // The base attack speed from the table is written only when nature lacks it, so a value
        // already present survives a rebind.
        if (!actorInfo.nature.ContainKey(NatureType.attackSpeed))
        {
            actorInfo.nature[NatureType.attackSpeed] = DataListManager.inst.GetData("Derive", info.type_id).GetInt("BasicASPD");
        }

        actorInfo.IsBorn = false;
        AddActor(actorInfo);
        // The message is appended on every bind, so the same instance can appear more than once in
        // tempderive.
        tempderive.Add(info);
    }

    /// <summary>
    /// 绑定召唤生物
    /// </summary>
    /// <param name="derive"></param>
    public void BindSimpleDerive(PKS_ZC_DERIVE_SIMPLE_INFO derive)
    {
        // Same as BindDerive, taking the record from the wrapper and its isBorn flag.
        PKS_ZC_DERIVE_INFO info = derive.info;
        Actor_Info actorInfo = GetActorInfo(info.instance_id);

        // 角色不在当前缓存
        if (actorInfo == null)
        {
            #region pet
            int type_id = info.type_id;
            Data data = DataListManager.inst.GetData("Derive", type_id);
            actorInfo = new Actor_Info();
            actorInfo.type = ActorType.DERIVE;
            actorInfo.isPc = false;
            actorInfo.isBoss = false;
            actorInfo.isDerive = true;

            actorInfo.jobID = data.Name;
            actorInfo.name = data.GetString("DeriveName");
            actorInfo.Job = data.GetString("Job");
            actorInfo.Race = data.GetString("Race");

            actorInfo.hudIcon = "hud_type_icon_" + actorInfo.Race;
            actorInfo.id = info.instance_id;
            #endregion
        }

        actorInfo.cPos = new Vec2(info.pos.x, info.pos.y);
        actorInfo.hp = info.hp;
        actorInfo.nature[NatureType.CAL_HP] = info.hp;
        actorInfo.nature[NatureType.PRO_MAX_HP] = info.hp_max;
        actorInfo.level = info.level;
        actorInfo.life = info.life;
        actorInfo.elapsed_life = info.elapsed_life;
        actorInfo.owner_instance_id = info.owner_instance_id;
        actorInfo.BuffClear();
        foreach (PKS_ZC_BUFF buff in info.buff_list)
        {
            actorInfo.BuffAdd(buff);
        }
        if (!actorInfo.nature.ContainKey(NatureType.attackSpeed))
        {
            actorInfo.nature[NatureType.attackSpeed] = DataListManager.inst.GetData("Derive", info.type_id).GetInt("BasicASPD");
        }

        if (derive.isBorn)
        {
            actorInfo.IsBorn = true;
        }
        else
        {
            actorInfo.IsBorn = false;
        }
        AddActor(actorInfo);
        tempderive.Add(info);
    }

    /// <summary>
    /// 创建Derive角色
    /// </summary>
    /// <param name="actorInfo"></param>
    /// <returns></returns>
    private Actor CreateDerive(Actor_Info actorInfo)
    {
        string monsterID = actorInfo.jobID;
        Data monsterData = DataListManager.inst.GetData("Derive", monsterID);

        // Derives start from an empty GameObject under the pool root, like pets but without
        // effects or facing.
        GameObject selfobj = new GameObject();
        selfobj.layer = LayerMask.NameToLayer("Character");
        selfobj.name = actorInfo.id.ToString();

        Actor actor = selfobj.AddComponent<Actor>();
        actor.SetActorInfo(actorInfo);
        if (m_root_monster != null)
        {
            selfobj.transform.parent = m_root_monster.transform;
            selfobj.transform.localPosition = Vector3.zero;
        }
        return actor;
    }

    /// <summary>
    /// Waits delayTime seconds, then plays a one-shot named effect on the actor.
    /// </summary>
    private IEnumerator DoHuoPaoEffect(float delayTime, Actor actor)
    {
        yield return new WaitForSeconds(delayTime);
        EFF.Effect2(actor, "HuoPao_Yan", 0, false, false);
    }
    /// <summary>
    /// Waits delayTime seconds, then plays two one-shot effects on the actor.
    /// </summary>
    private IEnumerator DoKuileiEffect(float delayTime, Actor actor)
    {
        yield return new WaitForSeconds(delayTime);
        EFF.Effect2(actor, "huoyankuilei_5", 0, false, false);
        EFF.Effect2(actor, "huoyankuilei_4", 0, false, false);
    }
    /// <summary>
    /// Waits delayTime seconds, then plays three one-shot effects on the actor.
    /// </summary>
    private IEnumerator DoMoXiangEffect(float delayTime, Actor actor)
    {
        yield return new WaitForSeconds(delayTime);
        EFF.Effect2(actor, "huoyanmoxiang_1", 0, false, false);
        EFF.Effect2(actor, "huoyanmoxiang_2", 0, false, false);
        EFF.Effect2(actor, "huoyanmoxiang_3", 0, false, false);
    }
    #endregion


    /// <summary>
    /// 角色信息更新
    /// </summary>
    /// <param name="info"></param>
    public void UpdatePC(PKS_ZC_CHARACTER_INFO info)
    {
        Actor_Info actor_info = GetActorInfo(info.id);
        // Only a cached record is updated; an unknown id is ignored, so nothing is queued or
        // created.
        if (actor_info == null)
        {
            return;
        }

        Data jobData = DataListManager.inst.GetData("Job", info.jobID);
        // Rewrites every basic field of the cached record, unlike BindPC's partial refresh of a
        // cached record.
        BindBasicPCInfo(actor_info, info, jobData);

        actor_info.cPos = new Vec2(info.posX, info.posY);
        actor_info.level = info.level;
        actor_info.gemId = info.brickId;
        Actor actor = GetActor(actor_info.id);
        if (actor != null)
        {
            // A live actor gets the record reapplied and its transform refreshed in place, without
            // rebuilding the GameObject.
            actor.SetActorInfo(actor_info);
            actor.UpdateObjectTransform();
        }

        // The attack list is rebuilt from the updated record.
        actor_info.AttackInfo.InitList(actor_info);
    }
    /// <summary>
    /// GetActor must return an actor for info.id, or the transform access throws.
    /// </summary>
    public Actor UpdateActorByInfo(Actor_Info info)
    {
        Actor actor = GetActor(info.id);
        // The forward vector is saved before SetActorInfo and restored after it, then SetForward
        // aims at a point 2 units ahead, so the actor keeps its facing through the rebuild.
        Vector3 look = actor.transform.forward;
        Vector3 lv3 = new Vector3(look.x, actor.transform.forward.y, actor.transform.forward.z);
        actor.SetActorInfo(info);
        actor.transform.forward = lv3;
        Vector3 lookPosV3 = actor.transform.position + 2 * actor.transform.forward;
        Vec2 nowPos = new Vec2(actor.transform.position.x, actor.transform.position.z);
        Vec2 lookPos = new Vec2(lookPosV3.x, lookPosV3.z);

        actor.SetForward(nowPos, lookPos);

        return actor;
    }
    public void RemoveFromTempDerive(int deriveID)
    {
        // Find returns null when no entry matches, and List.Remove(null) then removes nothing;
        // with duplicates only the first match goes.
        PKS_ZC_DERIVE_INFO a = tempderive.Find((p) => { return p.instance_id == deriveID; });
        tempderive.Remove(a);
    }

    void Update()
    {
    }

    /// <summary> 
    /// 角色朝向(进入地图时仅朝向RUN的相机)
    /// </summary>
    void FaceToCamera()
    {
        // No camera-facing turn happens after a trigger entry, in dungeon mode, or on a first-born
        // character whose lookAngle is 80. The trigger-entry flag is cleared once used.
        if (PLAYER.isEnterByTrigger || PLAYER.IsInDungeonMode() || (PLAYER.IsFirBorn() && PLAYER.CurrentActorInfo.lookAngle == 80))
        {
            PLAYER.isEnterByTrigger = false;
        }
        else
        {
            StartCoroutine(DoFaceToCamera());
        }
    }

    IEnumerator DoFaceToCamera()
    {
        // Waits until the player's actor exists, then turns it toward the camera's ground
        // position.
        while (!PLAYER.CurrentActor)
        {
            yield return new WaitForEndOfFrame();
        }

        Vector3 cameraPos = Singleton<ZooGameCamera>.inst.mainCamera.transform.position;
        PLAYER.CurrentActor.SetForward(PLAYER.CurrentActorInfo.cPos, new Vec2(cameraPos.x, cameraPos.z));
    }

    public IEnumerator PlayUltimateSkill(Actor_Info info)
    {
        // The indexer throws if the actor is not live.
        Actor actor = m_actor_list[info.id];
        // For the local actor, the current auto-hunt setting is stored in IsAutoHunt and the
        // auto-hunt UI is switched off; GetOnMount switches it back on when IsAutoHunt is set.
        if (actor.IsMyActor)
        {
            actor.Info.IsAutoHunt = false;
            if (PLAYER.auto_hunt)
            {
                actor.Info.IsAutoHunt = true;
            }
            UI.GetPanel<Panel_PlayerInfoSimple>().SetAutoHuntWork(false);
        }
        // The record's position is taken from the transform so the rebuild after the one-frame
        // yield keeps the actor where it stands.
        actor.Info.cPos.x = actor.transform.position.x;
        actor.Info.cPos.y = actor.transform.position.z;
        yield return null;
        actor = UpdateActorByInfo(info);
        actor.isSkillStand = true;
        // The saved skill status is restored after the rebuild, then the saved skill message is
        // replayed through the normal skill handler.
        actor.m_is_playingskill = actor.Info.PlaySkillStatus;

        NET.GAME_RES.NormalCharacterSkillNew(info.SavedSkillMsg);
    }

    public IEnumerator PlayUnmountWrap(Actor_Info info, Actor_Info.QuestWrapStatus status)
    {
        // Waits frame by frame until the actor is live.
        if (!m_actor_list.ContainsKey(info.id))
        {
            while (!m_actor_list.ContainsKey(info.id))
            {
                yield return new WaitForEndOfFrame();
            }
        }
        Actor actor = m_actor_list[info.id];
        // The mount id is saved and zeroed so UpdateActorByInfo rebuilds the actor on foot.
        // GetOnMountFromWrap later restores it from SavedMountID.
        info.SavedMountID = info.mountId;
        info.mountId = 0;
        if (actor.IsMyActor)
        {
            actor.Info.IsAutoHunt = false;
            if (PLAYER.auto_hunt)
            {
                actor.Info.IsAutoHunt = true;
            }
            UI.GetPanel<Panel_PlayerInfoSimple>().SetAutoHuntWork(false);
            actor.Info.cPos.x = actor.Pos.x;
            actor.Info.cPos.y = actor.Pos.y;
        }
        // The actor is idled first, then after one frame the look angle is saved, the record
        // rebuilt and the angle restored, so the rebuild does not turn the actor.
        actor.ChangeState(CharacterState.IDLE, true);
        yield return null;
        info.OringinLookAngle = actor.lookAngle;
        info.IsBorn = false;
        info.WrapInfo = status;
        UpdateActorByInfo(info);
        actor.lookAngle = info.OringinLookAngle;
        // Only the Process status starts the WRAP state.
        if (status == Actor_Info.QuestWrapStatus.Process)
        {
            actor.ChangeState(CharacterState.WRAP, true);
        }

    }

    public IEnumerator GetOnMountFromWrap(Actor_Info info)
    {
        // Restores the saved mount and clears the wrap status; m_current_animID is set to "astd"
        // outside town and "std" in town before the rebuild.
        Actor actor = m_actor_list[info.id];
        info.OringinLookAngle = actor.lookAngle;
        info.WrapInfo = Actor_Info.QuestWrapStatus.None;
        info.mountId = info.SavedMountID;

        if (!Singleton<MapManager>.inst.IsTown())
        {
            actor.m_current_animID = "astd";
        }
        else
        {
            actor.m_current_animID = "std";
        }
        UpdateActorByInfo(info);
        actor.lookAngle = info.OringinLookAngle;
        // After 0.1 s the other id is set and its counterpart clip is played. SavedMountID is then
        // set to -1, which ends PlayWrap's wait.
        yield return new WaitForSeconds(0.1f);
        if (!Singleton<MapManager>.inst.IsTown())
        {
            actor.m_current_animID = "std";
            actor.PlayAnim("astd", true);
        }
        else
        {
            actor.m_current_animID = "astd";
            actor.PlayAnim("std", true);
        }
        actor.CheckNextAfterWrap();
        info.SavedMountID = -1;
    }
    public void DelayPlayWrap(int id)
    {
        StartCoroutine(PlayWrap(id));
    }

    public IEnumerator PlayWrap(int id)
    {
        Actor actor = null;
        actor = Singleton<CharacterManager>.inst.GetActor(id);
        Actor_Info actorInfo = Singleton<CharacterManager>.inst.GetActorInfo(id);
        // A mounted actor goes through the unmount path; an actor on foot enters WRAP directly.
        if (actorInfo.mountId != 0)
        {
            StartCoroutine(PlayUnmountWrap(actorInfo, Actor_Info.QuestWrapStatus.Process));
        }
        else
        {
            actor.Info.WrapInfo = Actor_Info.QuestWrapStatus.Process;
            actor.ChangeState(CharacterState.WRAP, true);
        }

        yield return null;
        // Waits until SavedMountID is -1, which GetOnMountFromWrap and GetOnMount set; on the
        // direct path it must already be -1 for the coroutine to go on.
        while (actorInfo.SavedMountID != -1)
        {
            yield return null;
        }

        // Then waits while the actor revives or wraps. It finishes loading for the local player's
        // id, whatever id was passed.
        while (actor.State == CharacterState.REVIVE || actor.CurState == CharacterState.WRAP || actor.State == CharacterState.WRAP)
        {
            yield return null;
        }

        Singleton<GameManager>.inst.OnLoadingFinish(PLAYER.CurrentActorInfo.id);
    }

    public IEnumerator GetOnMount(Actor act)
    {
        Actor_Info info = act.Info;

        // The record's position is synced from the transform before the rebuild so the actor does
        // not jump.
        info.cPos.x = act.transform.position.x;
        info.cPos.y = act.transform.position.z;
        Actor actor = UpdateActorByInfo(info);

        yield return new WaitForSeconds(0.1f);

        actor.m_current_animID = "std";
        actor.PlayAnim("astd", true);
        // For the local actor, the auto-hunt UI is switched back on if IsAutoHunt was stored, and
        // the flag is cleared.
        if (actor.IsMyActor)
        {
            if (actor.Info.IsAutoHunt)
            {
                UI.GetPanel<Panel_PlayerInfoSimple>().SetAutoHuntWork(true);
            }
            actor.Info.IsAutoHunt = false;
        }
        // Resets the mounting flag, the saved mount id and the skill status to their idle values.
        // A dizzy actor also gets isInvalidateBuff set before it returns to IDLE.
        info.IsMounting = false;
        info.SavedMountID = -1;
        info.PlaySkillStatus = -1;
        if (info.IsDizzy)
        {
            actor.isInvalidateBuff = true;
        }
        actor.ChangeState(CharacterState.IDLE, false);
    }
    public IEnumerator UpdateTransformer(Actor_Info info)
    {
        // Marks the actor for removal and waits until ProcessActorList has destroyed it and
        // dropped its record. The same record is then re-added as new and the coroutine waits for
        // it to be rebuilt before playing the idle clip.
        yield return new WaitForSeconds(0.1f);
        RemoveActor(info.id);
        while (m_actor_list.ContainsKey(info.id))
        {
            yield return new WaitForEndOfFrame();
        }
        AddActor(info);
        Actor actor = null;
        while (!actor)
        {
            actor = Singleton<CharacterManager>.inst.GetActor(info.id);
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(0.1f);
        if (!Singleton<MapManager>.inst.IsTown())
        {
            actor.m_current_animID = "std";
            actor.PlayAnim("astd", true);
        }
        else
        {
            actor.m_current_animID = "astd";
            actor.PlayAnim("std", true);
        }
    }

    /// <summary>
    /// 是否能够辅助对应目标
    /// </summary>
    /// <param name="caster"></param>
    /// <param name="target"></param>
    /// <returns></returns>
    public static bool CanHelp(Actor caster, Actor target)
    {
        if (caster == null || target == null)
        {
            return false;
        }

        Actor master1 = null;
        Actor master2 = null;

        // The caster's master is the caster for PC and MONSTER, and the actor with
        // owner_instance_id for DERIVE, PET and APC. Other types leave it null, so the method
        // returns false.
        switch (caster.Info.type)
        {
            case ActorType.PC:
            case ActorType.MONSTER:
                {
                    master1 = caster;
                    break;
                }

            case ActorType.DERIVE:
            case ActorType.PET:
            case ActorType.APC:
                {
                    master1 = Singleton<CharacterManager>.inst.GetActor(caster.Info.owner_instance_id);
                    break;
                }
        }

        switch (target.Info.type)
        {

            case ActorType.PC:
            case ActorType.MONSTER:
                {
                    master2 = target;
                    break;
                }

            case ActorType.DERIVE:
            case ActorType.PET:
            case ActorType.APC:
                {
                    master2 = Singleton<CharacterManager>.inst.GetActor(target.Info.owner_instance_id);
                    break;
                }
        }

        if (master1 == null || master2 == null)
        {
            return false;
        }

        // bPvP is true only when both masters are players.
        bool bPvP = master1.Info.type == ActorType.PC && master2.Info.type == ActorType.PC;
        switch (Singleton<MapManager>.inst.PVPType)
        {
            case PVPType.Peace:
                {
                    // In Peace, only a caster that is its own master, a player or a monster, may
                    // help; pets, derives and APCs are refused.
                    if (master1 != caster)
                    {
                        return false;
                    }
                    break;
                }

            case PVPType.PartyOrPeace:
                {
                    // PartyOrPeace refuses help between players of different camps; TwoPart allows
                    // all.
                    if (bPvP && master1.Info.Camp != master2.Info.Camp)
                    {
                        return false;
                    }
                    break;
                }

            case PVPType.TwoPart:
                {
                    break;
                }

            case PVPType.HuntResP:
                {
                    return false;
                }

            case PVPType.SameTeam:
                {
                    // SameTeam allows help only between actors with the same master: a pet helping
                    // its owner passes, since both resolve to the owner.
                    if (master1 != master2)
                    {
                        return false;
                    }
                    break;
                }
        }
        return true;
    }
    /// <summary>
    /// 是否能够攻击对应目标
    /// </summary>
    /// <param name="caster"></param>
    /// <param name="target"></param>
    /// <returns></returns>
    public static bool CanHit(Actor caster, Actor target)
    {
        if (caster == null || target == null)
        {
            return false;
        }

        Actor master1 = null;
        Actor master2 = null;

        switch (caster.Info.type)
        {
            case ActorType.PC:
            case ActorType.MONSTER:
                {
                    master1 = caster;
                    break;
                }

            case ActorType.DERIVE:
            case ActorType.PET:
            case ActorType.APC:
                {
                    master1 = Singleton<CharacterManager>.inst.GetActor(caster.Info.owner_instance_id);
                    break;
                }
        }

        // Targets resolve the same way as in CanHelp except DERIVE, which has no case here, so a
        // derive target leaves master2 null and the method returns false.
        switch (target.Info.type)
        {

            case ActorType.PC:
            case ActorType.MONSTER:
                {
                    master2 = target;
                    break;
                }

            case ActorType.PET:
            case ActorType.APC:
                {
                    master2 = Singleton<CharacterManager>.inst.GetActor(target.Info.owner_instance_id);
                    break;
                }
        }

        if (master1 == null || master2 == null)
        {
            return false;
        }

        bool bPvP = master1.Info.type == ActorType.PC && master2.Info.type == ActorType.PC;
        switch (Singleton<MapManager>.inst.PVPType)
        {
            case PVPType.Peace:
                {
                    // In Peace, player against player is refused, while any pair that is not two
                    // players, such as player and monster, may fight.
                    if (bPvP)
                    {
                        return false;
                    }
                    break;
                }

            case PVPType.PartyOrPeace:
            case PVPType.TwoPart:
                {
                    // PartyOrPeace and TwoPart refuse attacks between players of the same camp. A
                    // player's pet attacking a player of the other camp resolves to two players of
                    // different camps and passes.
                    if (bPvP && master1.Info.Camp == master2.Info.Camp)
                    {
                        return false;
                    }
                    break;
                }

            case PVPType.HuntResP:
                {
                    return false;
                }

            case PVPType.SameTeam:
                {
                    // SameTeam allows attacks only between different masters, so an actor never
                    // hits itself or its own pets.
                    if (master1 == master2)
                    {
                        return false;
                    }
                    return true;
                }
            // Unlike CanHelp, any PVP type not listed denies the attack.
            default:
                return false;
        }
        return true;
    }

    public Actor GetTriggerByCamp()
    {
        int triggerId = -1;
        // The trigger id comes in pairs: on each kind of map the current camp with ID 1 takes the
        // first value and any other camp the second.
        if (Singleton<CampBattleManager>.inst.IsBattleMap(-1))
        {
            triggerId = CampManager.CurCamp.ID == 1 ? 40 : 41;

        }
        else if (PVPExpManager.Inst.IsInMap())
        {
            // Each listed PVP map ID selects its own pair; a PVP map not listed leaves triggerId
            // at -1.
            if (PVPExpManager.Inst.CurMap.MapID == 503)
            {
                triggerId = CampManager.CurCamp.ID == 1 ? 42 : 43;

            }
            else if (PVPExpManager.Inst.CurMap.MapID == 504)
            {
                triggerId = CampManager.CurCamp.ID == 1 ? 44 : 45;

            }

            else if (PVPExpManager.Inst.CurMap.MapID == 505)
            {
                triggerId = CampManager.CurCamp.ID == 1 ? 46 : 47;

            }

            else if (PVPExpManager.Inst.CurMap.MapID == 506)
            {
                triggerId = CampManager.CurCamp.ID == 1 ? 48 : 49;

            }
            else if (PVPExpManager.Inst.CurMap.MapID == 507)
            {
                triggerId = CampManager.CurCamp.ID == 1 ? 50 : 51;

            }

            else if (PVPExpManager.Inst.CurMap.MapID == 508)
            {
                triggerId = CampManager.CurCamp.ID == 1 ? 52 : 53;

            }
            else if (PVPExpManager.Inst.CurMap.MapID == 509)
            {
                triggerId = CampManager.CurCamp.ID == 1 ? 54 : 55;

            }
            else if (PVPExpManager.Inst.CurMap.MapID == 510)
            {
                triggerId = CampManager.CurCamp.ID == 1 ? 56 : 57;
            }
        }
        else
        {
            triggerId = CampManager.CurCamp.ID == 1 ? 37 : 38;
        }


        // Returns the first live warp trigger whose NPC data ID matches, or null.
        foreach (var item in m_actor_list)
        {
            if (item.Value.isTriggerWarp && item.Value.npcData != null && item.Value.npcData.ID == triggerId)
            {
                return item.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// 根据DataList(goods)中questId查找Goods
    /// </summary>
    /// <param name="center"></param>
    /// <param name="questId"></param>
    /// <param name="nameKey"></param>
    /// <returns></returns>
    public Actor FindNearestGoods(Vector3 center, int questId, string nameKey)
    {
        // Distance is measured on the XZ plane from the transforms, capped at 100 like the other
        // searches. nameKey must be a substring of the goods data name.
        float minDis = 100;
        Actor targetActor = null;
        Vector2 potPos = new Vector2(center.x, center.z);
        Vector2 goodsPos = new Vector2();
        foreach (var item in m_actor_list.Values)
        {
            if (item.Info.IsGoods && item.Info.questList.Contains(questId) && item.GoodsData.Name.Contains(nameKey))
            {
                goodsPos.x = item.transform.position.x;
                goodsPos.y = item.transform.position.z;
                float dis = (potPos - goodsPos).magnitude;
                if (dis < minDis)
                {
                    targetActor = item;
                    minDis = dis;
                }
            }
        }
        return targetActor;
    }

    /// <summary>
    /// 根据questId查找关联任务的Goods
    /// </summary>
    /// <param name="questId"></param>
    /// <returns></returns>
    public Actor FindNPCByQuestID(int questId)
    {
        // Returns the first goods actor the dictionary enumerates whose quest list holds questId,
        // with no distance check.
        Actor targetActor = null;
        foreach (var item in m_actor_list.Values)
        {
            if (item.Info.IsGoods && item.Info.questList.Contains(questId))
            {
                targetActor = item;
                break;
            }
        }
        return targetActor;
    }

    #region Async


    /// <summary>
    /// jobid - base
    /// </summary>
    public Dictionary<string, AsyncInfo> AsyncList = new Dictionary<string, AsyncInfo>();

    /// <summary>
    /// 清除异步加载信息
    /// </summary>
    public void ClearAsyncInfo()
    {
        // Resets every Loaded flag but keeps all entries.
        foreach (var item in AsyncList.Values)
        {
            item.Loaded = false;
        }
    }

    /// <summary>
    /// 获取异步加载信息
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public AsyncInfo GetResponseAsyncInfo(string path)
    {
        // Returns null for a path with no entry.
        if (!AsyncList.ContainsKey(path))
        {
            return null;
        }
        return AsyncList[path];
    }

    /// <summary>
    /// 初始化异步加载信息列表
    /// </summary>
    public void InitAsyncList()
    {
        // One entry per row of the Async table; Dictionary.Add throws on a repeated key, so a
        // second call without clearing AsyncList throws.
        DataList dataList = DataListManager.inst.GetDataList("Async");
        foreach (Data data in dataList.AllData.Values)
        {
            string jobID = data.Name;
            string jobBase = data.GetString("base");
            AsyncInfo info = new AsyncInfo(jobBase, jobID);

            AsyncList.Add(info.JobExtend.jobID, info);
        }
    }
    #endregion

    #region Reload NPC

    public List<Actor> ReloadNPCList = new List<Actor>();
    /// <summary>
    /// 处理Npc
    /// </summary>
    public void ProcessReloadNPC()
    {
        // Runs only while the guide is active. Actors that are active, or whose reference now
        // reads as null, are gathered first so ReloadNPCList is not changed while enumerated.
        if (Singleton<GuideManager>.inst.Begin)
        {
            List<Actor> tempList = new List<Actor>();
            foreach (Actor actor in ReloadNPCList)
            {
                if (actor != null)
                {
                    if (actor.gameObject.activeSelf)
                    {
                        tempList.Add(actor); //道具在引导完成后 先取Null才 激活状态，需要判断状态，激活状态才加入列表
                    }
                }
                else
                {
                    tempList.Add(actor);
                }
            }

            // Live entries reload their record asynchronously, and each gathered entry, null or
            // not, is removed. Inactive actors stay in the list for a later frame.
            for (int i = 0; i < tempList.Count; i++)
            {
                Actor actor = tempList[i];
                if (actor != null)
                {
                    actor.SetActorInfoAsync(actor.Info);
                }
                ReloadNPCList.Remove(actor);
            }


        }
    }
    #endregion

    /// <summary>
    /// Pairs a job id with a model string; the constructor below fills only the job id.
    /// </summary>
    public class SavedInfo
    {
        public string model;

        public string jobID;
    }

    /// <summary>
    /// Per-job loading state for AsyncList: the base and extended job ids plus a Loaded flag, which
    /// starts false and is reset by ClearAsyncInfo.
    /// </summary>
    public class AsyncInfo
    {
        public SavedInfo JobBase;

        public SavedInfo JobExtend;

        public bool Loaded;

        public AsyncInfo(string jobBase, string jobExt)
        {
            JobBase = new SavedInfo();
            JobExtend = new SavedInfo();
            JobBase.jobID = jobBase;
            JobExtend.jobID = jobExt;
            Loaded = false;
        }
    }
}
