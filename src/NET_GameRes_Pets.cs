// The NET.GAME_RES reply handlers of the pet, mount and monster card jobs.
using System.IO;
using Message.Server.Game.Protocol.ZC;
using UnityEngine;

public static partial class NET
{
    internal static partial class GAME_RES
    {
        #region pets
        private static bool OnPetActive(MemoryStream stream)
        {
            PKS_ZC_PET_ACTIVATION msg = m_protocol.OnMessageParse<PKS_ZC_PET_ACTIVATION>(stream);
            UI.ReleaseWait();
            // Every result other than SUCCEED shows the generic FAIL text; success has no further
            // step here.
            if (msg.Result != PKS_ZC_PET_ACTIVATION.RESULT.SUCCEED)
                UI.FloatingBox(TEXT.MESSAGE("FAIL"));
            return true;
        }

        private static bool OnPetUpdate(MemoryStream stream)
        {
            PKS_ZC_UPDATE_PET_LIST msg = m_protocol.OnMessageParse<PKS_ZC_UPDATE_PET_LIST>(stream);
            // Pets and pieces come in one message and go to PLAYER together, before the panel
            // refresh.
            PLAYER.UpdatePetList(msg.Pets, msg.Pieces);
            RefreshPetPanels();
            return true;
        }

        private static bool OnPetRemove(MemoryStream stream)
        {
            PKS_ZC_REMOVE_PET msg = m_protocol.OnMessageParse<PKS_ZC_REMOVE_PET>(stream);
            // Removal is by a list of uids, followed by the same panel refresh that an update
            // gets.
            PLAYER.RemovePets(msg.Uids);
            RefreshPetPanels();
            return true;
        }

        private static void RefreshPetPanels()
        {
            // Shared by update, remove and treasure refresh. Invalidate runs only when Panel_Pet
            // is visible, so a hidden panel is left untouched.
            if (UI.IsPanelVisible<Panel_Pet>())
                UI.GetPanel<Panel_Pet>().Invalidate();
        }

        /// <summary>Deploying takes the first free of the three slots; resting frees the pet's slot.</summary>
        private static bool OnPetFighting(MemoryStream stream)
        {
            PKS_ZC_PET_FIGHTING msg = m_protocol.OnMessageParse<PKS_ZC_PET_FIGHTING>(stream);
            UI.ReleaseWait();
            // The pet is looked up before the result check because the final notification uses it
            // too. It is null for a uid this client does not know.
            PetInfoNew pet = PLAYER.GetPetByUid(msg.Uid);
            // A success for an unknown pet falls into the failure branch and shows the failure
            // text as well.
            if (msg.Result == PKS_ZC_PET_FIGHTING.RESULT.SUCCEED && pet != null)
            {
                // -1 means no slot. It stays -1 when the pet rests, and also when slots 0, 1 and 2
                // are all taken.
                int slot = -1;
                // Takes the lowest index that no deployed pet uses. With pets in slots 0 and 2,
                // the loop stops at i = 1 and the pet gets slot 1.
                if (msg.IsFighting)
                    for (int i = 0; i < 3 && slot < 0; i++)
                        if (!PLAYER.EquipPetList.Exists(p => p.EquipIndex == i))
                            slot = i;
                pet.EquipIndex = slot;
                // The pet lists are rebuilt after EquipIndex changes, so they reflect the new
                // slot.
                PLAYER.RefreshPetLists();
            }
            else
                UI.FloatingBox(TEXT.MESSAGE("PetFightingFail"));
            // PLAYER is notified for every result, and the pet is notified too whenever it is
            // known.
            PLAYER.OnPetFighting(msg);
            if (pet != null)
                pet.OnFighting(msg);
            return true;
        }

        private static bool OnPetLevelEXP(MemoryStream stream)
        {
            PKS_ZC_PET_GAIN_EXP msg = m_protocol.OnMessageParse<PKS_ZC_PET_GAIN_EXP>(stream);
            UI.ReleaseWait();
            // Success needs the reply's pet data. A success without it does nothing at all, not
            // even the failure text, because the later branch only catches non-success results.
            if (msg.Result == PKS_ZC_PET_GAIN_EXP.RESULT.SUCCEED && msg.Pet != null)
            {
                // curPet switches to the pet the server named when this client has it; otherwise
                // the previous curPet is kept.
                PLAYER.curPet = PLAYER.GetPetByUid(msg.Pet.Uid) ?? PLAYER.curPet;
                if (PLAYER.curPet != null)
                    PLAYER.OnPetLevelEXP(msg.Pet);
            }
            else if (msg.Result != PKS_ZC_PET_GAIN_EXP.RESULT.SUCCEED)
                UI.FloatingBox(TEXT.MESSAGE("MaterialNotEnough"));
            return true;
        }

