/*
 * Keeps the client's quest state in static dictionaries fed by server quest messages. Init loads
 * the full lists, UpdateQuest applies each change or adds a new quest, and RemoveQuest and
 * OnComplete drop quests; most of these paths end by refreshing the quest panel. Quests of most
 * types sit in questDic, with the current main and camp quests also held in their own fields,
 * while camp daily quests sit in campDailyDic, which Init and ReflushOrder put completed-first.
 * After an update, a coroutine may resume auto-commit of the quest half a second later, unless a
 * guide, a panel or a dungeon has turned auto-commit off. A separate treasure flow moves the
 * player to a target, then counts kills of spawned monsters before reporting back to the server.
 */
#pragma warning disable 414
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using DataProperty;
using Message.Server.Game.Protocol.ZC;
using Util;

public class QuestManager
{
	public static Quest curQuest = null;
	public static Quest curMainQuest = null;
	/// <summary>
	/// Keyed by quest id; holds main, branch, party, activity, treasure and camp quests, but not
	/// camp daily quests.
	/// </summary>
	public static Dictionary<int, Quest> questDic = new Dictionary<int, Quest>();
	public static Quest campBuildQuest = null;
    /// <summary>
    /// Camp daily quests, keyed by quest id; Init and ReflushOrder replace it with a re-sorted
    /// copy, so hold no long-lived reference to the old instance.
    /// </summary>
    public static Dictionary<int, Quest> campDailyDic = new Dictionary<int, Quest>();
    /// <summary>
    /// Set by GetLevelLimitTips to the icon of the tip row it returns.
    /// </summary>
    public static string LimitIcon = "";

