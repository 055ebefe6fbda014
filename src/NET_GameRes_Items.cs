// The NET.GAME_RES reply handlers of the bag, equipment, currency, VIP and mail jobs.
using System.Collections.Generic;
using System.IO;
using Message.Server.Game.Protocol.ZC;
using Share;
using UnityEngine;

public static partial class NET
{
    internal static partial class GAME_RES
    {
        /// <summary>
        /// Server reply to an equip: the mirror of OnCardUnEquip. The card goes into its slot, the
        /// stats that changed with it are bound, and other players' models are dressed.
        /// </summary>
        private static bool OnCardEquip(MemoryStream stream)
        {
            // Stats and nature are bound for every successful equip before the branch on whose
            // character it is, so they are applied whether the equip is the player's own or
            // another character's.
            PKS_ZC_CARD_EQUIP msg = m_protocol.OnMessageParse<PKS_ZC_CARD_EQUIP>(stream);
            // The wait is released for every result, failure included, and before any branch runs.
            UI.ReleaseWait();
            if (msg.result == PKS_ZC_CARD_EQUIP.RESULT.SUCCESS)
            {
                BindCharacterStat(msg.stat);
                BindNature(msg.nature);
                // Only the player's own character changes the local equip slot, the currencies and
                // the StrongerManager equip info; any other character's equip only dresses its
                // actor model.
                if (msg.character_uid == PLAYER.current_character_Id)
                {
                    // Currencies are optional in this reply, and the coin info is only replaced
                    // when they are sent.
                    if (msg.currencies != null)
                        Coin.SetCoinInfo(msg.currencies, true);
                    // The card is put into its slot before curCard is told, so OnEquip runs after
                    // the slot has already changed.
                    PLAYER.Equip(msg.card_uid, msg.equip_index);
                    // curCard can be null; in that case the slot change has still been made and
                    // only the card notification is skipped.
                    if (PLAYER.curCard != null)
                        PLAYER.OnEquip(msg);
                    StrongerManager.Inst.UpdateEquipInfo();
                }
                else
                {
                    // Other characters are found by their character uid. An actor that is not
                    // loaded on this client gives null, and the equip is then not shown on any
                    // model.
                    Actor actor = Singleton<CharacterManager>.inst.GetActor(msg.character_uid);
                    if (actor != null)
                        actor.GetEquip(msg.card_type_id, msg.equip_index);
                }
            }
            else if (msg.character_uid == PLAYER.current_character_Id)
            {
                // Failures are shown only to the owner of the character. Every failure other than
                // FAILED_NOTFOUND_CARD, whatever its reason, shows the NOTENOUGH_COST text.
                UI.MessageBox(msg.result == PKS_ZC_CARD_EQUIP.RESULT.FAILED_NOTFOUND_CARD ? "NOTFOUND_CARD" : "NOTENOUGH_COST", null);
            }
            return true;
        }

        /// <summary>Announces an item that came into the bag, with its count.</summary>
        private static void CheckShowMsg(CardInfo card)
        {
            // Uses the card's display name and its pile count, so a card with a pile of 0 is not
            // announced.
            CheckShowMsg(card.Name, card.pileNum);
        }

        private static void CheckShowMsg(string name, int count)
        {
            // Zero or negative counts show nothing; for example, 3 of an item named Potion shows
            // as "Potion:3".
            if (count > 0)
                NoticeManager.Inst.ShowDailyNotice(DailyNoticeType.Card, name + ":" + count);
        }

        /// <summary>Whether the item is the prize of a red packet (a RedPacket row of its name).</summary>
        private static bool IsRedPacket(PKS_ZC_ITEM item)
        {
            // If either the card row or the RedPacket table is missing, the result is false rather
            // than an error.
            DataProperty.Data card = DataProperty.DataListManager.inst.GetData("Card", item.type_id);
            DataProperty.DataList packets = DataProperty.DataListManager.inst.GetDataList("RedPacket");
            if (card == null || packets == null)
                return false;
            // Scans every RedPacket row and compares ItemName text, not ids. Any card whose
            // ItemName matches a row therefore counts as a red packet, and the scan stops at the
            // first match.
            foreach (DataProperty.Data packet in packets.AllData.Values)
            {
                if (packet.GetString("ItemName") == card.GetString("ItemName"))
                    return true;
            }
            return false;
        }

