/*
 * Handles the server's replies about items, cards, shops and equipment reinforcement. Each handler
 * parses its own message type from the stream, updates the player's card inventory or shop state
 * held in PLAYER, then refreshes whichever panels and red-dot events depend on that state.
 * PLAYER.curCard is shared across calls: OnItemUse creates it when it is null, and the combine,
 * convert, forge, decompose and cost-confirm paths act on it, so they expect it to be set already.
 * GetItemInfo is a helper for OnItemUse that merges reward ids before the toasts are shown. Every
 * handler returns true, including on failure results and early exits.
 */
using System.Collections.Generic;
using System.IO;
using Share;
using UnityEngine;

public static partial class NET
{
    internal static partial class GAME_RES
    {
        /// <summary>
        /// Applies a batch of server item states. A uid the player does not hold yet becomes a new
        /// card. A known uid is rebound to the server values and removed once its count reaches
        /// zero. After the loop, equipment, open panels and drop float text are refreshed once for
        /// the whole batch.
        /// </summary>
        private static bool OnItemsUpdate(MemoryStream stream)
        {
            Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_UPDATE msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_UPDATE>(stream);
            // Only new cards that need no unlock go in here. Increases on stacks the player
            // already holds are shown through CheckShowMsg with the difference instead.
            List<CardInfo> dropItemList = new List<CardInfo>();
            foreach (Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM item in msg.items_list)
            {
                //Server Item Update，这行代码是修复BUG的，原先的BUG就是道具数量为0的时候没有合成
                //之后道具数量为0被移除了，必须要有这行代码包住一下服务器发来的数据
                CardInfo card = PLAYER.GetCardByUID(item.uid);

                //新道具
                if (card == null)
                {
                    // The card is fetched again by uid after AddCard, and the timestamp and the
                    // checks below use that fetched instance.
                    PLAYER.AddCard(item);
                    CardInfo newCard = PLAYER.GetCardByUID(item.uid);
                    newCard.GetTimestamp = item.generateTime;
                    // Cards flagged NeedUnlock are still added to the inventory, but no drop float
                    // text is shown for them.
                    if (!newCard.NeedUnlock)//不需要解锁的才提示
                        dropItemList.Add(newCard);

                    // A new forge material is always queued. For an existing card, see the
                    // count-increase check further down.
                    if (newCard.IsForgeMat)
                        PLAYER.matForgeList.Add(newCard);

                    CheckShowMsg(newCard);

                    //圣诞红点
                    List<int> list = PLAYER.GetCombineMaterialIDs();
                    // Stops at the first match, because setting the flag once is enough for the
                    // whole event.
                    foreach (int cardid in list)
                    {
                        if (newCard.ID == cardid)
                        {
                            // Marking the event as Changed lets RedEventManager re-evaluate that
                            // red dot. Nothing else is signalled from here.
                            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.ChristmasExchange].Changed =
                                true;
                            break;
                        }
                    }

                    //圣诞红点
                    //Key = WelfareConfig Row = 1
                    if (newCard.ID == DataProperty.DataListManager.inst.GetData("WelfareConfig", 1).GetInt("HolidayMount"))
                    {
                        // The compared ID is read from column HolidayMount of row 1 of
                        // WelfareConfig, and this lookup runs again for every item in the batch.
                        Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.ChristmasMount].Changed = true;
                    }
                }
                else
                {
                    //更新兑换红点
                    //新加：更新圣诞兑换的红点
                    List<int> list = PLAYER.GetCombineMaterialIDs();
                    // For existing cards the red-dot checks run on any update, whether the count
                    // went up, went down or stayed the same.
                    foreach (int cardid in list)
                    {
                        if (card.ID == cardid)
                        {
                            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.ChristmasExchange].Changed =
                                true;
                            break;
                        }
                    }
                    //圣诞红点
                    //Key = WelfareConfig Row = 1
                    if (card.ID == DataProperty.DataListManager.inst.GetData("WelfareConfig", 1).GetInt("HolidayMount"))
                    {
                        Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.ChristmasMount].Changed = true;
                    }

                    //Item数量增加，排除游戏默认增加数量为0的内容
                    if (item.pileNum > card.pileNum)
                        CheckShowMsg(card.Name, item.pileNum - card.pileNum);

                    // This check and the toast above compare against the count held before BindMsg
                    // below applies the server item. Moved after the bind, the difference would be
                    // lost. Example: the player holds 3, the server sends 5, so the toast shows 2
                    // and a forge material is appended.
                    if (item.pileNum > card.pileNum && card.IsForgeMat)
                        PLAYER.matForgeList.Add(card);

