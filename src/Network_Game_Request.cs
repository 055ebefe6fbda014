/*
 * Builds request packets that the client sends to the server and passes each one to the shared
 * m_protocol sender, with one static method per action, grouped into shop, family, family dungeon
 * and lucky wheel regions. Each method creates a fresh packet, copies its arguments into the
 * packet's fields and calls Send. Nothing is returned, so any reply has to be handled elsewhere,
 * or, for SellCard, through the callback passed in. No method checks its arguments; values reach
 * the server exactly as given. FamilyPracticeInfo and Request_LuckyRewardHistory call UI.Wait
 * before sending, and the other methods send directly.
 */
using UnityEngine;
using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;
using Util;

/// <summary>
/// 处理发送到服务器的网络数据
/// </summary>
static public partial class NET
{
    static internal partial class GAME_REQ
    {
        #region 商城
        /// <summary>
        /// Sends a buy request for buynum cards of card_type_id from the shop shopid. No callback
        /// is attached, so the caller gets nothing back from this call.
        /// </summary>
        public static void BuyCard(int card_type_id, int buynum, int shopid)
        {
            PKS_CC_CARD_BUY pkc = new PKS_CC_CARD_BUY();
            pkc.card_type_id = card_type_id;
            pkc.num = buynum;
            pkc.shopid = shopid;
            // Uses the Send overload without a callback, unlike SellCard below.
            m_protocol.Send(pkc);            
        }

        /// <summary>
        /// Sends a sell request for sellnum copies of the card instance card_uid, identified by its
        /// uid rather than its type id as in BuyCard.
        /// </summary>
        public static void SellCard(int card_uid, int sellnum, NET.Callback_Request callback)
        {
            PKS_CC_CARD_SELL pkc = new PKS_CC_CARD_SELL();
            pkc.card_uid = card_uid;
            pkc.sellnum = sellnum;
            // Passes the caller's callback to Send together with the packet, so this is the only
            // method here that hands a reply handler to the protocol.
            m_protocol.Send(pkc, callback);
        }
        #endregion

        #region 帮派相关
        /// <summary>
        /// page defaults to 0, so a call with no argument sends page 0. The same default appears in
        /// FamilyApplyList and Request_FamilyDungeonFamilyDamageHis.
        /// </summary>
        public static void FamilyInfo(int page = 0)
        {
            PKS_CZ_FAMILY_INFO request = new PKS_CZ_FAMILY_INFO();
            request.page = page;
            m_protocol.Send(request);
        }

        /// <summary>
        /// The search string is copied into the packet's name field without trimming or an empty
        /// check.
        /// </summary>
        public static void FamilySearch(string str)
        {
            PKS_CZ_SEARCH_FAMILY request = new PKS_CZ_SEARCH_FAMILY();
            request.name = str;
            m_protocol.Send(request);
        }

        public static void FamilyJoin(int id)
        {
            PKS_CZ_JOIN_FAMILY request = new PKS_CZ_JOIN_FAMILY();
            request.fid = id;
            m_protocol.Send(request);
        }

        public static void FamilyCreate(string name, string declaration)
        {
            PKS_CZ_CREATE_FAMILY request = new PKS_CZ_CREATE_FAMILY();
            request.name = name;
            request.declaration = declaration;
            m_protocol.Send(request);
        }

        public static void FamilyApplyList(int page = 0)
        {
            PKS_CZ_FAMILY_APPLY_LIST request = new PKS_CZ_FAMILY_APPLY_LIST();
            request.page = page;
            m_protocol.Send(request);
        }

        /// <summary>
        /// One packet carries both outcomes: agree is sent as given, alongside the applicant's uid.
        /// </summary>
        public static void FamilyAcceptApply(int uid, bool agree)
        {
            PKS_CZ_FAMILY_APPLICATION_AGREE request = new PKS_CZ_FAMILY_APPLICATION_AGREE();
            request.applyUid = uid;
            request.agree = agree;
            m_protocol.Send(request);
        }

