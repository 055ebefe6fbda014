/*
 * Client-side request senders: each public method creates one PKS_CZ_ packet object, copies its
 * arguments into the packet's fields, and passes it to the shared m_protocol.Send. A few methods
 * take no arguments and instead copy the current character id read from PLAYER. The methods sit
 * inside the partial classes NET and GAME_REQ, which is where m_protocol comes from. Nothing here
 * checks arguments, keeps state of its own, or reads a reply, because every Send result is
 * ignored. Calls are independent of each other, except that the PLAYER-reading methods send
 * whatever id is current at the moment of the call, and RequestConnectToLogin switches scenes
 * instead of sending a packet.
 */
using UnityEngine;
using System;
using System.Collections.Generic;



using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;
public static partial class NET
{
	internal static partial class GAME_REQ
	{
		#region 好友
		/// <summary>
		/// The friend uid is copied into friend_uid unchanged, so zero or a negative value is not
		/// rejected here and reaches Send as given.
		/// </summary>
		public static void Request_SendHeart(int uid)
		{
			PKS_CZ_SEND_HEART req = new PKS_CZ_SEND_HEART();
			req.friend_uid = uid;
			m_protocol.Send(req);
		}

		public static void Request_ReciveHeart(int uid)
		{
			PKS_CZ_RECEIVE_HEART req = new PKS_CZ_RECEIVE_HEART();
			req.friend_uid = uid;
			m_protocol.Send(req);
		}

		/// <summary>
		/// The name is set on Name exactly as passed; a null or empty string is not filtered before
		/// Send.
		/// </summary>
		public static void Request_SearchFriend(string name)
		{
			PKS_CZ_SEARCH_FRIEND req = new PKS_CZ_SEARCH_FRIEND();
			req.Name = name;
			m_protocol.Send(req);
		}

        /// <summary>
        /// No field is set on this packet, so the packet type alone is the request, and this method
        /// reads no answer.
        /// </summary>
        public static void Request_RedDot()
        {
            PKS_CZ_HAS_NEW_HEART req = new PKS_CZ_HAS_NEW_HEART();
            m_protocol.Send(req);
        }

        /// <summary>
        /// The id argument lands in friendUid, a differently cased field from the friend_uid used
        /// by the heart requests above.
        /// </summary>
        public static void Request_FigthWithFriend(int id)
        {
            PKS_CZ_FRIEND_CHALLENGE req = new PKS_CZ_FRIEND_CHALLENGE();
            req.friendUid = id;
            m_protocol.Send(req);
        }

		#endregion

		#region 邮件
		/// <summary>
		/// The open-mailbox packet carries no fields.
		/// </summary>
		public static void Request_EmailOpen()
		{
			PKS_CZ_EMAIL_OPENE_BOX openeBox = new PKS_CZ_EMAIL_OPENE_BOX();
			m_protocol.Send(openeBox);
		}

		/// <summary>
		/// The int email_id is copied into Uid; the attachment request below uses the same field
		/// for the same argument.
		/// </summary>
		public static void Request_EmailDetail(int email_id)
		{
			PKS_CZ_EMAIL_READ readEmail = new PKS_CZ_EMAIL_READ();
			readEmail.Uid = email_id;
			m_protocol.Send(readEmail);
		}

		public static void Request_EmailAttachment(int email_id)
		{
			PKS_CZ_PICKUP_ATTACHMENT topicker = new PKS_CZ_PICKUP_ATTACHMENT();
			topicker.Uid = email_id;
			m_protocol.Send(topicker);
		}

		/// <summary>
		/// Unlike the other mail requests, the id here is 64-bit and goes into ItemUid, and the
		/// flag travels as an integer: isAll true sends IsGetAll = 1, false sends 0.
		/// </summary>
		public static void Request_EmailGet(UInt64 email_id,bool isAll)
		{
			PKS_CZ_GET_EMAILITEMS toget = new PKS_CZ_GET_EMAILITEMS();
			toget.ItemUid = email_id;
			toget.IsGetAll = isAll ? 1 : 0;			
			m_protocol.Send(toget);
		}
		#endregion

