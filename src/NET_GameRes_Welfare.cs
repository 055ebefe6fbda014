// The NET.GAME_RES reply handlers of the activity, welfare, lucky-draw and recharge-pack jobs
// (missing from the tree).
using System.IO;
using Message.Server.Game.Protocol.ZC;
using UnityEngine;

public static partial class NET
{
    internal static partial class GAME_RES
    {
        /// <summary>
        /// Handles server replies for activity points, gift codes, bonus treasure, the four
        /// turntable draw groups, the goddess pool, broadcasts and several recharge and daily
        /// reward packs. Each handler parses its typed message from the stream and either updates
        /// static or singleton state itself or passes the whole message on to a manager. Handlers
        /// tied to a player request usually call UI.ReleaseWait first. Every handler returns true,
        /// whatever result the server sent. Here the activity value is always overwritten, and the
        /// activity box marker is flagged as changed.
        /// </summary>
        private static bool OnActivityBoxInfo(MemoryStream stream)
        {
            PKS_ZC_ACTIVITY_VALUE msg = m_protocol.OnMessageParse<PKS_ZC_ACTIVITY_VALUE>(stream);
            ActivityManager.curActivityValue = msg.ActivityValue;
            // A null or empty BoxState leaves the existing box list untouched, so only the
            // activity value changes.
            if (!string.IsNullOrEmpty(msg.BoxState))
                ActivityManager.InitBoxList(msg.BoxState);
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.ActivityBox].Changed = true;
            Panel_Activity panel = UI.GetPanelExist<Panel_Activity>();
            // A panel that exists but is hidden is not refreshed here.
            if (panel != null && panel.IsVisible())
                panel.Invalidate();
            return true;
        }