        /// <summary>
        /// Fields are set in a different order from the parameters, but each one is assigned once,
        /// so the order has no effect on the packet.
        /// </summary>
        public static void FamilyChangeTitle(int uid, int title)
        {
            PKS_CZ_ASSIGN_FAMILY_TITLE request = new PKS_CZ_ASSIGN_FAMILY_TITLE();
            request.title = title;
            request.memberUid = uid;
            m_protocol.Send(request);
        }

        public static void FamilyKick(int uid)
        {
            PKS_CZ_KICK_FAMILY_MEMBER request = new PKS_CZ_KICK_FAMILY_MEMBER();
            request.memberUid = uid;
            m_protocol.Send(request);
        }

        public static void FamilyQuit()
        {
            PKS_CZ_QUIT_FAMILY request = new PKS_CZ_QUIT_FAMILY();
            m_protocol.Send(request);
        }

        /// <summary>
        /// camp is forwarded unchanged as the only filter in the rank request.
        /// </summary>
        public static void FamilyRank(int camp)
        {
            PKS_CZ_FAMILY_RANK request = new PKS_CZ_FAMILY_RANK();
            request.camp = camp;
            m_protocol.Send(request);
        }

        /// <summary>
        /// useDiamond is the only field, so the same packet type serves both forms of the bless
        /// request.
        /// </summary>
        public static void FamilyBless(bool useDiamond)
        {
            PKS_CZ_FAMILY_BLESS request = new PKS_CZ_FAMILY_BLESS();
            request.useDiamond = useDiamond;
            m_protocol.Send(request);
        }

        /// <summary>
        /// type selects which family text is being edited, and content is sent as the new text.
        /// </summary>
        public static void FamilyEditContent(int type, string content)
        {
            PKS_CZ_FAMILY_CONTENT_EDIT request = new PKS_CZ_FAMILY_CONTENT_EDIT();
            request.type = type;
            request.content = content;
            m_protocol.Send(request);
        }

        public static void FamilyUnlockContribution()
        {
            PKS_CZ_UNFREEZE_FAMILY_CONTRIBUTION request = new PKS_CZ_UNFREEZE_FAMILY_CONTRIBUTION();
            m_protocol.Send(request);
        }

		/// <summary>
		/// This method shares its name with the packet class it builds. In the declaration and the
		/// new expression below, the name is in a type position, so it resolves to the class.
		/// </summary>
		public static void PKS_CZ_HELP_FAMILY_MEMBER (int mapId, int channel, float posX, float posY)
		{
			PKS_CZ_HELP_FAMILY_MEMBER request = new PKS_CZ_HELP_FAMILY_MEMBER ();
			request.mapId = mapId;
			request.channel = channel;
			request.posX = posX;
			request.posY = posY;
			m_protocol.Send (request);
		}

		/// <summary>
		/// The parameter names differ from the packet fields they fill: index goes to id, and
		/// useOne goes to single.
		/// </summary>
		public static void FamilyPractice(int index, bool useItem, bool useOne)
        {
            PKS_CZ_FAMILY_PRACTICE request = new PKS_CZ_FAMILY_PRACTICE();
            request.id = index;
            request.useItem = useItem;
            request.single = useOne;
            m_protocol.Send(request);
        }

        /// <summary>
        /// Unlike most senders here, this one calls UI.Wait before building and sending the packet.
        /// </summary>
        public static void FamilyPracticeInfo()
        {
             // UI.Wait is called before Send, so it runs ahead of the request going out.
             UI.Wait();

            PKS_CZ_FAMILY_PRACTICE_INFO request = new PKS_CZ_FAMILY_PRACTICE_INFO();
            m_protocol.Send(request);
        }
        #endregion

        #region 帮派地牢