		#region 活动
		/// <summary>
		/// The reward kind is the enum nested in the packet type itself, so callers pass a
		/// PKS_CZ_GET_ACTIVITY_REWARD.ActivityType value that is copied to Type.
		/// </summary>
		public static void Request_ActivityGetReward(PKS_CZ_GET_ACTIVITY_REWARD.ActivityType type)
		{
			PKS_CZ_GET_ACTIVITY_REWARD getActivityReward = new PKS_CZ_GET_ACTIVITY_REWARD();
			getActivityReward.Type = type;
			m_protocol.Send(getActivityReward);
		}

		#endregion

		#region 酒馆猎人
		/// <summary>
		/// The tavern hunter and box requests take no arguments. Each one fills InstanceId from
		/// PLAYER.current_character_Id at the time of the call, so the current character must be
		/// set beforehand, or whatever id that field holds is sent.
		/// </summary>
		public static void Request_HunterBuyCnt()
		{
			PKS_CZ_ADD_DEALNUM pks = new PKS_CZ_ADD_DEALNUM();
			pks.InstanceId = PLAYER.current_character_Id;
			m_protocol.Send(pks);
		}

		public static void Request_HunterBuyCard()
		{
			PKS_CZ_CARD_DEAL pks = new PKS_CZ_CARD_DEAL();
			pks.InstanceId = PLAYER.current_character_Id;
			m_protocol.Send(pks);
		}

		public static void Request_HunterInvite()
		{
			PKS_CZ_INVITE_HUNTER pks = new PKS_CZ_INVITE_HUNTER();
			pks.InstanceId = PLAYER.current_character_Id;
			m_protocol.Send(pks);
		}
		#endregion

		#region 酒馆宝箱
		/// <summary>
		/// Same pattern as the hunter requests: InstanceId is read from PLAYER.current_character_Id
		/// when the call runs.
		/// </summary>
		public static void Request_HunterOpenBox()
		{
			PKS_CZ_OPEN_TAVERN_BOX pks = new PKS_CZ_OPEN_TAVERN_BOX();
			pks.InstanceId = PLAYER.current_character_Id;
			m_protocol.Send(pks);
		}

		public static void Request_HunterRefreshBox()
		{
			PKS_CZ_REFRESH_TAVERN_BOX pks = new PKS_CZ_REFRESH_TAVERN_BOX();
			pks.InstanceId = PLAYER.current_character_Id;
			m_protocol.Send(pks);
		}

		public static void Request_HunterBuyBoxCard()
		{
			PKS_CZ_GET_TAVERN_BOX pks = new PKS_CZ_GET_TAVERN_BOX();
			pks.InstanceId = PLAYER.current_character_Id;
			m_protocol.Send(pks);
		}
		#endregion

