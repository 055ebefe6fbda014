// Reply handlers that GAME_RES.Bind registers for quests, dungeons, the wonderland, the tower, the team boss and the arena.
using System.Collections.Generic;
using System.IO;
using Message.Server.Game.Protocol.ZC;
using Share;
using UnityEngine;

public static partial class NET
{
    internal static partial class GAME_RES
    {
        #region quests
        private static bool QuestInit(MemoryStream stream)
        {
            PKS_ZC_QUEST_LIST msg = m_protocol.OnMessageParse<PKS_ZC_QUEST_LIST>(stream);
            // Main, branch and activity quests are merged into one list in that order.
            List<PKS_ZC_QUEST> list = new List<PKS_ZC_QUEST>(msg.MainList);
            list.AddRange(msg.BranchList);
            list.AddRange(msg.ActicityList);
            // The acquisition and treasure quests are added only when present with a positive
            // quest_id, so a null entry or a zero id is left out.
            if (msg.AcquisitionTask != null && msg.AcquisitionTask.quest_id > 0)
                list.Add(msg.AcquisitionTask);
            if (msg.Treasure != null && msg.Treasure.quest_id > 0)
                list.Add(msg.Treasure);
            // The camp daily entries are cleared before Init, so entries from an earlier list do
            // not remain beside the new ones.
            QuestManager.campDailyDic.Clear();
            QuestManager.Init(list, msg.CampDailyList);
            // The acquisition manager part is optional and is passed to CampManager only when
            // sent.
            if (msg.AcquisitionManager != null)
                CampManager.OnAcquisitionTask(msg.AcquisitionManager);
            return true;
        }

        private static bool OnQuestInfo(MemoryStream stream)
        {
            // A single quest goes to UpdateQuest, the same call used for each entry of an update
            // list.
            QuestManager.UpdateQuest(m_protocol.OnMessageParse<PKS_ZC_QUEST>(stream));
            return true;
        }

        private static bool OnQuestInfoList(MemoryStream stream)
        {
            PKS_ZC_UPDATE_QUESTS msg = m_protocol.OnMessageParse<PKS_ZC_UPDATE_QUESTS>(stream);
            // Removals run before updates, so a quest listed in both ends up present with the
            // update's data.
            foreach (PKS_ZC_QUEST quest in msg.RemoveList)
                QuestManager.RemoveQuest(quest.quest_id);
            foreach (PKS_ZC_QUEST quest in msg.UpdateList)
                QuestManager.UpdateQuest(quest);
            return true;
        }

        /// <summary>A quest can be turned in: its name and a line in the system messages.</summary>
        private static bool OnQuestNotify(MemoryStream stream)
        {
            PKS_ZC_QUEST_NOTIFY msg = m_protocol.OnMessageParse<PKS_ZC_QUEST_NOTIFY>(stream);
            DataProperty.Data data = DataProperty.DataListManager.inst.GetData("Quest", msg.quest_id);
            // A quest id with no Quest row shows nothing. Otherwise the line is the quest title
            // followed by the MissionFinish label, and the bracketed pair colours only that label.
            if (data != null)
                UI.MessageLine_Reward(data.GetString("caption_title") + "[7adb4c]" + TEXT.LABEL("MissionFinish") + "[-]", 0.5f, SOUND_PATH.QuestSuccess);
            return true;
        }

        private static bool OnQuestRemove(MemoryStream stream)
        {
            PKS_ZC_QUEST_REMOVE msg = m_protocol.OnMessageParse<PKS_ZC_QUEST_REMOVE>(stream);
            // A clear-all resets every quest and sets questRemoveFlag. The named quest_id is still
            // removed afterwards, whether or not clear-all was set.
            if (msg.is_clearall)
            {
                QuestManager.Reset();
                PLAYER.questRemoveFlag = true;
            }
            QuestManager.RemoveQuest(msg.quest_id);
            return true;
        }

        /// <summary>A quest moved an actor elsewhere: it plays the warp.</summary>
        private static bool OnQuestPlayWrap(MemoryStream stream)
        {
            PKS_ZC_PLAY_WRAP msg = m_protocol.OnMessageParse<PKS_ZC_PLAY_WRAP>(stream);
            // The warp is scheduled only for an actor this client has; unknown instance ids are
            // ignored.
            if (CharacterManager.inst.GetActor(msg.instanceID) != null)
                CharacterManager.inst.DelayPlayWrap(msg.instanceID);
            return true;
        }

        private static bool OnAcquisitionTask(MemoryStream stream)
        {
            // The acquisition task reply goes straight to CampManager, the same call QuestInit
            // makes when its list carries a manager part.
            CampManager.OnAcquisitionTask(m_protocol.OnMessageParse<PKS_ZC_ACQUISITION_TASK>(stream));
            return true;
        }