        private static bool OnPackAdd(MemoryStream stream)
        {
            PKS_ZC_ADD_INVENTORY_COUNT msg = m_protocol.OnMessageParse<PKS_ZC_ADD_INVENTORY_COUNT>(stream);
            UI.ReleaseWait();
            // NO_DIAMOND gets its own notice, but the reply still goes on to PLAYER.OnPackBuy for
            // every result, so that method sees failures as well.
            if (msg.Result == PKS_ZC_ADD_INVENTORY_COUNT.RESULT.NO_DIAMOND)
                UI.FloatingBox(TEXT.MESSAGE("NotEnoughDiamond"));
            PLAYER.OnPackBuy(msg);
            return true;
        }

        /// <summary>Gem inlay, removal and hole replies go to the equipment that asked.</summary>
        private static bool OnJewelAss(MemoryStream stream)
        {
            PKS_ZC_EQUIP_MOSAIC msg = m_protocol.OnMessageParse<PKS_ZC_EQUIP_MOSAIC>(stream);
            // Success is read from the enum, while the number picks the failure text. A failure
            // whose value is 2 looks up "JewelFailed2", because of the cast to int.
            OnJewelResult(msg.Result == PKS_ZC_EQUIP_MOSAIC.RESULT.SUCCESS, (int)msg.Result);
            // The open card gets the reply on success and on failure alike, after the shared
            // result handling has run.
            if (PLAYER.curCard != null)
                PLAYER.curCard.OnAssembly(msg);
            return true;
        }

        private static bool OnJewelDisass(MemoryStream stream)
        {
            PKS_ZC_EQUIP_EXCISE msg = m_protocol.OnMessageParse<PKS_ZC_EQUIP_EXCISE>(stream);
            // Follows the same order as OnJewelAss: shared result handling first, then the open
            // card's OnDisassembly.
            OnJewelResult(msg.Result == PKS_ZC_EQUIP_EXCISE.RESULT.SUCCESS, (int)msg.Result);
            if (PLAYER.curCard != null)
                PLAYER.curCard.OnDisassembly(msg);
            return true;
        }

        private static bool OnJewelPun(MemoryStream stream)
        {
            PKS_ZC_EQUIP_PUNCH msg = m_protocol.OnMessageParse<PKS_ZC_EQUIP_PUNCH>(stream);
            // Follows the same order for punching a hole, ending in the open card's OnPunch.
            OnJewelResult(msg.Result == PKS_ZC_EQUIP_PUNCH.RESULT.SUCCESS, (int)msg.Result);
            if (PLAYER.curCard != null)
                PLAYER.curCard.OnPunch(msg);
            return true;
        }

        private static void OnJewelResult(bool success, int result)
        {
            UI.ReleaseWait();
            // Shared by the three gem replies. On failure it returns after the text, so the
            // equipment panel is redrawn only on success.
            if (!success)
            {
                UI.FloatingBox(TEXT.MESSAGE("JewelFailed" + result));
                return;
            }
            // Redraws only a panel that exists and is visible; a null or hidden panel is left as
            // it is.
            Panel_EquipOperation panel = UI.GetPanelExist<Panel_EquipOperation>();
            if (panel != null && panel.IsVisible())
                panel.UpdateEquip();
        }

        private static bool OnRecastResult(MemoryStream stream)
        {
            PKS_ZC_RecastResult msg = m_protocol.OnMessageParse<PKS_ZC_RecastResult>(stream);
            UI.ReleaseWait();
            // Only the two shortage results get a notice, with a key built from the enum name. For
            // example, NOT_ENOUGH_DIAMOND gives "RecastNOT_ENOUGH_DIAMOND". All other results pass
            // on to the books without a text.
            if (msg.result == PKS_ZC_RecastResult.RESULT.NOT_ENOUGH_INTELLIGENCE || msg.result == PKS_ZC_RecastResult.RESULT.NOT_ENOUGH_DIAMOND)
                UI.FloatingBox(TEXT.MESSAGE("Recast" + msg.result));
            // The reply names its book by position; a reply without books goes to every book.
            foreach (KeyValuePair<int, IAbiltyBook> pair in PLAYER.AbilityBooks)
            {
                // The map holds IAbiltyBook values, and entries that are not an AbiltyBook are
                // skipped.
                AbiltyBook book = pair.Value as AbiltyBook;
                // Only the first book in the reply is compared. A reply whose first book has
                // positionid 2 reaches only the book with ID 2, even if more books follow in it.
                if (book != null && (msg.books.Count == 0 || msg.books[0].positionid == book.ID))
                    book.ResRecast(msg);
            }
            return true;
        }