           //请求进入帮派地牢
            public static void Request_FamilyDungeonEnter(int id)
            {
                // The dungeon id is the only field the enter request carries.
                PKS_CZ_ENTER_FAMILY_DUNGEON pkc = new PKS_CZ_ENTER_FAMILY_DUNGEON();
                pkc.DungeonId = id;               
                m_protocol.Send(pkc);
            }
            //请求购买帮派地牢
            public static void Request_FamilyDungeonFreBuy()
            {
                PKS_CZ_BUY_FAMILY_DUNGEON_COUNT pkc = new PKS_CZ_BUY_FAMILY_DUNGEON_COUNT();
                // The dungeon type is fixed in code rather than taken as a parameter, so every
                // call sends the same value.
                pkc.dungeonType = 21;
                m_protocol.Send(pkc);
            }
            //请求帮派地牢信息
            public static void Request_FamilyDungeonInfo()
            {
                PKS_CZ_GET_FAMILY_DUNGEON_INFO pkc = new PKS_CZ_GET_FAMILY_DUNGEON_INFO();
                m_protocol.Send(pkc);
            }
            //请求帮派地牢阶段奖励
            public static void Request_FamilyDungeonReward(int id)
            {
                PKS_CZ_GET_FAMILY_DUNGEON_REWARD pkc = new PKS_CZ_GET_FAMILY_DUNGEON_REWARD();
                pkc.Stage = id;
                m_protocol.Send(pkc);
            }
            //请求阶段最快通关历史
            public static void Request_FamilyDungeonFastPassHis(int id)
            {
                PKS_CZ_GET_FAMILY_DUNGEON_FIRST pkc = new PKS_CZ_GET_FAMILY_DUNGEON_FIRST();
                pkc.Stage = id;
                m_protocol.Send(pkc);
            }
            //请求阶段个人最高伤害历史
            public static void Request_FamilyDungeonSingleHis(int id)
            {
                PKS_CZ_GET_FAMILY_DUNGEON_SINGLE pkc = new PKS_CZ_GET_FAMILY_DUNGEON_SINGLE();
                pkc.Stage = id;
                m_protocol.Send(pkc);
            }
            //请求阶段帮派累计伤害历史
            public static void Request_FamilyDungeonFamilyDamageHis(int id,int page = 0)
            {
                // Pairs the stage with a page number, so the accumulated damage history can be
                // requested one page at a time.
                PKS_CZ_GET_FAMILY_DUNGEON_ACCUMULATE pkc = new PKS_CZ_GET_FAMILY_DUNGEON_ACCUMULATE();
                pkc.Stage = id;
                pkc.Page = page;
                m_protocol.Send(pkc);
            }

            //请求离开帮派地牢
            public static void Request_LeaveDungeonFamily() 
            {
                PKS_CZ_LEAVE_FAMILY_DUNGEON pkc = new PKS_CZ_LEAVE_FAMILY_DUNGEON();
                m_protocol.Send(pkc);
            }
            #endregion


        #region 幸运大转盘

        //请求转盘奖励历史
        public static void Request_LuckyRewardHistory(int type)
        {
            // Like FamilyPracticeInfo, this calls UI.Wait before sending.
            UI.Wait();

            PKS_CZ_GET_TURNTABLE_HISTORY pkc = new PKS_CZ_GET_TURNTABLE_HISTORY();
            pkc.Group = type;
            m_protocol.Send(pkc);
        }

        //请求转盘奖励
        public static void Request_LuckyReward(int type) 
        {
            PKS_CZ_GET_TURNTABLE_REWARD pkc = new PKS_CZ_GET_TURNTABLE_REWARD();
            pkc.Group = type;           
            m_protocol.Send(pkc);
        }
        //请求钻石转盘奖励
        public static void Request_DiamondLuckyReward(int type,bool isTen)
        {
            // isTen is sent as a flag next to the group, so a single packet type covers both draw
            // modes instead of a separate call for each.
            PKS_CZ_GET_DIAMOND_TURNTABLE_REWARD pkc = new PKS_CZ_GET_DIAMOND_TURNTABLE_REWARD();
            pkc.Group = type;  
            pkc.IsTen = isTen;
            m_protocol.Send(pkc);
        }
        #endregion
    }
}