        private static bool OnReceiveBuildMession(MemoryStream stream)
        {
            CampManager.OnReceiveBuildMession(m_protocol.OnMessageParse<PKS_ZC_GET_ACQUISITION_TASK>(stream));
            return true;
        }

        private static bool OnRecGuideInfo(MemoryStream stream)
        {
            // The guide id from the message replaces the stored one.
            PLAYER.GuideId = m_protocol.OnMessageParse<PKS_ZC_GUIDE_INFO>(stream).GuideId;
            return true;
        }
        #endregion

        #region dungeons
        private static bool OnChooseMap(MemoryStream stream)
        {
            PKS_ZC_CHOOSE_MAP msg = m_protocol.OnMessageParse<PKS_ZC_CHOOSE_MAP>(stream);
            UI.ReleaseWait();
            // The failure key is built from the enum name, for example "ChooseMap_" followed by
            // the result's name. Success has no further step.
            if (msg.Result != PKS_ZC_CHOOSE_MAP.RESULT.SUCCESS)
                UI.FloatingBox(TEXT.MESSAGE("ChooseMap_" + msg.Result));
            return true;
        }

        /// <summary>Entry refused: its reason. Allowed: the dungeon, its mode and uid are kept for the
        /// zone that the server sends next.</summary>
        private static bool OnEnterDungeon(MemoryStream stream)
        {
            PKS_ZC_ENTER_DUNGEON msg = m_protocol.OnMessageParse<PKS_ZC_ENTER_DUNGEON>(stream);
            UI.ReleaseWait();
            // A refused entry changes none of the player's dungeon state.
            if (msg.Result != PKS_ZC_ENTER_DUNGEON.RESULT.SUCCESS)
            {
                UI.FloatingBox(TEXT.MESSAGE("EnterDungeon_" + msg.Result));
                return true;
            }
            // The uid and the quick-finish flag are stored for every allowed entry, whatever the
            // type.
            PLAYER.DungeonUid = msg.DungeonUid;
            PLAYER.ShowQuickFinish = msg.canQuickFinish;
            // The type picks the mode. Wonderland also stores its info, sets IsFromWonder and
            // calls SetDungeonInClient(true). Arena and Runfor only set the mode. Every other type
            // is a normal dungeon, looked up by DungeonId.
            switch (msg.Type)
            {
                case PKS_ZC_ENTER_DUNGEON.DungeonType.Wonderland:
                    PLAYER.CurWLDungeonInfo = PLAYER.GetWLDungeonInfo(msg.DungeonId);
                    PLAYER.DungeonModeInfo = PLAYER.DungeonMode.WonderLand;
                    PLAYER.IsFromWonder = true;
                    PLAYER.SetDungeonInClient(true);
                    break;
                case PKS_ZC_ENTER_DUNGEON.DungeonType.Arena:
                    PLAYER.DungeonModeInfo = PLAYER.DungeonMode.Arena;
                    break;
                case PKS_ZC_ENTER_DUNGEON.DungeonType.Runfor:
                    PLAYER.DungeonModeInfo = PLAYER.DungeonMode.Runfor;
                    break;
                default:
                    PLAYER.CurDungeonInfo = PLAYER.GetDungeonInfo(msg.DungeonId);
                    PLAYER.DungeonModeInfo = PLAYER.DungeonMode.Dungeon;
                    // SetDungeonInClient(false) runs only for a known dungeon id. An unknown id
                    // still enters, but with CurDungeonInfo null.
                    if (PLAYER.CurDungeonInfo != null)
                        PLAYER.SetDungeonInClient(false);
                    break;
            }
            // DungeonResMode copies the mode chosen above, and OnDungeonResult reads it to decide
            // on the team boss path.
            PLAYER.DungeonResMode = PLAYER.DungeonModeInfo;
            PLAYER.IsInDungeon = true;
            PLAYER.EnteringDungeon = true;
            // The entry flags are set before ResetDungeon is called.
            PLAYER.ResetDungeon();
            Panel_DungeonEntry entry = UI.GetPanelExist<Panel_DungeonEntry>();
            // The entry panel is hidden only when it exists; no panel is created for this.
            if (entry != null)
                entry.SetVisible(false);
            return true;
        }

        private static bool OnDungeonInit(MemoryStream stream)
        {
            // The dungeon states list goes to PLAYER whole.
            PLAYER.UpdateDungeonStates(m_protocol.OnMessageParse<PKS_ZC_DUNGEONSTATES>(stream).DungeonStates);
            return true;
        }