        private static bool OnPetRevive(MemoryStream stream)
        {
            PKS_ZC_PET_REVIVE msg = m_protocol.OnMessageParse<PKS_ZC_PET_REVIVE>(stream);
            UI.ReleaseWait();
            PetInfoNew pet = PLAYER.GetPetByUid(msg.Uid);
            // Success clears DeadTime, but only on a known pet. DIAMOND_ERROR offers the pay box
            // instead, and every other failure is shown as missing materials.
            if (msg.Result == PKS_ZC_PET_REVIVE.RESULT.SUCCEED)
            {
                if (pet != null)
                    pet.DeadTime = null;
            }
            else if (msg.Result == PKS_ZC_PET_REVIVE.RESULT.DIAMOND_ERROR)
                UI.MessageBox_YesNo(TEXT.LABEL("BuyDiamond"), "MESSAGE_PAY", "MESSAGE_NO", UI.PayBoxCallBack, SOUND_PATH.BuyFaild);
            else
                UI.FloatingBox(TEXT.MESSAGE("MaterialNotEnough"));
            return true;
        }

        private static bool OnPetQualityEXP1(MemoryStream stream)
        {
            PKS_ZC_PET_GAIN_REINFORCE_EXP msg = m_protocol.OnMessageParse<PKS_ZC_PET_GAIN_REINFORCE_EXP>(stream);
            UI.ReleaseWait();
            // Success without a current pet also shows the failure text. When the pet data is
            // sent, it is bound into curPet before PLAYER is notified.
            if (msg.Result == PKS_ZC_PET_GAIN_REINFORCE_EXP.RESULT.SUCCEED && PLAYER.curPet != null)
            {
                if (msg.Pet != null)
                    PLAYER.curPet.Bind(msg.Pet);
                PLAYER.OnPetQualityEXP1(msg);
            }
            else
                UI.FloatingBox(TEXT.MESSAGE("MaterialNotEnough"));
            return true;
        }

        private static bool OnPetRaiseStar(MemoryStream stream)
        {
            PKS_ZC_PET_RAISE_STAR msg = m_protocol.OnMessageParse<PKS_ZC_PET_RAISE_STAR>(stream);
            UI.ReleaseWait();
            // The reply reaches PLAYER for every result whenever a pet is current, so on a failed
            // raise both the notification and the failure text happen.
            if (PLAYER.curPet != null)
                PLAYER.OnPetRaiseStar(msg);
            if (msg.Result != PKS_ZC_PET_RAISE_STAR.RESULT.SUCCEED)
                UI.FloatingBox(TEXT.MESSAGE("MaterialNotEnough"));
            return true;
        }

        private static bool OnPetHatch(MemoryStream stream)
        {
            PKS_ZC_PET_REINCARNATION msg = m_protocol.OnMessageParse<PKS_ZC_PET_REINCARNATION>(stream);
            UI.ReleaseWait();
            // Follows the same order as OnPetRaiseStar, with its own failure text for hatching.
            if (PLAYER.curPet != null)
                PLAYER.OnPetHatch(msg);
            if (msg.Result != PKS_ZC_PET_REINCARNATION.RESULT.SUCCEED)
                UI.FloatingBox(TEXT.MESSAGE("PetHatchCondiError"));
            return true;
        }

        /// <summary>Pet-tree pet got (bought): the reply goes to the pet that asked for it.</summary>
        private static bool OnPKS_ZC_PetBuy(MemoryStream stream)
        {
            PKS_ZC_PetBuy msg = m_protocol.OnMessageParse<PKS_ZC_PetBuy>(stream);
            UI.ReleaseWait();
            // curPetInfo must be a Share.PetInfo; null or any other type skips the reply, after
            // the wait has already been released.
            Share.PetInfo pet = PLAYER.curPetInfo as Share.PetInfo;
            if (pet != null)
                pet.ResOpenPet(msg);
            return true;
        }

        private static bool OnPKS_ZC_PetHatch(MemoryStream stream)
        {
            PKS_ZC_PetHatch msg = m_protocol.OnMessageParse<PKS_ZC_PetHatch>(stream);
            UI.ReleaseWait();
            // Same cast as OnPKS_ZC_PetBuy; the reply goes to ResIllusion only when the cast
            // succeeds.
            Share.PetInfo pet = PLAYER.curPetInfo as Share.PetInfo;
            if (pet != null)
                pet.ResIllusion(msg);
            return true;
        }

        private static bool OnPetTreasure(MemoryStream stream)
        {
            // The treasure reply goes straight to PLAYER, without releasing the wait.
            PLAYER.OnPetTreasure(m_protocol.OnMessageParse<PKS_ZC_PET_TREASURE>(stream));
            return true;
        }

