/*
 * Turns table rows and delimited config strings into reward, victory-condition and star-condition
 * objects, and keeps the player's per-slot and by-ID skill tables plus the PVP copies. The skill
 * tables are filled by UpdateBasicSkillList or SetSkillBySlot and later read, locked, unlocked and
 * equipped through the lookup helpers. Targeting flows from SkillSearchEnemy, which records
 * lastSelectedActor and fills PanTargetList, into CheckSearchMonster, GetAttackTargetID and
 * SendSkill; SendSkill sends the pan list and then clears it. UpdateReviveInfo must run for the
 * current zone before the revive properties read reviveData.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;
using Message.Server.Game.Protocol;
using Util;
using Share;
using System.Text;
using System;
using System.Linq;
using DataProperty;

public static partial class PLAYER
{
    /// <summary>
    /// Becomes true once the revive count reaches the row's Limit; with Limit 3 it turns true after
    /// the third revive. It reads reviveData, so UpdateReviveInfo must have run first.
    /// </summary>
    public static bool ExceededLimit { get { if (curReviveTimes >= reviveData.GetInt("Limit")) return true; else return false; } }//难度数据
    public static int ReviveCost { get { return reviveData.GetInt("Cost"); } }//复活所需的钻石
    /// <summary>
    /// Compares only the loaded Revive row's ID, so it reflects whichever row UpdateReviveInfo last
    /// loaded.
    /// </summary>
    public static bool IsBossDungeon { get { return reviveData.ID == 6; } }//是否是装备副本
    public static void UpdateReviveInfo()
    {
        // Entering a zone resets the revive count; the zone row's "Revive" column then selects
        // which Revive row sets the limit and cost.
        curReviveTimes = 0;
        DataProperty.Data zoneInfo = DataProperty.DataListManager.inst.GetData("Zone", MapManager.inst.zoneID);
        int ReviveId = zoneInfo.GetInt("Revive");
        reviveData = DataProperty.DataListManager.inst.GetData("Revive", ReviveId);
    }

    /// <summary>
    /// Resolves a reward ID with a known amount into its type and icon. Fixed currency IDs return
    /// early, IDs of 30000 and up are looked up as cards and then pets, and any other ID returns
    /// null. int.Parse throws if the ID is not numeric after the job substitution.
    /// </summary>
    public static RewardInfo ParseReward(string ID, int num)
    {
        RewardInfo rewardInfo = new RewardInfo();
        rewardInfo.Num = num.ToString();
        int id = 0;
        // The "JOB" token is replaced with the current job's JobItemId padded to two digits; with
        // JobItemId 3, "5JOB1" becomes "5031" before parsing.
        if (ID.Contains("JOB"))
        {
            string jobID = string.Empty;
            int num2 = CurrentActor.jobData.GetInt("JobItemId");
            if (num2 < 10)
                jobID = "0" + num2;
            else
                jobID = num2.ToString();

            ID = ID.Replace("JOB", jobID);
        }
        id = int.Parse(ID);
        DataProperty.Data data;
        
        // Only IDs below EmptySkill get a Currencies icon; the switch below then decides the type
        // independently of whether that lookup found a row.
        if (id < EmptySkill)
        {
            rewardInfo.ID = ID;
            data = DataListManager.inst.GetData("Currencies", id);
            if (data != null)
            {
                rewardInfo.AtlasName = data.GetString("atlas");
                rewardInfo.Icon = data.GetString("icon");
            }
        }

        switch (id)
        {
            case 1:
                rewardInfo.Type = PLAYER.RewardInfo.RewardType.EXP;
                return rewardInfo;
            case 2:
                rewardInfo.Type = PLAYER.RewardInfo.RewardType.PHYSICAL;
                return rewardInfo;
            case 3:
                rewardInfo.Type = PLAYER.RewardInfo.RewardType.GOLD;
                return rewardInfo;
            case 4:
                rewardInfo.Type = PLAYER.RewardInfo.RewardType.DIAMOND;
                return rewardInfo;
            case 5:
                rewardInfo.Type = PLAYER.RewardInfo.RewardType.PRESTIGE;
                return rewardInfo;
            case 6:
                rewardInfo.Type = PLAYER.RewardInfo.RewardType.VIRTUE;
                return rewardInfo;
            case 7:
                rewardInfo.Type = PLAYER.RewardInfo.RewardType.WISDOM;
                return rewardInfo;
            case 36:
                rewardInfo.Type = PLAYER.RewardInfo.RewardType.WONDERLAND_COIN;
                return rewardInfo;
            case 37:
                rewardInfo.Type = PLAYER.RewardInfo.RewardType.JJC_COIN;
                return rewardInfo;
            case 14:
                rewardInfo.Type = PLAYER.RewardInfo.RewardType.FASHION;
                return rewardInfo;
            case 38:
                rewardInfo.Type = PLAYER.RewardInfo.RewardType.CAMP_COIN;
                return rewardInfo;
            default:
                // Items try the Card table first; when no card row exists the same ID is retried
                // as a pet, and a miss in both returns null.
                if (IsItem(id))
                {
                    rewardInfo.Type = PLAYER.RewardInfo.RewardType.ITEM;
                    data = DataListManager.inst.GetData("Card", id);
                    rewardInfo.ID = ID;
                    if (data == null)
                    {
                        rewardInfo.Type = PLAYER.RewardInfo.RewardType.PET;
                        data = DataListManager.inst.GetData("Pet", id);
                        if (data == null)
                            return null;
                        rewardInfo.AtlasName = data.GetString("AtlasName");
                        rewardInfo.Icon = data.GetString("IconName");
                        rewardInfo.DataInfo = data;
                        // Pets with SubType 2 are flagged as pieces.
                        if (data.GetInt("SubType") == 2)
                            rewardInfo.isPiece = true;

                        return rewardInfo;
                    }
                    rewardInfo.AtlasName = data.GetString("AtlasName");
                    rewardInfo.Icon = data.GetString("icon");
                    rewardInfo.DataInfo = data;
                    // A card counts as a piece only when both Type and ItemType are 3.
                    if (data.GetInt("Type") == 3 && data.GetInt("ItemType") == 3)
                        rewardInfo.isPiece = true;

                    return rewardInfo;
                }
                return null;
        }
    }

    /// <summary>
    /// Parses one drop entry of the form "ID:DropType:MinNum:MaxNum:Ratio". Empty fields are
    /// dropped by the split, so an empty field shifts later fields left, and fewer than five fields
    /// throws. Unlike the other overload, the displayed amount is derived from the range and
    /// unknown IDs return a reward instead of null.
    /// </summary>
    public static RewardInfo ParseReward(string str)
    {
        PLAYER.RewardInfo reward = new PLAYER.RewardInfo();
        string[] s = str.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
        reward.ID = s[0];
        reward.DropType = ZALVEROUtil.ToInt(s[1]);
        reward.MinNum = ZALVEROUtil.ToInt(s[2]);
        reward.MaxNum = ZALVEROUtil.ToInt(s[3]);
        reward.Ratio = ZALVEROUtil.ToInt(s[4]);
        int id = 0;

        // A job-dependent ID is marked as equipment and is not parsed, so id stays 0 and the type
        // switch and item lookup below are skipped; no icon or DataInfo is set for it.
        if (reward.ID.Contains("JOB"))
        {
            reward.Type = PLAYER.RewardInfo.RewardType.EQUIP;
        }
        else
        {
            id = int.Parse(reward.ID);
        }

        if (reward.Type != PLAYER.RewardInfo.RewardType.EQUIP)
        {
            // The cases only set the type without returning, so control still reaches the IsItem
            // check, which is false for every ID handled here because all are below 30000.
            switch (id)
            {
                case 1:
                    reward.Type = PLAYER.RewardInfo.RewardType.EXP;
                    break;
                case 2:
                    reward.Type = PLAYER.RewardInfo.RewardType.PHYSICAL;
                    break;
                case 3:
                    reward.Type = PLAYER.RewardInfo.RewardType.GOLD;
                    break;
                case 4:
                    reward.Type = PLAYER.RewardInfo.RewardType.DIAMOND;
                    break;
                case 5:
                    reward.Type = PLAYER.RewardInfo.RewardType.PRESTIGE;
                    break;
                case 6:
                    reward.Type = PLAYER.RewardInfo.RewardType.VIRTUE;
                    break;
                case 7:
                    reward.Type = PLAYER.RewardInfo.RewardType.WISDOM;
                    break;
                case 14:
                    reward.Type = PLAYER.RewardInfo.RewardType.FASHION;
                    break;
                case 36:
                    reward.Type = PLAYER.RewardInfo.RewardType.WONDERLAND_COIN;
                    break;
                case 37:
                    reward.Type = PLAYER.RewardInfo.RewardType.JJC_COIN;
                    break;
                case 38:
                    reward.Type = RewardInfo.RewardType.CAMP_COIN;
                    break;
            }

            if (IsItem(id))
            {
                reward.Type = PLAYER.RewardInfo.RewardType.ITEM;
                // Cards and pets are looked up by the string ID here, while the other overload
                // uses the parsed int.
                var data = DataListManager.inst.GetData("Card", reward.ID);
                if (data == null)
                {
                    reward.Type = PLAYER.RewardInfo.RewardType.PET;
                    data = DataListManager.inst.GetData("Pet", reward.ID);
                    if (data == null)
                    {
                        //坐骑宠物数据单独配置
                        data = DataListManager.inst.GetData("PetMounts", reward.ID);
                    }

                    if (data == null)
                        return null;
                    reward.AtlasName = data.GetString("AtlasName");
                    reward.Icon = data.GetString("IconName");
                    reward.DataInfo = data;
                    if (data.GetInt("SubType") == 2)
                        reward.isPiece = true;

                    return reward;
                }
                reward.AtlasName = data.GetString("AtlasName");
                reward.Icon = data.GetString("icon");
                if (data.GetInt("Type") == 3 && data.GetInt("ItemType") == 3)
                    reward.isPiece = true;
                reward.DataInfo = data;
            }
        }
        // The shown amount is the midpoint of the drop range rounded down; MinNum 3 and MaxNum 8
        // give (3 + 8) >> 1 = 5.
        reward.Num = ((reward.MinNum + reward.MaxNum) >> 1).ToString();

        return reward;
    }

    /// <summary>
    /// Replaces the list's contents with the '|'-separated entries of the column named by keyWord,
    /// skipping empty entries; each entry can then go to ParseReward(string).
    /// </summary>
    public static void GetRewardList(List<string> list, DataProperty.Data data, string keyWord)
    {
        list.Clear();
        string str1 = data.GetString(keyWord);
        string[] strs = str1.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

        foreach (string str in strs)
        {
            list.Add(str);
        }
    }

    /// <summary>
    /// Reward and skill IDs of 30000 and above are treated as items.
    /// </summary>
    static public bool IsItem(int id)
    {
        if (id >= 30000)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same two-digit job substitution as in ParseReward; the unary plus has no effect, so
    /// JobItemId 7 turns "JOB" into "07".
    /// </summary>
    static public string ParseCardIDByJob(string id)
    {
        string jobID = string.Empty;
        var currentJobLevel = CurrentActor.jobData.GetInt("JobItemId");
        if (currentJobLevel < 10)
            jobID = "0" + +currentJobLevel;
        else
            jobID = currentJobLevel.ToString();

        id = id.Replace("JOB", jobID);
        return id;
    }
    /// <summary>
    /// 从表格读取通关条件数据
    /// </summary>
    /// <param name="conditionList"></param>
    /// <param name="data"></param>
    public static void GetVicitoryContitionList(List<VictoryCondition> conditionList, DataProperty.Data data, string keyWord = null)
    {
        string str1;
        if (keyWord == null)
            str1 = data.GetString("VictCond");
        else
            str1 = keyWord;
        string[] strs = str1.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

        foreach (string str in strs)
        {
            string[] SingleStrs = str.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
            var item = new VictoryCondition();
            item.Type = (VictoryConditionType)ZALVEROUtil.ToInt(SingleStrs[0]);
            item.Name = SingleStrs[1];
            item.Param = ZALVEROUtil.ToFloat(SingleStrs[2]);
            // A fourth field makes the condition time-limited; without it Time keeps its default
            // and LimitTime is false.
            if (SingleStrs.Length > 3)
            {
                item.Time = ZALVEROUtil.ToFloat(SingleStrs[3]);
                item.LimitTime = true;
            }
            else
            {
                item.LimitTime = false;
            }
            conditionList.Add(item);
        }
    }

    /// <summary>
    /// Character i of the status string updates the condition whose IndexInXML is i - 1, so the
    /// first character is never used: "0101" sets indexes 0 and 2 passed and index 1 not passed. A
    /// null string, or conditions past the string's end, keep their current flag.
    /// </summary>
    public static void UpdateStarConditionStatus(List<StarCondition> list, string starCondition)
    {
        if (starCondition != null)
        {
            char[] cond = starCondition.ToArray();
            for (int i = 0; i < cond.Length; i++)
            {
                foreach (var item in list)
                {
                    if (i == item.IndexInXML + 1)
                    {
                        if (cond[i] == '1')
                            item.Passed = true;
                        else
                            item.Passed = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Parses '|'-separated "Type:Num:Icon" entries and numbers them from 0 in string order; those
    /// indexes are what UpdateStarConditionStatus matches against. keyWord is the raw string, not a
    /// column name, and the list is appended to.
    /// </summary>
    public static void GetStarConditionList(List<StarCondition> list, DataProperty.Data data, string keyWord = null)
    {
        string str1;
        if (keyWord == null)
            str1 = data.GetString("ScoringRuleID");
        else
            str1 = keyWord;
        string[] strs = str1.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
        int i = 0;
        foreach (string str in strs)
        {
            string[] SingleStrs = str.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
            StarCondition item = new StarCondition();
            item.Type = (StarConditionType)ZALVEROUtil.ToInt(SingleStrs[0]);
            item.Num = ZALVEROUtil.ToFloat(SingleStrs[1]);
            item.Icon = SingleStrs[2];
            item.IndexInXML = i++;
            list.Add(item);
        }
    }

    /// <summary>
    /// 当前选择技能id
    /// </summary>
    public static int selectSkill { get; set; }

    public static int TargetEquipSlot
    {
        get { return mTargetEquipSlot; }
        set { mTargetEquipSlot = value; }
    }

    /// <summary>
    /// Returns the live by-ID dictionary itself, so callers see, and can alter, the same map the
    /// slot methods below update.
    /// </summary>
    public static Dictionary<int, Share.SkillInfo> GetBasickSkills()
    {
        return mBasicSkills;
    }

    /// <summary>
    /// 中断搜索， 全局调用
    /// </summary>
    /// <param name="actor"></param>
    public static void DisableSearchMonster(Actor actor)
    {
        if (actor.IsMyActor)
        {
            Search.searchMonster = false;
            Search.skillType = -1;
        }
    }

    /// <summary>
    /// A coroutine, so it must be started with StartCoroutine; the skill ID is assigned only after
    /// the delay.
    /// </summary>
    public static IEnumerator StartChargeSkill(float delayTime, Actor actorAttacker, PKS_ZC_CHARACTER_SKILL msg)
    {
        yield return new WaitForSeconds(delayTime);
        actorAttacker.skill_id = msg.skill_id;
        // For the local player the skill's equip slot is put on cooldown and isSkillStart is
        // cleared before playing; other actors just play the skill data.
        if (actorAttacker == CurrentActor)
        {
            Share.SkillInfo skillInfo;
            DataProperty.Data skillData;
            NET.GAME_RES.GetSkillInfoAndData(msg, out skillInfo, out skillData);

            actorAttacker.isSkillStart = false;
            UI.GetPanel<Panel_Attack>().SetEquipSlotSkillIsCooltime(skillInfo.skillID);
            NET.GAME_RES.ChangeToPlaySkill(actorAttacker, DataProperty.DataListManager.inst.GetData("Skill", msg.skill_id), msg);
            yield break;
        }
        else
        {
            NET.GAME_RES.ChangeToPlaySkill(actorAttacker, NET.GAME_RES.GetSkillData(msg.skill_id), msg);
            yield break;
        }
    }

    /// <summary>
    /// Called repeatedly while the auto-search flag is set: it picks a target if the current one is
    /// missing, dead or a trigger, walks toward it, and casts selectSkill once in range. While out
    /// of range the flag stays set, so the next call retries.
    /// </summary>
    public static void CheckSearchMonster(Actor actor)
    {
        if (actor.IsMyActor && Search.searchMonster)
        {
            if (!PLAYER.CurrentActor.isSkillStand)
                return;
            Actor tempactor = null;
            var data = DataProperty.DataListManager.inst.GetData("Skill", selectSkill);
            if (PLAYER.CurrentActor.TargetActor == null || PLAYER.CurrentActor.TargetActor.IsDead || PLAYER.CurrentActor.TargetActor.Info.IsTrigger)
            {
                // Searches within 10 units, which SkillSearchEnemy shrinks to 9.5, using the
                // selected skill's Pan value as the search angle.
                SkillSearchEnemy(out tempactor, data.GetInt("Pan"), 10f);
                if (tempactor == null)//没有敌人， 停止搜索
                {
                    return;
                }
                PLAYER.CurrentActor.SetTarget(tempactor.Info);
                NET.GAME_REQ.Move(PLAYER.CurrentActor.TargetActor.View_Pos);
                IsFindPathInClient = true;
            }
            // The target being in cast range is what ends the search and sends the skill.
            if (CharacterManager.inst.IsDistanceInRange(PLAYER.CurrentActor, PLAYER.CurrentActor.TargetActor, data.GetFloat("CastRange")))
            {
                lastSelectedActor = PLAYER.CurrentActor.TargetActor;
                Search.searchMonster = false;
                SendSkill(selectSkill);
            }
        }
    }

    /// <summary>
    /// 返回指定技能插槽的技能信息
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
	public static Share.SkillInfo GetBasicSkillInfoBySlot(int index)
    {
        // Indexes the slot array directly, so a slot outside its length throws and an empty slot
        // returns null.
        return mBaseSkillInfo[index];
    }

    /// <summary>
    /// Writes the skill into the slot and adds or overwrites its entry in the by-ID map. originID,
    /// when given, is removed after that insert, so the map drops the replaced skill while the slot
    /// array holds the new one.
    /// </summary>
    public static void SetSkillBySlot(int slotID, Share.SkillInfo skill, int originID = -1)
    {
        mBaseSkillInfo[slotID] = skill;
        if (mBasicSkills.ContainsKey(skill.skillID))
            mBasicSkills[skill.skillID] = mBaseSkillInfo[slotID];
        else
            mBasicSkills.Add(skill.skillID, mBaseSkillInfo[slotID]);
        
        if (originID != -1)
            mBasicSkills.Remove(originID);
    }
    /// <summary>
    /// 返回指定技能插槽的技能信息
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public static Share.SkillInfo GetBasicSkillInfoBySlotPVP(int index)
    {
        return mBaseSkillInfoPVP[index];
    }

    /// <summary>
    /// 根据技能id返回该技能信息
    /// </summary>
    /// <param name="skillID"></param>
    /// <returns></returns>
    public static Share.SkillInfo GetBasicSkillInfoBySkillID(int skillID)
    {
        // Dictionary indexer: a skill ID that is not in the map throws KeyNotFoundException.
        return mBasicSkills[skillID];
    }
	
	/// <summary>
    /// 根据技能id返回该技能信息
    /// </summary>
    /// <param name="skillID"></param>
    /// <returns></returns>
    public static Share.SkillInfo GetBasicSkillInfoBySkillIDPVP(int skillID)
    {
        return mBasicSkillsPVP[skillID];
    }

    /// <summary>
    /// 返回技能数量
    /// </summary>
    /// <returns></returns>
    public static int GetBasicSkillsCnt()
    {
        // The null check is on the slot array, but the count returned is the by-ID map's size,
        // which can differ from the number of slots.
        if (mBaseSkillInfo != null)
            return mBasicSkills.Count;
        return 0;
    }
	
	/// <summary>
    /// 返回技能数量
    /// </summary>
    /// <returns></returns>
	public static int GetBasicSkillsCntPVP()
    {
        if (mBaseSkillInfoPVP != null)
            return mBasicSkillsPVP.Count;
        return 0;
    }

    /// <summary>
    /// Every limit in the Limit row must be met: character level, job level, VIP stat, and the
    /// current main quest ID must be strictly greater than the row's task value.
    /// </summary>
    public static bool CheckSkillUnlock(Share.Actor_Info info, DataProperty.Data jobData, int limitID)
    {
        var skillLimitData = DataListManager.inst.GetData("Limit", limitID);
        var limitLevel = skillLimitData.GetInt("level");
        var limitJobLevel = skillLimitData.GetInt("joblevel");
        var limitTask = skillLimitData.GetInt("task");
        var limitVip = skillLimitData.GetInt("vip");
        var isAvaiable = true;
        if (info.level < limitLevel) isAvaiable = false;
        if (jobData.GetInt("Level") < limitJobLevel) isAvaiable = false;
        if (QuestManager.curMainQuest.ID <= limitTask) isAvaiable = false;
        if (info.stat["VIP"] < limitVip) isAvaiable = false;
        return isAvaiable;
    }

    /// <summary>
    /// The callback is kept in SkillLevelUpCB until OnSkillLevelUp runs it when the upgrade reply
    /// arrives; a second request before then replaces it.
    /// </summary>
    public static void RequestSkillLevelUp(int skillID, LevelUpCB callBack)
    {
        UI.Wait(true);
        SkillLevelUpCB = callBack;
        NET.GAME_REQ.Request_SkillUpgrade(skillID);
    }
    public static void OnSkillLevelUp()
    { 
        // The callback is not cleared after running, so each later call to OnSkillLevelUp runs it
        // again.
        if(SkillLevelUpCB != null)
        {
            SkillLevelUpCB();
        }

    }
    /// <summary>
    /// 更新基础技能技能（赋值）
    /// </summary>
    /// <param name="list"></param>
    public static void UpdateBasicSkillList(List<Share.SkillInfo> list)
    {
        // Rebuilds both tables from the list by index. Every non-null skill starts locked with
        // UnLockLevel copied from OpenLevel, so UpdateBasicSkillLockStatus must run to unlock any.
        // Slots past list.Count keep old values, and a duplicate skill ID makes Add throw.
        mBasicSkills.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == null)
            {
                mBaseSkillInfo[i] = null;
            }
            else
            {
                mBaseSkillInfo[i] = list[i];
                mBaseSkillInfo[i].UnLockLevel = list[i].OpenLevel;
                mBaseSkillInfo[i].IsLocked = true;
                mBasicSkills.Add(list[i].skillID, mBaseSkillInfo[i]);
            }

        }
    }

    /// <summary>
    /// 返回已解锁的技能个数根据人物等级和职业等级
    /// </summary>
    /// <param name="actorLevel"></param>
    /// <param name="jobLevel"></param>
    /// <returns></returns>
    public static int GetBasicUnlockCnt(int actorLevel, int jobLevel)
    {
        // Counts slot indexes below the map's size whose OpenLevel is at most actorLevel; the job
        // level does not affect the result.
        int cnt = 0;
        for (int i = 0; i < mBasicSkills.Count; i++)
        {
            if (actorLevel >= GetBasicSkillUnlockLevel(i))
            {
                cnt++;
            }
        }
        return cnt;
    }

    public static int GetBasicSkillUnlockLevel(int skillIndex)
    {
        return mBaseSkillInfo[skillIndex].OpenLevel;
    }

    /// <summary>
    /// 根据人物等级开启技能
    /// </summary>
    public static void UpdateBasicSkillLockStatus(int actorLevel, int type = 0)
    {
        for (int i = 0; i < mBaseSkillInfo.Length; ++i)
        {
            if(mBaseSkillInfo[i] == null)
                continue ;

            if (actorLevel >= mBaseSkillInfo[i].UnLockLevel)
            {
                // Example: at actorLevel 10 a locked skill with UnLockLevel 8 and type 1 shows the
                // popup; with type 0 it simply becomes unlocked.
                if ((type == 1 && mBaseSkillInfo[i].IsLocked) || (type == 2 && mBaseSkillInfo[i].IsUltimate))
                {
                    Panel_SkillUnLock panel = UI.GetPanel<Panel_SkillUnLock>();
                    panel.Init(mBaseSkillInfo[i]);
                    panel.SetVisible(true);
                }
                else
                {
                    mBaseSkillInfo[i].IsLocked = false;
                }
            }
            else
            {
                mBaseSkillInfo[i].IsLocked = true;
            }
        }
        // The attack panel and StrongerManager are refreshed once after the loop, whether or not
        // anything changed.
        UI.GetPanel<Panel_Attack>().Invalidate();
        StrongerManager.Inst.UpdateSkillInfo();
    }
	
	/// <summary>
    /// 解锁技能方法
    /// </summary>
    /// <param name="actorLevel"></param>
    public static void UpdateBasicSkillLockStatusPVP(int actorLevel)
    {
        // PVP slot i is unlocked when actorLevel reaches the OpenLevel of the main slot array at
        // index i + 1; this method never relocks a slot.
        for (int i = 0; i < mBasicSkillsPVP.Count; ++i)
        {
            if (actorLevel >= GetBasicSkillUnlockLevel(i + 1))
            {
                mBaseSkillInfoPVP[i].IsLocked = false;
            }
        }
    }
    
    /// <summary>
    /// 设置技能栏的技能在装备栏的位置
    /// </summary>
    /// <param name="skillID"></param>
    /// <param name="slot"></param>
    private static void SetBasicSkillEquippedSlotBySkillIDPVP(int skillID, int slot)
    {
        mBasicSkillsPVP[skillID].Slot = slot;
    }

    public static void SetSkillEquippedSlotBySkillIDPVP(int skillID, int equippedSlot)
    {
        // Placeholder IDs are ignored; any other ID must already be in the PVP map or the lookup
        // throws.
        if (IsEmptySkillIDPVP(skillID))
        {
            return;
        }
        SetBasicSkillEquippedSlotBySkillIDPVP(skillID, equippedSlot);
    }

    public static void ClearSkillList()
    {
        mBasicSkills.Clear();
    }
	
	public static void ClearSkillListPVP()
    {
        mBasicSkillsPVP.Clear();
    }

    public static Share.SkillInfo GetEquippedSkill(int EquippedSlot)
    {
        SkillInfo info = null;
        // Scans every skill; if more than one has this slot, the one enumerated last wins, and
        // null means the slot is empty.
        foreach (var skillInfo in mBasicSkills.Values)//技能装备栏一共五个空位置， 0，1，2，3，4
        {
            if (skillInfo.Slot == EquippedSlot)
            {
                info = skillInfo;
            }
        }
        return info;
    }

    public static Share.SkillInfo GetEquippedSkillPVP(int EquippedSlot)
    {
        SkillInfo info = null;
        // Same scan as GetEquippedSkill over the PVP map.
        foreach (var skillInfo in mBasicSkillsPVP.Values)//技能装备栏一共四个空位置， 0，1，2，3
        {
            if (skillInfo.Slot == EquippedSlot)
            {
                info = skillInfo;
            }
        }
        return info;
    }

	public static List<Share.SkillInfo> GetSkill(List<int> s = null)
    {
        // With a list, the cached PVP skills are rebuilt from its first three IDs, so it needs at
        // least three entries; without one, the cached list is returned unchanged.
        if (s != null)
        {
            mPVPSkills.Clear();
            for (int i = 0; i < 3; i++)
            {
                mPVPSkills.Add(new SkillInfo(s[i], 1, -1, -1));
            }
        }
        return mPVPSkills;
    }

    public static void UpdateEmptySkillList(DataProperty.Data data)
    {
        mEmptySkillList.Clear();
        // MaxEmptySkill sets how many "EmptySkillN" columns are read; a value of 2 maps key 0 to
        // EmptySkill1 and key 1 to EmptySkill2.
        var cnt = data.GetInt("MaxEmptySkill");
        for (int i = 0; i < cnt; i++)
        {
            mEmptySkillList.Add(i, data.GetInt("EmptySkill" + (i + 1)));
        }
    }
	
	private static void UpdateEmptySkillListPVP(DataProperty.Data data)
    {
        mEmptySkillListPVP.Clear();
        var cnt = data.GetInt("MaxEmptySkill");
        for (int i = 0; i < cnt; i++)
        {
            mEmptySkillListPVP.Add(i, data.GetInt("EmptySkill" + (i + 1)));
        }
    }

    public static int GetEmptySkillID()
    {
        // Falls back to the EmptySkill constant when no placeholder list has been loaded.
        if (mEmptySkillList.Count < 1)
        {
            return EmptySkill;
        }
        return mEmptySkillList[0];
    }
	
	public static int GetEmptySkillIDPVP()
    {
        if (mEmptySkillListPVP.Count < 1)
        {
            return EmptySkill;
        }
        return mEmptySkillListPVP[0];
    }

    public static bool IsEmptySkillID(int id)
    {
        // Both the loaded placeholder IDs and the EmptySkill constant count as empty.
        if (mEmptySkillList.ContainsValue(id) || id == EmptySkill)
        {
            return true;
        }
        return false;
    }
	
	public static bool IsEmptySkillIDPVP(int id)
    {
        if (mEmptySkillListPVP.ContainsValue(id) || id == EmptySkill)
        {
            return true;
        }
        return false;
    }
	
	public static bool IsMedicine(int id)
    {
        // Compares against a single fixed ID.
        if (id == 9999)
        {
            return true;
        }
        return false;
    }

    public static bool JudgeSkillUpgrade(int restMoney, int playerLevel, int skillLevel)
    {
        // Both conditions must hold: enough money and a player level above the skill level.
        return JudgeSkillUpgradeMoney(restMoney, skillLevel) && JudgeSkillUpgradeLevel(playerLevel, skillLevel);
    }

    public static bool JudgeSkillUpgradeMoney(int restMoney, int skillLevel)
    {
        // Like GetSkillUpgradeNeededMoney, this uses level + 1 as the SkillCost row. A missing row
        // throws.
        var id = skillLevel + 1;
        var data = DataListManager.inst.GetData("SkillCost", id);
        var needMoney = data.GetInt("cost");
        if (restMoney >= needMoney)
            return true;
        return false;
    }

    public static bool JudgeSkillUpgradeLevel(int playerLevel, int skillLevel)
    {
        // Strictly greater: a level 20 player cannot raise a level 20 skill.
        if (playerLevel > skillLevel)
        {
            return true;
        }
        return false;
    }

    public static int GetSkillUpgradeNeededMoney(int skillLevel)
    {
        // Upgrading from level 4 reads the cost from SkillCost row 5.
        var id = skillLevel + 1;
        var data = DataListManager.inst.GetData("SkillCost", id);
        return data.GetInt("cost");
    }

    /// <summary>
    /// 判定技能是否已经装备
    /// </summary>
    /// <param name="skillID"></param>
    /// <returns></returns>
    public static bool CheckSkillEquipped(int skillID)
    {
        var value = false;
        // A skill missing from the map counts as not equipped instead of throwing.
        if (mBasicSkills.ContainsKey(skillID) && mBasicSkills[skillID].IsEquipped == true)
        {
            value = true;
        }
        return value;
    }
	
	/// <summary>
    /// 判定技能是否已经装备
    /// </summary>
    /// <param name="skillID"></param>
    /// <returns></returns>
    public static bool CheckSkillEquippedPVP(int skillID)
    {
        var value = false;
        if (mBasicSkillsPVP.ContainsKey(skillID) && mBasicSkillsPVP[skillID].IsEquipped == true)
        {
            value = true;
        }
        return value;
    }

    public static bool CheckSkillInterruption()
    {
        // A left click on this frame turns auto-hunt off; the result is true regardless.
        if (Input.GetMouseButtonDown(0))
        {
            UI.GetPanel<Panel_PlayerInfoSimple>().SetAutoHuntWork(false);
        }

        return true;
    }

    public static void SendSkill(int id)
    {
        // Battle assist is reset before the dizzy and boss-revive checks, so it is cleared even
        // when no skill is sent.
        BattleAssistManager.inst.SetCurState(BattleAssistManager.State.None);
        BattleAssistManager.inst.NormalSetState(BattleAssistManager.State.None);
        if (PLAYER.CurrentActorInfo.IsDizzy)
            return;

        if (CharacterManager.inst.HasBossRevive())
            return;

        var data = DataListManager.inst.GetData("Skill", id);
        var skillInfo = new Share.SkillInfo(id);

        var targetValue = data.GetString("Buff1");
        Actor target = null;
        if (PLAYER.CurrentActor.TargetActor != null)
        {
            target = PLAYER.CurrentActor.TargetActor;

            // Turning to face the target is skipped when both positions are equal, which would
            // give a zero facing vector.
            if (target.transform.position != PLAYER.CurrentActor.transform.position)
            {
                PLAYER.CurrentActor.transform.forward = target.transform.position - PLAYER.CurrentActor.transform.position;
                PLAYER.CurrentActor.SetForward(PLAYER.CurrentActor.Pos, target.Pos);
            }
        }

        //伊利亚插旗模式下  放技能自动中断插旗
        if (UI.IsPanelVisible<Panel_FlagGrab>())
        {
            UI.GetPanel<Panel_FlagGrab>().SetVisible(false);
            CurrentActor.m_is_playingskill = 0;
            PLAYER.CurrentActor.IsCollectFlag = false;
        }

        switch (skillInfo.Start)
        {
            case ("This"):
                {
                    // Self-cast skills send the facing direction plus PanTargetList, which the
                    // last SkillSearchEnemy call filled.
                    NET.GAME_REQ.Request_Skill(0, ActorType.NONE, skillInfo.Info.ID, PLAYER.CurrentActor.transform.forward.x, PLAYER.CurrentActor.transform.forward.z, 0, 0, PanTargetList);
                    break;
                }
            case ("Target"):
                {
                    // Target skills with no current target send nothing.
                    if (target != null)
                    {
                        NET.GAME_REQ.Request_Skill(target.Info.id, target.Info.type, skillInfo.Info.ID, PLAYER.CurrentActor.transform.forward.x, PLAYER.CurrentActor.transform.forward.z, 0, 0);
                    }

                    break;
                }
            case ("Position"):
                {
                    // Position skills whose Buff1 is "This" land on the caster; otherwise on the
                    // target if it is within CastRange, compared squared (range 5 against 25);
                    // otherwise on a point CastRange ahead along the facing.
                    if (targetValue == "This")
                    {
                        NET.GAME_REQ.Request_Skill(0, ActorType.NONE, skillInfo.Info.ID, PLAYER.CurrentActor.transform.forward.x, PLAYER.CurrentActor.transform.forward.z, PLAYER.CurrentActor.transform.position.x, PLAYER.CurrentActor.transform.position.z);
                    }
                    else if (target != null && Vec2.GetRangePower(PLAYER.CurrentActor.Pos, target.Pos) <= Math.Pow(skillInfo.CastRange, 2))
                    {
                        // Vec2.y carries the world z coordinate, as in SkillSearchEnemy where Vec2
                        // is built from forward.x and forward.z.
                        NET.GAME_REQ.Request_Skill(0, ActorType.NONE, skillInfo.Info.ID, PLAYER.CurrentActor.transform.forward.x, PLAYER.CurrentActor.transform.forward.z, target.Pos.x, target.Pos.y);
                    }
                    else
                    {
                        var pos = PLAYER.CurrentActor.transform.position + skillInfo.CastRange * PLAYER.CurrentActor.transform.forward;
                        NET.GAME_REQ.Request_Skill(0, ActorType.NONE, skillInfo.Info.ID, PLAYER.CurrentActor.transform.forward.x, PLAYER.CurrentActor.transform.forward.z, pos.x, pos.z);
                    }
                    break;
                }

            default:
                {
                    break;
                }
        }

        // Running or chasing is stopped so the cast is not overridden by movement, and the pan
        // list is cleared so it does not leak into the next cast.
        if (CurrentActor.CurState == CharacterState.RUN || CurrentActor.CurState == CharacterState.CHASE)
        {
            CurrentActor.ChangeState(CharacterState.IDLE);
        }
        PanTargetList.Clear();
    }

    static public void MoveToTarget(Share.SkillInfo skill, Actor target)
    {
        // Turns the automatic search back on so later CheckSearchMonster calls can cast once the
        // player arrives.
        Search.searchMonster = true;
        NET.GAME_REQ.Move(target.View_Pos);
        IsFindPathInClient = true;
		NET.GAME_REQ.ForceSendMove = true; 
    }

    public static bool IsInSkillRange(Share.SkillInfo info, Actor src, Actor dst)
    {
        var IsInRange = true;
        // A 0.5 margin is taken off the cast range: with CastRange 3, a distance of 2.6 is out of
        // range because the limit is 2.5.
        var CastRange = info.CastRange - 0.5f;
        var Range = (float)Vec2.GetRange(dst.Pos, src.Pos);

        if (Range > CastRange)
        {
            IsInRange = false;
        }

        return IsInRange;
    }

    /// <summary>
    /// Returns null without searching unless the player is in skill-stand. Otherwise it first looks
    /// inside a pan of the given angle toward a point searchRange ahead, then falls back to the
    /// nearest enemy in range. Either way lastSelectedActor is overwritten, even with null.
    /// </summary>
    public static void SkillSearchEnemy(out Actor tempactor, int pan, float searchRange)
    {
        tempactor = null;
        if (!PLAYER.CurrentActor.isSkillStand)
        {
            return;
        }
        Vec2 dirpos = new Vec2();
        // The 0.5 shrink turns a requested range of 10 into 9.5 for both searches.
        searchRange -= 0.5f;
        dirpos = CurrentActor.Pos + new Vec2(CurrentActor.transform.forward.x * searchRange, CurrentActor.transform.forward.z * searchRange);
        PanTargetList.Clear();
        tempactor = CharacterManager.inst.GetNearestEnemyInRangeInPan(CurrentActor.Pos, dirpos, searchRange, pan, PanTargetList);

        if (tempactor == null )
        {
            tempactor = CharacterManager.inst.GetNearestEnemyInRange(CurrentActor.Pos, searchRange);
        }

        lastSelectedActor = tempactor;
    }

    public static int CheckCanUsedEvent()
    {
        var id = -1;
        // Returns the skill ID of the first slot that is unlocked but not equipped, or -1; the
        // loop bound is the by-ID map's size, so every slot it reads must hold a skill.
        for (int i = 0; i < PLAYER.GetBasicSkillsCnt(); i++)
        {
            var skill = GetBasicSkillInfoBySlot(i);
            if (!skill.IsEquipped && !skill.IsLocked)
            {
                id = skill.skillID;
                break;
            }
        }
        return id;
    }

    static public bool SkillUpgradeRedDot //技能升级红点
    {
        get
        {
            // Always false, so the upgrade red dot never shows.
            return false;
        }
    }

    public static int GetAttackTargetID()
    {
        // Searches with the normal attack's SplashRange and Pan first; only when that finds
        // nothing and a charge attack is configured is the charge skill's range and angle tried.
        var attackData = CurrentActorInfo.AttackInfo.CurData;
        var chargeAttackID = CurrentActorInfo.AttackInfo.ChargeAttackID;
        var chargeRange = 0f;
        var chargeAngle = 0;

        if (chargeAttackID != 0)
        {
            var chargeData = DataListManager.inst.GetData("Skill", chargeAttackID);
            chargeRange = chargeData.GetFloat("CastRange");
            chargeAngle = chargeData.GetInt("Pan");
        }

        var attackRange = attackData.GetFloat("SplashRange");
        Actor tempactor;
        SkillSearchEnemy(out tempactor, attackData.GetInt("Pan"), attackRange);

        // IsNeedCharge is reset each call, so it is true only when the charge search alone found
        // the target.
        CurrentActorInfo.AttackInfo.IsNeedCharge = false;

        //蓄力技是否能攻击到
        if (tempactor == null && chargeAttackID != 0)
        {
            SkillSearchEnemy(out tempactor, chargeAngle, chargeRange);
            if (tempactor != null)
            {
                CurrentActorInfo.AttackInfo.IsNeedCharge = true;
                // The current attack ID switches to the charge attack only while IsFirAttackID is
                // set.
                if (CurrentActorInfo.AttackInfo.IsFirAttackID)
                    CurrentActorInfo.AttackInfo.CurID = CurrentActorInfo.AttackInfo.ChargeAttackID;//切换至蓄力技
            }
        }

        // 0 means no target was found.
        if (tempactor == null)
            return 0;

        return tempactor.Info.id;
    }

    public static bool IsAttackID(int id)
    {
        // Integer division gives 0 only when the ID's magnitude is below EmptySkill's, so every ID
        // under that value counts as an attack ID.
        if (id / EmptySkill == 0)
            return true;

        return false;
    }

    public static void AutoAttack(int id = -1)
    {
        var data = DataListManager.inst.GetData("Skill", CurrentActorInfo.AttackInfo.CurID);
        var attackRange = data.GetFloat("SplashRange");

        // A target at or beyond the current attack's SplashRange is dropped to -1.
        if (id != -1)
        {
            var enemy = CharacterManager.inst.GetActor(id);
            var enemyPos = enemy.Pos;
            if (Vec2.GetRange(CurrentActor.Pos, enemyPos) >= attackRange)
            {
                id = -1;
            }
        }

        // While already attacking, the request is queued under a lock for later processing, and
        // the queued message carries no target ID; otherwise the next attack starts at once with
        // id.
        if (CurrentActor.State == CharacterState.ATTACK)
        {
            lock (LocalAtkQueue)
            {
                var msg = new AtkMsg();
                LocalAtkQueue.Enqueue(msg);
            }
        }
        else 
        {
            ChangeToAttackNext(id);
        }
    }
}