                    //道具已存在则更新道具数量
                    card.BindMsg(item);
                    // After the bind, a pileNum of 0 means the server emptied the stack, so the
                    // card is removed locally.
                    card.GetTimestamp = item.generateTime;

                    //道具数量为0时移除该道具
                    if (card.pileNum == 0)
                        PLAYER.RemoveCard(card.uid);
                }
            }

            // Equipment binding and the strength info are rebuilt once per message, not once per
            // item.
            PLAYER.BindEquipList();
            StrongerManager.Inst.UpdateEquipInfo();




            // update others
            if (UI.IsPanelVisible<Panel_PackageNew>())
            {
                // Panels are only invalidated when visible. A hidden panel is left to refresh on
                // its own.
                Panel_PackageNew panel = UI.GetPanel<Panel_PackageNew>();
                panel.Invalidate();
            }

            if (UI.IsPanelVisible<Panel_DungeonEntry>())
            {
                Panel_DungeonEntry panel = UI.GetPanel<Panel_DungeonEntry>();
                panel.Invalidate();
            }
            // CheckCharEvent runs only when the panel exists and a current actor is present.
            if (UI.GetPanelExist<Panel_PlayerInfoSimple>() && PLAYER.CurrentActor != null)
            {
                UI.GetPanel<Panel_PlayerInfoSimple>().action.CheckCharEvent();
            }
            // Picks how new-item float text is delayed. Honour points (ItemType 1) wait 0.1 s. A
            // single red-packet item waits 2.0 s. An open lucky-draw panel waits 3.0 s. Otherwise
            // CheckFastList handles the list at once. The coroutine branches require
            // PLAYER.CurrentActor to be non-null.
            if (dropItemList != null && dropItemList.Count > 0)
            {
                // The first matching branch wins, so an honour-point message uses the 0.1 s delay
                // even if it also holds a red packet.
                if (msg.ItemType == 1)//荣誉点数特殊情况直接飘字
                    PLAYER.CurrentActor.StartCoroutine(PLAYER.CurrentActor.DropFloatingDelay(dropItemList,0.1f));//需要定时器，不然逆变失效
                else if (msg.items_list != null && msg.items_list.Count == 1 && IsRedPacket(msg.items_list[0]))
                    PLAYER.CurrentActor.StartCoroutine(PLAYER.CurrentActor.DropFloatingDelay(dropItemList,2.0f));//等待红包吃完，再飘字
                else if (UI.IsPanelVisible<Panel_LuckyDraw>())
                    PLAYER.CurrentActor.StartCoroutine(PLAYER.CurrentActor.DropFloatingDelay(dropItemList, 3.0f));//等待幸运转盘转完
                else
                    PLAYER.CheckFastList(PLAYER.QuickEquipMode.NewItem, dropItemList);


            }

            //装备详情面板寄存了相关数据
            if (UI.IsPanelVisible<Panel_EquipOperation>())
            {
                // InitPackage runs before UpdateEquip, so the equipment panel reads the rebuilt
                // package.
                Panel_EquipOperation panel = UI.GetPanel<Panel_EquipOperation>();
                PLAYER.InitPackage();
                panel.UpdateEquip();
            }

            //boss技能解锁
            Panel_PetLevel petPanels = UI.GetPanelExist<Panel_PetLevel>();
            // The object-to-bool test is false when no such panel exists, so Invalidate is only
            // reached for an existing, visible panel.
            if (petPanels && petPanels.IsVisible())
            { petPanels.Invalidate(); }

            // The camp state is refreshed, and then the family material callback runs if one is
            // subscribed.
            CampManager.UpdateCurCamp();

            //军团道具数量更新
            if (FamilyManager.Inst.OnRefreshMat != null)
                FamilyManager.Inst.OnRefreshMat();
            return true;
        }

        /// <summary>
        /// Handles an unequip reply. The wait indicator is released before the result is checked,
        /// so it clears on every outcome. Only the local character's inventory is changed; for
        /// another character only its actor's equipment display is touched.
        /// </summary>
        private static bool OnCardUnEquip(MemoryStream stream)
        {
            Message.Server.Game.Protocol.ZC.PKS_ZC_CARD_UNEQUIP msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_CARD_UNEQUIP>(stream);
            UI.ReleaseWait();
            List<CardInfo> dropList = new List<CardInfo>();
            if (msg.result == Message.Server.Game.Protocol.ZC.PKS_ZC_CARD_UNEQUIP.RESULT.SUCCESS)
            {
                if (msg.character_uid == PLAYER.current_character_Id)
                {
                    // The card is looked up before UnEquip, so it still resolves by uid when it is
                    // added to the quick-equip list.
                    dropList.Add(PLAYER.GetCardByUID(msg.card_uid));
                    PLAYER.UnEquip(msg.card_uid);
                    PLAYER.OnUnequip(msg);
                    if (msg.unequip_index == (uint)Share.ITEM_ES_POS.SET_SPOTION)//消耗品
                    {
                        Panel_PlayerInfoSimple panel = UI.GetPanel<Panel_PlayerInfoSimple>();

                    }
                    StrongerManager.Inst.UpdateEquipInfo();
                }
                else
                {
                    // Actors of other characters are fetched by uid. If none is loaded, nothing is
                    // changed.
                    Actor actor = Singleton<CharacterManager>.inst.GetActor(msg.character_uid);

                    if (actor != null)
                    {
                        // Only the actor's equipment is called here, with 0 and the unequipped
                        // slot index. PLAYER's inventory stays as it is.
                        actor.GetEquip(0, (int)msg.unequip_index);
                    }
                }
                // Runs for both branches. For another character's unequip, dropList is empty.
                PLAYER.CheckFastList(PLAYER.QuickEquipMode.UnEquip, dropList);
            }
            else if (msg.result == Message.Server.Game.Protocol.ZC.PKS_ZC_CARD_UNEQUIP.RESULT.FAILED_NOTFOUND_CARD
                && msg.character_uid == PLAYER.current_character_Id)
            {
                // A missing-card failure is reported only when it concerns the local character.
                // Other failure results show nothing.
                UI.MessageBox("NOTFOUND_CARD", null);
            }
            return true;
        }

        /// <summary>
        /// Handles an item-use reply. On success, the merged sub-rewards each get a coloured reward
        /// toast, and then PLAYER.curCard is given the reply. Failure results show a message box.
        /// NEED_USE_DIAMOND asks for a cost confirmation, which resends the use through
        /// CostConfirmCallback.
        /// </summary>
        private static bool OnItemUse(MemoryStream stream)
        {
            Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_USE msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_USE>(stream);
            if (msg.Result == Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_USE.RESULT.SUCCESS)
            {
                // If the used card's type id has no Card table entry, no toast is shown and
                // curCard is not touched.
                DataProperty.Data info = DataProperty.DataListManager.inst.GetData("Card", msg.TypeId);
                if (info != null)
                {
                    //以下3种类型需要在背包里凸显
                    int type = info.GetInt("Type");
                    int itemType = info.GetInt("ItemType");
                    int quality = info.GetInt("Quality");

                    string color = string.Empty;
                    float sndBoxDelay = 0;
                    int showToastIdx = 0;

                    List<int> ids = new List<int>();
                    List<int> nums = new List<int>();

                    int allNums = 0;

                    // ids and nums come back as parallel lists. allNums is the number of new
                    // inventory slots expected.
                    GetItemInfo(msg.Ids, msg.Nums, out ids, out nums, out allNums); //统一处理子物品

                    // When the package lacks room, the full-package box is shown first and the
                    // reward toasts' sound is delayed by 1 second.
                    if (!PLAYER.CheckPackageVolume(allNums))
                    {
                        sndBoxDelay = 1f;
                        UI.FloatingBox(TEXT.MESSAGE("PackFullBuy"), 99, default(Color), 400, "UI", SOUND_PATH.button_click_2);
                    }

                    // showToastIdx serves both as the index into nums and as the toast index
                    // passed to RewardToast.
                    foreach (int id in ids)
                    {
                        int subItemQuality = 0;
                        string msgContent;
                        // The id range picks the data table. From 1000 to 40000000 is a Card,
                        // above 40000000 is a Pet, and below 1000 is named as SOULS. Example: id
                        // 500 takes the last branch.
                        if (id >= 1000 && id <= 40000000)
                        {
                            DataProperty.Data itemData = DataProperty.DataListManager.inst.GetData("Card", id);
                            subItemQuality = itemData.GetInt("Quality");

                            // Quality picks the text colour. 8 and 9 share one colour, and any
                            // unlisted quality falls back to the colour of quality 1.
                            switch (subItemQuality)
                            {
                                case 1:
                                    color = "[e7d9c7]";
                                    break;
                                case 2:
                                    color = COLOR.NGreen;
                                    break;
                                case 3:
                                    color = "[409DD6]";
                                    break;
                                case 4:
                                    color = "[9583FC]";
                                    break;
                                case 5:
                                    color = COLOR.Box_OrangeColor;
                                    break;
                                case 6:
                                    color = COLOR.NCostYellow;
                                    break;
                                case 7:
                                    color = "[EB6E9A]";
                                    break;
                                case 8:
                                case 9:
                                    color = "[EB5757]";
                                    break;
                                default:
                                    color = "[e7d9c7]";
                                    break;
                            }
                            // The line reads as the gain label, the coloured count, the Num1
                            // label, and the coloured card name, with COLOR.NEnd closing each
                            // coloured part.
                            msgContent = TEXT.LABEL("sortGain") + color + nums[showToastIdx] + COLOR.NEnd + TEXT.LABEL("Num1") + color
                                      + DataProperty.DataListManager.inst.QueryName(DataProperty.ItemType.Card, id) + COLOR.NEnd;
                        }
                        else if (id > 40000000)
                        {
                            //伙伴评级
                            DataProperty.Data itemData = DataProperty.DataListManager.inst.GetData("Pet", id);
                            // Pet rewards take their quality from the Pet table and use the same
                            // quality-to-colour mapping as cards.
                            subItemQuality = itemData.GetInt("Quality");

                            switch (subItemQuality)
                            {
                                case 1:
                                    color = "[e7d9c7]";
                                    break;
                                case 2:
                                    color = COLOR.NGreen;
                                    break;
                                case 3:
                                    color = "[409DD6]";
                                    break;
                                case 4:
                                    color = "[9583FC]";
                                    break;
                                case 5:
                                    color = COLOR.Box_OrangeColor;
                                    break;
                                case 6:
                                    color = COLOR.NCostYellow;
                                    break;
                                case 7:
                                    color = "[EB6E9A]";
                                    break;
                                case 8:
                                case 9:
                                    color = "[EB5757]";
                                    break;
                                default:
                                    color = "[e7d9c7]";
                                    break;
                            }
                            msgContent = TEXT.LABEL("sortGain") + color + nums[showToastIdx] + color + TEXT.LABEL("Num1") + color
                               + DataProperty.DataListManager.inst.QueryName(DataProperty.ItemType.Pet, id) + COLOR.NEnd;
                        }
                        else
                        {
                            // Ids below 1000 do no table lookup. The count always uses NCostYellow
                            // and the Num1 label is left out.
                            msgContent = TEXT.LABEL("sortGain") + COLOR.NCostYellow + nums[showToastIdx]
                              + COLOR.NEnd + DataProperty.DataListManager.inst.QueryName(DataProperty.ItemType.SOULS, id);

                        }
                        // Toast indices run 0, 1, 2 and so on in the order the merged ids were
                        // produced.
                        UI.RewardToast(msgContent, 200, showToastIdx, SOUND_PATH.GetReward, sndBoxDelay);
                        showToastIdx += 1;
                    }

                    // A CardInfo is built from the used type's data only when no current card
                    // exists. An existing curCard is kept and receives the reply.
                    if (PLAYER.curCard == null)
                        PLAYER.curCard = new CardInfo(info);

                    PLAYER.curCard.OnUse(msg);
                }
            }
            else if (msg.Result == Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_USE.RESULT.FAILED_NOTFOUND_ITEM)
            {
                UI.MessageBox(TEXT.MESSAGE("NotFindItem"));
            }
            else if (msg.Result == Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_USE.RESULT.FAILED_CANNOTUSETHIS)
            {
                UI.MessageBox(TEXT.MESSAGE("CanntUseThis"));
            }
            else if (msg.Result == Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_USE.RESULT.FAILED_OTHERERROR)
            {
                UI.MessageBox(TEXT.MESSAGE("OtherError"));
            }
            else if (msg.Result == Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_USE.RESULT.NEED_USE_DIAMOND)
            {
                // The wait is released before the confirmation box. The cost shown is the first
                // entry of msg.Nums.
                UI.ReleaseWait();
                string strTip = string.Format(TEXT.MESSAGE("UnlockCostConfirm"), msg.Nums[0]);
                UI.MessageBox_YesNo(strTip, "MESSAGE_YES", "MESSAGE_NO", CostConfirmCallback, "UI_Overstory");
            }
            return true;
        }

        /// <summary>
        /// On yes, uses PLAYER.curCard again with arguments 1, null, 1 and hides the unlock panel.
        /// On no, nothing happens, so curCard must still be set when the player answers.
        /// </summary>
        private static void CostConfirmCallback(bool isYes)
        {
            if (isYes)
            {
                PLAYER.curCard.Use(1, null, 1);
                UI.SetVisiblePanel<Panel_ItemUnlock>(false, false);
            }
        }

        /// <summary>
        /// Merges reward ids and totals their counts. Ids above 1000 go into dicPets and all others
        /// into dicCards. The output lists every dicCards entry and then every dicPets entry, in
        /// dictionary enumeration order. Example: ids [5, 2001, 5, 2001] with nums [10, 1, 20, 1],
        /// and 2001 held with pileMaxNum 99, give ids [5, 2001], nums [30, 2] and addCnt 0.
        /// </summary>
        private static void GetItemInfo(List<int> inIds, List<int> inNums, out List<int> ids, out List<int> nums, out int addCnt)
        {
            ids = new List<int>();
            nums = new List<int>();
            addCnt = 0;
            Dictionary<int, int> dicCards = new Dictionary<int, int>();
            Dictionary<int, int> dicPets = new Dictionary<int, int>();
            Dictionary<int, int> dicInvCards = new Dictionary<int, int>();

            //PLAYER.inven只存了不含宠物的所有（orderbytype的）物品
            foreach (var item in PLAYER.inven.Values)
            {
                // Several inventory entries of one type keep the last pileMaxNum seen.
                if (dicInvCards.ContainsKey(item.type_id))
                {
                    dicInvCards[item.type_id] = item.pileMaxNum;
                }
                else
                {
                    dicInvCards.Add(item.type_id, item.pileMaxNum);
                }
            }
            for (int i = 0; i < inIds.Count; i++)
            {
                int id = inIds[i];
                int num = inNums[i];
                // The split is id > 1000, while OnItemUse starts its Card range at 1000, so id
                // 1000 lands in dicCards here.
                if (id > 1000)
                {
                    //通过inven里是否存在，判断是否新增
                    if (dicInvCards.ContainsKey(id) && dicInvCards[id] > 1)
                    {
                        //数量为1的装备，也是存在Inven中的
                    }
                    else
                    {
                        // The count is per input entry, not per distinct id. In the example, if
                        // 2001 were not held, addCnt would be 2.
                        addCnt = addCnt + 1;
                    }

                    if (dicPets.ContainsKey(id))
                    {
                        dicPets[id] += num;
                    }
                    else
                    {
                        dicPets.Add(id, num);
                    }
                }
                else
                {
                    if (dicCards.ContainsKey(id))
                    {
                        dicCards[id] += num;
                    }
                    else
                    {
                        dicCards.Add(id, num);
                    }
                }
            }
            // Both output lists are filled together, so ids[i] and nums[i] always describe the
            // same reward.
            foreach (int id in dicCards.Keys)
            {
                ids.Add(id);
                nums.Add(dicCards[id]);
            }
            foreach (int id in dicPets.Keys)
            {
                ids.Add(id);
                nums.Add(dicPets[id]);
            }
        }
        private static bool OnOpenShop(MemoryStream stream)
        {
            Message.Server.Game.Protocol.ZC.PKS_ZC_OPEN_SHOP msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_OPEN_SHOP>(stream);
            // The shop is picked from Shoplist by msg.shop_type, and that shop applies the
            // refresh.
            PLAYER.Shoplist[msg.shop_type].ResRefresh(msg);
            return true;
        }

        private static bool OnGetShop(MemoryStream stream)
        {
            Message.Server.Game.Protocol.ZC.PKS_ZC_GET_SHOP msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_GET_SHOP>(stream);
            // The promotion shop is refreshed before its tip is shown, so the tip reads the new
            // data.
            PLAYER.PromotionTipShop.ResRefresh(msg);
            PLAYER.ShowPromotionShopTip();
            return true;
        }

        /// <summary>
        /// Handles a purchase reply. On success, new items are added, existing stacks are rebound,
        /// and the package, shop and lover-shop panels are refreshed. Whatever the result, the
        /// bought goods entry receives the reply and the wait indicator is released last.
        /// </summary>
        public static bool OnItemBuy(MemoryStream stream)
        {
            Message.Server.Game.Protocol.ZC.PKS_CC_CARD_BUY msg = NET.Parse<Message.Server.Game.Protocol.ZC.PKS_CC_CARD_BUY>(stream);
            if (msg.result == Message.Server.Game.Protocol.ZC.PKS_CC_CARD_BUY.RESULT.SUCCESS)
            {
                List<CardInfo> dropItemList = new List<CardInfo>();
                if (msg.itemsadd.Count > 0)
                {
                    foreach (Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM item in msg.itemsadd)
                    {
                        CardInfo newCard = PLAYER.AddCard(item);
                        dropItemList.Add(newCard);
                    }
                    // The room check runs after the cards are added and counts only the newly
                    // added items, not the updated stacks.
                    if (!PLAYER.CheckPackageVolume(dropItemList.Count))
                    {
                        UI.FloatingBox(TEXT.MESSAGE("PackFullBuy"), 100, default(Color), 400, "UI", SOUND_PATH.button_click_2);
                    }
                }
                if (msg.itemsupdate.Count > 0)
                {
                    foreach (Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM item in msg.itemsupdate)
                    {
                        CardInfo card = PLAYER.GetCardByUID(item.uid);
                        // An update whose uid is not held locally is skipped.
                        if (card != null)
                        {
                            card.BindMsg(item);
                            dropItemList.Add(card);
                        }
                    }
                }
                Panel_PackageNew panel = UI.GetPanelExist<Panel_PackageNew>();
                if (panel && panel.IsVisible())
                {
                    panel.Invalidate();
                }

                //更新商店状态
                Panel_ShopSystem panel_shop = UI.GetPanelExist<Panel_ShopSystem>();
                if (panel_shop && panel_shop.IsVisible())
                {
                    panel_shop.Invalidate();
                }

                if (UI.IsPanelVisible<Panel_LoverShop>())
                {
                    UI.GetPanel<Panel_LoverShop>().Refresh();
                }

                CampManager.UpdateCurCamp();
                UI.GetPanel<Panel_PlayerInfoSimple>().action.CheckCharEvent();
            }
            else if (msg.result == Message.Server.Game.Protocol.ZC.PKS_CC_CARD_BUY.RESULT.FAILED_NOTFOUND_CARD)
            {
                UI.MessageBox("NOTFOUND_CARD", null);
            }
            else if (msg.result == Message.Server.Game.Protocol.ZC.PKS_CC_CARD_BUY.RESULT.FAILED_INVENTORY_FULL)
            {
                UI.MessageBox("NOTENOUGH_INVENTORY_BUY", null);
            }
            // Runs for every result, failures included, so the goods entry for card_type_id always
            // gets the reply.
            PLAYER.Shoplist[msg.shopid].FindGoods(msg.card_type_id).ResBuy(msg);
            UI.ReleaseWait();
            return true;
        }
        public static bool OnEXCHANGERESULTLIST(MemoryStream stream)
        {
            Message.Server.Game.Protocol.ZC.PKS_ZC_EXCHANGERESULTLIST msg = NET.Parse<Message.Server.Game.Protocol.ZC.PKS_ZC_EXCHANGERESULTLIST>(stream);
            // The whole exchange result list goes to Exchanger.ResExchange without being checked
            // here.
            Exchanger.ResExchange(msg);
            return true;
        }
        public static bool OnItemSell(MemoryStream stream)
        {
            Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_SELL msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_SELL>(stream);
            // On success the camp state is refreshed and the sell-complete box is shown. An
            // equipped-item failure shows a message, and any other result shows nothing.
            if (msg.Result == Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_SELL.RESULT.SUCCESS)
            {
                CampManager.UpdateCurCamp();
                UI.TradeCompleteBox(TRADE_TYPE.SellSuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.BuySuccess);
            }
            else if (msg.Result == Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_SELL.RESULT.FAILED_EQUIPED_ITEM)
            {
                UI.MessageBox("FAILED_EQUIPED_ITEM", null);
            }
            return true;
        }

        /// <summary>
        /// Adds every card in the message and clears PLAYER.hasNewItem. An empty list leaves all
        /// state, including the flag, unchanged.
        /// </summary>
        private static bool OnCardAdd(MemoryStream stream)
        {
            Message.Server.Game.Protocol.ZC.PKS_ZC_CARD_ADD msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_CARD_ADD>(stream);
            if (msg.card_list.Count > 0)
            {
                List<CardInfo> dropItemList = new List<CardInfo>();
                foreach (Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM item in msg.card_list)
                {
                    CardInfo newCard = PLAYER.AddCard(item);
                    dropItemList.Add(newCard);
                }
                PLAYER.hasNewItem = false;

                CampManager.UpdateCurCamp();
            }
            return true;
        }
        /// <summary>
        /// Removes each listed uid, flags the Card red-dot event and passes the message to
        /// PLAYER.OnSell. The package panel is invalidated without a visibility check, while the
        /// pet-level panel is only refreshed when visible.
        /// </summary>
        private static bool OnCardRemove(MemoryStream stream)
        {
            Message.Server.Game.Protocol.ZC.PKS_ZC_CARD_REMOVE msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_CARD_REMOVE>(stream);
            for (int i = 0; i < msg.card_uid_list.Count; ++i)
            {
                PLAYER.RemoveCard(msg.card_uid_list[i]);
            }
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Card].Changed = true;
            PLAYER.OnSell(msg);
            Panel_PackageNew panel = UI.GetPanel<Panel_PackageNew>();
            panel.Invalidate();

            Panel_PetLevel petPanels = UI.GetPanelExist<Panel_PetLevel>();
            if (petPanels && petPanels.IsVisible())
            { petPanels.Invalidate(); }

            CampManager.UpdateCurCamp();

            StrongerManager.Inst.UpdateEquipInfo();
            return true;
        }


        /// <summary>
        /// Toggles one reinforcement slot of an item. slot_id is 1-based, so slot 3 writes index 2.
        /// slot_state 1 means active, and any other value inactive. Active and EffActive are both
        /// set to the same value.
        /// </summary>
        private static bool OnItemActive(MemoryStream stream)
        {
            Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_REINFORCE msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_REINFORCE>(stream);
            if (msg.result == Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_REINFORCE.RESULT.SUCCESS)
            {
                PLAYER.ReInforceInven[msg.item_uid].Active[msg.slot_id - 1] = msg.slot_state == 1 ? true : false;
                PLAYER.ReInforceInven[msg.item_uid].EffActive[msg.slot_id - 1] = msg.slot_state == 1 ? true : false;

                // The three dependent panels are invalidated before the left panel's detail view
                // is hidden.
                UI.GetPanel<Panel_EquipReInforceLeft>().Invalidate();
                UI.GetPanel<Panel_CharacterInfo>().Invalidate();
                UI.GetPanel<Panel_PropertyDetail>().Invalidate();

                UI.GetPanel<Panel_EquipReInforceLeft>().mDetail.gameObject.SetActive(false);
            }
            else
            {
                // Any non-success result shows the same fixed text.
                UI.FloatingBox("Item Active Failed", 100, default(Color), 400, "UI", SOUND_PATH.button_click_2);
            }
            return true;
        }

        private static bool OnItemCombine(MemoryStream stream)
        {
            Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_COMBIN msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_COMBIN>(stream);
            if (msg.result == Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_COMBIN.RESULT.SUCCESS)
            {
                // The combine result is applied to PLAYER.curCard, the card the combine was
                // started on.
                PLAYER.curCard.ResCombine(msg);
            }
            else
            {
                UI.FloatingBox("Combine Failed", 100, default(Color), 400, "UI", SOUND_PATH.button_click_2);
            }
            return true;
        }

        private static bool OnItemConvert(MemoryStream stream)
        {
            Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_CONVERSION msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_CONVERSION>(stream);
            if (msg.result == Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_CONVERSION.RESULT.SUCCESS)
            {
                PLAYER.curCard.ResConvert(msg);
                // A successful conversion also flags the ChristmasExchange red dot, in addition to
                // applying the result to curCard.
                Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.ChristmasExchange].Changed = true;
                UI.FloatingBox(TEXT.MESSAGE("ConvertSuccess"), 100, default(Color), 400, "UI", SOUND_PATH.button_click_2);
            }
            else
            {
                UI.FloatingBox(TEXT.MESSAGE("ConvertFail"), 100, default(Color), 400, "UI", SOUND_PATH.button_click_2);
            }
            return true;
        }

        private static bool OnItemForge(MemoryStream stream)
        {
            Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_FORGE msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_FORGE>(stream);
            if (msg.result == Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_FORGE.RESULT.SUCCESS)
            {
                // A successful forge is applied only when curCard is a material card. For any
                // other type the reply is ignored.
                if (PLAYER.curCard.Type == (int)cardItem_Type.CARD_TYPE_MAT)
                {
                    PLAYER.curCard.ResForge(msg);
                }
            }
            else
            {
                UI.FloatingBox("Forge Failed", 100, default(Color), 400, "UI", SOUND_PATH.button_click_2);
            }
            return true;
        }

        private static bool OnItemDecompose(MemoryStream stream)
        {
            Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_UNRAVEL msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_UNRAVEL>(stream);
            if (msg.result == Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_UNRAVEL.RESULT.SUCCESS)
            {
                // Failure results are ignored here and no message is shown.
                PLAYER.curCard.ResDecompose(msg);
            }
            return true;
        }

        /// <summary>
        /// Replaces all reinforcement states at once. The map is cleared, then each of the six slot
        /// fields fills Active[0] to Active[5]. EffActive is left at its default here, unlike in
        /// OnItemActive.
        /// </summary>
        private static bool OnInitEquipReInforceState(MemoryStream stream)
        {
            Message.Server.Game.Protocol.ZC.PKS_ZC_REINFORCE_STATES msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_REINFORCE_STATES>(stream);
            PLAYER.ReInforceInven.Clear();
            foreach (var act in msg.Reinforce)
            {
                PLAYER.EquipReInforceStatus status = new PLAYER.EquipReInforceStatus();

                status.Active[0] = act.Slot1 == 1 ? true : false;
                status.Active[1] = act.Slot2 == 1 ? true : false;
                status.Active[2] = act.Slot3 == 1 ? true : false;
                status.Active[3] = act.Slot4 == 1 ? true : false;
                status.Active[4] = act.Slot5 == 1 ? true : false;
                status.Active[5] = act.Slot6 == 1 ? true : false;

                PLAYER.ReInforceInven.Add(act.ItemUid, status);
            }

            // The left panel is refreshed only when it exists and is visible. The property detail
            // panel is refreshed whenever it exists.
            if (UI.GetPanelExist<Panel_EquipReInforceLeft>() && UI.GetPanel<Panel_EquipReInforceLeft>().IsVisible())
                UI.GetPanel<Panel_EquipReInforceLeft>().Invalidate();

            if (UI.GetPanelExist<Panel_PropertyDetail>())
                UI.GetPanel<Panel_PropertyDetail>().Invalidate();

            return true;
        }

        /// <summary>
        /// Handles a reinforce reply. The wait indicator is released before parsing. If the uid is
        /// not held, the handler leaves before any effect plays.
        /// </summary>
        private static bool OnItemReinforce(MemoryStream stream)
        {
            UI.ReleaseWait();
            Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_CALLREINFORCE msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_CALLREINFORCE>(stream);
            if (msg.result == Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_CALLREINFORCE.RESULT.SUCCESS)
            {
                CardInfo card = PLAYER.GetCardByUID(msg.newItem_uid);

                if (card == null)
                    return true;

                Panel_EquipReInforceLeft panel = UI.GetPanel<Panel_EquipReInforceLeft>();

                panel.PlayItemReinforceEFF();

                // OriginItemID must be read before UpdateCardInfo below changes the card's type to
                // the new one. Otherwise origin and new would both show the new type.
                panel.OriginItemID = card.type_id;
                panel.NewItemID = msg.newItem_type;
                panel.InitRes();
                // The result view opens with a 0.6 argument, after the effect was started above.
                panel.OpenRes(0.6f);

                //更新信息
                card.UpdateCardInfo(msg.newItem_type);

                // Only equip_index 0 updates the current actor's displayed equipment with the new
                // type.
                if (card.equip_index == 0)
                {
                    PLAYER.CurrentActor.GetEquip(msg.newItem_type, 0, true);
                }
            }
            else if (msg.result == Message.Server.Game.Protocol.ZC.PKS_ZC_ITEM_CALLREINFORCE.RESULT.FAIL)
            {
                // Failure is shown through the dungeon toast panel, which is made visible after
                // the toast is queued.
                Panel_DungeonToast panel = UI.GetPanel<Panel_DungeonToast>();
                panel.ShowToast("Item reinforce failed", 1.0f, 0.2f, 0.1f);
                panel.SetVisible(true);
            }


            return true;
        }

        private static bool OnItemRefine(MemoryStream stream)
        {
            UI.ReleaseWait();
            Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_STRENGTHEN msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_STRENGTHEN>(stream);
            if (msg.Result == Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_STRENGTHEN.RESULT.SUCCESS)
            {
                // A successful refine plays the effect for the refined uid and re-checks character
                // events.
                Panel_EquipOperation panel = UI.GetPanel<Panel_EquipOperation>();
                panel.PlayRefineEff(msg.ItemUid);
                UI.GetPanel<Panel_PlayerInfoSimple>().action.CheckCharEvent();
            }
            else
            {
                UI.FloatingBox(TEXT.MESSAGE("RefineFailed"), 100, default(Color), 400, "UI", SOUND_PATH.button_click_2);
            }
            return true;
        }

        private static bool OnItemRaiseStar(MemoryStream stream)
        {
            UI.ReleaseWait();
            Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_STAR msg = m_protocol.OnMessageParse<Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_STAR>(stream);
            if (msg.Result == Message.Server.Game.Protocol.ZC.PKS_ZC_EQUIP_STAR.RESULT.SUCCESS)
            {
                // Raising a star plays the same refine effect, and a failure shows the same
                // RefineFailed text as refining.
                Panel_EquipOperation panel = UI.GetPanel<Panel_EquipOperation>();
                panel.PlayRefineEff(msg.ItemUid);
            }
            else
            {
                UI.FloatingBox(TEXT.MESSAGE("RefineFailed"), 100, default(Color), 400, "UI", SOUND_PATH.button_click_2);
            }
            return true;
        }
    }
}