        private static bool OnGetActivityReward(MemoryStream stream)
        {
            PKS_ZC_GET_ACTIVITY_REWARD msg = m_protocol.OnMessageParse<PKS_ZC_GET_ACTIVITY_REWARD>(stream);
            UI.ReleaseWait();
            ActivityManager.OnGetReward(msg);
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.ActivityBox].Changed = true;
            return true;
        }

        private static bool OnActivationCode(MemoryStream stream)
        {
            PKS_ZC_ACTIVATION_CODE msg = m_protocol.OnMessageParse<PKS_ZC_ACTIVATION_CODE>(stream);
            UI.ReleaseWait();
            // On SUCCESS the key is "GiftCodeSuccess"; any other result builds the key "GiftCode_"
            // followed by the enum's text, which is its member name or its number if the value has
            // no name.
            string key = msg.Result == PKS_ZC_ACTIVATION_CODE.RESULT.SUCCESS ? "GiftCodeSuccess" : "GiftCode_" + msg.Result;
            UI.FloatingBox(TEXT.MESSAGE(key), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            return true;
        }

        private static bool OnGetBonusTreasure(MemoryStream stream)
        {
            PKS_ZC_GET_BONUS_TREASURE msg = m_protocol.OnMessageParse<PKS_ZC_GET_BONUS_TREASURE>(stream);
            // Any nonzero result only shows the failure text, and the received-treasure counter
            // stays as it was.
            if (msg.Result != 0)
            {
                UI.FloatingBox(TEXT.LABEL("GetRewardFail"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
                return true;
            }
            // The counter goes up by one for each successful reply, so the visible panel's
            // Invalidate below works from the new count.
            BonusTreasure.currentTreasureReceive++;
            UI.TradeCompleteBox(TRADE_TYPE.BoxGetSuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.GetReward);
            Panel_BonusTreasure panel = UI.GetPanelExist<Panel_BonusTreasure>();
            if (panel != null && panel.IsVisible())
                panel.Invalidate();
            return true;
        }

        private static bool OnLuckyRecordList(MemoryStream stream)
        {
            PKS_ZC_TURNTABLE_HISTORY msg = m_protocol.OnMessageParse<PKS_ZC_TURNTABLE_HISTORY>(stream);
            UI.ReleaseWait();
            LuckDraw draw = LuckDraw.Inst;
            // The group picks which history dictionary to rebuild: Normal, Advanced or DiamondNor
            // map to their own lists, and every other group value, including unknown ones, falls
            // through to the diamond advanced list.
            System.Collections.Generic.Dictionary<int, LuckDrawMsg> list = msg.Group == LuckDraw.Normal ? draw.MsgNormalList
                : msg.Group == LuckDraw.Advanced ? draw.MsgAdvancedList
                : msg.Group == LuckDraw.DiamondNor ? draw.MsgDiamondNormalList : draw.MsgDiamondAdvancedList;
            // Clearing before refilling makes the list hold only the records from this reply.
            list.Clear();
            foreach (PKS_ZC_TURNTABLE_ITEM item in msg.Items)
            {
                // Items that ShowInPanel rejects are dropped, so the list can end up with fewer
                // entries than msg.Items.
                if (!draw.ShowInPanel(item.Id))
                    continue;
                LuckDrawMsg record = new LuckDrawMsg(item.Name, draw.GetRewardId(item.Id), draw.GetRewardNum(item.Id), draw.GetRewardDec(item.Id), true);
                // Dictionary.Add throws if two records share a Token, which would end the loop
                // partway through.
                list.Add(record.Token, record);
            }
            // This runs only after the chosen list has been fully rebuilt, so the list is complete
            // when it is read.
            draw.OnRecRewardsList(msg.Group);
            return true;
        }

        private static bool OnLuckyReward(MemoryStream stream)
        {
            PKS_ZC_GET_TURNTABLE_REWARD msg = m_protocol.OnMessageParse<PKS_ZC_GET_TURNTABLE_REWARD>(stream);
            // Any nonzero result is shown as a not-enough-diamond prompt with the pay callback,
            // and LuckDraw receives nothing.
            if (msg.Result != 0)
            {
                UI.MessageBox_YesNo(TEXT.MESSAGE("NOTENOUGH_DIAMOND"), new MessageCallback_YesNo(UI.PayBoxCallBack), "UI");
                return true;
            }
            LuckDraw.Inst.OnRecReward(msg.Group, msg.Id);
            return true;
        }

        private static bool OnGetGoddessPool(MemoryStream stream)
        {
            GoddessPool.OnGet(m_protocol.OnMessageParse<PKS_ZC_GET_GODDESS_POOL>(stream));
            return true;
        }

        private static bool OnOpenGoddessPool(MemoryStream stream)
        {
            GoddessPool.OnOpen(m_protocol.OnMessageParse<PKS_ZC_OPEN_GODDESS_POOL>(stream));
            return true;
        }

        private static bool OnBroadcastList(MemoryStream stream)
        {
            PKS_ZC_BROADCAST_LIST msg = m_protocol.OnMessageParse<PKS_ZC_BROADCAST_LIST>(stream);
            // Announcements are added one at a time in the order the server listed them.
            foreach (PKS_ZC_ANNOUNCEMENT item in msg.List)
                NoticeManager.Inst.AddMsg(item);
            return true;
        }

        private static bool OnFirstReward(MemoryStream stream)
        {
            // From here to the end, each handler calls ReleaseWait before parsing and then hands
            // the whole message to its GiftPackManager method without checking the result.
            UI.ReleaseWait();
            GiftPackManager.OnFirstReward(m_protocol.OnMessageParse<PKS_ZC_GET_FIRST_REWARD>(stream));
            return true;
        }

        private static bool OnGrowthFund(MemoryStream stream)
        {
            UI.ReleaseWait();
            GiftPackManager.OnGrowthFund(m_protocol.OnMessageParse<PKS_ZC_GET_GROWTH_FUND>(stream));
            return true;
        }

        private static bool OnSantoFund(MemoryStream stream)
        {
            UI.ReleaseWait();
            GiftPackManager.OnSantoFund(m_protocol.OnMessageParse<PKS_ZC_GET_SANTO_FUND>(stream));
            return true;
        }

        private static bool OnAccumulateReward(MemoryStream stream)
        {
            UI.ReleaseWait();
            GiftPackManager.OnAccumulateReward(m_protocol.OnMessageParse<PKS_ZC_ACCUMULATE_REWARD>(stream));
            return true;
        }

        private static bool OnDailyReward(MemoryStream stream)
        {
            UI.ReleaseWait();
            GiftPackManager.OnDailyReward(m_protocol.OnMessageParse<PKS_ZC_DAILY_REWARD>(stream));
            return true;
        }

        private static bool OnDailyCostReward(MemoryStream stream)
        {
            UI.ReleaseWait();
            GiftPackManager.OnDailyCostReward(m_protocol.OnMessageParse<PKS_ZC_DAILY_COST>(stream));
            return true;
        }

        private static bool OnDailyCostDiamondReward(MemoryStream stream)
        {
            UI.ReleaseWait();
            GiftPackManager.OnDailyCostDiamondReward(m_protocol.OnMessageParse<PKS_ZC_DAILY_COST_DIAMOND>(stream));
            return true;
        }

        private static bool OnAccumulateDiamondReward(MemoryStream stream)
        {
            UI.ReleaseWait();
            GiftPackManager.OnAccumulateDiamondReward(m_protocol.OnMessageParse<PKS_ZC_ACCUMULATE_DIAMOND_REWARD>(stream));
            return true;
        }

        private static bool OnContinousReward(MemoryStream stream)
        {
            UI.ReleaseWait();
            // The recharge-treasure-days message goes to OnContinueReward.
            GiftPackManager.OnContinueReward(m_protocol.OnMessageParse<PKS_ZC_GET_RECHARGE_TREASURE_DAYS>(stream));
            return true;
        }
    }
}
