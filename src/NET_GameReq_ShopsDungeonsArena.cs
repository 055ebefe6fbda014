/*
 * Builds outgoing game-server requests. Each method creates one protocol packet, copies its
 * arguments into the packet's fields and hands it to the shared m_protocol sender; none of them
 * handles a reply. The requests cover shop and recharge actions, NPC interaction, map channels,
 * entering the world, job and state changes, dungeons, the WonderLand prayer and rewards, the
 * arena, ability books, pets, items and monster cards, currency exchange, guide progress and
 * friends. The operation, command and ability book requests also pass an optional Callback_Request
 * to Send. Two methods do client-side work besides building the packet: the dungeon leave request
 * releases ServerBattle.ServerEntry first, and the guide save request folds GuideManager state
 * into the id it sends.
 */
using UnityEngine;
using System.Collections.Generic;
using MasterServerLib;
using System;
using DataProperty;

public static partial class NET
{
    internal static partial class GAME_REQ
    {
        #region 商城相关

        /// <summary>
        /// Sends the recharge-task packet without setting any of its fields.
        /// </summary>
        public static void RechargeQuestComplete()
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_ADD_OPEN_RECHARGE_TASK addRechargeTask = new Message.Server.Game.Protocol.CZ.PKS_CZ_ADD_OPEN_RECHARGE_TASK();
            m_protocol.Send(addRechargeTask);
        }
        #endregion