        private static bool OnCurrencies(MemoryStream stream)
        {
            PKS_ZC_Currencies msg = m_protocol.OnMessageParse<PKS_ZC_Currencies>(stream);
            // The whole message replaces the coin info, through the same call OnCardEquip uses
            // when an equip reply carries currencies.
            Coin.SetCoinInfo(msg, true);
            return true;
        }

        /// <summary>
        /// Baptize replies: the new values come with the item update; these only say whether the
        /// re-roll happened, and redraw the baptize tab.
        /// </summary>
        private static bool OnBaptizeOne(MemoryStream stream)
        {
            PKS_ZC_EQUIP_BATPIZE msg = m_protocol.OnMessageParse<PKS_ZC_EQUIP_BATPIZE>(stream);
            // A single re-roll needs nothing beyond the shared step, so its bool result is not
            // used.
            OnBaptizeResult(msg.Result, msg.ItemUid);
            return true;
        }

        private static bool OnBaptizeTen(MemoryStream stream)
        {
            PKS_ZC_EQUIP_BATPIZE_BATCH msg = m_protocol.OnMessageParse<PKS_ZC_EQUIP_BATPIZE_BATCH>(stream);
            // The ten-result panel opens only when the shared step reports success.
            if (OnBaptizeResult(msg.Result, msg.ItemUid))
                ShowBaptizeTen(msg.ItemUid);
            return true;
        }

        /// <summary>Ten re-rolls still waiting for a choice (sent again after a login).</summary>
        private static bool OnGetTempBaptizeTen(MemoryStream stream)
        {
            PKS_ZC_EQUIP_BATPIZE_TEMP msg = m_protocol.OnMessageParse<PKS_ZC_EQUIP_BATPIZE_TEMP>(stream);
            // A missing batch or a non-zero result opens nothing. Unlike the other baptize
            // replies, this one neither releases the wait nor redraws the baptize tab.
            if (msg.BaptizeBatch != null && msg.BaptizeBatch.Result == 0)
                ShowBaptizeTen(msg.BaptizeBatch.ItemUid);
            return true;
        }

        private static bool OnBaptizeChoose(MemoryStream stream)
        {
            PKS_ZC_EQUIP_BATPIZE_CHOOSE msg = m_protocol.OnMessageParse<PKS_ZC_EQUIP_BATPIZE_CHOOSE>(stream);
            // After a successful choice the ten-result panel is hidden when it exists; on failure
            // it is left as it is.
            if (OnBaptizeResult(msg.Result, msg.ItemUid))
            {
                Panel_BaptizeTenResult panel = UI.GetPanelExist<Panel_BaptizeTenResult>();
                if (panel != null)
                    panel.SetVisible(false);
            }
            return true;
        }

        private static bool OnBaptizeResult(int result, ulong itemUid)
        {
            UI.ReleaseWait();
            // For all three baptize replies, 0 is success. Every other value shows the same
            // BaptizeFailed text, and the false return lets callers skip their own follow-up step.
            if (result != 0)
            {
                UI.FloatingBox(TEXT.MESSAGE("BaptizeFailed"));
                return false;
            }
            Panel_EquipOperation panel = UI.GetPanelExist<Panel_EquipOperation>();
            if (panel != null && panel.IsVisible())
                panel.UpdateBaptizeValues();
            return true;
        }

        private static void ShowBaptizeTen(ulong itemUid)
        {
            // The item must already be in the bag; an unknown uid opens no panel.
            CardInfo card = PLAYER.GetCardByUID(itemUid);
            if (card == null)
                return;
            Panel_BaptizeTenResult panel = UI.GetPanel<Panel_BaptizeTenResult>();
            // Init runs before SetVisible, so the panel is filled with this card before it is
            // shown.
            panel.Init(card);
            panel.SetVisible(true);
        }