        /// <summary>The result of a dungeon: the team boss one waits for the return to the world, the others
        /// mark the dungeon passed and show the result panel (the tower its own).</summary>
        private static bool OnDungeonResult(MemoryStream stream)
        {
            PKS_ZC_DUNGEON_REWARD msg = m_protocol.OnMessageParse<PKS_ZC_DUNGEON_REWARD>(stream);
            // The branch reads DungeonResMode, which was set on entry; a team boss result skips
            // the star, pass and tower handling entirely.
            if (PLAYER.DungeonResMode == PLAYER.DungeonMode.TeamBoss)
            {
                PLAYER.teamBossResMsg = msg; // shown back in the world (FrameWork_Zone), once the boss-over panel has left the dungeon
                UI.SetVisiblePanel<Panel_WorldBossOver>(true, false);
                return true;
            }
            // An unknown dungeon id skips both the pass and the tower check and falls through to
            // the normal result panel.
            DungeonInfo info = PLAYER.GetDungeonInfo(msg.DungeonId);
            if (info != null && msg.StarCount > 0) // one ended without a star (left unwon) is not passed
            {
                // Stars only grow. A best of 3 with a new 2 keeps 3, and a new 3 after a best of 2
                // records 3.
                info.StarNum = System.Math.Max(info.StarNum, msg.StarCount);
                PLAYER.PassDungeon(info);
            }
            if (info != null && info.DungeonType == (int)DungeonType.Tower) // its waves held and score kept, which TeamManager.RefreshTower keeps current
            {
                // The tower panel is shown without this message: no SetRes call is made for it.
                UI.GetPanel<Panel_TowerResult>().SetVisible(true);
                return true;
            }
            Panel_DungeonRes panel = UI.GetPanel<Panel_DungeonRes>();
            // SetRes runs before SetVisible, so the panel opens already showing this result.
            panel.SetRes(msg);
            panel.SetVisible(true);
            return true;
        }

        /// <summary>Monster drops in the dungeon, added to what the result will show: exp and gold counted, the rest listed.</summary>
        private static bool OnDungeonRewards(MemoryStream stream)
        {
            PKS_ZC_DUNGEON_MONSTER_REWARDS msg = m_protocol.OnMessageParse<PKS_ZC_DUNGEON_MONSTER_REWARDS>(stream);
            // Each reward id is parsed in its text form and sorted by type. EXP and GOLD are
            // summed into PVEExp and PVEGolds, and anything else is appended to PVERewards. For
            // example, two monsters dropping 50 gold each add 100 to PVEGolds. Nothing here resets
            // these totals.
            foreach (PKS_ZC_DUNGEON_MONSTER_REWARD monster in msg.MonsterRewards)
                foreach (PKS_ZC_REWARD_ITEM item in monster.Rewards)
                {
                    PLAYER.RewardInfo reward = PLAYER.ParseReward(item.RewardId.ToString(), item.Number);
                    if (reward.Type == PLAYER.RewardInfo.RewardType.EXP)
                        PLAYER.PVEExp += item.Number;
                    else if (reward.Type == PLAYER.RewardInfo.RewardType.GOLD)
                        PLAYER.PVEGolds += item.Number;
                    else
                        PLAYER.PVERewards.Add(reward);
                }
            return true;
        }

        private static bool OnDungeonRaids(MemoryStream stream)
        {
            PKS_ZC_DUNGEON_RAIDS msg = m_protocol.OnMessageParse<PKS_ZC_DUNGEON_RAIDS>(stream);
            UI.ReleaseWait();
            // A failure stops with a key such as "DungeonRaids_" plus the result name; success
            // hands the whole reply to the entry panel's ShowRaids.
            if (msg.Result != PKS_ZC_DUNGEON_RAIDS.RESULT.SUCCESS)
            {
                UI.FloatingBox(TEXT.MESSAGE("DungeonRaids_" + msg.Result));
                return true;
            }
            UI.GetPanel<Panel_DungeonEntry>().ShowRaids(msg);
            return true;
        }

        private static bool OnDungeonBoxReward(MemoryStream stream)
        {
            PKS_ZC_DUNGEON_AREA_REWARD msg = m_protocol.OnMessageParse<PKS_ZC_DUNGEON_AREA_REWARD>(stream);
            // The success check and the failure key are built here, and ShowBoxReward does the
            // rest.
            ShowBoxReward(msg.Result == PKS_ZC_DUNGEON_AREA_REWARD.RESULT.SUCCESS, msg.Rewards, "DungeonBox_" + msg.Result);
            return true;
        }

        private static void ShowBoxReward(bool ok, List<PKS_ZC_REWARD_ITEM> rewards, string failText)
        {
            // Shared by the dungeon box, wonderland box and pray rewards. The wait is always
            // released; a failure shows only failText.
            UI.ReleaseWait();
            if (!ok)
            {
                UI.FloatingBox(TEXT.MESSAGE(failText));
                return;
            }
            // Builds parallel lists in which index i of both lists belongs to the same item.
            // Rewards (id 5, 2) and (id 9, 1) give ids [5, 9] and nums [2, 1].
            List<int> ids = new List<int>();
            List<int> nums = new List<int>();
            foreach (PKS_ZC_REWARD_ITEM item in rewards)
            {
                ids.Add(item.RewardId);
                nums.Add(item.Number);
            }
            Panel_TreasureReward panel = UI.GetPanel<Panel_TreasureReward>();
            // The panel is filled from QuestManager's reward list before it is made visible.
            panel.Init(QuestManager.GetRewardList(ids, nums));
            panel.SetVisible(true);
        }

