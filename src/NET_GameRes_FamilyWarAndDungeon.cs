/*
 * Turns server replies and notifications about families, family wars and family dungeons into
 * client state and on-screen feedback. Each handler parses its message type from the stream with
 * m_protocol.OnMessageParse, then writes the fields into the FamilyManager, FamilyBattleManager or
 * FamilyDungeonManager singletons and calls that manager's matching notification method, or shows
 * a floating message chosen by the result code. The per-message handlers all return true once
 * handled, while GetSimpleInfo is a shared converter used by the rank handler. Where a handler
 * fills several manager fields, it assigns all of them before calling the manager's update method,
 * so that method sees a complete snapshot.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Message.Server;
using Message.Server.Game.Protocol.ZC;
using System.IO;

public static partial class NET
{
	internal static partial class GAME_RES
	{

        #region Family
        /// <summary>
        /// Handles the reply to a title assignment: result 1 shows the success text and hands
        /// FamilyManager the member's uid, that member's new title and the caller's own title; 47
        /// and 43 pick their own messages; any other code falls through to a generic failure text.
        /// </summary>
        public static bool OnFamilyChangeTitle( MemoryStream stream )
        {
            var changeTitle = m_protocol.OnMessageParse<PKS_ZC_ASSIGN_FAMILY_TITLE>(stream);
            if (changeTitle.result == 1)
            {
                UI.FloatingBox(TEXT.MESSAGE("FamilyChangeTitleSuccess"), 100);

                FamilyManager.Inst.OnRecAssign(changeTitle.memberUid, changeTitle.memberTitle, changeTitle.myTitle);
            }
            else if (changeTitle.result == 47)
            {
                UI.FloatingBox(TEXT.MESSAGE("FamilyJobLimit"), 100);
            }
            else if (changeTitle.result == 43)
            {
                UI.FloatingBox(TEXT.MESSAGE("FamilyAssignLimit"), 100);
            }
            else
            {
                UI.FloatingBox(TEXT.MESSAGE("FamilyChangeTitleFailed " + changeTitle.result), 100);
            }

            // Runs after every branch, so the job operation panel closes whether the assignment
            // succeeded or not.
            UI.GetPanel<Panel_FamilyJobOp>().SetVisible(false,false);

            return true;
        }

        /// <summary>
        /// Handles the reply to accepting applicants: on result 1 each new member record is copied
        /// into a FamilyMemberInfo and the batch goes to FamilyManager together with the
        /// applications to remove.
        /// </summary>
        public static bool OnFamilyApplyAcceptResult( MemoryStream stream )
        {
            var apllyAccept = m_protocol.OnMessageParse<PKS_ZC_FAMILY_APPLICATION_AGREE>(stream);
            if (apllyAccept.result == 1)
            {
                List<FamilyMemberInfo> newMemberList = new List<FamilyMemberInfo>();
                for (int i = 0; i < apllyAccept.newMemberList.Count;i++ )
                {
                    var tmp = apllyAccept.newMemberList[i];
                    var mem = new FamilyMemberInfo();
                    mem.Name = tmp.name;
                    mem.Uid = tmp.uid;
                    mem.HistoryContribution = tmp.contributed;
                    // The message carries only one contribution figure, so current contribution
                    // starts equal to the historical total.
                    mem.Contribution = mem.HistoryContribution;
                    mem.JobID = tmp.job;
                    // The numeric title is cast straight to the member type enum, so the server's
                    // values must line up with that enum.
                    mem.JobType = (FamilyMemberInfo.Type)tmp.title;
                    mem.Level = tmp.level;
                    // DateTime.Parse throws on text it cannot read, which would end the handler
                    // before OnRecAcceptMsg runs for any member of the batch.
                    mem.OfflineTime = DateTime.Parse(tmp.lastLoginTime);
                    mem.Online = tmp.isOnline;

                    newMemberList.Add(mem);
                }
                
                FamilyManager.Inst.OnRecAcceptMsg(apllyAccept.removeApplyList, newMemberList);
            }
            else if (apllyAccept.result == 38)
            {
                UI.FloatingBox(TEXT.MESSAGE("FamilyMemberFull"), 100);
            }
            else if (apllyAccept.result == 37)
            {
                UI.FloatingBox(TEXT.MESSAGE("FamilyAlreadyJoinOther"), 100);
                // Result 37 still sends removeApplyList with an empty member list, so those
                // applications are cleared even though nobody joins.
                List<FamilyMemberInfo> newMemberList = new List<FamilyMemberInfo>();
                FamilyManager.Inst.OnRecAcceptMsg(apllyAccept.removeApplyList, newMemberList);
            }
            else
            {
                UI.FloatingBox(TEXT.MESSAGE("FamilyApplyAcceptErr"), 100);
                // Only the fall-through error closes the application list panel; results 38 and 37
                // leave it open.
                UI.GetPanel<Panel_FamilyApplyList>().SetVisible(false,false);
            }
            
            return true;
        }

        public static bool OnFamilyKick( MemoryStream stream )
        {
            var ret = m_protocol.OnMessageParse<PKS_ZC_KICK_FAMILY_MEMBER>(stream);
            // The member operation panel is hidden before the result is checked, so it closes on
            // success and failure alike.
            UI.GetPanel<Panel_FamilyMemOp>().SetVisible(false,false);
            if (ret.result == 1)
            {
                UI.FloatingBox(TEXT.MESSAGE("FamilyKickSuc"), 100);
                // Only the kicked member's uid is passed on; the reply carries no other member
                // data.
                FamilyManager.Inst.OnRecKick(ret.memberUid);
            }
            else
            {
                UI.FloatingBox(TEXT.MESSAGE("FamilyKickFailed"), 100);
            }
            return true;
        }

        /// <summary>
        /// Builds a FamilyInfo from a family summary record: copies the scalar fields, looks up the
        /// member cap in the FamilyLevel table row keyed by the family level, and records the chief
        /// as both TopOne and the single entry in MemDic, since the summary carries no other
        /// members.
        /// </summary>
        public static FamilyInfo GetSimpleInfo( PKS_ZC_FAMILY_SIMPLE_INFO simpleInfo)
        {
            FamilyInfo fInfo = new FamilyInfo();
            fInfo.Name = simpleInfo.familyName;
            fInfo.Level = simpleInfo.level;
            fInfo.TotalMemCnt = simpleInfo.mamberCount;
            fInfo.ID = simpleInfo.fid;
            fInfo.Applied = simpleInfo.applied;
            fInfo.Declaration = simpleInfo.declaration;
            fInfo.Rank = simpleInfo.rank;
            fInfo.HistoryContribution = simpleInfo.contribution;
            // MaxMem comes from game data rather than the message, so the FamilyLevel table must
            // have a row for every level the server can send.
            DataProperty.Data data = DataProperty.DataListManager.inst.GetData("FamilyLevel", simpleInfo.level);
            fInfo.MaxMem = data.GetInt("MemberCount");
            FamilyMemberInfo topOne = new FamilyMemberInfo();
            topOne.Name = simpleInfo.chiefName;
            topOne.JobID = simpleInfo.chiefJob;
            // The chief's type is fixed to Top here regardless of any title field in the summary.
            topOne.JobType = FamilyMemberInfo.Type.Top;
            topOne.Uid = simpleInfo.chiefUid;
            fInfo.MemDic.Add(topOne.Uid, topOne);
            fInfo.TopOne = topOne;
            fInfo.WeekContribute = simpleInfo.weekContribution;
            return fInfo;
        }

        /// <summary>
        /// Fills a ranking list chosen by ret.type: types 1 and 2 refill FamilyManager's list,
        /// types 3 and 4 refill FamilyBattleManager's list, and any other type changes nothing but
        /// is still reported as handled.
        /// </summary>
        public static bool OnFamilyRank( MemoryStream stream )
        {
            var ret = m_protocol.OnMessageParse<PKS_ZC_FAMILY_RANK>(stream);
            if (ret.type == 1 || ret.type == 2)
            {
                var rankList = FamilyManager.Inst.RankList;
                // Clearing first makes each reply replace the previous ranking instead of
                // appending to it.
                rankList.Clear();

                for( int i=0; i<ret.list.Count;i++ )
                {
                    var tmp = ret.list[i];
                    rankList.Add(GetSimpleInfo(tmp));
                }

                // The caller's own family comes in a separate field and is stored apart from the
                // list, so it is available even when it does not appear in the list.
                FamilyManager.Inst.RankOwnInfo = GetSimpleInfo(ret.myFamily);

                FamilyManager.Inst.OnRecRank();
            }
            else if (ret.type == 3 || ret.type == 4)
            {
                var fbManager = FamilyBattleManager.inst;
                var wrankList = fbManager.RankList;
                wrankList.Clear();

                // The battle ranking keeps at most ten entries: a reply with 25 families keeps the
                // first 10, one with 6 keeps all 6.
                int maxCnt = 10;
                if( ret.list.Count < 10 )
                {
                    maxCnt = ret.list.Count;
                }

                for( int i=0; i<maxCnt;i++ )
                {
                    var tmp = ret.list[i];
                    wrankList.Add(GetSimpleInfo(tmp));
                }

                fbManager.RankOwnInfo = GetSimpleInfo(ret.myFamily);

                fbManager.OnRecRank();
            }
            return true;
        }

        /// <summary>
        /// Handles the bless reply: success plays a sound and shows a message formatted with
        /// ret.contribution, then may announce an extra reward.
        /// </summary>
        public static bool OnFamilyBless( MemoryStream stream )
        {
            var ret = m_protocol.OnMessageParse<PKS_ZC_FAMILY_BLESS>(stream);
            if (ret.result == 1)
            {
                SOUND.PlaySound("Sound/system/quest_count");
                UI.FloatingBox(string.Format(TEXT.MESSAGE("FamilyBlessSuc"), ret.contribution), 100);

                // A nonzero extReward is looked up as an id in the Card table; 0 skips the extra
                // reward message entirely.
                if (ret.extReward != 0)
                {
                    var extReward = DataProperty.DataListManager.inst.GetData("Card", ret.extReward);

                    if (extReward != null)
                    {
                        string itemName = extReward.GetString("ItemName");
                        // The count in the extra reward text comes from ConstConfig row 1, not
                        // from the message.
                        int count = DataProperty.DataListManager.inst.GetData("ConstConfig", 1).GetInt("FamilyBlessExtRewardCount");
                        UI.FloatingBox(string.Format(TEXT.MESSAGE("FamilyBlessExt"),itemName,count), 100);
                    }
                }
            }
            else
            {
                // The failure text is also formatted with ret.contribution, so the failure message
                // can show the amount too.
                UI.FloatingBox(string.Format(TEXT.MESSAGE("FamilyBlessFailed"),ret.contribution), 100);
            }
            return true;
        }

        public static bool OnFamilyEditContent( MemoryStream stream )
        {
            var ret = m_protocol.OnMessageParse<PKS_ZC_FAMILY_CONTENT_EDIT>(stream);
            if (ret.result == 1)
            {
                // On success the content type and new text are handed to FamilyManager; on failure
                // nothing is stored.
                FamilyManager.Inst.OnRecEditContent(ret.type, ret.content);
            }
            else
            {
                UI.FloatingBox(TEXT.MESSAGE("FamilyEditContentFailed"), 100);
            }
            return true;
        }

        public static bool OnFamilyUnlockContribution( MemoryStream stream )
        {
            var ret = m_protocol.OnMessageParse<PKS_ZC_UNFREEZE_FAMILY_CONTRIBUTION>(stream);
            // Only result 25 is treated as a failure here; every other result, including codes not
            // listed, shows the success message.
            if (ret.result == 25)
            {
                UI.FloatingBox(TEXT.LABEL("DiamondNotEnough"), 100);
            }
            else
            {
                UI.FloatingBox(TEXT.MESSAGE("FamilyUnlockSuccess"), 100);
            }
            return true;
        }

        public static bool OnFamilyHelp( MemoryStream stream )
        {
            // The message is read from the stream so it is consumed, and nothing else is updated.
            var ret = m_protocol.OnMessageParse<PKS_ZC_HELP_FAMILY_MEMBER>(stream);
 
            return true;
        }

        /// <summary>
        /// Applies a pushed snapshot of the player's family state: stores id, title, level and the
        /// pending-application flag, refreshes chat and the red-dot event, queues a delayed family
        /// check, then rebuilds per-dungeon state and refreshes the dungeon panel if it is showing.
        /// </summary>
        public static bool OnFamilyInfoChange( MemoryStream stream )
        {
            var ret = m_protocol.OnMessageParse<PKS_ZC_FAMILY_NOTIFY>(stream);
            int oldfamilyId = FamilyManager.Inst.RealTimeFamilyId;
            int newFamilyId = ret.fild;
            FamilyManager.Inst.RealTimeFamilyId = ret.fild;
            FamilyManager.Inst.RealTimeTitle = ret.title;
            FamilyManager.Inst.RealTimeLevel = ret.level;
            FamilyManager.Inst.HasApplyEvent = ret.hasApplication;
            if (UI.IsPanelVisible<Panel_Chat>() )
            {
                UI.GetPanel<Panel_Chat>().UpdateFamilyWidget();
            }

            if (ret.hasApplication)
            {
                // The red-dot event is only raised here; a false hasApplication does not clear it.
                Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Apply].Changed = true;
            }

            // The family check is queued for a later UI refresh instead of running inside the
            // network handler.
            UI.DelayReflushUIMsg msg = new UI.DelayReflushUIMsg(UI.DelayType.CHECK_FAMILY);
            UI.DelayReflushQue.Enqueue(msg);
            // Only a real change, for example id 5 becoming id 7, rebuilds the family chat
            // channel; repeated notifications with the same id skip it.
            if (oldfamilyId != newFamilyId)
            {
                ChatManager.Inst.UpdateFamilyChannel();
            }

            var FamilyDungeonMgr = FamilyDungeonManager.Inst;
            // The reset comes before the loop so the values from this message are applied on top
            // of the reset state rather than being wiped by it.
            FamilyDungeonMgr.ResetDungeonState();
            
            for (int i = 0; i < ret.dungeons.Count; i++)
            {
                var tmpMsg = ret.dungeons[i];
                // The loop only updates existing entries; each DungeonId sent must already be
                // present in Infos or the lookup fails.
                var dungeon = FamilyDungeonMgr.Infos[tmpMsg.DungeonId];

                dungeon.TotalTopDamageName = tmpMsg.AccumulateDamage;
                dungeon.SingleTopDamangeName = tmpMsg.SingleDamage;
                dungeon.FastPassFamilyName = tmpMsg.FirstWin;
                dungeon.RestBlood = tmpMsg.CurrentHp;
                dungeon.MaxBlood = tmpMsg.MaxHp;
                dungeon.MTotalDamage = tmpMsg.Damage;
                dungeon.BattleMemCnt = tmpMsg.playerNum;
                // Only RewardState 1 counts as collected; any other value is stored as false.
                dungeon.RewardGot = tmpMsg.RewardState == 1 ? true : false;
            }

            // Called once after every dungeon entry is written so derived state is computed from
            // the complete set.
            FamilyDungeonMgr.UpdateState();

            // update UI state
            if (UI.IsPanelVisible<Panel_FamilyDungeonItem>())
            {
                var panel = UI.GetPanel<Panel_FamilyDungeonItem>();
                // The dungeon panel is re-initialised only while visible; a hidden panel picks up
                // the new state when next opened.
                panel.Init();
            }

            return true;
        }

        public static bool OnFamilyPractice( MemoryStream stream )
        {
            var ret = m_protocol.OnMessageParse<PKS_ZC_FAMILY_PRACTICE>(stream);
            // Result 1 passes the gained experience and its multiplier to FamilyManager; 55 has
            // its own message; anything else shows the generic failure.
            if (ret.result == 1)
            {
                FamilyManager.Inst.OnRecPractice(ret.exp, ret.multiple);
            }
            else if(ret.result == 55)
            {
                UI.FloatingBox(TEXT.MESSAGE("FamilyNoContribution"), 100);
            }
            else
            {
                UI.FloatingBox(TEXT.MESSAGE("FamilyPracticeFailed"), 100);
            }
            return true;
        }

        /// <summary>
        /// Handles the practice info reply: releases the waiting indicator first, then sets the
        /// experience of each listed practice entry and notifies FamilyManager once.
        /// </summary>
        public static bool OnFamilyPracticeInfo( MemoryStream stream )
        {
            var ret = m_protocol.OnMessageParse<PKS_ZC_FAMILY_PRACTICE_INFO>(stream);
            UI.ReleaseWait();
            for (int i = 0; i < ret.list.Count;i++ )
            {
                var tmp = ret.list[i];
                // Each tmp.id must already exist in PracticeList; entries are updated, never
                // added.
                FamilyManager.Inst.PracticeList[tmp.id].Exp = tmp.exp;
            }
            FamilyManager.Inst.OnRecPracticeInfo();
            return true;
        }

        /// <summary>
        /// Only the fact that an application arrived is used; the message fields are not read, and
        /// the flag and red-dot event are raised.
        /// </summary>
        public static bool OnFamilyNewApplication( MemoryStream stream )
        {
            var ret = m_protocol.OnMessageParse<PKS_ZC_NEW_FAMILY_APPLICANT>(stream);
            FamilyManager.Inst.HasApplyEvent = true;
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Apply].Changed = true;
            return true;
        }

        /// <summary>
        /// This and the following family war handlers only parse their message and pass it whole to
        /// the matching FamilyBattleManager method, which does all of the state work.
        /// </summary>
        public static bool OnFamilyWarList( MemoryStream stream )
        {
            var ret = m_protocol.OnMessageParse<PKS_ZC_FAMILY_WAR_LIST>(stream);
            FamilyBattleManager.inst.Init(ret);
            return true;
        }

        public static bool OnFamilyWarMemberList( MemoryStream stream )
        {
            var ret = m_protocol.OnMessageParse<PKS_ZC_FAMILY_WAR_MEMVER_LIST>(stream);
            FamilyBattleManager.inst.OnMemberList(ret);
            return true;
        }

        public static bool OnFamilySaveWarMemberList( MemoryStream stream )
        {
            var ret = m_protocol.OnMessageParse<PKS_ZC_SAVE_FAMILY_WAR_MEMBER>(stream);
            FamilyBattleManager.inst.OnSaveSubmitList(ret);
            return true;
        }

        public static bool OnFamilyWarGetReward( MemoryStream stream )
        {
            var ret = m_protocol.OnMessageParse<PKS_ZC_GET_FAMILY_WAR_REWARD>(stream);
            FamilyBattleManager.inst.OnGetReward(ret);
            return true;
        }

        public static bool OnFamilyWarEnter( MemoryStream stream )
        {
            var ret = m_protocol.OnMessageParse<PKS_ZC_ENTER_FAMILY_WAR>(stream);
            FamilyBattleManager.inst.OnEnter(ret);
            return true;
        }

        public static bool OnNoticeFamilyWarMember( MemoryStream stream )
        {
            var ret = m_protocol.OnMessageParse<PKS_ZC_NOTICE_FAMILY_WAR_MEMBER>(stream);
            FamilyBattleManager.inst.OnNoticeFamilyMember(ret);
            return true;
        }

        public static bool OnFamilyWarCollect( MemoryStream stream )
        {
            var ret = m_protocol.OnMessageParse<PKS_ZC_COLLECT_ITEM>(stream);
            FamilyBattleManager.inst.OnFamilyWarCollect(ret);
            return true;
        }

        /// <summary>
        /// Builds the end-of-war result: Reset runs first because the four lists below are filled
        /// with Add, so they start from whatever state Reset leaves instead of accumulating across
        /// wars.
        /// </summary>
        public static bool OnFamilyBattleReward( MemoryStream stream )
        {
            var ret = m_protocol.OnMessageParse<PKS_ZC_FAMILY_WAR_REWARD>(stream);
            var fbmgr = FamilyBattleManager.inst;
            fbmgr.Result.Reset();
            fbmgr.Result.Score1 = ret.source1;
            fbmgr.Result.Score2 = ret.source2;
            fbmgr.Result.FName1 = ret.fname1;
            fbmgr.Result.FName2 = ret.fname2;
            // IsWin 1 means a win; every other value is stored as a loss.
            fbmgr.Result.IsWin = ret.IsWin == 1 ? true : false;
            fbmgr.Result.OwnScore = ret.Source;
            fbmgr.Result.OwnCollect = ret.Count;

            for (int i = 0; i < ret.SourceRewards.Count;i++ )
            {
                var tmp = ret.SourceRewards[i];
                int id = tmp.RewardId;
                // ParseReward takes the reward id as text plus its count and returns the item
                // added to the score rewards.
                var item = PLAYER.ParseReward(id.ToString(), tmp.Number);
                fbmgr.Result.ScoreReward.Add(item);
            }

            for (int i = 0; i < ret.WarRewards.Count;i++ )
            {
                var tmp = ret.WarRewards[i];
                var item = PLAYER.ParseReward(tmp.RewardId.ToString(), tmp.Number);
                fbmgr.Result.FamilyReward.Add(item);
            }

            // Player score ranking and collection ranking entries share the BattleMemInfo shape:
            // family id, name and number.
            for( int i=0; i<ret.SourceItems.Count; i++ )
            {
                var tmp = ret.SourceItems[i];
                var sItem = new FamilyBattleManager.BattleMemInfo();
                sItem.Fid = tmp.fid;
                sItem.Name = tmp.name;
                sItem.Score = tmp.num;
                fbmgr.Result.SourceRank.Add(sItem);
            }

            for (int i = 0; i < ret.CountItems.Count;i++ )
            {
                var tmp = ret.CountItems[i];
                var cItem = new FamilyBattleManager.BattleMemInfo();
                cItem.Fid = tmp.fid;
                cItem.Name = tmp.name;
                cItem.Score = tmp.num;
                fbmgr.Result.CollectRank.Add(cItem);
            }

            // The manager is notified only after both reward lists and both rankings are complete.
            fbmgr.OnRecResult();

            return true;
        }

        /// <summary>
        /// Refreshes several war buffs at once: each listed buff gets its remaining time set and
        /// its own update, then the full list of sorts goes to UpdateBuffsInfo in one call.
        /// </summary>
        public static bool OnFamilyBattleBuffsInfo( MemoryStream stream )
        {
            var ret = m_protocol.OnMessageParse<PKS_ZC_FAMILY_WAR_BUFFS>(stream);
            var fbmgr = FamilyBattleManager.inst;
            var list = new List<int>();
            for (int i = 0; i < ret.Buffs.Count;i++ )
            {
                // The sort value indexes buffInfo directly, so it must be a valid key; the time is
                // converted to float seconds of rest time.
                fbmgr.buffInfo[ret.Buffs[i].sort].RestTime = (float)ret.Buffs[i].time;
                fbmgr.UpdateBuffInfo(ret.Buffs[i].sort);
                list.Add(ret.Buffs[i].sort);
            }

            fbmgr.UpdateBuffsInfo(list);

            return true;
        }

        public static bool OnFamilyBattleBuffInfo( MemoryStream stream )
        {
            // Single-buff variant: same per-buff update as one iteration of the batch handler,
            // without the UpdateBuffsInfo call.
            var ret = m_protocol.OnMessageParse<PKS_ZC_ADD_FAMILY_WAR_BUFF>(stream);
            var fbmgr = FamilyBattleManager.inst;
            fbmgr.buffInfo[ret.sort].RestTime = (float)ret.time;
            fbmgr.UpdateBuffInfo(ret.sort);

            return true;
        }

        public static bool OnFamilyBattleInfo( MemoryStream stream )
        {
            var ret = m_protocol.OnMessageParse<PKS_ZC_FAMILY_WAR_SORCE>(stream);
            var fbmgr = FamilyBattleManager.inst;
            // Names and scores are parallel two-element lists: index 0 is the first family, index
            // 1 the second, so both must be cleared and added in the same order.
            fbmgr.FamilyNameList.Clear();
            fbmgr.FamilyNameList.Add(ret.fname1);
            fbmgr.FamilyNameList.Add(ret.fname2);
            fbmgr.FamilyScoreList.Clear();
            fbmgr.FamilyScoreList.Add(ret.source1);
            fbmgr.FamilyScoreList.Add(ret.source2);
            fbmgr.AudienceCnt = ret.obsercerCount;

            // Both top lists are cleared and rebuilt from this message, keyed by player name.
            fbmgr.top3ScoreDic.Clear();
            for (int i = 0; i < ret.Sources.Count;i++ )
            {
                var tmpItem = ret.Sources[i];
                FamilyBattleManager.BattleMemInfo tmpInfo = new FamilyBattleManager.BattleMemInfo();
                tmpInfo.Name = tmpItem.name;
                tmpInfo.Score = tmpItem.num;
                tmpInfo.Fid = tmpItem.fid;
                fbmgr.top3ScoreDic.Add(tmpItem.name, tmpInfo);
            }
            fbmgr.top3CollectionDic.Clear();
            for (int i = 0; i < ret.Count.Count; i++)
            {
                var tmpItem = ret.Count[i];
                FamilyBattleManager.BattleMemInfo tmpInfo = new FamilyBattleManager.BattleMemInfo();
                tmpInfo.Name = tmpItem.name;
                tmpInfo.Score = tmpItem.num;
                tmpInfo.Fid = tmpItem.fid;
                fbmgr.top3CollectionDic.Add(tmpItem.name, tmpInfo);
            }

            // Called once after names, scores, audience count and both top lists are set.
            fbmgr.UpdateBattleInfo();
            return true;
        }

        /// <summary>
        /// Handles the observer reward reply: on SUCCESS the FamilyWar text is split into
        /// '|'-separated entries, each split on ':' into at least three fields, and turned into a
        /// display name plus the third field before being shown by a coroutine.
        /// </summary>
        public static bool OnFamilyBattleOBReward( MemoryStream stream )
        {
            var ret = m_protocol.OnMessageParse<PKS_ZC_GET_FAMILY_WAR_OBSERVER_REWARD>(stream);
            if (ret.Result == PKS_ZC_GET_FAMILY_WAR_OBSERVER_REWARD.RESULT.SUCCESS)
            {
                List<string[]> lst = new List<string[]>();

                string[] items = ret.FamilyWar.Split('|');
                for ( int i=0; i<items.Length;i++ )
                {
                    string[] msg = new string[2];
                    // The id from the first field chooses the name source: below 1000 it is a coin
                    // name, strictly between 40000000 and 50000000 a Pet table entry, anything
                    // else a Card table entry; an entry like "45000000:0:2" yields the pet's name
                    // and "2".
                    int itemID = ZALVEROUtil.ToInt(items[i].Split(':')[0]);
                    // The second field is never read; an entry with fewer than three fields throws
                    // here.
                    msg[1] = items[i].Split(':')[2];

                    if( itemID < 1000 )
                    {
                        msg[0] = Coin.QueryCoinNameCN(itemID);
                    }
                    else if (itemID > 40000000 && itemID < 50000000)
                    {
                        var petdata = DataProperty.DataListManager.inst.GetData("Pet", itemID);
                        msg[0] = petdata.GetString("PetName");
                    }
                    else 
                    {
                        var itemData = DataProperty.DataListManager.inst.GetData("Card", itemID);
                        msg[0] = itemData.GetString("ItemName");
                    }
                    lst.Add(msg);
                }
                // The collected name and value pairs are handed to GameManager's DoMsg, run as a
                // coroutine.
                GameManager.inst.StartCoroutine(GameManager.inst.DoMsg(lst));
            }

            // This is a separate check, not an else branch, so results other than SUCCESS and
            // ERROR show nothing.
            if (ret.Result == PKS_ZC_GET_FAMILY_WAR_OBSERVER_REWARD.RESULT.ERROR)
            {
                UI.FloatingBox(TEXT.MESSAGE("FBObserverRewardFailed"), 100);
            }

            return true;
        }

        public static bool OnFamilyDungeonEnter( MemoryStream stream )
        {
            var ret = m_protocol.OnMessageParse<PKS_ZC_ENTER_FAMILY_DUNGEON>(stream);
            // FULL and COUNT_ERROR show their own messages; any other result shows raw text with
            // the result value appended.
            if (ret.Result == PKS_ZC_ENTER_FAMILY_DUNGEON.RESULT.FULL)
            {
                UI.FloatingBox(TEXT.MESSAGE("FullPC"), 100);
            }
            else if (ret.Result == PKS_ZC_ENTER_FAMILY_DUNGEON.RESULT.COUNT_ERROR)
            {
                UI.FloatingBox(TEXT.MESSAGE("NOTENOUGH_DUNGEONENTEREDTIME"), 100);
            }
            else
            {
                UI.FloatingBox("FamilyDungeonErr " + ret.Result, 100);
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the first-clear history as exactly FirPassShowCnt rows keyed 0 to n-1: with 5
        /// rows and 2 records, rows 0 and 1 get rank 1 and 2 with names, rows 2 to 4 get ranks 3 to
        /// 5 with empty names; records beyond the row count are ignored.
        /// </summary>
        public static bool OnFamilyDungeonRecFastPassHis( MemoryStream stream )
        {
            var ret = m_protocol.OnMessageParse<PKS_ZC_FAMILY_DUNGEON_FIRST_WIN_LIST>(stream);
            var mgr = FamilyDungeonManager.Inst;
            mgr.PassedFamily.Clear();

            for( int i=0; i<mgr.FirPassShowCnt; i++ )
            {
                FamilyDungeonManager.PassFamilyInfo info = new FamilyDungeonManager.PassFamilyInfo();
                if (i < ret.Infos.Count)
                {
                    info.CheifName = ret.Infos[i].chiefName;
                    info.FamilyName = ret.Infos[i].familyName;
                    // Padding rows skip this, so their PassTime keeps its default value; an
                    // unreadable time string throws here.
                    info.PassTime = DateTime.Parse(ret.Infos[i].time);
                    info.Rank = i + 1;
                }
                else
                {
                    info.CheifName = string.Empty;
                    info.FamilyName = string.Empty;
                    info.Rank = i + 1;
                }
                mgr.PassedFamily.Add(i, info);
            }

            mgr.OnRecFastPassHis();
            return true;
        }

        public static bool OnFamilyDungeonRecSingleHis( MemoryStream stream )
        {
            var ret = m_protocol.OnMessageParse<PKS_ZC_FAMILY_DUNGEON_SINGLE_DAMAGE_LIST>(stream);
            var mgr = FamilyDungeonManager.Inst;
            mgr.SingleDamage.Clear();

            // Own-record defaults are set before the loop, so if the player is not among the shown
            // rows the rank stays 10000 and damage 0.
            mgr.MSingleHis.Rank = 10000;
            mgr.MSingleHis.Damage = 0;

            // Same padding scheme as the first-clear history: SingleShowCnt rows, blank names
            // where the reply has fewer entries.
            for( int i=0; i<mgr.SingleShowCnt; i++ )
            {
                FamilyDungeonManager.DamageInfo info = new FamilyDungeonManager.DamageInfo();

                if (i < ret.Infos.Count)
                {
                    info.Rank = i + 1;
                    info.Damage = (ulong)ret.Infos[i].singleDamage;
                    info.Name = ret.Infos[i].name;
                    // The portrait name is built from the Job table's type field for the entry's
                    // job, so every job sent must exist there.
                    info.Hud = "hud_face_" + DataProperty.DataListManager.inst.GetData("Job", ret.Infos[i].job).GetString("type");
                    // Only rows within SingleShowCnt are checked for the current player's uid.
                    if (PLAYER.CurrentActorInfo.uid == ret.Infos[i].uid)
                    {
                        mgr.MSingleHis.Rank = i + 1;
                        mgr.MSingleHis.Damage = (ulong)ret.Infos[i].singleDamage;
                    }
                }
                else
                {
                    info.Name = string.Empty;
                    info.Rank = i + 1;
                }
                mgr.SingleDamage.Add(i, info);
            }

            mgr.OnRecSingleDamageHis();
            return true;
        }

        /// <summary>
        /// Merges a page of the accumulated damage ranking into TotalDamage without clearing it, so
        /// successive pages extend the list; existing uids are updated in place and new ones added.
        /// </summary>
        public static bool OnFamilyDungeonRecFamilyDamageHis( MemoryStream stream )
        {
            var ret = m_protocol.OnMessageParse<PKS_ZC_FAMILY_DUNGEON_ACCUMULATE_DAMAGE_LIST>(stream);
            var mgr = FamilyDungeonManager.Inst;
            // The server's own rank and damage are stored first and overwritten below only if the
            // player appears as a new entry in this page.
            mgr.MFamilyHis.Rank = ret.rank;
            mgr.MFamilyHis.Damage = ret.myself.accumulateDamage;
            mgr.TotalDamageRankCnt = ret.totle;
            // Ranks continue after what is already stored: with 20 entries held, a page of 10 gets
            // ranks 21 to 30. cnt is read once, so entries added in this loop do not shift it.
            int cnt = mgr.TotalDamage.Count;
            for( int i=0; i<ret.Infos.Count; i++ )
            {
                var tmp = ret.Infos[i];
                if (mgr.TotalDamage.ContainsKey(ret.Infos[i].uid))
                {
                    mgr.TotalDamage[tmp.uid].Damage = tmp.accumulateDamage;
                    // An existing entry also gets the rank of its position in this page, cnt + i +
                    // 1.
                    mgr.TotalDamage[tmp.uid].Rank = cnt + i + 1;
                }
                else
                {
                    FamilyDungeonManager.DamageInfo info = new FamilyDungeonManager.DamageInfo();
                    info.Rank = cnt + i + 1;
                    info.Damage = ret.Infos[i].accumulateDamage;
                    info.Name = ret.Infos[i].name;
                    info.Hud = "hud_face_" + DataProperty.DataListManager.inst.GetData("Job", ret.Infos[i].job).GetString("type");
                    info.Uid = ret.Infos[i].uid;
                    if (PLAYER.CurrentActorInfo.uid == ret.Infos[i].uid)
                    {
                        mgr.MFamilyHis.Rank = cnt + i + 1;
                        mgr.MFamilyHis.Damage = ret.Infos[i].accumulateDamage;
                    }
                    mgr.TotalDamage.Add(info.Uid, info);
                }
            }
            
            mgr.OnRecFamilyDamageHis();
            return true;
        }


        #endregion Family

        
    }

    
}