        #region NPC交互
        /// <summary>
        /// All four arguments are copied unchanged into the interaction packet, with no validation
        /// or defaulting, so null strings go through as given.
        /// </summary>
        public static void Interact(string message, string argString, int argInt, float argFloat)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_INTERACTION interact = new Message.Server.Game.Protocol.CZ.PKS_CZ_INTERACTION();
            interact.message = message;
            interact.argString = argString;
            interact.argInt = argInt;
            interact.argFloat = argFloat;
            m_protocol.Send(interact);
        }
        #endregion

        #region 商店

        /// <summary>
        /// RefreshShop and OpenShop send the same PKS_CZ_OPEN_SHOP packet and differ only in
        /// shoudongRefresh, which is true here and false in OpenShop.
        /// </summary>
        public static void RefreshShop(int shopID)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_OPEN_SHOP req = new Message.Server.Game.Protocol.CZ.PKS_CZ_OPEN_SHOP();
            req.shop_type = shopID;
            req.shoudongRefresh = true;
            m_protocol.Send(req);
        }

        public static void OpenShop(int ShopType)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_OPEN_SHOP req = new Message.Server.Game.Protocol.CZ.PKS_CZ_OPEN_SHOP();
            req.shop_type = ShopType;
            req.shoudongRefresh = false;
            m_protocol.Send(req);
        }

        /// <summary>
        /// Unlike the two methods above, this uses a separate PKS_CZ_GET_SHOP packet that carries
        /// only the shop type.
        /// </summary>
        public static void GetShop(int ShopType)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_GET_SHOP req = new Message.Server.Game.Protocol.CZ.PKS_CZ_GET_SHOP();
            req.shop_type = ShopType;
            m_protocol.Send(req);
        }

        #endregion

        #region 地图分线

        /// <summary>
        /// The parameter is named mapID, but its value is written into the packet's channel field,
        /// so the number passed is sent as a channel.
        /// </summary>
        public static void SwitchMapBranch(int mapID)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_ZONE_CHANGECHANNEL req = new Message.Server.Game.Protocol.CZ.PKS_CZ_ZONE_CHANGECHANNEL();
            req.channel = mapID;
            m_protocol.Send(req);
        }

        #endregion
        
        #region 跨服相关

        static void GetCrossServerInfo()
        {
        }

        /// <summary>
        /// Fills an enter-world packet from the account uid, the account id string and the
        /// character uid, then sends it.
        /// </summary>
        public static void ConnectCross(int account_uid, string account_id, int character_uid, string dbKey)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_ENTER_WORLD entryMap = new Message.Server.Game.Protocol.CZ.PKS_CZ_ENTER_WORLD();
            entryMap.account_uid = account_uid;
            entryMap.account_id = account_id;
            entryMap.character_uid = character_uid;

            m_protocol.Send(entryMap);
        }

        #endregion


        #region 角色数据处理

        /// <summary>
        /// This packet type comes from the ZC namespace, unlike the CZ packets elsewhere in this
        /// class; the job is sent as a string and gender goes into the sex field.
        /// </summary>
        public static void Request_ChangeJob(string target, int gender)
        {
            Message.Server.Game.Protocol.ZC.PKS_CC_CHANGEJOB req = new Message.Server.Game.Protocol.ZC.PKS_CC_CHANGEJOB();
            req.job = target;
            req.sex = gender;
            m_protocol.Send(req);
        }

        /// <summary>
        /// The state parameter is the packet's own nested CharacterState enum, so only values of
        /// that enum can be requested.
        /// </summary>
        public static void Request_ChangeState(Message.Server.Game.Protocol.CZ.PKS_CZ_CHANGE_STATE.CharacterState state)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_CHANGE_STATE req = new Message.Server.Game.Protocol.CZ.PKS_CZ_CHANGE_STATE();
            req.Type = state;
            m_protocol.Send(req);
        }

        #endregion

        #region 副本

        /// <summary>
        /// The dungeon type number is sent as dungeonType in the buy-count request.
        /// </summary>
        public static void Request_BenefitDungeonBuy(int type)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_BUY_BENEFIT_DUGEON_COUNT req = new Message.Server.Game.Protocol.CZ.PKS_CZ_BUY_BENEFIT_DUGEON_COUNT();
            req.dungeonType = type;               
            m_protocol.Send(req);
        }

        /// <summary>
        /// The dungeon id is sent as DungeonId in the reset request.
        /// </summary>
        public static void Request_DungeonResetEnterNum(int id)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_RESET_DUNGEON_NUMBER req = new Message.Server.Game.Protocol.CZ.PKS_CZ_RESET_DUNGEON_NUMBER();
            req.DungeonId = id;
            m_protocol.Send(req);
        }

        /// <summary>
        /// The id argument fills the packet's PcUid field.
        /// </summary>
        public static void Request_DungeonStamina(int id)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_RESET_DUNGEON_STAMINA packet = new Message.Server.Game.Protocol.CZ.PKS_CZ_RESET_DUNGEON_STAMINA();
            packet.PcUid = id;
            m_protocol.Send(packet);
        }

        /// <summary>
        /// The kind of id being sent is given by the packet's nested DungeonIdType enum and goes
        /// into Type alongside DungeonId.
        /// </summary>
        public static void Request_EnterDungeon(int id, int uid, Message.Server.Game.Protocol.CZ.PKS_CZ_ENTER_DUNGEON.DungeonIdType type)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_ENTER_DUNGEON packet = new Message.Server.Game.Protocol.CZ.PKS_CZ_ENTER_DUNGEON();
            packet.DungeonId = id;
            packet.Type = type;
            m_protocol.Send(packet);
        }

        /// <summary>
        /// times goes into Count and id into DungeonId. For example, id 5 with times 3 sends a
        /// single raid request with Count 3.
        /// </summary>
        public static void Request_DungeonRaids(int id, int times)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_DUNGEON_RAIDS req = new Message.Server.Game.Protocol.CZ.PKS_CZ_DUNGEON_RAIDS();
            req.Count = times;
            req.DungeonId = id;
            m_protocol.Send(req);
        }

        /// <summary>
        /// Sends both the dungeon id and the instance uid, so the server receives the specific
        /// instance being left.
        /// </summary>
        public static void Request_DungeonLeave(int id, int uid)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_LEAVE_DUNGEON req = new Message.Server.Game.Protocol.CZ.PKS_CZ_LEAVE_DUNGEON();
            req.DungeonId = id;
            req.DungeonUid = uid;
            // Release runs before the leave packet is sent. It therefore happens as soon as leave
            // is requested and does not wait for any server response.
            ServerBattle.ServerEntry.inst.Release();
            m_protocol.Send(req);
        }

        /// <summary>
        /// 发送副本通关申请
        /// </summary>
        /// <param name="id">副本Id</param>
        /// <param name="uid">副本uid</param>
        /// <param name="type">副本结束类型,1通关，2结束</param>
        /// <param name="star">射击星数</param>
        public static void Request_DungeonEnd(int id, int uid, Message.Server.Game.Protocol.CZ.PKS_CZ_DUNGEON_END.DungeonIdType type, int star = -1)
        {
            // star defaults to -1 and is copied into stars as given, so a caller that passes no
            // star count sends -1.
            Message.Server.Game.Protocol.CZ.PKS_CZ_DUNGEON_END req = new Message.Server.Game.Protocol.CZ.PKS_CZ_DUNGEON_END();
            req.DungeonId = id;
            req.DungeonUid = uid;
            req.Type = type;
            req.stars = star;
            m_protocol.Send(req);
        }

        /// <summary>
        /// The quick-finish packet is sent without setting any fields.
        /// </summary>
        public static void Request_DungeonFinish()
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_QUICK_FINISH_DUNGEON req = new Message.Server.Game.Protocol.CZ.PKS_CZ_QUICK_FINISH_DUNGEON();
            m_protocol.Send(req);
        }
        #region 测试刷怪协议
        /// <summary>
        /// Sends the dungeon instance uid together with an int Enable value.
        /// </summary>
        public static void Request_RefreshMonster(int dungeonUID,int enable)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_REFRESH_MONSTER req = new Message.Server.Game.Protocol.CZ.PKS_CZ_REFRESH_MONSTER();
            req.DungeonUID = dungeonUID;
            req.Enable = enable;
            m_protocol.Send(req);
        }
        #endregion

        /// <summary>
        /// Both the map id and the channel are copied into the loading-done packet unchanged.
        /// </summary>
        public static void Request_MapLoadingDone(int mapID, int channel)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_MAP_LOADING_DONE pkt = new Message.Server.Game.Protocol.CZ.PKS_CZ_MAP_LOADING_DONE();
            pkt.mapId = mapID;
            pkt.channel = channel;
            m_protocol.Send(pkt);
        }

        /// <summary>
        /// The arguments are mapped by name: type becomes dungeonType, areaID becomes areaId and
        /// step becomes step.
        /// </summary>
        public static void Requeset_OpenDungeonRewardBox(int type, int areaID, int step)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_DUNGEON_AREA_REWARD box_reward = new Message.Server.Game.Protocol.CZ.PKS_CZ_DUNGEON_AREA_REWARD();
            box_reward.areaId = areaID;
            box_reward.dungeonType = type;
            box_reward.step = step;
            m_protocol.Send(box_reward);
        }

        #endregion
		

        #region 冒险迷宫

        /// <summary>
        /// num is sent as Number in the request that adds WonderLand entry count.
        /// </summary>
        public static void Request_WonderLandBuyEnterNum(int num)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_ADD_WONDERLAND_C_NUMBER req = new Message.Server.Game.Protocol.CZ.PKS_CZ_ADD_WONDERLAND_C_NUMBER();
            req.Number = num;
            m_protocol.Send(req);
        }

        /// <summary>
        /// The pray, obtain-reward and reset requests below all send packets without setting any
        /// fields.
        /// </summary>
        public static void Request_WonderLandPray()
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_WONDERLAND_PRAYER req = new Message.Server.Game.Protocol.CZ.PKS_CZ_WONDERLAND_PRAYER();
            m_protocol.Send(req);
        }

        public static void Request_WonderLandPrayObtain()
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_GET_PRAYER_REWARD req = new Message.Server.Game.Protocol.CZ.PKS_CZ_GET_PRAYER_REWARD();
            m_protocol.Send(req);
        }

        public static void Request_WonderLandPrayRedeem()
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_RESET_PRAYER req = new Message.Server.Game.Protocol.CZ.PKS_CZ_RESET_PRAYER();
            m_protocol.Send(req);
        }

        /// <summary>
        /// stepID goes into Id and boxIdx into IndexNum, which together identify the box whose
        /// reward is requested.
        /// </summary>
        public static void Request_WonderLandBoxReward(int stepID, int boxIdx)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_AREA_REWARD req = new Message.Server.Game.Protocol.CZ.PKS_CZ_AREA_REWARD();
            req.Id = stepID;
            req.IndexNum = boxIdx;
            m_protocol.Send(req);
        }

        #endregion

        #region 竞技场

        /// <summary>
        /// instanceID is sent as instance_id in the battle-enter packet.
        /// </summary>
        public static void Request_BattleEntry(int instanceID)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_BATTLE_ENTER req = new Message.Server.Game.Protocol.CZ.PKS_CZ_BATTLE_ENTER();
            req.instance_id = instanceID;
            m_protocol.Send(req);
        }

        /// <summary>
        /// This request takes instance_id from PLAYER.current_character_Id. The rank, record and
        /// refresh requests instead read PLAYER.CurrentActorInfo.id.
        /// </summary>
        public static void Request_OpenArenaPanel()
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_ENTER req = new Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_ENTER();
            req.instance_id = PLAYER.current_character_Id;
            m_protocol.Send(req);
        }

        /// <summary>
        /// index selects the replay and is sent in the packet's index field.
        /// </summary>
        public static void Request_JJCShowReply(int index)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_VIDEO req = new Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_VIDEO();
            req.index = index;
            m_protocol.Send(req);
        }

        /// <summary>
        /// 获取排名列表
        /// </summary>
        public static void Request_GetArenaRankList()
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_SHOW_RANK req = new Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_SHOW_RANK();
            // Reads the id from the current actor info at call time, so PLAYER.CurrentActorInfo
            // must already be set.
            req.instance_id = PLAYER.CurrentActorInfo.id;
            m_protocol.Send(req);
        }

        /// <summary>
        /// 获取挑战记录列表
        /// </summary>
        public static void Request_GetArenaChallengeList()
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_SHOW_VS_RECORD req = new Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_SHOW_VS_RECORD();
            req.instance_id = PLAYER.CurrentActorInfo.id;
            m_protocol.Send(req);
        }

        public static void Request_GetRuleDetail()
        {
        }

        /// <summary>
        /// 刷新挑战对象
        /// </summary>
        public static void Request_ChangeChallengeList()
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_REFRESH_CHALLENGER req = new Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_REFRESH_CHALLENGER();
            // Uses the same PLAYER.CurrentActorInfo.id source as the rank and record requests.
            req.instance_id = PLAYER.CurrentActorInfo.id;
            m_protocol.Send(req);
        }

        /// <summary>
        /// 发起挑战请求
        /// </summary>
        /// <param name="index">挑战列表的序号</param>
        /// <param name="actorUid">挑战对象的uid</param>
        public static void Request_StartChallenge(int index, int actorUid)
        {
            // actorUid is sent as challenge_uid.
            Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_CHALLENGE_PC req = new Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_CHALLENGE_PC();
            req.challenge_uid = actorUid;
            m_protocol.Send(req);
        }

        /// <summary>
        /// 立刻挑战
        /// </summary>
        /// <param name="diamondCnt">钻石金额</param>
        public static void Request_ChallengeImmed(int diamondCnt)
        {
            // The diamond amount is passed through as cost_diamond. No local balance check is made
            // here.
            Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_CHALLENGE_NOW req = new Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_CHALLENGE_NOW();
            req.cost_diamond = diamondCnt;
            m_protocol.Send(req);
        }

        /// <summary>
        /// 购买挑战次数
        /// </summary>
        /// <param name="diamondCnt"></param>
        public static void Request_BuyChallengeCnt(int diamondCnt)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_BUY_CHALLENGE req = new Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_BUY_CHALLENGE();
            // The diamond amount is sent as cost_diamond, in the same way as in
            // Request_ChallengeImmed.
            req.cost_diamond = diamondCnt;
            m_protocol.Send(req);
        }

        public static void Request_JJCEnable()
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_ENABLE req = new Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_ENABLE();
            // instance_id is always sent as 0 here, whereas the other arena packets fill it from a
            // player id.
            req.instance_id = 0;
            m_protocol.Send(req);
        }

        #endregion

        #region 能力书

        public static void Request_AbilityBookOpen(int positionID, int uid)
        {
        }

        /// <summary>
        /// callback defaults to null and is handed to Send together with the packet.
        /// </summary>
        public static void Request_Operation(int operationNum, Callback_Request callback = null)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_Operation req = new Message.Server.Game.Protocol.CZ.PKS_CZ_Operation();
            req.operationNum = operationNum;
            m_protocol.Send(req, callback);
        }

        public static void Request_Command(string command, Callback_Request callback = null)
        {
            // Splits on "~" and drops empty pieces. For example, "AddItem~1001~~5" becomes
            // ["AddItem", "1001", "5"]. A string that is empty or made only of tildes yields no
            // tokens, and result[0] then throws IndexOutOfRangeException.
            string[] result = command.Split(new string[] { "~" }, StringSplitOptions.RemoveEmptyEntries);

            Message.Server.Game.Protocol.CZ.PKS_CZ_Command req = new Message.Server.Game.Protocol.CZ.PKS_CZ_Command();
            // The first token always becomes the function name.
            req.functionName = result[0];
            // Starting at index 1 skips the function name, so every later token becomes one string
            // argument in its original order; "AddItem~1001~5" sends args "1001" and "5".
            for (int i = 1; i < result.Length; i++)
            {
                req.args.Add(result[i]);
            }

            m_protocol.Send(req, callback);
        }       

        /// <summary>
        /// The three lock flags map in order to isLockA1, isLockA2 and isLockA3, and times is sent
        /// as recasttimes.
        /// </summary>
        public static void Request_AbilityBookRecast(int position, bool isLock1, bool isLock2, bool isLock3, int times, Callback_Request callback = null)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_AbilityBookRecast req = new Message.Server.Game.Protocol.CZ.PKS_CZ_AbilityBookRecast();
            req.positionid = position;
            req.isLockA1 = isLock1;
            req.isLockA2 = isLock2;
            req.isLockA3 = isLock3;
            req.recasttimes = times;

            m_protocol.Send(req, callback);
        }

        /// <summary>
        /// This overload takes a callback and sends PKS_CZ_AbilityBookOpen with the position in
        /// positionid.
        /// </summary>
        public static void Request_AbilityBookOpen(int position, Callback_Request callback = null)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_AbilityBookOpen req = new Message.Server.Game.Protocol.CZ.PKS_CZ_AbilityBookOpen();
            req.positionid = position;

            m_protocol.Send(req, callback);
        }        

        /// <summary>
        /// position and num are sent as positionid and num, and the optional callback goes to Send.
        /// </summary>
        public static void Request_ChooseAbilityRecast(int position, int num, Callback_Request callback = null)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_ChooseAbilityRecast req = new Message.Server.Game.Protocol.CZ.PKS_CZ_ChooseAbilityRecast();
            req.positionid = position;
            req.num = num;

            m_protocol.Send(req, callback);
        }

        /// <summary>
        /// The position argument is written into pet_id.
        /// </summary>
        public static void Request_OpenPet(int position)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_PET_BUY req = new Message.Server.Game.Protocol.CZ.PKS_CZ_PET_BUY();
            req.pet_id = position;
            m_protocol.Send(req);
        }

        public static void Request_IllusionPet(int position)
        {
            // 幻化宠物
            Message.Server.Game.Protocol.CZ.PKS_CZ_PET_HATCH req = new Message.Server.Game.Protocol.CZ.PKS_CZ_PET_HATCH();
            // As in Request_OpenPet, the position argument is sent as pet_id.
            req.pet_id = position;
            m_protocol.Send(req);
        }

        /// <summary>
        /// Sends the resource packet without setting any fields.
        /// </summary>
        internal static void PetGetResource()
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_PetGetResource req = new Message.Server.Game.Protocol.CZ.PKS_CZ_PetGetResource();
            m_protocol.Send(req);
        }

        /// <summary>
        /// The pet is identified here by a 64-bit uid, while the other pet requests take int
        /// values.
        /// </summary>
        public static void Requeset_PetDead(ulong uid)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_PET_ON_DEAD pet_dead = new Message.Server.Game.Protocol.CZ.PKS_CZ_PET_ON_DEAD();
            pet_dead.Uid = uid;
            m_protocol.Send(pet_dead);
        }

        #endregion

        #region 能力书开启方式

        /// <summary>
        /// The three slot-opening requests share one shape: position goes into positionid and the
        /// optional callback goes to Send. They differ only in packet type.
        /// </summary>
        public static void Request_AbilityOpenSlot2(int position, Callback_Request callback = null)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_AbilityOpenSlot2 req = new Message.Server.Game.Protocol.CZ.PKS_CZ_AbilityOpenSlot2();
            req.positionid = position;

            m_protocol.Send(req, callback);
        }
        public static void Request_AbilityOpenSlot3(int position, Callback_Request callback = null)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_AbilityOpenSlot3 req = new Message.Server.Game.Protocol.CZ.PKS_CZ_AbilityOpenSlot3();
            req.positionid = position;

            m_protocol.Send(req, callback);
        }

        public static void Request_AbilityOpenSlot2And3(int position, Callback_Request callback = null)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_AbilityOpenSlot2And3 req = new Message.Server.Game.Protocol.CZ.PKS_CZ_AbilityOpenSlot2And3();
            req.positionid = position;

            m_protocol.Send(req, callback);
        }

        #endregion

        #region 竞技场——结束挑战
        // 挑战结束请求
        public static void Request_ChallengeFinish()
        {
            // Uses PLAYER.current_character_Id as instance_id, the same source as
            // Request_OpenArenaPanel.
            Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_CHALLENGE_FINISH req = new Message.Server.Game.Protocol.CZ.PKS_CZ_JJC_CHALLENGE_FINISH();
            req.instance_id = PLAYER.current_character_Id;
            m_protocol.Send(req);
        }
        #endregion


        #region 道具操作

        /// <summary>
        /// Sends PKS_CZ_ITEM_REINFORCE with both the item uid and a slot id. Request_ItemReInforce
        /// below sends PKS_CZ_ITEM_CALLREINFORCE with only the uid.
        /// </summary>
        public static void Request_ItemActive(ulong itemID, int slotID)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_ITEM_REINFORCE req = new Message.Server.Game.Protocol.CZ.PKS_CZ_ITEM_REINFORCE();
            req.item_uid = itemID;
            req.slot_id = slotID;
            m_protocol.Send(req);
        }

        public static void Request_ItemReInforce(ulong itemUID)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_ITEM_CALLREINFORCE req = new Message.Server.Game.Protocol.CZ.PKS_CZ_ITEM_CALLREINFORCE();
            req.item_uid = itemUID;
            m_protocol.Send(req);
        }

        /// <summary>
        /// Combine, convert and forge all send an item type id and a count, and the count defaults
        /// to 1 when omitted.
        /// </summary>
        public static void Request_ItemCombine(int itemID, int combineNum = 1)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_ITEM_COMBIN req = new Message.Server.Game.Protocol.CZ.PKS_CZ_ITEM_COMBIN();
            req.TypeId = itemID;
            req.Number = combineNum;
            m_protocol.Send(req);
        }

        public static void Request_ItemConvert(int itemID, int convertNum = 1)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_ITEM_CONVERSION req = new Message.Server.Game.Protocol.CZ.PKS_CZ_ITEM_CONVERSION();
            req.TypeId = itemID;
            req.Number = convertNum;
            m_protocol.Send(req);
        }

        public static void Request_ItemForge(int itemID, int combineNum = 1)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_ITEM_FORGE req = new Message.Server.Game.Protocol.CZ.PKS_CZ_ITEM_FORGE();
            req.TypeId = itemID;
            req.Number = combineNum;
            m_protocol.Send(req);
        }

        /// <summary>
        /// Decompose identifies the item by a ulong uid and sends the amount in Num.
        /// </summary>
        public static void Request_ItemDecompose(ulong uid, int num)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_ITEM_UNRAVEL req = new Message.Server.Game.Protocol.CZ.PKS_CZ_ITEM_UNRAVEL();
            req.Num = num;
            req.Uid = uid;
            m_protocol.Send(req);
        }

        /// <summary>
        /// The card id and an int type are copied into the monster card combine packet.
        /// </summary>
        public static void Request_MonsterCombin(int cardId, int type)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_MONSTERCARD_COMBIN req = new Message.Server.Game.Protocol.CZ.PKS_CZ_MONSTERCARD_COMBIN();
            req.CardId = cardId;
            req.Type = type;
            m_protocol.Send(req);
        }

        /// <summary>
        /// 请求卡牌一键强化
        /// </summary>
        ///  <param name="uids">强化卡牌类型列表,优先强化品阶靠前的</param>
        public static void Request_MonsterCardReInforce(List<int> uids)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_MONSTERCARD_REINFORCE req = new Message.Server.Game.Protocol.CZ.PKS_CZ_MONSTERCARD_REINFORCE();
            // Copies the list element by element in order, so the order chosen by the caller is
            // kept. An empty list sends a packet with no uids, and a null list throws on Count.
            for (int i = 0; i < uids.Count; i++)
            {
                req.CardUids.Add(uids[i]);
            }
            m_protocol.Send(req);
        }

        /// <summary>
        /// 请求卡牌强化
        /// </summary>
        ///  <param name="uids">强化卡牌uid</param>
        public static void Request_MonsterCardReInforce(int uids)
        {
            // Single-card overload that uses the same packet type as the list version, holding
            // exactly one uid.
            Message.Server.Game.Protocol.CZ.PKS_CZ_MONSTERCARD_REINFORCE req = new Message.Server.Game.Protocol.CZ.PKS_CZ_MONSTERCARD_REINFORCE();
            req.CardUids.Add(uids);
            m_protocol.Send(req);
        }

        public static void Request_MonsterEquipAll(List<int> card_uid_list, List<int> card_slot_list)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_MONSTERCARD_EQUIP req = new Message.Server.Game.Protocol.CZ.PKS_CZ_MONSTERCARD_EQUIP();
            // Both lists are copied in their original order, uids into CardUids and slots into
            // CardSlots.
            req.CardUids.Clear();
            foreach (var item in card_uid_list)
            {
                req.CardUids.Add(item);
            }
            req.CardSlots.Clear();
            foreach (var item in card_slot_list)
            {
                req.CardSlots.Add(item);
            }
            m_protocol.Send(req);
        }

        public static void Request_MonsterUnequip(int uid)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_MONSTERCARD_UNEQUIP req = new Message.Server.Game.Protocol.CZ.PKS_CZ_MONSTERCARD_UNEQUIP();
            // The single card uid is sent as CardUid in the unequip packet.
            req.CardUid = uid;
            m_protocol.Send(req);
        }