        private static bool OnDungeonRestNumber(MemoryStream stream)
        {
            PKS_ZC_RESET_DUNGEON_NUMBER msg = m_protocol.OnMessageParse<PKS_ZC_RESET_DUNGEON_NUMBER>(stream);
            UI.ReleaseWait();
            if (msg.Result != PKS_ZC_RESET_DUNGEON_NUMBER.RESULT.SUCCESS)
            {
                // A failed reset reuses the EnterDungeon_ keys with the result name.
                UI.FloatingBox(TEXT.MESSAGE("EnterDungeon_" + msg.Result));
                return true;
            }
            // The counts update only for a known dungeon, but the entry panel is redrawn either
            // way whenever it exists.
            DungeonInfo info = PLAYER.GetDungeonInfo(msg.DungeonId);
            if (info != null)
            {
                info.CurrentNumber = msg.Number;
                info.ResetNum = msg.ResetNum;
            }
            Panel_DungeonEntry panel = UI.GetPanelExist<Panel_DungeonEntry>();
            if (panel != null)
                panel.Invalidate();
            return true;
        }

        private static bool OnDungeonBuyStamina(MemoryStream stream)
        {
            PKS_ZC_RESET_DUNGEON_STAMINA msg = m_protocol.OnMessageParse<PKS_ZC_RESET_DUNGEON_STAMINA>(stream);
            UI.ReleaseWait();
            // Success and failure both show a floating text; failure keys take the form
            // "BuyStamina_" plus the result name.
            UI.FloatingBox(TEXT.MESSAGE(msg.Result == PKS_ZC_RESET_DUNGEON_STAMINA.RESULT.SUCCESS ? "BuyStaminaSuccess" : "BuyStamina_" + msg.Result));
            return true;
        }

        private static bool OnBenefitDungeonBuy(MemoryStream stream)
        {
            PKS_ZC_BUY_BENEFIT_DUGEON_COUNT msg = m_protocol.OnMessageParse<PKS_ZC_BUY_BENEFIT_DUGEON_COUNT>(stream);
            UI.ReleaseWait();
            // On success the bought type goes to ReflushBenefitRest, but only if a callback has
            // been set.
            if (msg.Result != PKS_ZC_BUY_BENEFIT_DUGEON_COUNT.RESULT.SUCCESS)
                UI.FloatingBox(TEXT.MESSAGE("BuyCount_" + msg.Result));
            else if (PLAYER.ReflushBenefitRest != null)
                PLAYER.ReflushBenefitRest(msg.type);
            return true;
        }

        private static bool OnTeamNormalDungeonBuy(MemoryStream stream)
        {
            PKS_ZC_BUY_TEAM_DUNGEON_COUNT msg = m_protocol.OnMessageParse<PKS_ZC_BUY_TEAM_DUNGEON_COUNT>(stream);
            UI.ReleaseWait();
            // Follows the same flow for team dungeon counts, through ReflushTeamRest.
            if (msg.Result != PKS_ZC_BUY_TEAM_DUNGEON_COUNT.RESULT.SUCCESS)
                UI.FloatingBox(TEXT.MESSAGE("BuyCount_" + msg.Result));
            else if (PLAYER.ReflushTeamRest != null)
                PLAYER.ReflushTeamRest(msg.type);
            return true;
        }

        private static bool OnTowerDungeon(MemoryStream stream)
        {
            // The countdown goes to TeamManager.RefreshTower, which keeps the tower state that
            // OnDungeonResult's tower panel relies on.
            TeamManager.RefreshTower(m_protocol.OnMessageParse<PKS_ZC_DUNGEON_COUNT_DOWN>(stream));
            return true;
        }

        private static bool OnPVEExpBoss(MemoryStream stream)
        {
            PKS_ZC_PVE_EXP_BOSS msg = m_protocol.OnMessageParse<PKS_ZC_PVE_EXP_BOSS>(stream);
            // A boss id missing from ZoneMonster leaves the name empty in the formatted text; the
            // message is still shown.
            DataProperty.Data data = DataProperty.DataListManager.inst.GetData("ZoneMonster", msg.bossId);
            UI.FloatingBox(string.Format(TEXT.MESSAGE("PVEExpBoss"), data != null ? data.GetString("monsterName") : string.Empty));
            return true;
        }