		#region 背包
		/// <summary>
		/// Unlike the tavern requests, the instance id here is read through
		/// PLAYER.CurrentActor.Info.id, so this call throws if CurrentActor or Info is null.
		/// </summary>
		public static void Request_PackBuy()
		{
			PKS_CZ_ADD_INVENTORY_COUNT buy = new PKS_CZ_ADD_INVENTORY_COUNT();
			buy.InstanceId = PLAYER.CurrentActor.Info.id;
			m_protocol.Send(buy);
		}
		#endregion
		#region 装备精炼
		/// <summary>
		/// all defaults to false and is copied to IsCostAll. Request_EquipRaiseStar fills the same
		/// two fields and differs only in sending PKS_CZ_EQUIP_STAR.
		/// </summary>
		public static void Request_EquipRefine(ulong uid,bool all = false)
		{
			PKS_CZ_EQUIP_STRENGTHEN refine = new PKS_CZ_EQUIP_STRENGTHEN();
			refine.IsCostAll = all;
			refine.ItemUid = uid;
			m_protocol.Send(refine);
		}
		#endregion
		#region 装备升星
		public static void Request_EquipRaiseStar(ulong uid, bool all=false)
		{
			PKS_CZ_EQUIP_STAR refine = new PKS_CZ_EQUIP_STAR();
			refine.IsCostAll = all;
			refine.ItemUid = uid;
			m_protocol.Send(refine);
		}
		#endregion
		#region 符文镶嵌
		/// <summary>
		/// Four values go out together: equipUId in ItemUid, jewelId in GemId, plus IsVip and
		/// SlotId. Request_JewelDisassembly sends the same item, VIP and slot fields but no gem id.
		/// </summary>
		public static void Request_JewelAssembly(ulong equipUId, int jewelId,bool isVip,int slotId)
		{
			PKS_CZ_EQUIP_MOSAIC refine = new PKS_CZ_EQUIP_MOSAIC();
			refine.GemId = jewelId;
			refine.ItemUid = equipUId;
			refine.IsVip = isVip;
			refine.SlotId = slotId;
			m_protocol.Send(refine);
		}
		#endregion
		#region 符文卸下
		public static void Request_JewelDisassembly(ulong equipUId,bool isVip,int slotId)
		{
			PKS_CZ_EQUIP_EXCISE refine = new PKS_CZ_EQUIP_EXCISE();

			refine.ItemUid = equipUId;
			refine.IsVip = isVip;
			refine.SlotId = slotId;
			m_protocol.Send(refine);
		}
		#endregion
		#region 开孔
		/// <summary>
		/// Only the equipment uid and the slot index are sent, and neither is range-checked here.
		/// </summary>
		public static void Request_JewelHole(ulong equipUId,int slotId)
		{
			PKS_CZ_EQUIP_PUNCH refine = new PKS_CZ_EQUIP_PUNCH();
			refine.ItemUid = equipUId;
			refine.SlotId = slotId;
			m_protocol.Send(refine);
		}
		#endregion
		#region 抽卡
		/// <summary>
		/// The step value is forwarded unchanged into the packet's step field, with no bounds
		/// applied.
		/// </summary>
		public static void Request_DungeonLettery(int step)
		{
			PKS_CZ_DUNGEON_LOTTERY lottery = new PKS_CZ_DUNGEON_LOTTERY();
			lottery.step = step;
			m_protocol.Send(lottery);
		}
		#endregion
        #region 刷星
        /// <summary>
        /// The task id is copied to TaskId; nothing here checks whether it names a daily quest.
        /// </summary>
        public static void Request_QuestDailyRefreshStar(int taskId)
        {
            PKS_CZ_REFRESH_DAILY_QUEST_STARS refreshStar = new PKS_CZ_REFRESH_DAILY_QUEST_STARS();
            refreshStar.TaskId = taskId;
            m_protocol.Send(refreshStar);
        }
        #endregion
        #region 宠物激活
        /// <summary>
        /// The pet uid becomes the packet's Uid, the field that all the pet requests below also use
        /// for the pet they act on.
        /// </summary>
        public static void Request_PetActive(ulong petUid)
        {
            PKS_CZ_PET_ACTIVATION petActivation = new PKS_CZ_PET_ACTIVATION();
            petActivation.Uid = petUid;
            m_protocol.Send(petActivation);
        }
        #endregion
        #region 宠物出战
        /// <summary>
        /// One packet type serves both directions: the pet given by Uid is sent with IsFighting set
        /// to true or false as passed.
        /// </summary>
        public static void Request_PetFighting(ulong petUid, bool isFighting)
        {
            PKS_CZ_PET_FIGHTING petFighting = new PKS_CZ_PET_FIGHTING();
            petFighting.Uid = petUid;
            petFighting.IsFighting = isFighting;
            m_protocol.Send(petFighting);
        }
        #endregion
        #region 宠物升级
        /// <summary>
        /// itemNum defaults to 1, so a call with only the two uids sends ItemNum = 1. Zero or
        /// negative counts are not rejected here.
        /// </summary>
        public static void Request_PetLevelEXP(ulong petUid,ulong itemUid, int itemNum = 1)
        {
            PKS_CZ_PET_GAIN_EXP reLevelEXP = new PKS_CZ_PET_GAIN_EXP();
            reLevelEXP.Uid = petUid;
            reLevelEXP.ItemUid = itemUid;
            reLevelEXP.ItemNum = itemNum;
            m_protocol.Send(reLevelEXP);
        }
        #endregion
        #region 宠物复活
        /// <summary>
        /// isDiamond is copied to IsDiamond and uid to Uid. Setting them in this order has no
        /// effect on the result, because nothing reads the packet before Send.
        /// </summary>
        public static void Requset_PetRevive(ulong uid, bool isDiamond)
        {
            PKS_CZ_PET_REVIVE petRevive = new PKS_CZ_PET_REVIVE();
            petRevive.IsDiamond = isDiamond;
            petRevive.Uid = uid;
            m_protocol.Send(petRevive);
        }
        #endregion
        #region 宠物品质强化
        /// <summary>
        /// Copies each uid from uidList into PetUids in list order, duplicates included, then sets
        /// the target pet in Uid. For example, {5, 5, 9} adds 5, 5 and 9. An empty list sends a
        /// packet with nothing added, and a null list makes the foreach throw
        /// NullReferenceException before anything is sent.
        /// </summary>
        public static void Request_PetQualityEXP1(List<UInt64> uidList,UInt64 uid)
        {
            PKS_CZ_PET_GAIN_REINFORCE_EXP petQuality = new PKS_CZ_PET_GAIN_REINFORCE_EXP();
            foreach (UInt64 _uid in uidList)
            {
                petQuality.PetUids.Add(_uid);
            }
            petQuality.Uid = uid;
            m_protocol.Send(petQuality);
        }
        #endregion
        #region 宠物升星
        /// <summary>
        /// Only the pet uid is sent for raising stars.
        /// </summary>
        public static void Request_PetRaiseStar(ulong uid)
        {
            PKS_CZ_PET_RAISE_STAR raiseStar = new PKS_CZ_PET_RAISE_STAR();
            raiseStar.Uid = uid;
            m_protocol.Send(raiseStar);
        }
        #endregion
        #region 宠物孵化
        /// <summary>
        /// The hatch request sends the reincarnation packet, filled with just the uid argument.
        /// </summary>
        public static void Request_PetHatch(ulong uid)
        {
            PKS_CZ_PET_REINCARNATION petHatch = new PKS_CZ_PET_REINCARNATION();
            petHatch.Uid = uid;
            m_protocol.Send(petHatch);
        }
        #endregion
        #region 宠物寻宝
        /// <summary>
        /// count goes to BuyNum. isFree defaults to false, and IsDiamond is set independently of
        /// it, so nothing here stops both flags from being true at once.
        /// </summary>
        public static void Request_PetTreasure(int count, bool isDiamond, bool isFree = false)
        {
            PKS_CZ_PET_TREASURE petTreasure = new PKS_CZ_PET_TREASURE();
            petTreasure.BuyNum = count;
            petTreasure.IsDiamond = isDiamond;
            petTreasure.IsFree = isFree;
            m_protocol.Send(petTreasure);
        }
        #endregion