        private static bool OnPetTreasureRefresh(MemoryStream stream)
        {
            PKS_ZC_PET_TREASURE_REFRESH msg = m_protocol.OnMessageParse<PKS_ZC_PET_TREASURE_REFRESH>(stream);
            // The three counters are copied on every refresh.
            PLAYER.fruitFreeNum = msg.FruitFreeNum;
            PLAYER.fruitNum = msg.FruitNum;
            PLAYER.crystalNum = msg.CrystalNum;
            // The timers are restarted only when both time strings are present, so a reply with
            // either one empty keeps the current timers.
            if (!string.IsNullOrEmpty(msg.FruitTime) && !string.IsNullOrEmpty(msg.CrystalTime))
                PLAYER.InitPetTimer(msg.FruitTime, msg.CrystalTime);
            RefreshPetPanels();
            return true;
        }

        private static bool OnPetResourcesList(MemoryStream stream)
        {
            // The full list goes to PetTree unchanged.
            PetTree.ResGetSomethingEveryDay(m_protocol.OnMessageParse<PKS_ZC_PetResourcesList>(stream));
            return true;
        }

        private static bool OnPetResource(MemoryStream stream)
        {
            // A single resource is wrapped in a fresh list holding exactly that one entry, so both
            // replies go through the same ResGetSomethingEveryDay path.
            PKS_ZC_PetResourcesList list = new PKS_ZC_PetResourcesList();
            list.ResourcesList.Add(m_protocol.OnMessageParse<PKS_ZC_PetResource>(stream));
            PetTree.ResGetSomethingEveryDay(list);
            return true;
        }
        #endregion

        #region ability books
        private static AbiltyBook GetAbilityBook(int position)
        {
            // For an unknown position TryGetValue leaves book null, and the cast gives null for an
            // entry that is not an AbiltyBook, so callers need only a null check.
            IAbiltyBook book;
            // This reads PetTree.AbilityBooks, which is a different map from the
            // PLAYER.AbilityBooks that OnRecastResult walks.
            PetTree.AbilityBooks.TryGetValue(position, out book);
            return book as AbiltyBook;
        }

        private static bool OnAbilityBook(MemoryStream stream)
        {
            PKS_ZC_AbilityBook msg = m_protocol.OnMessageParse<PKS_ZC_AbilityBook>(stream);
            UI.ReleaseWait();
            // The book is chosen by the reply's positionid; a position with no book is ignored
            // after the wait has been released.
            AbiltyBook book = GetAbilityBook(msg.positionid);
            if (book != null)
                book.ResOpen(msg);
            return true;
        }

        private static bool OnAbiltyAttribute(MemoryStream stream)
        {
            // The parsed message is discarded; only the stream is read, and then the whole tree
            // refreshes.
            m_protocol.OnMessageParse<PKS_ZC_AbiltyAttribute>(stream);
            PetTree.Refresh();
            return true;
        }

        private static bool OnAbilityOpenSlot2(MemoryStream stream)
        {
            PKS_ZC_AbilityOpenSlot2 msg = m_protocol.OnMessageParse<PKS_ZC_AbilityOpenSlot2>(stream);
            UI.ReleaseWait();
            // Follows the same pattern as OnAbilityBook, for opening the second attribute slot.
            AbiltyBook book = GetAbilityBook(msg.positionid);
            if (book != null)
                book.ResOpenAbilityAttribute2(msg);
            return true;
        }

        private static bool OnAbilityOpenSlot3(MemoryStream stream)
        {
            PKS_ZC_AbilityOpenSlot3 msg = m_protocol.OnMessageParse<PKS_ZC_AbilityOpenSlot3>(stream);
            UI.ReleaseWait();
            // Follows the same pattern, for opening the third attribute slot.
            AbiltyBook book = GetAbilityBook(msg.positionid);
            if (book != null)
                book.ResOpenAbilityAttribute3(msg);
            return true;
        }

        private static bool OnAbilityOpenSlot2And3(MemoryStream stream)
        {
            PKS_ZC_AbilityOpenSlot2And3 msg = m_protocol.OnMessageParse<PKS_ZC_AbilityOpenSlot2And3>(stream);
            UI.ReleaseWait();
            // Follows the same pattern, for opening the second and third slots in one reply.
            AbiltyBook book = GetAbilityBook(msg.positionid);
            if (book != null)
                book.ResOpenAbilityAttribute2And3(msg);
            return true;
        }

        private static bool OnEnterWordAbilityBooksInfo(MemoryStream stream)
        {
            PKS_ZC_EnterWordAbilityBooksInfo msg = m_protocol.OnMessageParse<PKS_ZC_EnterWordAbilityBooksInfo>(stream);
            // Each book in the message is initialized at its position. Positions with no book on
            // this client are skipped, and books the message does not name keep their state.
            foreach (PKS_ZC_AbilityBook item in msg.books)
            {
                AbiltyBook book = GetAbilityBook(item.positionid);
                if (book != null)
                    book.Init(item);
            }
            return true;
        }
        #endregion