        private static bool OnEnterTeamBossDungeon(MemoryStream stream)
        {
            PKS_ZC_ENTER_TEAM_BOSS_DUNGEON msg = m_protocol.OnMessageParse<PKS_ZC_ENTER_TEAM_BOSS_DUNGEON>(stream);
            // Only result 0 sets the dungeon state, but the message reaches
            // PLAYER.OnEnterTeamBossDungeon for every result.
            if (msg.result == 0)
            {
                // As an entered dungeon's: the boss's zone that the server sends next is its dungeon, whose leave reads its id.
                if (PLAYER.curTBDInfo == null) // a member brought in who never picked the boss: her team's (not the zone's, as Panel_WorldBossEntry's: she may be in town)
                    PLAYER.curTBDInfo = new TeamBossDungeon(PLAYER.GetTeamDungeon(TeamManager.myTeam.teamType).ID, null);
                // curTBDInfo is non-null at this point, having been filled just above when needed,
                // and its DungeonID picks the dungeon info.
                PLAYER.CurDungeonInfo = PLAYER.GetDungeonInfo(PLAYER.curTBDInfo.DungeonID);
                // Both mode fields become TeamBoss, so OnDungeonResult later holds the result back
                // for the world.
                PLAYER.DungeonModeInfo = PLAYER.DungeonResMode = PLAYER.DungeonMode.TeamBoss;
                PLAYER.SetDungeonInClient(false);
                PLAYER.IsInDungeon = true;
                PLAYER.EnteringDungeon = true;
            }
            PLAYER.OnEnterTeamBossDungeon(msg);
            return true;
        }
        #endregion

        #region wonderland
        private static bool OnWonderLandState(MemoryStream stream)
        {
            PKS_ZC_WONDERLAND_STATE msg = m_protocol.OnMessageParse<PKS_ZC_WONDERLAND_STATE>(stream);
            // The wonderland state and pray slots are updated first. The pray panel, if it exists,
            // is then told the current map and degree, and the map is redrawn only when visible.
            PLAYER.UpdateWonderLand(msg);
            PLAYER.SetPrayMonsterInfo(msg.PraySlots);
            Panel_WonderLandPray pray = UI.GetPanelExist<Panel_WonderLandPray>();
            if (pray != null)
                pray.OnPray(msg.PrayMapId, msg.PrayDegree);
            if (UI.IsPanelVisible<Panel_WonderLandMap>())
                UI.GetPanel<Panel_WonderLandMap>().Invalidate();
            return true;
        }

        private static bool OnWonderLandBuyEnterNum(MemoryStream stream)
        {
            PKS_ZC_ADD_WONDERLAND_C_NUMBER msg = m_protocol.OnMessageParse<PKS_ZC_ADD_WONDERLAND_C_NUMBER>(stream);
            UI.ReleaseWait();
            if (msg.Result != PKS_ZC_ADD_WONDERLAND_C_NUMBER.RESULT.SUCCESS)
            {
                UI.FloatingBox(TEXT.MESSAGE("BuyCount_" + msg.Result));
                return true;
            }
            // The server's Number replaces the stored count rather than adding to it. The stage
            // panel is redrawn if it exists.
            PLAYER.WonderLandEnterNumber = msg.Number;
            Panel_WonderLandStage stage = UI.GetPanelExist<Panel_WonderLandStage>();
            if (stage != null)
                stage.Invalidate();
            return true;
        }

        private static bool OnWonderLandPray(MemoryStream stream)
        {
            PKS_ZC_WONDERLAND_PRAYER msg = m_protocol.OnMessageParse<PKS_ZC_WONDERLAND_PRAYER>(stream);
            UI.ReleaseWait();
            if (msg.Result != PKS_ZC_WONDERLAND_PRAYER.RESULT.SUCCESS)
            {
                UI.FloatingBox(TEXT.MESSAGE("Pray_" + msg.Result));
                return true;
            }
            // On success the pray panel receives the map and degree from this reply.
            UI.GetPanel<Panel_WonderLandPray>().OnPray(msg.MapId, msg.Degree);
            return true;
        }

        private static bool OnWonderLandPrayObtain(MemoryStream stream)
        {
            PKS_ZC_GET_PRAYER msg = m_protocol.OnMessageParse<PKS_ZC_GET_PRAYER>(stream);
            // ShowBoxReward handles the wait, the failure text and the reward panel. On success
            // the pray panel is then set back to map 0 and degree 0.
            ShowBoxReward(msg.Result == PKS_ZC_GET_PRAYER.RESULT.SUCCESS, msg.Rewards, "Pray_" + msg.Result);
            if (msg.Result == PKS_ZC_GET_PRAYER.RESULT.SUCCESS)
                UI.GetPanel<Panel_WonderLandPray>().OnPray(0, 0);
            return true;
        }

