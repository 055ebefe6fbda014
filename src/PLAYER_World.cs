// The PLAYER members that the zone, combat, revive and skill jobs need and the tree
// lacks.
using System.Collections.Generic;
using DataProperty;
using Share;
using Util;

public static partial class PLAYER
{
    // What the current zone's Revive row allows: the kind of free revive (Type) and how many
    // seconds until it is offered (FreeTime; 999999 = never).
    public static ReviveType ReviveType { get { return reviveData != null ? (ReviveType)reviveData.GetInt("Type") : ReviveType.HOME; } }

    public static bool CanRevive { get { return reviveData != null && !ExceededLimit; } }

    public static int ReviveSeconds { get { return reviveData != null ? reviveData.GetInt("FreeTime") : 999999; } }

    public static void OnRevived()
    {
        curReviveTimes++;
    }

    public static bool IsFirBorn()
    {
        return CurrentActorInfo != null && CurrentActorInfo.level <= 1;
    }

    // The next basic attack of the combo: plays it at once and tells the server whom it hits.
    public static void ChangeToAttackNext(int id = -1)
    {
        Actor me = CurrentActor;
        if (me == null || me.IsDead)
            return;
        Actor target = id != -1 ? CharacterManager.inst.GetActor(id) : me.TargetActor;
        if (target != null)
        {
            me.SetTarget(target.Info);
            me.SetForward(me.Pos, target.Pos);
        }
        me.isSkillStand = true;
        me.ChangeState(CharacterState.ATTACK, true);
        NET.GAME_REQ.Request_Attack(target != null ? target.Info.type : ActorType.NONE, target != null ? target.Info.id : 0);
    }

    // A breakthrough turns a skill into its next form, in the same slot and at the same level.
    public static void ReplaceSkill(int oldId, int newId)
    {
        SkillInfo old;
        if (!mBasicSkills.TryGetValue(oldId, out old))
            return;
        SkillInfo info = new SkillInfo(newId, old.Level, old.BreakLevel + 1, old.Slot);
        info.IsLocked = old.IsLocked;
        mBasicSkills.Remove(oldId);
        mBasicSkills[newId] = info;
        int at = System.Array.IndexOf(mBaseSkillInfo, old);
        if (at >= 0)
            mBaseSkillInfo[at] = info;
    }

    // The skill in each equip slot, as the server lists it after an equip. A known basic skill keeps its place in
    // the list (mBaseSkillInfo, which ListItem_SkillIcon.CheckCanUsedEvent walks) and moves to its slot, or out (-1).
    public static void SetEquippedSkills(int[] ids)
    {
        foreach (SkillInfo known in mBasicSkills.Values)
            known.Slot = -1;
        for (int i = 0; i < ids.Length && i < MaxEquipSlots; i++)
        {
            SkillInfo info;
            if (IsEmptySkillID(ids[i]))
                continue;
            if (!mBasicSkills.TryGetValue(ids[i], out info) && mBasicSkills.Count < mBaseSkillInfo.Length)
            {
                info = new SkillInfo(ids[i], 1, 0, i);
                info.IsLocked = CurrentActorInfo != null && CurrentActorInfo.level < info.UnLockLevel;
                mBaseSkillInfo[mBasicSkills.Count] = mBasicSkills[ids[i]] = info;
            }
            if (info != null)
                info.Slot = i;
        }
    }

    public static void SetEquippedSkillsPVP(List<int> ids)
    {
        mBasicSkillsPVP.Clear();
        mBaseSkillInfoPVP = new SkillInfo[ids.Count];
        for (int i = 0; i < ids.Count; i++)
        {
            if (IsEmptySkillIDPVP(ids[i]))
                continue;
            SkillInfo basic = GetSkillInfoByID(ids[i]);
            SkillInfo info = new SkillInfo(ids[i], basic != null ? basic.Level : 1, 0, i);
            mBaseSkillInfoPVP[i] = info;
            mBasicSkillsPVP[ids[i]] = info;
        }
    }
}