        private static bool OnShowTargetEquip(MemoryStream stream)
        {
            PKS_ZC_PC_EQUIP_INFO msg = m_protocol.OnMessageParse<PKS_ZC_PC_EQUIP_INFO>(stream);
            UI.ReleaseWait();
            // Only failure has an effect here: every non-success result shows the TargetNotInMap
            // text, whatever its reason.
            if (msg.result != PKS_ZC_PC_EQUIP_INFO.RESULT.SUCCESS)
                UI.FloatingBox(TEXT.MESSAGE("TargetNotInMap"));
            return true;
        }

        /// <summary>Recharge state: credit only ever comes from this server message.</summary>
        private static bool OnVIPRecharge(MemoryStream stream)
        {
            PKS_ZC_VIP_RECHARGE msg = m_protocol.OnMessageParse<PKS_ZC_VIP_RECHARGE>(stream);
            // One message feeds the VIP state, then the gift packs, then the treasure bonus, and
            // only after that is the VIP panel redrawn.
            VIPManager.Inst.Update(msg);
            // An empty gift-pack list is built from this message with Init; once it holds packs,
            // later messages go to Update instead.
            if (GiftPackManager.giftPackList.Count == 0) GiftPackManager.Init(msg); else GiftPackManager.Update(msg);
            BonusTreasure.Update(msg.current_treasure, msg.current_treasure_receive);
            Panel_VIP panel = UI.GetPanelExist<Panel_VIP>();
            // Invalidate runs only when the panel exists and is visible.
            if (panel != null && panel.IsVisible())
                panel.Invalidate();
            return true;
        }

        private static bool OnGetVIPReward(MemoryStream stream)
        {
            PKS_ZC_GET_VIP_REWARD msg = m_protocol.OnMessageParse<PKS_ZC_GET_VIP_REWARD>(stream);
            UI.ReleaseWait();
            // The wait is released before the reward reply is handed to VIPManager.
            VIPManager.Inst.OnGetVIPReward(msg);
            return true;
        }

        private static bool OnRechargeHistory(MemoryStream stream)
        {
            PKS_ZC_RECHARGE_HISTORY msg = m_protocol.OnMessageParse<PKS_ZC_RECHARGE_HISTORY>(stream);
            // Each history reply is handed on as one page, as it arrives, and no wait is released
            // here.
            VIPManager.Inst.OnNextPage(msg);
            return true;
        }

        private static bool OnPrivilegeReward(MemoryStream stream)
        {
            PKS_ZC_GET_PRIVILEGE_GIFT_REWARD msg = m_protocol.OnMessageParse<PKS_ZC_GET_PRIVILEGE_GIFT_REWARD>(stream);
            UI.ReleaseWait();
            // The wait is released for every result; GiftPackManager receives the reply whatever
            // its outcome.
            GiftPackManager.OnPrivilegeReward(msg);
            return true;
        }

        private static bool OnEmailOpen(MemoryStream stream)
        {
            // The email replies are parsed and handed straight to EmailManager, and none of them
            // releases the wait.
            EmailManager.OnOpen(m_protocol.OnMessageParse<PKS_ZC_EMAIL_OPENE_BOX>(stream));
            return true;
        }

        private static bool OnEmailDetail(MemoryStream stream)
        {
            EmailManager.OnDetail(m_protocol.OnMessageParse<PKS_ZC_EMAIL_READ>(stream));
            return true;
        }

        private static bool OnEmailAttachment(MemoryStream stream)
        {
            EmailManager.OnAttachment(m_protocol.OnMessageParse<PKS_ZC_ATTACHMENT_PICKUP>(stream));
            return true;
        }

        private static bool OnEmailRemind(MemoryStream stream)
        {
            EmailManager.OnRemind(m_protocol.OnMessageParse<PKS_ZC_EMAIL_REMIND>(stream));
            return true;
        }

        private static bool OnEmailItemsUpdate(MemoryStream stream)
        {
            EmailManager.OnItemsUpdate(m_protocol.OnMessageParse<PKS_ZC_UPDATE_EMAILITEMS>(stream));
            return true;
        }
    }
}