		#region 阵营

		/// <summary>
		/// Joining and changing camp send the same CampId field in two different packet types.
		/// </summary>
		public static void Request_CampJoin(int campId)
		{
			PKS_CZ_JOININ_CAMP joinInCamp = new PKS_CZ_JOININ_CAMP();
			joinInCamp.CampId = campId;
			m_protocol.Send(joinInCamp);
		}

		public static void Request_CampChange(int campId)
		{
			PKS_CZ_REPLACE_CAMP changeCamp = new PKS_CZ_REPLACE_CAMP();
			changeCamp.CampId = campId;
			m_protocol.Send(changeCamp);
		}

		/// <summary>
		/// The totem id is copied to TotemId unchanged.
		/// </summary>
		public static void Request_CampTotemCharged(int totemId)
		{
			PKS_CZ_TOTEM_CHARGED campTotemCharged = new PKS_CZ_TOTEM_CHARGED();
			campTotemCharged.TotemId = totemId;
			m_protocol.Send(campTotemCharged);
		}

		#endregion

		#region 组队

		/// <summary>
		/// The team requests carry only ids and flags. Whether a uid means captain, member or
		/// applicant is up to the caller, and nothing here looks it up.
		/// </summary>
		public static void Request_InviteJoinTeam(int inviteUid)
		{
			PKS_CZ_INVITE_JOIN_TEAM inviteJoinTeam = new PKS_CZ_INVITE_JOIN_TEAM();
			inviteJoinTeam.inviteUid = inviteUid;
			m_protocol.Send(inviteJoinTeam);
		}

