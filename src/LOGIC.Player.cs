/*
 * Player-side state kept in one static class: the equipped-slot array, the visible and hidden card
 * dictionaries, the owned-pet list, the nearby-actor set and lazily created shops. Server message
 * handlers feed it through AddCard, AddPet and UpdatePetInfo, then BindEquipList and
 * BindFightMountList rebuild the derived slot and mount lists from those collections. Equip and
 * UnEquip keep equipSlots, each card's equip_index and currEquipCount in step, and they raise
 * EquipItemChanged. Job-change, reinforce-event and mask checks only read this state, and UI
 * refreshes are queued when the current actor is not loaded yet.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using DataProperty;
using Message.Server.Game.Protocol.ZC;
using Share;

public static partial class PLAYER
{
    #region ◈ [CheckJobCondition] 신규전직가능 확인 ◈

    /// <summary>
    /// Passes when at least one pet in m_petInfo_list has Quality of at least param[2]; param[1] is
    /// not read, and an empty pet list fails.
    /// </summary>
    private static bool CheckCondition5(string[] param)
    {
        int for_check_quality_ = ZALVEROUtil.ToInt(param[2]);
        int count_ = 0;
        List<Share.PetInfo> list_ = m_petInfo_list;
        foreach (Share.PetInfo info_ in list_)
        {
            int quality_ = info_.Quality;
            if (quality_ >= for_check_quality_)
            {
                count_++;
            }
        }

        if(count_ > 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Counts equipped cards among the first six slots whose Quality is at least param[1], and
    /// passes when that count reaches param[2]; e.g. parameters "x:3:2" need two such cards.
    /// </summary>
    private static bool CheckCondition6(string[] param)
    {
        int equip_eqg_count_ = 0;

        int check_quality_type_ = ZALVEROUtil.ToInt(param[1]);
        int for_check_quality_ = ZALVEROUtil.ToInt(param[2]);

        // Only slots 0 to 5 are scanned; a slot that is 0 or whose uid is not in inven (hidden
        // cards live in invenInvisible) is skipped.
        for (int i_ = 0; i_ < 6; i_++)
        {//check equip
            if (equipSlots[i_] != 0 && inven.ContainsKey(equipSlots[i_]))
            {
                CardInfo card_info_ = inven[equipSlots[i_]];
                if (card_info_.Quality >= check_quality_type_)
                {
                    equip_eqg_count_++;
                }
            }
        }


        if (equip_eqg_count_ >= for_check_quality_)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 신규전직 조건 체크
    /// </summary>
    /// <returns></returns>
    public static bool CheckJobConditionPassed()
    {
        // Starts false, so the method returns false when mJobCondition is empty or holds no type-1
        // entry before its type-2 entries.
        bool new_job_is_activity_ = false;

        // Runs before mJobCondition is read in the loop below.
        PLAYER.GetJobCondition();

        foreach (string condition_ in mJobCondition)
        {// 신규전직 체크.
            // Each entry is a colon-separated list whose first field selects the check; empty
            // fields are dropped, so "1::5" splits into ["1","5"] and later indices shift.
            string[] param_list_ = condition_.Split(new string[1] { ":" }, StringSplitOptions.RemoveEmptyEntries);
            switch (ZALVEROUtil.ToInt(param_list_[0]))
            {
                // A type-1 entry overwrites the running result, so only the last type-1 entry
                // counts.
                case 1:
                    new_job_is_activity_ = CheckCondition1(param_list_);
                    break;

                // A type-2 entry is ANDed in, so for ["1:..","2:.."] the result is CheckCondition1
                // && CheckCondition2; a type-2 entry before any type-1 entry ANDs with false.
                // Other type numbers are ignored.
                case 2:
                    new_job_is_activity_ &= CheckCondition2(param_list_);
                    break;
            }
        }

        return new_job_is_activity_;
    }

    #endregion

    /// <summary>
    /// Looks only in the visible inven dictionary, so a card held only in invenInvisible gives
    /// false.
    /// </summary>
    internal static bool CheckHave(int p)
    {
        CardInfo item = inven.Values.Where(item_ => item_.type_id == p).FirstOrDefault();

        if (item != null)
        {
            return true;
        }

        return false;
    }
}


///--------------------------- 플레이어 선언 ------------------------
//@ 로직에서 접근은 이곳을 통해 하면된다.
//@ 로드하는 쓰레드가 달라도 한프레임밖에 차이가 안난다.

public static partial class PLAYER
{
    #region ◈ Actor ◈

    /// <summary>
    /// 내 캐릭터를 리턴한다
    /// </summary>
    public static Actor CurrentActor
    {
        // Looked up again on every access, and it can be null before the player model is loaded,
        // which BindExp and ReflushTargetHud check for.
        get{ return CharacterManager.inst.GetActor(current_character_Id); }
    }


    /// <summary>
    /// 내 캐릭터 정보를 리턴한다
    /// </summary>
    public static Actor_Info CurrentActorInfo
    {
        get { return CharacterManager.inst.GetActorInfo(current_character_Id); }
    }


    public static void CheckMaskEff(bool isEnable)
    {
        eff_mask = isEnable;
    }

    public static void CheckDisplayTeam(bool isEnable)
    {
        display_team = isEnable;
    }

    public static bool IsGetMaterialEnable
    {
        get
        {
            // Row 1 of ConstConfig is read on every access, and the level comparison below is
            // inclusive.
            DataProperty.Data user_const_data_ = DataListManager.inst.GetData("ConstConfig", 1); // 아이템 획득 제한 레벨, 하드코드 된 값
            return CurrentActorInfo.level >= user_const_data_.GetInt("EnableGetMaterialLevel");
        }
    }
    #endregion

    #region ◈ Pet Angle ◈

    public static void SaveCurPlayerDir()
    {
        petFlag = true;
        // Yaw is truncated to an int, e.g. 123.7 degrees is stored as 123; petFlag marks that an
        // angle has been saved.
        saveLookAngle = (int)CurrentActor.transform.eulerAngles.y;
    }

    #endregion

    #region ◈ wrap check ◈

    /// <summary>
    /// Reads always return false whatever was set; writes only update the dontwrap field.
    /// </summary>
    public static bool DontWrap
    {
        get { return false; }
        set { dontwrap = value; }
    }

    #endregion

    #region ◈ ㅅshoplist ◈
    public static Dictionary<int, IShop> Shoplist
    {
        get
        {
            // Built once, on first access, by pulling each shop property, which creates that shop
            // from its ShopManager row (Items 1, Gem 2, Reel 3 to 6, Camp 7, Wonderland 8,
            // Challenge 9, Fashion 10 and 11, costume 12, family 13 and 14, Promotion 15, Lover 16
            // and 17). Keys are shop IDs, so two shops with the same ID would make Add throw.
            if (shoplist == null)
            {
                shoplist = new Dictionary<int, IShop>();
                shoplist.Add(ItemsShop.ID, ItemsShop);
                shoplist.Add(GemShop.ID, GemShop);
                shoplist.Add(ReelShop1.ID, ReelShop1);
                shoplist.Add(ReelShop2.ID, ReelShop2);
                shoplist.Add(ReelShop3.ID, ReelShop3);
                shoplist.Add(ReelShop4.ID, ReelShop4);
                shoplist.Add(CampShop.ID, CampShop);
                shoplist.Add(WonderlandShop.ID, WonderlandShop);
                shoplist.Add(ChallengeShop.ID, ChallengeShop);
                shoplist.Add(FashionShop.ID, FashionShop);
                shoplist.Add(Fashion2Shop.ID, Fashion2Shop);
                shoplist.Add(FashioncostumeShop.ID, FashioncostumeShop);
                shoplist.Add(FamilyItemShop.ID, FamilyItemShop);
                shoplist.Add(FamilyFashionShop.ID, FamilyFashionShop);
                shoplist.Add(PromotionShop.ID, PromotionShop);
                shoplist.Add(Lover1Shop.ID, Lover1Shop);
                shoplist.Add(Lover2Shop.ID, Lover2Shop);
            }
            return shoplist;
        }

    }

    public static IShop ReelShop1
    {
        get
        {
            // Each shop property creates its Shop on first read and returns that same instance
            // afterwards, so the lists here and in Shoplist share objects.
            if (reelShop1 == null)
            {
                reelShop1 = CreateReelShop1();
            }
            return reelShop1;
        }
    }
    private static Shop CreateReelShop1()
    {
        return new Shop(DataListManager.inst.GetData("ShopManager", 3));
    }
    public static IShop ReelShop2
    {
        get
        {
            if (reelShop2 == null)
            {
                reelShop2 = CreateReelShop2();
            }
            return reelShop2;
        }
    }
    private static Shop CreateReelShop2()
    {
        return new Shop(DataListManager.inst.GetData("ShopManager", 4));
    }
    public static IShop ReelShop3
    {
        get
        {
            if (reelShop3 == null)
            {
                reelShop3 = CreateReelShop3();
            }
            return reelShop3;
        }
    }
    private static Shop CreateReelShop3()
    {
        return new Shop(DataListManager.inst.GetData("ShopManager", 5));
    }
    public static IShop ReelShop4
    {
        get
        {
            if (reelShop4 == null)
            {
                reelShop4 = CreateReelShop4();
            }
            return reelShop4;
        }
    }
    private static Shop CreateReelShop4()
    {
        return new Shop(DataListManager.inst.GetData("ShopManager", 6));
    }
    //영지상점
    public static IShop CampShop
    {
        get
        {
            if (campShop == null)
            {
                campShop = CreateCampShop();
            }
            return campShop;
        }
    }
    private static Shop CreateCampShop()
    {
        return new Shop(DataListManager.inst.GetData("ShopManager", 7));
    }
    public static IShop WonderlandShop
    {
        get
        {
            if (wonderlandShop == null)
            {
                wonderlandShop = CreateWonderlandShop();
            }
            return wonderlandShop;
        }
    }
    private static Shop CreateWonderlandShop()
    {
        return new Shop(DataListManager.inst.GetData("ShopManager", 8));
    }
    //도전
    public static IShop ChallengeShop
    {
        get
        {
            if (challengeShop == null)
            {
                challengeShop = CreateChallengeShop();
            }
            return challengeShop;
        }
    }
    private static Shop CreateChallengeShop()
    {
        return new Shop(DataListManager.inst.GetData("ShopManager", 9));
    }
    public static IShop FashionShop
    {
        get
        {
            if (fashionShop == null)
            {
                fashionShop = CreateFashionShop();
            }
            return fashionShop;
        }
    }
    public static IShop Fashion2Shop
    {
        get
        {
            if (fashion2Shop == null)
            {
                fashion2Shop = CreateFashion2Shop();
            }
            return fashion2Shop;
        }
    }
    public static IShop FashioncostumeShop
    {
        get
        {
            if (fashioncostumeShop == null)
            {
                fashioncostumeShop = CreateFashionCostumeShop();
            }
            return fashioncostumeShop;
        }
    }
    public static IShop FamilyItemShop
    {
        get
        {
            if (familyItemShop == null)
            {
                familyItemShop = CreateFamilyItemShop();
            }
            return familyItemShop;
        }
    }
    public static IShop FamilyFashionShop
    {
        get
        {
            if (familyFashionShop == null)
            {
                familyFashionShop = CreateFamilyFashionShop();
            }
            return familyFashionShop;
        }
    }
    public static IShop PromotionShop
    {
        get
        {
            if (promotionShop == null)
            {
                promotionShop = CreatePromotionShop();
            }
            return promotionShop;
        }
    }
    //연인
    public static IShop Lover1Shop
    {
        get
        {
            if (lover1Shop == null)
            {
                lover1Shop = CreateLover1Shop();
            }
            return lover1Shop;
        }
    }
    public static IShop Lover2Shop
    {
        get
        {
            if (lover2Shop == null)
            {
                lover2Shop = CreateLover2Shop();
            }
            return lover2Shop;
        }
    }




    private static Shop CreateFashionShop()
    {
        return new Shop(DataListManager.inst.GetData("ShopManager", 10));
    }
    private static Shop CreateFashion2Shop()
    {
        return new Shop(DataListManager.inst.GetData("ShopManager", 11));
    }
    private static Shop CreateFashionCostumeShop()
    {
        return new Shop(DataListManager.inst.GetData("ShopManager", 12));
    }
    private static Shop CreateFamilyItemShop()
    {
        return new Shop(DataListManager.inst.GetData("ShopManager", 13));
    }
    private static Shop CreateFamilyFashionShop()
    {
        return new Shop(DataListManager.inst.GetData("ShopManager", 14));
    }
    private static Shop CreatePromotionShop()
    {
        return new Shop(DataListManager.inst.GetData("ShopManager", 15));
    }
    //연인
    private static Shop CreateLover1Shop()
    {
        return new Shop(DataListManager.inst.GetData("ShopManager", 16));
    }
    private static Shop CreateLover2Shop()
    {
        return new Shop(DataListManager.inst.GetData("ShopManager", 17));
    }
    public static IShop GemShop
    {
        get
        {
            if (gemShop == null)
            {
                gemShop = CreateGemShop();
            }
            return gemShop;
        }
    }

    /// <summary>
    /// 본인샵 상점
    /// </summary>
    private static Shop CreateGemShop()
    {
        return new Shop(DataListManager.inst.GetData("ShopManager", 2));
    }
    public static IShop ItemsShop
    {
        get
        {
            if (itemsShop == null)
            {
                itemsShop = CreateItemsShop();
            }
            return itemsShop;
        }
    }


    /// <summary>
    /// item 샵 로드
    /// </summary>
    private static Shop CreateItemsShop()
    {
        return new Shop(DataListManager.inst.GetData("ShopManager", 1));
    }
    #endregion




    #region ◈ Request ◈

    /// <summary>
    /// Scans equipment slots 0 to 5 for cards held in invenInvisible and returns true if any of
    /// them passes the per-card reinforce check; slots holding only visible cards are skipped.
    /// </summary>
    public static bool CheckCardEvent()
    {

        int check_count = 0;

        for (int i_ = 0; i_ < 6; i_++)
        {
            if (invenInvisible.ContainsKey(equipSlots[i_]))
            {
                int card_id = invenInvisible[equipSlots[i_]].type_id;
                check_count = CheckCardEvent(card_id) ? check_count + 1 : check_count;
            }
        }

        return (check_count > 0);
    }

    public static bool CheckCardEvent(int card_id)
    {
        // With no CardReinforce row for the id, neither the slot check nor the all-active check
        // runs and the result is false.
        Data confirm_event_data = DataListManager.inst.GetData("CardReinforce", card_id);

        if (confirm_event_data != null)
        {
            // Slot numbers run 1 to 6 to match the "slotN" and "slotNLevel" column names, while
            // Active is indexed 0 to 5, hence slot_index - 1.
            for (int slot_index = 1; slot_index < 7; slot_index++)
            {

                // CheckCardSlotActive returns true for a slot whose Active flag is still false, so
                // material is only checked for slots not yet activated.
                if (CheckCardSlotActive(card_id, slot_index - 1))
                {
                    int matId = confirm_event_data.GetInt("slot" + slot_index);
                    int matLevel = confirm_event_data.GetInt("slot" + slot_index + "Level");
                    int combin_idx = 0;

                    // The first test needs a visible card of the material type with a pile of at
                    // least one; the combine test does not use card_, so for a non-empty inven it
                    // is settled on the first card, and an empty inven skips both tests.
                    foreach (CardInfo card_ in inven.Values)
                    {
                        #region << Check Materail >>
                        /// 강화 재료 보유량 확인.
                        if (card_.type_id == matId
                            && card_.pileNum >= 1                       //강화재료는 겹쳐지기 때문에 pileNum은 선택적으로 사용하면 됨
                            && CurrentActorInfo.level >= matLevel)        //강화 개방 레벨 확인
                        {
                            return true; // 이벤트 구현
                        }
                        else if (CheckItemCombin(out combin_idx, matId, 0, 1, 4)
                                && CurrentActorInfo.level >= matLevel)
                        {
                            return true; // 이벤트 구현
                        }

                        #endregion
                    }
                }
            }

            // Reached when no open slot had material; the card then still counts as an event when
            // all six of its reinforce slots are active.
            CardInfo confirm_card_info = GetCardByID(card_id);
            int count = 0;
            for (int i = 0; i < 6; i++)
            {
                // The loop condition does not depend on i, so count is 6 when a reinforce entry
                // exists and all six Active flags are set. A card id with no owned card counts 0.
                if (confirm_card_info != null && ReInforceInven.ContainsKey(confirm_card_info.uid))
                {
                    if (ReInforceInven[confirm_card_info.uid].Active[i])
                    {
                        count++;
                    }
                }
            }


            if (count == 6)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns true only when the player owns a card of this type, it has a ReInforceInven entry
    /// and the given slot's Active flag is false; otherwise false.
    /// </summary>
    private static bool CheckCardSlotActive(int card_id, int matSlotIdx)
    {
        CardInfo confirm_card_info = GetCardByID(card_id);
        if (confirm_card_info != null)
        {
            if (ReInforceInven.ContainsKey(confirm_card_info.uid))
            {
                if (ReInforceInven[confirm_card_info.uid].Active[matSlotIdx] == false)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public static bool IsJJCOpen()
    {
        // Passes 12 and the current actor to the shared verification routine; the value 12 is kept
        // as it stands.
        return Util.Verification.Verify(12, CurrentActor, null);
    }

    public static void CheckEnableJJC()
    {
        // The arena panel request is sent and the UI put into its waiting state only when the
        // check passes; otherwise nothing happens.
        if (PLAYER.IsJJCOpen() == true)
        {
            NET.GAME_REQ.Request_OpenArenaPanel();
            UI.Wait();
        }
    }

    #endregion

    #region ◈ Point Picker ◈

    /// <summary>
    /// Stores the latest pointer target and point and sets isDirtyInput to mark them as new; isUp
    /// defaults to false for callers that report only a press.
    /// </summary>
    public static void SetInput(Actor target_actor, Vector3 point, bool isDown, bool isUp = false)
    {
        input_target_actor = target_actor;
        input_point = point;
        isDirtyInput = true;
        input_isDown = isDown;
        input_isUp = isUp;
    }

    #endregion

    #region ◈ Mask ◈

    public static void CheckMaskALL(bool isEnable)
    {
        IsMaskAll = isEnable;
    }

    // ifeventresult mask 체크.
    public static bool GetMark()
    {
        // True while fewer nearby actors are masked than the ScreenPcNum "default" value, e.g.
        // with a limit of 20 and 19 masked actors the next one is masked too.
        return (neighborhood.ToList().FindAll(ac => { bool b = true; return ac.IsMask == b; }).Count < GameConfig.Get("ScreenPcNum").GetInt("default"));
    }



    // ifeventresult mask 체크.
    public static bool GetMark_Town()
    {
        // Same count as GetMark but checked against ScreenPcNum_Town, so towns can use a different
        // on-screen limit.
        return (neighborhood.ToList().FindAll(ac => { bool b = true; return ac.IsMask == b; }).Count < GameConfig.Get("ScreenPcNum_Town").GetInt("default"));
    }
    public static void AddNeighbor(Actor actor)
    {
        // Only an actor newly added to neighborhood gets its IsMask set, using the town or field
        // limit for the current map; adding one already present changes nothing.
        if (neighborhood.Add(actor))
        {
            if (MapManager.inst.IsTown())
            {
                actor.IsMask = GetMark_Town();
            }
            else
            {
                actor.IsMask = GetMark();
            }
        }
    }

    public static void RemoveNeighbor(Actor actor)
    {
        // An actor that was present has its mask cleared on removal; other actors keep their
        // current mask values.
        if (neighborhood.Remove(actor))
        {
            actor.IsMask = false;
        }
    }

    /* NOTE:
     * 서버로부터 캐릭터 정보를 수신할 경우, 그것을
     * 즉시 화면으로 표시할 수 없으면 OWNER를 삭제하고
     * UI 업데이트 큐에 넣어서 들어온 순서대로 나중에 처리되도록
     * 한다. 이렇게 나중에 처리되는 것을 DELAY (딜레이) 라고 한다.
     */

    public static void BindExp()
    {

        // NOTE: 딜레이 처리될 조건 1: 내부모델이 아직 로드되지 않은 경우
        if (CurrentActor == null)
        {
            /// 딜레이
            UI.DelayReflushUIMsg msg = new UI.DelayReflushUIMsg(UI.DelayType.UPDATE_EXP, null);
            // When the actor is not loaded the refresh is queued as UPDATE_EXP with no payload and
            // done later; otherwise the exp range comes from job and level and the exp bar is
            // redrawn.
            UI.DelayReflushQue.Enqueue(msg);
            return;
        }

        // EXP BAR
        Calc.GetExpRange(CurrentActorInfo.jobID, CurrentActorInfo.level, out exp_min, out exp_max);
        /// BIND+UPDATE
        UI.GetPanel<Panel_PlayerInfoSimple>().Invalidate_ExpBar();
    }

    /* HP/AP는 우측 상단의 캐릭터 정보에 있지만, 들어오는 타이밍이 달라서
	 * 따로 보강해둠
	 */

    public static void ReflushTargetHud()
    {

		// NOTE: 딜레이 처리될 조건 1: 내부모델이 아직 로드되지 않은 경우
		if (CurrentActor == null)
		{
			/// 딜레이
			UI.DelayReflushUIMsg msg = new UI.DelayReflushUIMsg(UI.DelayType.UPDATE_TARGETHUD, null);
			// Same deferral as BindExp, queued as UPDATE_TARGETHUD, so the target HUD is only
			// redrawn once the actor exists.
			UI.DelayReflushQue.Enqueue(msg);
			return;
		}

		/// BIND+UPDATE
		UI.GetPanel<Panel_PlayerInfoSimple>().Invalidate_TargetHud();
    }


    /// <summary>
    /// 카드 목록을 비운다
    /// </summary>
    public static void ClearCardList()
    {
        /// RESET 장비 칸
        for (int i_ = 0; i_ < equipSlots.Length; i_++)
        {
            // Every slot is zeroed, but currEquipCount is left as it was; BindEquipList resets it
            // when the slots are rebuilt.
            equipSlots[i_] = 0;
        }


        /// DELETE 장착중이던 카드
        inven.Clear();
        invenInvisible.Clear();
    }

    /// <summary>
    /// Empties only the owned-pet list; the shared PetTree entries are reset separately by
    /// ResetMountList.
    /// </summary>
    public static void ClearPetList()
    {
        /// 장착중이던 카드 삭제 
        m_petInfo_list.Clear();
    }

    #endregion

    #region ◈ Message Processing ◈

    /// <summary>
    /// Reinitializes the shared PetTree entry for the type with the message and returns that same
    /// object, or null when the type is unknown.
    /// </summary>
    private static Share.PetInfo GetPetInfo(PKS_ZC_MOUNT_PET pet)
    {
        if (PetTree.Pets.ContainsKey(pet.TypeId))
        {
            PetTree.Pets[pet.TypeId].Init(pet);
            Share.PetInfo mount_data_ = PetTree.Pets[pet.TypeId] as Share.PetInfo;
            return mount_data_;
        }

        return null;
    }

    /// <summary>
    /// Calls Reset on every PetTree entry, including entries that are not in m_petInfo_list.
    /// </summary>
    public static void ResetMountList()
    {
        foreach (var item in PetTree.Pets)
        {
            item.Value.Reset();
        }
    }

    /// <summary>
    /// Unknown pet types are ignored. Removing before adding keeps one entry per pet object and
    /// moves an updated pet to the end of the list.
    /// </summary>
    public static void AddPet(PKS_ZC_MOUNT_PET pet)
    {
        Share.PetInfo mount_data_ = GetPetInfo(pet);
        if (mount_data_ != null)
        {
            m_petInfo_list.Remove(mount_data_);
            m_petInfo_list.Add(mount_data_);
        }
    }

    public static void SortPetInfoList()
    {
        // Owned pets come before unowned ones, and within each group pets sort by ascending Order.
        m_petInfo_list.Sort
        (
            delegate(Share.PetInfo p1, Share.PetInfo p2)
            {
                //둘다 보유  
              if (p1.IsHave && p2.IsHave)
                  return p1.Order.CompareTo(p2.Order);
                //첫번째만 보유(내림차순)
              else if (p1.IsHave && (!p2.IsHave))
                    return -1;
                    //둘다 미보유
                //두번째만 보유(내림차순)
              else if (!p1.IsHave && p2.IsHave)
                    return 1;
                    else
                    return p1.Order.CompareTo(p2.Order);
             }
        );
    }

    /// <summary>
    /// Returns the first pet whose ID matches, or null.
    /// </summary>
    private static Share.PetInfo GetPetInfo(int typeID)
    {
        foreach (Share.PetInfo item in m_petInfo_list)
        {
            if (typeID == item.ID)
            {
                return item;
            }
        }

        return null;
    }


    /// <summary>
    /// 펫정보
    /// </summary>
    /// <param name="pet_uid"></param>
    /// <param name="isEquip"></param>
    public static void UpdatePetInfo(ulong pet_uid, int instance_id, int isEquip, int isExist)
    {

        // Every pet with this uid gets the new equip, exist and instance values; fightMountIDList
        // is only synced when CurrentActorInfo is available.
        foreach (Share.PetInfo item in m_petInfo_list)
        {
            if (item.Pet_uid == pet_uid)
            {
                item.IsEquip = isEquip;
                item.IsExist = isExist;
                item.Instance_id = instance_id;

                if(CurrentActorInfo == null)
                {
                    return;
                }

                // isExist 0 takes the uid out of the fight mount list and 1 adds it; a value
                // already in the matching state or any other isExist value leaves the list
                // unchanged.
                if (CurrentActorInfo.fightMountIDList.Contains(item.Pet_uid) && isExist == 0)
                {
                    CurrentActorInfo.fightMountIDList.Remove(item.Pet_uid);
                }
                else if (!CurrentActorInfo.fightMountIDList.Contains(item.Pet_uid) && isExist == 1)
                {
                    CurrentActorInfo.fightMountIDList.Add(item.Pet_uid);
                }

            }
        }
    }
    #endregion

    #region ◈ ETC ◈
    
	/// <summary>
	/// Counts every pet in m_petInfo_list.
	/// </summary>
	public static int GetPetCount()
    {
        return m_petInfo_list.Count;
    }

    /// <summary>
    /// 탈것 ID -> 탈것 타입 ID
    /// </summary>
    public static int GetPetTypeId(int pet_id)
    {
        // Maps an instance id to its type id by linear search and returns 0 when no pet matches.
        foreach (Share.PetInfo item in m_petInfo_list)
        {
            if (item.Instance_id == pet_id)
            {
                return item.Type_id;
            }
        }

        return 0;
    }

    /// <summary>
    /// Returns the uid of the first pet with this instance id, or 0 when none matches.
    /// </summary>
    public static UInt64 GetPetUId(int instance_id)
    {
        foreach (Share.PetInfo item in m_petInfo_list)
        {
            if (item.Instance_id == instance_id)
            {
                return item.Pet_uid;
            }
        }

        return 0;
    }

    /// <summary>
    /// Returns the uid of the first pet of this type, or 0 when none matches.
    /// </summary>
    public static UInt64 GetPetUIdByType(int type)
    {
        foreach (Share.PetInfo item in m_petInfo_list)
        {
            if (item.Type_id == type)
            {
                return item.Pet_uid;
            }
        }

        return 0;
    }

    /// <summary>
    /// Matches on ID, not Type_id, and returns null when none matches.
    /// </summary>
    public static Share.PetInfo GetPetById(int type_id)
    {
        foreach (Share.PetInfo item in m_petInfo_list)
        {
            if (item.ID == type_id)
            {
                return item;
            }
        }

        return null;
    }

    public static Share.PetInfo GetCurEquipPetInfo()
    {
        // While mounted (mountId not 0) the first pet flagged IsEquip == 1 is returned; otherwise
        // the first uid in fightMountIDList is looked up. Null when neither finds a pet.
        if (CurrentActorInfo.mountId != 0)
        {
            foreach (Share.PetInfo item in m_petInfo_list)
            {
                if (item.IsEquip == 1)
                {
                    return item;
                }
            }
        }
        else
        {
            if (CurrentActorInfo.fightMountIDList.Count > 0)
            {
                UInt64 pet_uid_ = CurrentActorInfo.fightMountIDList[0];

                foreach (Share.PetInfo item in m_petInfo_list)
                {
                    if (item.Pet_uid == pet_uid_)
                    {
                        return item;
                    }
                }
            }
        }

        return null;
    }

    public static void BindFightMountList()
    {
        // Rebuilt from scratch, so after this call the list holds exactly the uids of pets with
        // IsExist == 1, in pet-list order.
        CurrentActorInfo.fightMountIDList.Clear();

        foreach (Share.PetInfo item in m_petInfo_list)
        {
            if (item.IsExist == 1)
            {
                CurrentActorInfo.fightMountIDList.Add(item.Pet_uid);
            }
        }
    }

    /// <summary>
    /// An empty list gives 0, and otherwise the result is the first pet with the highest "Quality";
    /// e.g. qualities [3,5,5] return the second pet's uid, because ties do not replace the current
    /// maximum.
    /// </summary>
    public static UInt64 GetMaxQualityPetUid()
    {
        if (m_petInfo_list.Count == 0)
        {
            return 0;
        }

        Share.PetInfo max_pet = m_petInfo_list[0];
        UInt64 max_uid = max_pet.Pet_uid;

        foreach (Share.PetInfo item in m_petInfo_list)
        {
            if (item.PetData.GetInt("Quality") > max_pet.PetData.GetInt("Quality"))
            {
                max_pet = item;
                max_uid = item.Pet_uid;
            }
        }

        return max_uid;
    }
    #endregion

    #region ◈ CardInfoFactory ◈

    /// <summary>
    /// 장착 칸을 재설정한다
    /// </summary>
    public static void BindEquipList()
    {

        // 현재 장비 수 초기화
        PLAYER.currEquipCount = 0;

        /// 인덱스 칸 비우기
        equipSlots = new ulong[13];


        /// 장착중인 카드들을 넣어준다
        inven.ForEach(key_pair =>
        {
            // NOTE: 강화카드의 슬롯(슬롯은 강화 재료카드들이 위치하는 곳)에 카드가 들어가야한다.
            CardInfo card = key_pair.Value;
            // A card goes into the slot named by its equip_index when that index is in 0 to 12,
            // and each placement adds one to currEquipCount; an index of -1 means the card is not
            // equipped.
            if (card.equip_index >= 0 && card.equip_index <  equipSlots.Length)
            {
                equipSlots[card.equip_index] = card.uid;
                ++PLAYER.currEquipCount;


            }

        });

        // Hidden cards are placed after visible ones, using the same bounds, into the same 13-slot
        // array.
        invenInvisible.ForEach(key_pair =>
        {
            //강화카드의 슬롯(슬롯은 강화 재료카드들이 위치하는 곳)에 카드가 들어가야한다.
            CardInfo card = key_pair.Value;
            if (card.equip_index >= 0 && card.equip_index < equipSlots.Length)
            {
                equipSlots[card.equip_index] = card.uid;
                PLAYER.currEquipCount++;
            }

        });


    }


    #endregion

    #region ◈ Sort ◈
    public static void SortCardByUID()
    {

        if (inven != null)
        {
            List<KeyValuePair<ulong, CardInfo>> myList = inven.ToList();

            // Equipped cards come first because false sorts before true, then uid ascending; inven
            // is replaced by a new dictionary built in that order.
            inven = myList.OrderBy(card => card.Value.IsEquipped == false)
                .ThenBy(card => card.Value.uid)
                .ToDictionary(key => key.Key, value => value.Value);
        }
    }

    public static void SortCardByOrder()
    {
        if (inven != null)
        {
            List<CardInfo> sort_list_ = new List<CardInfo>();

            foreach (CardInfo card_info in inven.Values)
            {
                sort_list_.Add(card_info);
            }


            // Bubble sort by ascending Order; it only swaps when the left Order is strictly
            // larger, so cards with equal Order keep their relative order.
            for (int i = 0; i < sort_list_.Count - 1; i++)
            {
                for (int j = 0; j < sort_list_.Count - 1 - i; j++)
                {
                    if (sort_list_[j].Order > sort_list_[j + 1].Order)
                    {
                        CardInfo info = sort_list_[j + 1];
                        sort_list_[j + 1] = sort_list_[j];
                        sort_list_[j] = info;
                    }
                }
            }

            // The same dictionary instance is cleared and refilled, so anything holding a
            // reference to inven sees the sorted contents.
            inven.Clear();
            foreach (CardInfo info in sort_list_)
            {
                inven.Add(info.uid, info);
            }
        }
    }
    #endregion

    #region ◇ 카드추가 ◇

    /// <summary>
    /// 인벤에 카드를 추가한다.
    /// 단, 데이타가 받아지는 시점에 따라 장착이 따로 처리가 필요할 수 있다.
    /// 따라서 여길 호출해서 카드를 받은 후 Equip를 호출해주도록 하자.
    /// </summary>
    public static CardInfo AddCard(PKS_ZC_ITEM card)
    {

        CardInfo info = new CardInfo(card.uid, card.type_id);
        info.GetTimestamp = card.generateTime;
        info.equip_index = card.equip_index;
        info.BindMsg(card); //Binding msq
        // The Card table's IsVisible flag picks the dictionary: 1 goes to inven and any other
        // value to invenInvisible. A uid that is already present makes Dictionary.Add throw.
        if(DataListManager.inst.GetData("Card", card.type_id).GetInt("IsVisible") == 1)
        {
            inven.Add(card.uid, info);
        }
        else
        {
            invenInvisible.Add(card.uid, info);
        }
        return info;
    }

    public static CardInfo AddInVisibleCard(PKS_ZC_ITEM card)
    {
        CardInfo info = new CardInfo(card.uid, card.type_id);
        info.GetTimestamp = card.generateTime;
        info.equip_index = card.equip_index;
        info.BindMsg(card); //Binding msq
        // Always stored as hidden, whatever the Card table's IsVisible value says.
        invenInvisible.Add(card.uid, info);
        return info;
    }

    public static void RemoveCard(ulong card_uid)
    {
        CardInfo card = null;

        // Pet extension and jewel entries for the uid are dropped first, and the Card red-event
        // flag is set even when the uid is in neither inventory.
        if (PetExtCard.ContainsKey(card_uid))
            PetExtCard.Remove(card_uid);

        if (JewelList.ContainsKey(card_uid))
            JewelList.Remove(card_uid);

        //                         바뀌니 처리!
        RedEventManager.inst.EventDic[RedEventManager.EventType.Card].Changed = true;

		if(inven.TryGetValue(card_uid, out card))
		{
			inven.Remove(card_uid);

            // A removed visible card whose ID is a combine material also flags the
            // ChristmasExchange red event; one match is enough.
            List<int> ids = PLAYER.GetCombineMaterialIDs();
            foreach (int id in ids)
            {
                if (card.ID == id)
                {
                    RedEventManager.inst.EventDic[RedEventManager.EventType.ChristmasExchange].Changed = true;
                    break;
                }
            }

			// A card tied to a shop tells that shop through ReLoad4Zero, for hidden and visible
			// cards alike.
			if (card.myShop != null)
			{
				card.myShop.ReLoad4Zero(card);
			}
		}
		else if(invenInvisible.TryGetValue(card_uid, out card))
		{
			invenInvisible.Remove(card_uid);
			if (card.myShop != null)
			{
				card.myShop.ReLoad4Zero(card);
			}
		}
	}
    #endregion

    #region ◈ Equip Access ◈

    /// <summary>
    /// 아이템을 장착시킨다
    /// </summary>
    public static void Equip(ulong uid, int equip_index)
    {

        // SEMI&LOGIC
        // equip_index : PartConfig.SLOTNAME내 인덱스
        if (equip_index >= 0 && equip_index < equipSlots.Length)
        {
            // Out-of-range indices do nothing. Whatever sits in the target slot is unequipped
            // first; the card itself may be null, in which case the slot is just emptied.
            CardInfo card = GetCardByUID(uid);

            UnEquip(equipSlots[equip_index]);

            if (card != null)
            {
                // When the card being equipped sits in another slot, that slot is cleared so one
                // uid never occupies two slots, and its count is taken back before the new slot
                // adds one, so moving an equipped card leaves currEquipCount unchanged.
                if (card.IsEquipped)
                {
                    equipSlots[card.equip_index] = 0;
                    --currEquipCount;
                }

                card.equip_index = equip_index;
                equipSlots[equip_index] = uid;
                ++currEquipCount;

                // Slot 9 updates the slot and the card but skips the actor's visual GetEquip call;
                // ClearLocksPrefForType and the change event still run for it.
                if (9 != equip_index)
                {
                    CurrentActor.GetEquip(card.type_id, equip_index);
                }

                card.ClearLocksPrefForType(equip_index);


                if (EquipItemChanged != null)
                {
                    EquipItemChanged(CurrentActor, new EquipEventArgs(card.type_id, equip_index));
                }
            }
        }
    }



    /// <summary>
    /// 아이템을 장착 해제시킨다
    /// </summary>
    public static void UnEquip(ulong uid)
    {

        // A uid with no card does nothing, so calling this on an empty slot (uid 0) leaves
        // currEquipCount alone as long as no card is found for it.
        CardInfo card = GetCardByUID(uid);
        if (card != null)
        {
            if (card.equip_index >= 0 && card.equip_index < equipSlots.Length)
            {
                equipSlots[card.equip_index] = 0;
            }

            card.equip_index = -1;
            // The count is decremented even when equip_index was out of range, and the card's
            // ItemType, not its old slot, chooses which actor part to clear below.
            --currEquipCount;


            if (card.ItemType != 9)
            {
                CurrentActor.GetEquip(0, card.ItemType);
            }


            if (EquipItemChanged != null)
            {
                EquipItemChanged(CurrentActor, new EquipEventArgs(card.type_id, -1));
            }
        }
    }


    /// <summary>
    /// 특정 장착칸의 아이템ID를 리턴한다
    /// </summary>
    public static CardInfo GetEquippedCard(int equip_index)
    {
        // 장착 번호 조정
        if (equip_index == 6)
        {
            // Indices 6, 7 and 8 are remapped to slots 10, 11 and 12, e.g. 7 reads equipSlots[11];
            // every other index is read as given.
            equip_index = 10;
        }
        else if (equip_index == 7)
        {
            equip_index = 11;
        }
        else if (equip_index == 8)
        {
            equip_index = 12;
        }


        ulong uid = equipSlots[equip_index];
        return GetCardByUID(uid);
    }



    #endregion
}