    /// <summary>
    /// True as soon as any camp daily quest is both showable and complete; an empty dictionary
    /// gives false.
    /// </summary>
    public static bool RedDot
    {
        get
        {
            foreach (var card in campDailyDic)
            {
                if (card.Value.CanShow && card.Value.IsComplete)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Clears the camp quest only when it is still keyed in questDic; the UI refresh runs either
    /// way.
    /// </summary>
    public static void RemoveCampBuildQuest()
    {
        if (campBuildQuest != null && questDic.ContainsKey(campBuildQuest.ID))
        {
            PLAYER.questRemoveFlag = true;
            questDic.Remove(campBuildQuest.ID);
            campBuildQuest = null;
        }
        ReflushQuestUI();
    }
    /// <summary>
    /// Rebuilds questDic from the server list; Dictionary.Add throws if a quest id repeats. The
    /// last MAIN entry in the list wins curMainQuest, and the camp quest becomes the player's
    /// current quest only if none is set yet.
    /// </summary>
    public static void Init(List<PKS_ZC_QUEST> list, List<PKS_ZC_QUEST> camp_list)
	{
        questDic.Clear();
		for (int i=0; i<list.Count; i++)
		{
            var quest_info = list[i];
			Quest quest = new Quest(quest_info);
            questDic.Add(quest_info.quest_id, quest);
			if(quest.Type == Type_Quest.MAIN)
			{
				curMainQuest = quest;
			}
			else if(quest.Type == Type_Quest.CAMP)
			{
				campBuildQuest = quest;
				if (PLAYER.curQuestInfo == null)
				{
					PLAYER.curQuestInfo = campBuildQuest;
				}
			}
		}

		for (int i=0; i<camp_list.Count; i++)
		{
            var camp_info = camp_list[i];
            Quest quest = new Quest(camp_info);
            campDailyDic.Add(camp_info.quest_id, quest);
		}
        //按完成,ID,键升序 排序
        var sortList = campDailyDic.ToList().OrderByDescending(card => card.Value.IsComplete).ThenBy(card => card.Value.ID).ThenBy(key => key.Key).ToDictionary(value => value.Key, value => value.Value);
        campDailyDic = sortList;

        ReflushQuestUI();
    }

    /// <summary>
    /// Applies the same completed-first ordering as Init to campDailyDic and refreshes the quest
    /// panel.
    /// </summary>
    public static void ReflushOrder()
    {
        //按完成,ID,键升序 排序
        var sortList = campDailyDic.ToList().OrderByDescending(card => card.Value.IsComplete).ThenBy(card => card.Value.ID).ThenBy(key => key.Key).ToDictionary(value => value.Key, value => value.Value);
        campDailyDic = sortList;
        ReflushQuestUI();
    }

    /// <summary>
    /// Turns auto-commit off when the active guide is triggered by this quest (unless its start
    /// type is 2), or when a dungeon mode or one of the listed panels would be interrupted by
    /// auto-continuing.
    /// </summary>
    static void CheckStopAutoCommit(int questID)
    {
        if(Singleton<GuideManager>.inst.CurGuideInfo != null && Singleton<GuideManager>.inst.CurGuideInfo.Trigger.TaskReq == questID &&
            Singleton<GuideManager>.inst.CurGuideInfo.Trigger.StartType != 2)
        {
            PLAYER.AutoCommitQuest = false;
        }

        //做一些叉掉面板或者副本后可以解除自动循环任务的面板
        if(UI.GetPanel<Panel_MenuUnLock>().IsVisible() ||
            PLAYER.DungeonModeInfo != PLAYER.DungeonMode.None ||
            UI.IsPanelVisible<Panel_GiftPack>() ||
            UI.IsPanelVisible<Panel_Popup>())
        {
            PLAYER.AutoCommitQuest = false;
        }
    }

    /// <summary>
    /// Routes one server quest update: existing questDic quest, existing camp daily quest, new camp
    /// daily quest, or another new quest by Tag. Some branches return early and skip the menu
    /// refresh at the end.
    /// </summary>
    public static void UpdateQuest(PKS_ZC_QUEST msg)
	{
        // Without an actor the message is queued as an UPDATE_QUEST delay entry so it can be
        // applied later instead of dropped.
        if (PLAYER.CurrentActor == null)
        {
            UI.DelayReflushUIMsg q = new UI.DelayReflushUIMsg(UI.DelayType.UPDATE_QUEST, null);
            q.Param = msg;
            UI.DelayReflushQue.Enqueue(q);
            return;
        }

        CheckStopAutoCommit(msg.quest_id);

        if (questDic.ContainsKey(msg.quest_id))
        {
            questDic[msg.quest_id].Update(msg);
            if (questDic[msg.quest_id].Type == Type_Quest.MAIN)
            {
                curMainQuest = questDic[msg.quest_id];
            }
            else if (questDic[msg.quest_id].Type == Type_Quest.PARTY)
            {
                if (msg.is_complete && UI.GetPanelExist<Panel_PlayerInfoSimple>() != null && PLAYER.CurrentActor != null)
                {
                    UI.GetPanel<Panel_PlayerInfoSimple>().action.CheckCharEvent();
                }
            }
            else if (questDic[msg.quest_id].Type == Type_Quest.ACTIVITY)
            {
                // Activity quests hand off to ActivityManager and return, so neither the quest
                // panel refresh, auto-continue nor the menu update runs for them.
                DataProperty.Data data = DataListManager.inst.GetData("Quest", msg.quest_id);
                ActivityManager.Invalidate(data, msg);
                return;
            }
            else if (questDic[msg.quest_id].Type == Type_Quest.TREASURE)
            {
                // A completed treasure quest with no complete_trigger NPC is reported to the
                // server at once and goes no further.
                var trigger = questDic[msg.quest_id].data.GetString("complete_trigger");
                if (msg.is_complete && string.IsNullOrEmpty(trigger))
                {
                    NET.GAME_REQ.QuestComplete(msg.quest_id);
                    return;
                }
            }
            

            if (questDic[msg.quest_id].IsKillType)
            {
                if (msg.is_complete)
                {
                    string mStr = TEXT.LABEL("MissionFinish");
                    // Inline bracket tags set off the suffix text and are closed by [-].
                    string str = questDic[msg.quest_id].Name + "[7adb4c]" + mStr + "[-]";  
                    UI.MessageLine_Reward(str, 0.5f, SOUND_PATH.QuestSuccess);
                }
                else if (msg.complete_count > 0)
                {
                    // Progress text, e.g. complete_count 3 of TotalCnt 10 gives "(3/10)" after the
                    // objective; a zero count shows nothing.
                    string count = "(" + msg.complete_count + "/" + questDic[msg.quest_id].TotalCnt + ")";
                    string str = questDic[msg.quest_id].Objective + "[C2B6A7]" + count + "[-]";
                    UI.MessageLine_Reward(str, 0.5f, SOUND_PATH.QuestCount);
                }
            }
            else if (questDic[msg.quest_id].IsCollectType)
            {
                if (msg.is_complete)
                {
                    string mStr = TEXT.LABEL("MissionFinish");
                    string str = questDic[msg.quest_id].Name + "[7adb4c]" + mStr + "[-]";
                    // Collect quests pass 0.1f where kill quests pass 0.5f.
                    UI.MessageLine_Reward(str, 0.1f, SOUND_PATH.QuestSuccess);
                }
                else if (msg.complete_count > 0)
                {
                    string count = "(" + msg.complete_count + "/" + questDic[msg.quest_id].TotalCnt + ")";
                    string str = questDic[msg.quest_id].Objective + "[C2B6A7]" + count + "[-]";
                    UI.MessageLine_Reward(str, 0.1f, SOUND_PATH.QuestCount);
                }
            }
            ReflushQuestUI();
            // Auto-continue is started only after the panel refresh and reads the quest object
            // captured here.
            Singleton<GameManager>.inst.StartCoroutine(CheckAutoContinueQuest(questDic[msg.quest_id], msg));
        }
        else if(campDailyDic.ContainsKey(msg.quest_id))
        {
            // Camp daily messages use the quest Name, not the Objective, in the progress line, and
            // refresh only the detail panel's second tab.
            campDailyDic[msg.quest_id].Update(msg);
            if (campDailyDic[msg.quest_id].IsKillType)
            {
                if (msg.is_complete)
                {
                    string mStr = TEXT.LABEL("MissionFinish");
                    string str = campDailyDic[msg.quest_id].Name + "[7adb4c]" + mStr + "[-]";
                    UI.MessageLine_Reward(str, 0.5f, SOUND_PATH.QuestSuccess);
                }
                else if (msg.complete_count > 0)
                {
                    string count = "(" + msg.complete_count + "/" + campDailyDic[msg.quest_id].TotalCnt + ")";
                    string str = campDailyDic[msg.quest_id].Name + "[C2B6A7]" + count + "[-]";
                    UI.MessageLine_Reward(str, 0.5f, SOUND_PATH.QuestCount);
                }
            }
            else if (campDailyDic[msg.quest_id].IsCollectType)
            {
                if (msg.is_complete)
                {
                    string mStr = TEXT.LABEL("MissionFinish");
                    string str = campDailyDic[msg.quest_id].Name + "[7adb4c]" + mStr + "[-]";
                    UI.MessageLine_Reward(str, 0.1f, SOUND_PATH.QuestSuccess);
                }
                else if (msg.complete_count > 0)
                {
                    string count = "(" + msg.complete_count + "/" + campDailyDic[msg.quest_id].TotalCnt + ")";
                    string str = campDailyDic[msg.quest_id].Name + "[C2B6A7]" + count + "[-]";
                    UI.MessageLine_Reward(str, 0.1f, SOUND_PATH.QuestCount);
                }
            }
            UI.GetPanel<Panel_QuestDetail>().UpdateTab2();
        }
        else if (msg.Tag == (int)Type_Quest.CAMP_DAILY)
        {
            Quest quest = new Quest(msg);
            campDailyDic.Add(msg.quest_id, quest);
            UI.GetPanel<Panel_QuestDetail>().UpdateTab2();
        }
        else
        {
            // Only these five tags create a questDic entry here; CAMP is handled below and any
            // other tag adds nothing.
            if (msg.Tag == (int)Type_Quest.MAIN || msg.Tag == (int)Type_Quest.BRUNCH || msg.Tag == (int)Type_Quest.PARTY 
                || msg.Tag == (int)Type_Quest.ACTIVITY || msg.Tag == (int)Type_Quest.TREASURE)
            {
                Quest quest = new Quest(msg);
                questDic.Add(msg.quest_id, quest);
                ReflushQuestUI();
                if (msg.Tag == (int)Type_Quest.ACTIVITY)
                {
                    DataProperty.Data data = DataListManager.inst.GetData("Quest", msg.quest_id);
                    ActivityManager.Invalidate(data, msg);
                    return;
                }
                else if(msg.Tag == (int)Type_Quest.MAIN)
                {
                    curMainQuest = quest;
                    // This id returns right after becoming the main quest, skipping the
                    // transformer check, auto-continue and the menu update.
                    if (msg.quest_id == 11410)
                    {
                        return;
                    }
                    if (msg.quest_id == 10400)
                    {
                        UI.GetPanel<Panel_PlayerInfoSimple>().Function_RedDot();
                    }
                    // Restarts the transformer update when the quest's Transformer_Type and the
                    // actor's transformed state disagree, i.e. a type is set but the actor is not
                    // transformed, or no type is set but the actor is.
                    if ((curMainQuest.Transformer_Type != string.Empty && !PLAYER.CurrentActor.isTransformer) ||
                        (curMainQuest.Transformer_Type == string.Empty && PLAYER.CurrentActor.isTransformer))
                    {
                        Singleton<CharacterManager>.inst.StartCoroutine(Singleton<CharacterManager>.inst.UpdateTransformer(PLAYER.CurrentActorInfo));
                    }
                }
                else if(msg.Tag == (int)Type_Quest.BRUNCH)
                {
                    string str = msg.quest_id.ToString();
                    // Takes the last decimal digit of the id; e.g. 20031 ends in "1" and returns
                    // before auto-continue, while 20032 goes on.
                    string lastCode = str.Substring(str.Length - 1, 1);
                    if (lastCode == "1")
                    {
                        return;
                    }
                }
                Singleton<GameManager>.inst.StartCoroutine(CheckAutoContinueQuest(questDic[msg.quest_id], msg));
            }
            else if(msg.Tag == (int)Type_Quest.CAMP)
            {
                // A new camp quest replaces campBuildQuest and shows the daily camp notice, but
                // does not start auto-continue.
                Quest quest = new Quest(msg);
                questDic.Add(quest.ID, quest);
                campBuildQuest = quest;
                //每日提示
                NoticeManager.Inst.ShowDailyNotice(DailyNoticeType.CampMission, string.Empty);
                ReflushQuestUI();
            }
        }
        UI.GetPanel<Panel_PlayerInfoSimple>().action.UpdateMenuItems(true);
    }

	/// <summary>
	/// Collects matches first because removing from a Dictionary while enumerating it throws. The
	/// argument id is then removed from both dictionaries, and the remove flag is set once per
	/// questDic removal.
	/// </summary>
	public static void RemoveQuest(int quest_id)
	{
        List<int> tempList = new List<int>();
        foreach (var card in questDic)
        {
            if(card.Value.ID == quest_id)
            {
                tempList.Add(quest_id);
            }
        }
        int i = 0;
        for (i = 0; i < tempList.Count; i++)
        {
            PLAYER.questRemoveFlag = true;
            questDic.Remove(tempList[i]);
        }
        tempList.Clear();
        foreach (var card in campDailyDic)
        {
            if (card.Value.ID == quest_id)
            {
                tempList.Add(quest_id);
            }
        }
        for (i = 0; i < tempList.Count; i++)
        {
            campDailyDic.Remove(tempList[i]);
        }
        ReflushQuestUI();
    }

    /// <summary>
    /// Returns the first showable, completed branch quest whose complete_trigger equals the NPC
    /// name, in dictionary enumeration order; null if none.
    /// </summary>
    public static Quest GetCompleteBrunchQuestByNPCName(string npc_name)
    {
        foreach(var card in questDic)
        {
            if(card.Value.data.GetString("complete_trigger") == npc_name && card.Value.Type == Type_Quest.BRUNCH && card.Value.IsComplete && card.Value.CanShow)
            {
                return card.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Same search as the branch version but limited to treasure quests.
    /// </summary>
    public static Quest GetCompleteTreasureQuestByNPCName(string npc_name)
    {
        foreach (var card in questDic)
        {
            if (card.Value.data.GetString("complete_trigger") == npc_name && card.Value.IsComplete && card.Value.Type == Type_Quest.TREASURE && card.Value.CanShow)
            {
                return card.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Matches any quest type, so it may return a branch or treasure quest that the typed searches
    /// would also find.
    /// </summary>
    public static Quest GetCompleteQuestByNPCName(string npc_name)
	{
        foreach (var card in questDic)
        {
			if (card.Value.data.GetString("complete_trigger") == npc_name && card.Value.IsComplete && card.Value.CanShow)
			{
                return card.Value;
			}
        }
        return null;
    }

	public static bool ExistQuest(int quest_id)
	{
        return questDic.ContainsKey(quest_id);
    }

    /// <summary>
    /// Scans QuestLevelTip rows in order and returns the text of the first row whose inclusive
    /// level range holds the actor's level while the main quest ID is at most the row's task. E.g.
    /// min 10, max 20, task 10500, level 15 and main quest 10400 match. Returns null with no actor
    /// info or no match.
    /// </summary>
    public static string GetLevelLimitTips()
    {
        DataProperty.DataList datas = DataListManager.inst.GetDataList("QuestLevelTip");
        foreach(var card in datas)
        {
            int conditionMin = card.Value.GetInt("levelLimitMin");
            int conditionMax = card.Value.GetInt("levelLimitMax");
            int task = card.Value.GetInt("task");
            if (PLAYER.CurrentActorInfo == null)
            {
                break;
            }
            // A tip applies only while a main quest is held.
            if (PLAYER.CurrentActorInfo.level >= conditionMin &&
                PLAYER.CurrentActorInfo.level <= conditionMax &&
                curMainQuest != null && curMainQuest.ID <= task)
            {
                LimitIcon = card.Value.GetString("icon");
                return card.Value.GetString("text");
			}
        }
        return null;
    }

    /// <summary>
    /// Waits 0.5 seconds, then, outside dungeons and only with auto-commit on, either defers the
    /// press through the actor or makes this quest current and pressed before restarting auto mode.
    /// </summary>
    public static IEnumerator CheckAutoContinueQuest(Quest quest, PKS_ZC_QUEST msg, bool afterWrap = false)
    {
        yield return new WaitForSeconds(0.5f);
        var questType = quest.data.GetString("prog_type1");
        if (!PLAYER.IsInDungeon)
        {
            // Triggers qualify only when complete, kills when complete or at zero progress,
            // collects and designated dungeons always, and any type when afterWrap is set.
            if((msg.is_complete && questType == "TRIGGER") ||
                (questType == "KILL" && (msg.is_complete || msg.complete_count == 0))||
                (questType == "COLLECT") || afterWrap || questType == "DESIGNATED_DUNGEON")
            {
                if (PLAYER.AutoCommitQuest)
                {
                    // While a treasure reward is pending or a skill is playing, auto hunt is
                    // stopped and the press is delayed through the actor's coroutine rather than
                    // applied now.
                    if(isTreasureComplete || PLAYER.CurrentActor.m_is_playingskill > 0)
                    {
                        UI.GetPanel<Panel_PlayerInfoSimple>().SetAutoHuntWork(false);
                        PLAYER.DisableAutoHuntMode();
                        PLAYER.CurrentActor.StartCoroutine(PLAYER.CurrentActor.DelayPressQuest(quest));
                    }
                    else
                    {
                        PLAYER.curQuestInfo = quest;
                        PLAYER.curQuestInfo.Pressed = true;
                        PLAYER.DisableAutoHuntMode();
                        PLAYER.ResetAuto(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Drops the finished quest from whichever dictionary holds it, questDic first, then shows the
    /// reward panel when the message carries rewards.
    /// </summary>
    public static void OnComplete(PKS_ZC_INTERACTION_UIOPEN msg)
    {
        if (questDic.ContainsKey(msg.id))
        {
            PLAYER.questRemoveFlag = true;
            questDic.Remove(msg.id);
            ReflushQuestUI();
        }
        else if(campDailyDic.ContainsKey(msg.id))
        {
            campDailyDic.Remove(msg.id);
            UI.GetPanel<Panel_QuestDetail>().UpdateTab2();
        }

        if(msg.RewardIds.Count > 0)
        {
            // Marks the treasure reward as pending, which makes CheckAutoContinueQuest defer its
            // press.
            isTreasureComplete = true;
            var rewardList = GetRewardList(msg.RewardIds, msg.RewardNums);
            var panel_reward = UI.GetPanel<Panel_TreasureReward>();
            panel_reward.Init(rewardList);
            panel_reward.SetVisible(true);
        }
    }

    /// <summary>
    /// Pairs idList and numList by index, so numList must be at least as long as idList. E.g. id
    /// 301 with count 5 builds "301:1:5:5:10000" for PLAYER.ParseReward.
    /// </summary>
    public static List<PLAYER.RewardInfo> GetRewardList(List<int> idList, List<int> numList)
    {
        List<PLAYER.RewardInfo> rewardList = new List<PLAYER.RewardInfo>();
        for (int i = 0; i < idList.Count; i++)
        {
            string rewardSingleInfo = idList[i] + ":1:" + numList[i] + ":" + numList[i] + ":10000";
            PLAYER.RewardInfo rewardInfo = PLAYER.ParseReward(rewardSingleInfo);
            rewardList.Add(rewardInfo);
        }
        return rewardList;
    }

    /// <summary>
    /// Refreshes the quest area only when GetPanelExist returns a panel for Panel_PlayerInfoSimple.
    /// </summary>
    static void ReflushQuestUI()
    {
        if (UI.GetPanelExist<Panel_PlayerInfoSimple>() != null)
        {
            UI.GetPanel<Panel_PlayerInfoSimple>().Invalidate_Quest();
        }
    }

    /// <summary>
    /// An NPC with no quests counts as containing one. Otherwise each listed quest found in either
    /// dictionary overwrites the result, so the last such quest decides it. A goods NPC whose quest
    /// is complete counts only when that quest is the camp quest.
    /// </summary>
    public static bool IsContainsNPCQuest(Share.Actor_Info npcInfo)
    {
        if (npcInfo.questList.Count == 0)
        {
            return true;
        }

        bool isContains = false;
        foreach (var quest in npcInfo.questList)
        {
            if (questDic != null && questDic.ContainsKey(quest))
            {
                if (npcInfo.IsGoods && questDic[quest].IsComplete)
                {
                    if (campBuildQuest != null && quest == campBuildQuest.ID)
                    {
                        isContains = true;
                    }
                    else
                    {
                        isContains = false;
                    }
                }
                else
                {
                    isContains = true;
                }
            }
            else if (campDailyDic != null && campDailyDic.ContainsKey(quest))
            {
                if(npcInfo.IsGoods && campDailyDic[quest].IsComplete)
                {
                    isContains = false;
                }
                else
                {
                    isContains = true;
                }
            }
        }
        return isContains;
    }


    /// <summary>
    /// Clears quest dictionaries, current quests and the treasure kill counters.
    /// </summary>
    public static void Reset()
    {
		campBuildQuest = null;
        questDic.Clear();
		curMainQuest = null;
		PLAYER.curQuestInfo = null;
        campDailyDic.Clear();
        TreasureMonsterID = -1;
        MonsterCount = 0;
        CurKillCnt = 0;
    }
    /// <summary>
    /// Set when a treasure reward panel is shown; makes auto-continue defer its quest press.
    /// </summary>
    public static bool isTreasureComplete = false;
    public static bool FindTreasureState = false;
    public static bool IsTreasuring = false;
    public static Vector3 treasurePos;
    /// <summary>
    /// Monster id spawned by the treasure trigger; -1 when none.
    /// </summary>
    public static int TreasureMonsterID = -1;  //宝箱触发生成的怪物id
    public static int MonsterCount = 0;  //宝箱触发后生成的怪物总数
    public static int CurKillCnt = 0;    //宝箱触发后击杀的怪物的数量
    /// <summary>
    /// Event id sent with Request_TreasureKillMonster once all spawned monsters are killed.
    /// </summary>
    public static int EventID = 0;
    public static int ItemId;
    /// <summary>
    /// Points auto-pathing at the treasure position and clears the current quest. On the same map
    /// it sends a move and shows the search effect once; on another map it records the target map
    /// and puts the actor in the WRAP state.
    /// </summary>
    public static void StartTreasure(int itemId, int mapID, Vector3 targetPos)
    {
        ItemId = itemId;
        FindTreasureState = true;
        treasurePos = targetPos;
        PLAYER.autoDestination = new Util.Vec2(targetPos.x, targetPos.z);
        PLAYER.auto_hunt = false;
        PLAYER.curQuestInfo = null;

        PLAYER.DisableAutoHuntMode();
        if (UI.GetPanel<Panel_PlayerInfoSimple>().IsAutoHunt())
        {
            PLAYER.ResetAuto(false);
        }

        if (Singleton<MapManager>.inst.zoneID == mapID)
        {
            if(PLAYER.SearchTreasure == null)
            {
                // Created only when no effect exists yet, so repeated calls reuse one object.
                PLAYER.SearchTreasure = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_baozang", UI.GetRoot(), true);
            }
            NET.GAME_REQ.Move(targetPos);
            PLAYER.IsFindPathInClient = true;
        }
        else
        {
            PLAYER.WrapToWorldMapIndex = mapID;
            PLAYER.isAutoPathfinding = 0;
            PLAYER.autoPFTarget = "";
            PLAYER.autoPFType = -1;
            PLAYER.CurrentActorInfo.WrapInfo = Share.Actor_Info.QuestWrapStatus.Start;
            PLAYER.CurrentActor.ChangeState(CharacterState.WRAP, true);
        }
    }

    /// <summary>
    /// Asks the server for the random treasure event of the stored item id.
    /// </summary>
    public static void FindTreasureFinish()
    {
        NET.GAME_REQ.Request_TreasureRandomEvent(ItemId);
        IsTreasuring = false;
    }

    /// <summary>
    /// Counts one kill and reports when the count reaches MonsterCount; e.g. with 3 monsters the
    /// third call sends the request, and with 0 the first call does. Counters then reset.
    /// </summary>
    public static void CheckTreasureType3Finish()
    {
        CurKillCnt++;
        if (CurKillCnt >= MonsterCount)
        {
            NET.GAME_REQ.Request_TreasureKillMonster(EventID);
            CurKillCnt = MonsterCount = 0;
            TreasureMonsterID = -1;
        }
    }

    /// <summary>
    /// Returns the first CAMP quest in questDic enumeration order, or null.
    /// </summary>
    public static Quest FindCampCrystalTask()
    {
        Quest task = null;
        foreach(var card in questDic.Values)
        {
            if (card.Type == Type_Quest.CAMP)
            {
                task = card;
                break;
            }
        }
        return task;
    }

    /// <summary>
    /// Looks through COLLECT camp daily quests for the first open one whose ZoneGoods name contains
    /// DEF_PVP.XianFengQ. allDone stays true when none is found.
    /// </summary>
    public static Quest FindCampFlagTask(out bool allDone)
    {
        Quest task = null;
        allDone = true;
        foreach (var card in campDailyDic.Values)
        {
            var progType = card.data.GetString("prog_type1");
            if(progType == "COLLECT")
            {
                var guide = card.data.GetString("Guide");
                // Guide must hold at least two colon-separated fields with an integer second
                // field, or the index or int.Parse throws.
                var guides = guide.Split(':');
                int gid = int.Parse(guides[1]);
                var data = DataListManager.inst.GetData("ZoneGoods", gid);
                if (data.Name.Contains(DEF_PVP.XianFengQ) && !card.IsComplete)
                {
                    allDone = false;
                    task = card;
                    break;
                }
            }
        }
        return task;
    }

    /// <summary>
    /// Reads CampConfig row 1 and opens daily camp quests once the actor meets QuestOpenLevel and
    /// the main quest ID has reached QuestMainId.
    /// </summary>
    public static bool IsCampDailyQuestOpen
    {
        get
        {
            var info = DataListManager.inst.GetData("CampConfig", 1);
            int level = info.GetInt("QuestOpenLevel");
            int mainId = info.GetInt("QuestMainId");
            return PLAYER.CurrentActorInfo.level >= level && curMainQuest != null && curMainQuest.ID >= mainId;
        }
    }
}