		/// <summary>
		/// The answer packet carries both the agree flag and captainUid, each copied as given.
		/// </summary>
		public static void Request_AnswerInviteJoinTeam(bool agree, int captainUid)
		{
			PKS_CZ_ANSWER_INVITE_JOIN_TEAM answerInviteJoinTeam = new PKS_CZ_ANSWER_INVITE_JOIN_TEAM();
			answerInviteJoinTeam.agree = agree;
			answerInviteJoinTeam.captainUid = captainUid;
			m_protocol.Send(answerInviteJoinTeam);
		}

		public static void Request_CreateTeam(int teamType)
		{
			PKS_CZ_CREATE_TEAM createTeam = new PKS_CZ_CREATE_TEAM();
			createTeam.teamType = teamType;
			m_protocol.Send(createTeam);
		}

		/// <summary>
		/// isHelp is stored in the field named help, and all four values are sent unchanged.
		/// </summary>
		public static void Request_AskJoinTeam(int teamID, int memberUid, bool isHelp, int teamType)
		{
			PKS_CZ_JOIN_TEAM joinTeam = new PKS_CZ_JOIN_TEAM();
			joinTeam.teamID = teamID;
			joinTeam.memberUid = memberUid;
			joinTeam.help = isHelp;
			joinTeam.teamType = teamType;
			m_protocol.Send(joinTeam);
		}

        public static void Request_AnswerJoinTeam(bool agree, int applyUid)
		{
			PKS_CZ_ANSWER_JOIN_TEAM answerJoinTeam = new PKS_CZ_ANSWER_JOIN_TEAM();
			answerJoinTeam.agree = agree;
			answerJoinTeam.applyUid = applyUid;
			m_protocol.Send(answerJoinTeam);
		}

		/// <summary>
		/// Leaving a team needs no fields; the packet alone is the request.
		/// </summary>
		public static void Request_QuitTeam()
		{
			PKS_CZ_QUIT_TEAM pKS_CZ_QUIT_TEAM = new PKS_CZ_QUIT_TEAM();
			m_protocol.Send(pKS_CZ_QUIT_TEAM);
		}

		/// <summary>
		/// The uid to remove is copied to kickUid.
		/// </summary>
		public static void Request_QuitTeamMember(int kickUid)
		{
			PKS_CZ_KICK_TEAM_MEMBER quitTeamMember = new PKS_CZ_KICK_TEAM_MEMBER();
			quitTeamMember.kickUid = kickUid;
			m_protocol.Send(quitTeamMember);
		}

		/// <summary>
		/// Publishing and listing teams both take a teamType, while Request_UnpublishTeam sends no
		/// fields.
		/// </summary>
		public static void Request_PublishTeam(int teamType)
		{
			PKS_CZ_PUBLISH_TEAM publishTeam = new PKS_CZ_PUBLISH_TEAM();
			publishTeam.teamType = teamType;
			m_protocol.Send(publishTeam);
		}

		public static void Request_TeamTypeList(int teamType)
		{
			PKS_CZ_TEAM_TYPE_LIST teamTypeList = new PKS_CZ_TEAM_TYPE_LIST();
			teamTypeList.teamType = teamType;
			m_protocol.Send(teamTypeList);
		}

		public static void Request_UnpublishTeam()
		{
			PKS_CZ_UNPUBLISH_TEAM unpublishTeam = new PKS_CZ_UNPUBLISH_TEAM();
			m_protocol.Send(unpublishTeam);
		}

		/// <summary>
		/// Transferring the captaincy names the member in memberUid. The answer below pairs agree
		/// with captainUid, and following uses captainUid alone.
		/// </summary>
		public static void Request_TransferCaptain(int memberUid)
		{
			PKS_CZ_TRANSFER_CAPTAIN transferCaptain = new PKS_CZ_TRANSFER_CAPTAIN();
			transferCaptain.memberUid = memberUid;
			m_protocol.Send(transferCaptain);
		}

		public static void Request_AnswerTransferCaptain(bool agree, int captainUid)
		{
			PKS_CZ_ANSWER_TRANSFER_CAPTAIN answerTransferCaptain = new PKS_CZ_ANSWER_TRANSFER_CAPTAIN();
			answerTransferCaptain.agree = agree;
			answerTransferCaptain.captainUid = captainUid;
			m_protocol.Send(answerTransferCaptain);
		}