        private static bool OnWonderLandBoxReward(MemoryStream stream)
        {
            PKS_ZC_AREA_REWARD msg = m_protocol.OnMessageParse<PKS_ZC_AREA_REWARD>(stream);
            // Failures here reuse the DungeonBox_ keys that the dungeon box reply uses.
            ShowBoxReward(msg.Result == PKS_ZC_AREA_REWARD.RESULT.SUCCESS, msg.Rewards, "DungeonBox_" + msg.Result);
            return true;
        }
        #endregion

        #region arena
        private static bool OnBattleEntry(MemoryStream stream)
        {
            PKS_ZC_BATTLE_ENTER msg = m_protocol.OnMessageParse<PKS_ZC_BATTLE_ENTER>(stream);
            UI.ReleaseWait();
            // Rank and used challenges change only on success, but the entry panel is redrawn for
            // every result.
            if (msg.result == PKS_ZC_BATTLE_ENTER.RESULT.SUCCESS)
            {
                PLAYER.rank = msg.rank;
                PLAYER.challengedTime = msg.challenge_time;
            }
            UI.GetPanel<Panel_BattleEntry>().Invalidate();
            return true;
        }

        private static bool OnCheckJJCEnter(MemoryStream stream)
        {
            PKS_ZC_CHECK_ENTER msg = m_protocol.OnMessageParse<PKS_ZC_CHECK_ENTER>(stream);
            // Same as OnBattleEntry without a wait release; this message names the fields Rank and
            // Time.
            if (msg.Result == PKS_ZC_CHECK_ENTER.RESULT.SUCCESS)
            {
                PLAYER.rank = msg.Rank;
                PLAYER.challengedTime = msg.Time;
            }
            UI.GetPanel<Panel_BattleEntry>().Invalidate();
            return true;
        }

        /// <summary>The arena opens with the player's rank and counts, the top three and the opponents.</summary>
        private static bool OnJJCPanelEnter(MemoryStream stream)
        {
            PKS_ZC_JJC_ENTER msg = m_protocol.OnMessageParse<PKS_ZC_JJC_ENTER>(stream);
            UI.ReleaseWait();
            PLAYER.rank = msg.rank;
            PLAYER.yesterdayRank = msg.yesterdayRank;
            PLAYER.challengedTime = msg.challengedTime;
            PLAYER.challengeBuyCnt = msg.boughtTime;
            // Remaining challenges are max plus bought minus used, floored at 0. With max 5,
            // bought 2 and 4 used, 3 remain; with 8 used, the result is -1 and becomes 0.
            PLAYER.challengeCnt = System.Math.Max(0, PLAYER.challengeCntMax + msg.boughtTime - msg.challengedTime);
            Panel_Arena panel = UI.GetPanel<Panel_Arena>();
            // The panel is shown and initialized before the actor lists are filled.
            panel.SetVisible(true);
            panel.Init();
            // The top three are filled only when sent, while the challenger list is always passed
            // on, even when empty.
            if (msg.topList.Count > 0)
                ShowChallengers(msg.topList, panel.UpdateTop3ActorList);
            ShowChallengers(msg.challengerList, panel.UpdateChallengeActorList);
            return true;
        }

        private static bool OnJJCRefreshChallenger(MemoryStream stream)
        {
            PKS_ZC_JJC_REFRESH_CHALLENGER msg = m_protocol.OnMessageParse<PKS_ZC_JJC_REFRESH_CHALLENGER>(stream);
            UI.ReleaseWait();
            // A refresh replaces only the challenger actors through the same conversion used on
            // entry.
            ShowChallengers(msg.challengerList, UI.GetPanel<Panel_Arena>().UpdateChallengeActorList);
            return true;
        }

        /// <summary>
        /// The three maps are keyed by each actor's index in infos, and each holds one value per
        /// pet slot.
        /// </summary>
        private delegate void ChallengerView(List<Actor_Info> infos, Dictionary<int, int[]> petIDs, Dictionary<int, int[]> petLevels, Dictionary<int, int[]> petStars);