        #region mounts
        /// <summary>The legendary gift: the mount is claimed first, the pet on a later day.</summary>
        private static bool OnGetGiftMount(MemoryStream stream)
        {
            PKS_ZC_GET_LEGEND_MOUNTS msg = m_protocol.OnMessageParse<PKS_ZC_GET_LEGEND_MOUNTS>(stream);
            // A failure shows FAIL and returns before any state or panel changes.
            if (msg.Result != PKS_ZC_GET_LEGEND_MOUNTS.RESULT.SUCCEED)
            {
                UI.FloatingBox(TEXT.MESSAGE("FAIL"));
                return true;
            }
            // The mount is claimed first. While the mount is Unlock, it becomes Got and its claim
            // time is taken from the synced clock. Only once the mount is no longer Unlock can the
            // pet move from Unlock to Got. If neither is Unlock, nothing changes.
            if (PLAYER.GiftMountGot == PLAYER.GiftMountMode.Unlock)
            {
                PLAYER.GiftMountGot = PLAYER.GiftMountMode.Got;
                PLAYER.giftMountTime = Singleton<RefreshTimer>.inst.GetSyncTime();
            }
            else if (PLAYER.GiftPetGot == PLAYER.GiftMountMode.Unlock)
                PLAYER.GiftPetGot = PLAYER.GiftMountMode.Got;
            // The gift display is redrawn after every success, whichever part was claimed.
            UI.GetPanel<Panel_PlayerInfoSimple>().function.UpdateGiftMount();
            return true;
        }

        private static bool OnActivateMounts(MemoryStream stream)
        {
            // The mount replies go straight to PLAYER with no result check and no wait release
            // here.
            PLAYER.OnActivateMounts(m_protocol.OnMessageParse<PKS_ZC_ACTIVATE_MOUNTS>(stream));
            return true;
        }

        private static bool OnUpdateMounts(MemoryStream stream)
        {
            PLAYER.OnUpdateMounts(m_protocol.OnMessageParse<PKS_ZC_UPDATE_MOUNT_PET_LIST>(stream));
            return true;
        }

        private static bool OnMounts(MemoryStream stream)
        {
            PLAYER.OnMounts(m_protocol.OnMessageParse<PKS_ZC_PET_MOUNTS>(stream));
            return true;
        }

        private static bool OnMountLevel(MemoryStream stream)
        {
            PLAYER.OnMountLevel(m_protocol.OnMessageParse<PKS_ZC_MOUNTS_STRENGTHEN_LEVEL>(stream));
            return true;
        }

        private static bool OnMountStar(MemoryStream stream)
        {
            PLAYER.OnMountStar(m_protocol.OnMessageParse<PKS_ZC_MOUNTS_STRENGTHEN_STAR>(stream));
            return true;
        }
        #endregion

        #region monster cards
        private static bool OnMonsterEquipResult(MemoryStream stream)
        {
            // Unlike most handlers here, the wait is released before the message is parsed.
            UI.ReleaseWait();
            MonsterCardControl.OnEquip(m_protocol.OnMessageParse<PKS_ZC_MONSTERCARD_EQUIP>(stream));
            return true;
        }

        private static bool OnMonsterUnequipResult(MemoryStream stream)
        {
            UI.ReleaseWait();
            MonsterCardControl.OnUnequip(m_protocol.OnMessageParse<PKS_ZC_MONSTERCARD_UNEQUIP>(stream));
            return true;
        }

        private static bool OnMonsterCardInfo(MemoryStream stream)
        {
            // The full card info goes to Init without a UI refresh call from this handler.
            MonsterCardControl.Init(m_protocol.OnMessageParse<PKS_ZC_MONSTERCARD_INFO>(stream));
            return true;
        }

        private static bool OnMonsterCardUpdate(MemoryStream stream)
        {
            MonsterCardControl.UpdateMonsterCard(m_protocol.OnMessageParse<PKS_ZC_MONSTERCARD_UPDATE>(stream));
            // OnRefreshUI is invoked only when something has subscribed to it.
            if (MonsterCardControl.OnRefreshUI != null)
                MonsterCardControl.OnRefreshUI();
            return true;
        }

        private static bool OnMonsterCardUpgrade(MemoryStream stream)
        {
            // As with equip and unequip, the wait is released first and the reinforce reply then
            // goes to MonsterCardControl.
            UI.ReleaseWait();
            MonsterCardControl.OnReInforce(m_protocol.OnMessageParse<PKS_ZC_MONSTERCARD_REINFORCE>(stream));
            return true;
        }
        #endregion
    }
}