		public static void Request_FollowCaptain(int captainUid)
		{
			PKS_CZ_FOLLOW_CAPTAIN followCaptain = new PKS_CZ_FOLLOW_CAPTAIN();
			followCaptain.captainUid = captainUid;
			m_protocol.Send(followCaptain);
		}

		#endregion

		#region pvp

		/// <summary>
		/// The target uid goes into destUid, while the answer method below puts the challenger in
		/// sourceUid along with agree.
		/// </summary>
		public static void Request_PVPChallenge(int targetUid)
		{
			PKS_CZ_PVP_CHALLENGE pvpChallenge = new PKS_CZ_PVP_CHALLENGE();
			pvpChallenge.destUid = targetUid;
			m_protocol.Send(pvpChallenge);
		}

		public static void Request_AnswerPVPChallenge(bool agree, int sourceUid)
		{
			PKS_CZ_ANSWER_PVP_CHALLENGE answerPVPChallenge = new PKS_CZ_ANSWER_PVP_CHALLENGE();
			answerPVPChallenge.agree = agree;
			answerPVPChallenge.sourceUid = sourceUid;
			m_protocol.Send(answerPVPChallenge);
		}

		#endregion

		#region 组队副本
		/// <summary>
		/// The dungeon type is an int copied to dungeonType, and the entry request below copies a
		/// dungeon id to dungeonId the same way.
		/// </summary>
		public static void Request_BuyTeamDungeonCnt(int dungeonType)
		{
			PKS_CZ_BUY_TEAM_DUNGEON_COUNT pks = new PKS_CZ_BUY_TEAM_DUNGEON_COUNT();
			pks.dungeonType = dungeonType;
			m_protocol.Send(pks);
		}

		public static void Request_EnterTeamBossDungeon(int dungeonId)
		{
			PKS_CZ_ENTER_TEAM_BOSS_DUNGEON pks = new PKS_CZ_ENTER_TEAM_BOSS_DUNGEON();
			pks.dungeonId = dungeonId;
			m_protocol.Send(pks);
		}

		#endregion

		#region 建设

		/// <summary>
		/// Receiving and finishing the acquisition task both send packets with no fields.
		/// </summary>
		public static void Request_ReceiveCampBuildQuest()
		{
			PKS_CZ_GET_ACQUISITION_TASK getAcquisitionTask = new PKS_CZ_GET_ACQUISITION_TASK();
			m_protocol.Send(getAcquisitionTask);
		}

		public static void Request_CommitCampBuildQuest()
		{
			PKS_CZ_FINISH_ACQUISITION_TASK finishAcquisitionTask = new PKS_CZ_FINISH_ACQUISITION_TASK();
			m_protocol.Send(finishAcquisitionTask);
		}

		public static void Request_CampBuildStart(int instanceId)
		{
		}

		public static void Request_CampBuildEnd(int instanceId)
		{
		}

		public static void Request_BlessingStart(int instanceId)
		{
		}

		public static void Request_BlessingEnd(int instanceId)
		{
		}

		#endregion
        #region 扩音器

        /// <summary>
        /// The hud argument is stored in the field hardFace, next to content and itemUid. The
        /// strings are not checked for null or length here.
        /// </summary>
        public static void Requeset_Speaker(string content,UInt64 itemUid,string hud)
        {
            PKS_CZ_USE_SPEAKER speaker = new PKS_CZ_USE_SPEAKER();
            speaker.itemUid = itemUid;
            speaker.content = content;
            speaker.hardFace = hud;
            m_protocol.Send(speaker);
        }
        #endregion
        #region 返回登录

        /// <summary>
        /// Runs three steps in order. First it clears the saved info on GameManager, then calls
        /// ConnectToBarrack with a callback that does nothing, then calls ChangeScene("Login") as
        /// soon as ConnectToBarrack returns, not from that callback. No packet is built.
        /// </summary>
        public static void RequestConnectToLogin()
        {
			Singleton<GameManager>.inst.ClearSaveInfo();
			m_protocol.ConnectToBarrack(() => { });
			Singleton<GameManager>.inst.ChangeScene("Login");

        }