#endregion

        public static void Exchang(int type, bool isseries, int num = 0)
        {
            // type fills currenciesType and isseries fills series. num is 0 when the caller leaves
            // it out.
            Message.Server.Game.Protocol.CZ.PKS_CZ_EXCHANGE req = new Message.Server.Game.Protocol.CZ.PKS_CZ_EXCHANGE();
            req.currenciesType = type;
            req.series = isseries;
            req.num = num;
            m_protocol.Send(req);
        }

        #region 引导相关协议

        /// <summary>
        /// 保存引导完成状态
        /// </summary>
        /// <param name="id">引导步数编号,</param>
        public static void Request_SaveGuideStatus(int id,bool over = false)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_SAVE_GUIDE req = new Message.Server.Game.Protocol.CZ.PKS_CZ_SAVE_GUIDE();
            //扩大10倍为了保存后面的一个状态；1为引导结束的状态；2为扫荡后的状态
            if (over)
            {
                // When over is true, the last digit is 3 if GuideManager reports RaidsOver and 1
                // otherwise. For example, id 12 becomes 123 or 121.
                if (Singleton<GuideManager>.inst.RaidsOver)
                {
                    id = id * 10 + 3;
                }
                else
                {
                    id = id * 10 + 1;
                }
            }
            else
            {
                // When over is false, the last digit is 2 if RaidsOver is set and 0 otherwise, so
                // id 12 becomes 122 or 120.
                if (Singleton<GuideManager>.inst.RaidsOver)
                {
                    id = id * 10 + 2;
                }
                else
                {
                    id *= 10;
                }
            }
            // The multiplier of 10 means id must stay at or below 214748364 for the largest
            // result, id * 10 + 3, to fit in an int.
            req.GuideId = id;
            m_protocol.Send(req);
        }

        #endregion

        #region 社交系统
        /// <summary>
        /// 好友列表,需要更新好友设备开关状态的话需要先调用 好友在线状态请求
        /// </summary>
        public static void Request_FriendList()
        {
            // Sends the friend list packet without setting any fields.
            Message.Server.Game.Protocol.CZ.PKS_CZ_FRIEND_LIST req = new Message.Server.Game.Protocol.CZ.PKS_CZ_FRIEND_LIST();
            m_protocol.Send(req);
        }

        /// <summary>
        /// 刷新好友在线状态 与陌生人在线状态 一个接口搞定
        /// </summary>
        public static void Request_FriendReflushOnline(int uid, List<int> list)
        {
            // An empty list returns before any packet is built, so nothing is sent. A null list
            // throws on Count.
            if (list.Count <= 0) return;
            // Friends and strangers both use the stranger-list packet: the caller's uid goes into
            // uid, and every entry of list is copied in order into uidList.
            Message.Server.Game.Protocol.CZ.PKS_CZ_STRANGER_LIST req = new Message.Server.Game.Protocol.CZ.PKS_CZ_STRANGER_LIST();
            req.uid = uid;
            for (int i = 0; i < list.Count; i++)
                req.uidList.Add(list[i]);
            m_protocol.Send(req);
        }

        public static void Request_FriendDetail(int friendUid)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_PLAYER_DETAIL_INFO req = new Message.Server.Game.Protocol.CZ.PKS_CZ_PLAYER_DETAIL_INFO();
            // friendUid goes into the uid field of the player detail request.
            req.uid = friendUid;
            m_protocol.Send(req);
        }

        /// <summary>
        /// 陌生人列表
        /// </summary>
        public static void Request_NearBy()
        {
            // Sends the nearby-player packet without setting any fields.
            Message.Server.Game.Protocol.CZ.PKS_CZ_PLAYER_NEARBY req = new Message.Server.Game.Protocol.CZ.PKS_CZ_PLAYER_NEARBY();
            m_protocol.Send(req);
        }

        /// <summary>
        /// 一键赠送 列表
        /// </summary>
        public static void Request_HeartList()
        {
            // Sends the heart list packet without setting any fields.
            Message.Server.Game.Protocol.CZ.PKS_CZ_HEART_LIST req = new Message.Server.Game.Protocol.CZ.PKS_CZ_HEART_LIST();
            m_protocol.Send(req);
        }

        /// <summary>
        /// 添加好友
        /// </summary>
        /// <param name="uid">添加好友的uid</param>
        public static void Request_AddFriend(int uid)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_ADD_FRIEND req = new Message.Server.Game.Protocol.CZ.PKS_CZ_ADD_FRIEND();
            // The target uid is sent as friend_uid.
            req.friend_uid = uid;
            m_protocol.Send(req);
        }

        /// <summary>
        /// 删除好友
        /// </summary>
        /// <param name="uid"></param>
        public static void Request_RemoveFriend(int uid)
        {
            Message.Server.Game.Protocol.CZ.PKS_CZ_REMOVE_FRIEND req = new Message.Server.Game.Protocol.CZ.PKS_CZ_REMOVE_FRIEND();
            // Uses the same friend_uid field as Request_AddFriend, but with the remove packet
            // type.
            req.friend_uid = uid;
            m_protocol.Send(req);
        }
        #endregion
    }
}