        /// <summary>
        /// Turns server challengers into Actor_Info entries plus per-actor pet arrays, then hands
        /// all of them to the given panel method in one call.
        /// </summary>
        private static void ShowChallengers(List<CHALLENGER_INFO> list, ChallengerView view)
        {
            List<Actor_Info> infos = new List<Actor_Info>();
            Dictionary<int, int[]> ids = new Dictionary<int, int[]>();
            Dictionary<int, int[]> levels = new Dictionary<int, int[]>();
            Dictionary<int, int[]> stars = new Dictionary<int, int[]>();
            foreach (CHALLENGER_INFO c in list)
            {
                Actor_Info info = new Actor_Info();
                info.uid = c.uid;
                info.name = c.name;
                info.jobID = c.jobId;
                info.level = c.level;
                info.power = c.power;
                info.rank = c.rank;
                info.headTopId = c.headTop;
                info.headMiddleId = c.headMiddle;
                info.weaponBL = c.weapon;
                info.mountId = c.mount;
                info.rootId = c.root;
                info.isPc = true;
                // The three pet fields become an array so a missing pet gives type id 0 and level
                // 0 in its slot.
                PKS_ZC_PET[] pets = { c.petId1, c.petId2, c.petId3 };
                // n is the index this actor will take in infos, because it is added only at the
                // end of the loop: the first challenger uses key 0, the second key 1.
                int n = infos.Count;
                ids[n] = new int[3];
                levels[n] = new int[3];
                stars[n] = new int[3];
                for (int i = 0; i < 3; i++)
                {
                    ids[n][i] = pets[i] != null ? pets[i].TypeId : 0;
                    levels[n][i] = pets[i] != null ? pets[i].Level : 0;
                }
                // The actor's own petId is the first slot's type, which is 0 when the first pet is
                // missing.
                info.petId = ids[n][0];
                infos.Add(info);
            }
            view(infos, ids, levels, stars);
        }

        private static bool OnShowRankList(MemoryStream stream)
        {
            PKS_ZC_JJC_SHOW_RANK msg = m_protocol.OnMessageParse<PKS_ZC_JJC_SHOW_RANK>(stream);
            List<int> uids = new List<int>(), levels = new List<int>(), ranks = new List<int>(), roots = new List<int>();
            List<string> names = new List<string>(), jobs = new List<string>();
            foreach (PKS_ZC_JJC_PC_RANK_INFO r in msg.rank_info_list)
            {
                uids.Add(r.pc_uid);
                names.Add(r.name);
                levels.Add(r.level);
                // ranks records each entry's position in the reply, starting at 0: the first row
                // gets 0 and the third gets 2.
                ranks.Add(ranks.Count);
                roots.Add(r.Root);
                jobs.Add(r.Job);
            }
            UI.GetPanel<Panel_Arena>().UpdateRankPanel(uids, names, levels, ranks, roots, jobs);
            return true;
        }

        private static bool OnShowArenaFightRecList(MemoryStream stream)
        {
            PKS_ZC_JJC_SHOW_VS_RECORD msg = m_protocol.OnMessageParse<PKS_ZC_JJC_SHOW_VS_RECORD>(stream);
            List<int> uids = new List<int>(), levels = new List<int>(), ranks = new List<int>(), results = new List<int>(), roots = new List<int>(), indexes = new List<int>();
            List<string> names = new List<string>(), times = new List<string>(), jobs = new List<string>();
            foreach (PKS_ZC_JJC_SHOW_VS_RECORD.Record r in msg.recordList)
            {
                uids.Add(r.uid);
                names.Add(r.name);
                levels.Add(r.level);
                times.Add(r.time);
                // rankChange is split into a size and a direction. -5 gives rank 5 and result 0,
                // +3 gives 3 and 1, and 0 counts as 1.
                ranks.Add(System.Math.Abs(r.rankChange));
                results.Add(r.rankChange >= 0 ? 1 : 0);
                roots.Add(r.root);
                jobs.Add(r.jobId);
                indexes.Add(r.index);
            }
            // isRankGoDown is cleared whenever the records are shown.
            PLAYER.isRankGoDown = false;
            UI.GetPanel<Panel_Arena>().UpdateFightRecPanel(uids, names, levels, times, ranks, results, roots, jobs, indexes);
            return true;
        }

        private static bool OnChallengeImmed(MemoryStream stream)
        {
            PKS_ZC_JJC_CHALLENGE_NOW msg = m_protocol.OnMessageParse<PKS_ZC_JJC_CHALLENGE_NOW>(stream);
            // Failure keys take the form "Arena_" plus the result name; success sets the fight
            // button to Fight.
            if (msg.result != PKS_ZC_JJC_CHALLENGE_NOW.RESULT.SUCCESS)
                UI.FloatingBox(TEXT.MESSAGE("Arena_" + msg.result));
            else
                UI.GetPanel<Panel_Arena>().SetFightBtnState(Panel_Arena.FightBtnState.Fight);
            return true;
        }

        private static bool OnBuyChallengeCnt(MemoryStream stream)
        {
            PKS_ZC_JJC_BUY_CHALLENGE msg = m_protocol.OnMessageParse<PKS_ZC_JJC_BUY_CHALLENGE>(stream);
            if (msg.result != PKS_ZC_JJC_BUY_CHALLENGE.RESULT.SUCCESS)
            {
                UI.FloatingBox(TEXT.MESSAGE("Arena_" + msg.result));
                return true;
            }
            // A purchase adds one to both the bought count and the remaining count, consistent
            // with OnJJCPanelEnter's formula, where each bought challenge adds one remaining.
            PLAYER.challengeBuyCnt++;
            PLAYER.challengeCnt++;
            UI.GetPanel<Panel_Arena>().SetFightBtnState(Panel_Arena.FightBtnState.Fight);
            return true;
        }