        #endregion

		#region 福利

		/// <summary>
		/// Each welfare, sign-in and reward request sends a packet with no fields set, so the
		/// packet type alone says what is being claimed.
		/// </summary>
		public static void Request_ReceiveWelfare()
		{
			PKS_CZ_GET_FIRST_SEVEN_DAILY pks = new PKS_CZ_GET_FIRST_SEVEN_DAILY();
			m_protocol.Send(pks);
		}

		public static void Request_ReceiveWelfareChristmas()
		{
			PKS_CZ_GET_CHRISMAS_DAILY pks = new PKS_CZ_GET_CHRISMAS_DAILY();
			m_protocol.Send(pks);
		}

		public static void Request_ReparationWelfare()
		{
			PKS_CZ_REPARATION_FIRST_SEVEN_DAILY pks = new PKS_CZ_REPARATION_FIRST_SEVEN_DAILY();
			m_protocol.Send(pks);
		}

		public static void Request_GetWelfare()
		{
			PKS_CZ_GET_WELFARE pks = new PKS_CZ_GET_WELFARE();
			m_protocol.Send(pks);
		}

		public static void Request_Sign()
		{
			PKS_CZ_GET_SIGNING_DAILY pks = new PKS_CZ_GET_SIGNING_DAILY();
			m_protocol.Send(pks);
		}

		public static void Request_SignReparation()
		{
			PKS_CZ_REPARATION_SIGNING_DAILY pks = new PKS_CZ_REPARATION_SIGNING_DAILY();
			m_protocol.Send(pks);
		}

		public static void Request_LevelWelfare()
		{
			PKS_CZ_GET_LEVEL_REWARD pks = new PKS_CZ_GET_LEVEL_REWARD();
			m_protocol.Send(pks);
		}

		public static void Request_OnlineWelfare()
		{
			PKS_CZ_GET_ONLINE_REWARD pks = new PKS_CZ_GET_ONLINE_REWARD();
			m_protocol.Send(pks);
		}

		public static void Request_GetMount()
		{
			PKS_CZ_GET_LEGEND_MOUNTS pks = new PKS_CZ_GET_LEGEND_MOUNTS();
			m_protocol.Send(pks);
		}

		#endregion

		#region 选举

		/// <summary>
		/// page defaults to 1, so Request_OpenElection() sends page = 1; any other value, including
		/// 0, is passed through.
		/// </summary>
		public static void Request_OpenElection(int page = 1)
		{
			PKS_CZ_OPEN_ELECTION pks = new PKS_CZ_OPEN_ELECTION();
			pks.page = page;
			m_protocol.Send(pks);
		}

		/// <summary>
		/// The voted-for uid goes into PcUid.
		/// </summary>
		public static void Request_CampVote(int uid)
		{
			PKS_CZ_CAMP_VOTE pks = new PKS_CZ_CAMP_VOTE();
			pks.PcUid = uid;
			m_protocol.Send(pks);
		}

		public static void Request_CampRunfor()
		{
			PKS_CZ_CAMP_RUNFOR pks = new PKS_CZ_CAMP_RUNFOR();
			m_protocol.Send(pks);
		}

		/// <summary>
		/// The worship packet carries only IsDiamond, as passed.
		/// </summary>
		public static void Request_CampWorship(bool isDiamond)
		{
			PKS_CZ_CAMP_WORSHIP pks = new PKS_CZ_CAMP_WORSHIP();
			pks.IsDiamond = isDiamond;
			m_protocol.Send(pks);
		}

		public static void Request_CampCelebrity()
		{
			PKS_CZ_CAMP_CELEBRITY pkz = new PKS_CZ_CAMP_CELEBRITY();
			m_protocol.Send(pkz);
		}

		/// <summary>
		/// The camp id is copied to CampId, while Request_CampCelebrity above sends no fields.
		/// </summary>
		public static void Request_CampLeaderBoard(int campId)
		{
			PKS_CZ_CAMP_LEADERBOARD pks = new PKS_CZ_CAMP_LEADERBOARD();
			pks.CampId = campId;
			m_protocol.Send(pks);
		}

		#endregion
	}
}