        /// <summary>The challenge is decided on the server: win or loss and its rewards; the fight itself
        /// comes as the replay (PKS_ZC_JJC_VIDEO).</summary>
        private static bool OnStartChallenge(MemoryStream stream)
        {
            PKS_ZC_JJC_CHALLENGE_RESULT msg = m_protocol.OnMessageParse<PKS_ZC_JJC_CHALLENGE_RESULT>(stream);
            UI.ReleaseWait();
            if (msg.result != PKS_ZC_JJC_CHALLENGE_RESULT.RESULT.SUCCESS)
            {
                UI.FloatingBox(TEXT.MESSAGE("Arena_" + msg.result));
                return true;
            }
            // One challenge is used, never going below 0, and the outcome is kept for the replay.
            PLAYER.challengeCnt = System.Math.Max(0, PLAYER.challengeCnt - 1);
            // An isWin of 1 is a win; any other value is a loss.
            mArenaWin = msg.isWin == 1;
            return true;
        }

        /// <summary>
        /// Written by OnStartChallenge and read by OnShowReply, so the result reply must arrive
        /// before the video. It is false until the first result.
        /// </summary>
        private static bool mArenaWin;

        /// <summary>Replays a fight: the two fighters from info1/info2 and their scripts.</summary>
        private static bool OnShowReply(MemoryStream stream)
        {
            PKS_ZC_JJC_VIDEO msg = m_protocol.OnMessageParse<PKS_ZC_JJC_VIDEO>(stream);
            bool blue1, blue2;
            // info1 is parsed as the blue side with ARENA.FirID, and info2 with ARENA.SecID.
            Actor_Info info1 = ParseReplyCharacterInfo(msg.info1, true, out blue1);
            Actor_Info info2 = ParseReplyCharacterInfo(msg.info2, false, out blue2);
            // Each fighter is bound at a fixed position before the arena panel is hidden.
            Singleton<CharacterManager>.inst.BindPVPPC(info1, new Util.Vec2(998.5f, 1003.3f));
            Singleton<CharacterManager>.inst.BindPVPPC(info2, new Util.Vec2(993.8f, 998.63f));
            UI.SetVisiblePanel<Panel_Arena>(false);
            // No intro actor (id 0) is bound, so none is waited for, as in the friend duel.
            Singleton<JJCManager>.inst.Init(mArenaWin, new List<int> { info1.id, info2.id }, new List<string> { msg.script1, msg.script2 }, false);
            return true;
        }

        /// <summary>One fighter of a replay: "uid,name,jobID,level,hairId,hairColorId,eyeId,weaponBL,weaponBR,headTopId,
        /// headMiddleId,headBottomId,mountId,rootId,hp". The first fighter is ARENA.FirID, the second ARENA.SecID;
        /// isSelfBlue tells the player's side (the first is blue).</summary>
        static Actor_Info ParseReplyCharacterInfo(string text, bool isBlue, out bool isSelfBlue)
        {
            // A null text becomes empty, which splits into one empty field. Missing trailing
            // fields read as 0 or empty, so "7,Hero" gives uid 7, name Hero, an empty job and 0
            // for everything else.
            string[] f = (text ?? string.Empty).Split(',');
            // at(i) parses field i with ZALVEROUtil.ToInt when that field exists, and otherwise
            // returns 0.
            System.Func<int, int> at = i => i < f.Length ? ZALVEROUtil.ToInt(f[i]) : 0;
            Actor_Info info = new Actor_Info();
            info.id = isBlue ? ARENA.FirID : ARENA.SecID;
            info.uid = at(0);
            info.name = f.Length > 1 ? f[1] : string.Empty;
            // The job stays as text, taken directly from the third field.
            info.jobID = f.Length > 2 ? f[2] : string.Empty;
            info.level = at(3);
            info.hairId = at(4);
            info.hairColorId = at(5);
            info.eyeId = at(6);
            info.weaponBL = at(7);
            info.weaponBR = at(8);
            info.headTopId = at(9);
            info.headMiddleId = at(10);
            info.headBottomId = at(11);
            info.mountId = at(12);
            info.rootId = at(13);
            info.hp = at(14);
            info.isPc = true;
            info.type = ActorType.PC;
            // mine is false when no current actor info is set. For the first fighter the flag is
            // true when it is the player. For the second fighter it is true when it is not the
            // player, since the player is then the blue first fighter.
            bool mine = PLAYER.CurrentActorInfo != null && info.uid == PLAYER.CurrentActorInfo.uid;
            isSelfBlue = mine ? isBlue : !isBlue;
            return info;
        }
        #endregion
    }
}
