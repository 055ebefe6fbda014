/*
 * Client-side static helpers for pets, mounts and quests, split across the partial PLAYER class,
 * that turn server replies into shared PLAYER state and panel refreshes. Comparison methods rank
 * pet lists for display, and two of them also set per-pet and global flags as a side effect of
 * sorting. Many values are read fresh from the data tables ("PetConfig" row 1, "Card", "Pet",
 * "PetMounts", "Limit", "Quest") on each call. Treasure, gift and mount-strengthen handlers store
 * server values in static fields that later checks such as ShowPetTreasure,
 * CheckChangedGiftMountStatus and MountCondition2 read back. Quest helpers keep separate lists
 * chosen by each quest's "Tag" column and rebuild the kill-monster lists used for minimap icons.
 */
using System;
using System.Collections.Generic;
using Share;
using Message.Server.Game.Protocol.ZC;
using System.Text;

public static partial class PLAYER
{
    /// <summary>
    /// Comparison for sorting pets: equipped pets come first in ascending EquipIndex, then
    /// unequipped pets by descending Score. While comparing, it also writes FightPlacePass on both
    /// pets: true for an unequipped pet when FightSpace is set, otherwise false. Every pet the sort
    /// touches is therefore re-flagged from the current FightSpace value.
    /// </summary>
    private static int OrderByEquip(PetInfoNew pet1, PetInfoNew pet2)
    {
        if (FightSpace)
        {
            if (!pet1.IsEquip)
            {
                pet1.FightPlacePass = true;
            }
            else
            {
                pet1.FightPlacePass = false;
            }
            if (!pet2.IsEquip)
            {
                pet2.FightPlacePass = true;
            }
            else
            {
                pet2.FightPlacePass = false;
            }
        }
        else
        {
            pet1.FightPlacePass = false;
            pet2.FightPlacePass = false;
        }
        // Example: equipped indexes 2 and 0 give 1, so index 0 sorts first; two unequipped pets
        // scoring 500 and 300 give -1, so 500 sorts first.
        if (pet1.IsEquip && pet2.IsEquip)
        {
            if (pet1.EquipIndex < pet2.EquipIndex)
                return -1;
            else if (pet1.EquipIndex == pet2.EquipIndex)
                return 0;
            else
                return 1;
        }
        else if (pet1.IsEquip && !pet2.IsEquip)
            return -1;
        else if (!pet1.IsEquip && pet2.IsEquip)
            return 1;
        else
        {
            if (pet1.Score > pet2.Score)
                return -1;
            else if (pet1.Score == pet2.Score)
                return 0;
            else
                return 1;
        }
    }

    /// <summary>
    /// Sorts by Order in descending order, so a pet with Order 5 comes before one with Order 3;
    /// equal Order gives 0.
    /// </summary>
    private static int OrderByOrderIndex(PetInfoNew pet1, PetInfoNew pet2)
    {
        if (pet1.Order > pet2.Order)
        {
            return -1;
        }
        else if (pet1.Order == pet2.Order)
        {
            return 0;
        }
        else
        {
            return 1;
        }
    }

    /// <summary>
    /// Comparison for the piece list. A pet counts as complete when PieceCount has reached
    /// PieceCntMax; complete pets get CallPetPass set and come first, and each complete pet seen
    /// sets the global PetPieceCall to true (this method never sets it back to false).
    /// </summary>
    private static int OrderByPiect(PetInfoNew pet1, PetInfoNew pet2)
    {
        if (pet1.PieceCntMax <= pet1.PieceCount)
        {
            pet1.CallPetPass = true;
            PetPieceCall = true;
        }
        else
        {
            pet1.CallPetPass = false;
        }
        if (pet2.PieceCntMax <= pet2.PieceCount)
        {
            pet2.CallPetPass = true;
            PetPieceCall = true;
        }
        else
        {
            pet2.CallPetPass = false;
        }
        // Both complete: ascending Order decides.
        if (pet1.PieceCntMax <= pet1.PieceCount && pet2.PieceCntMax <= pet2.PieceCount)
        {
            if (pet1.Order < pet2.Order)
            {
                return -1;
            }
            else if (pet1.Order == pet2.Order)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
        else if (pet1.PieceCntMax <= pet1.PieceCount && pet2.PieceCntMax > pet2.PieceCount)
        {
            return -1;
        }
        else if (pet1.PieceCntMax > pet1.PieceCount && pet2.PieceCntMax <= pet2.PieceCount)
        {
            return 1;
        }
        else
        {
            // Both incomplete: ascending Order first, then more collected pieces first; for
            // example, equal Order with 8 and 5 pieces returns -1, putting the 8-piece entry
            // first.
            if (pet1.Order < pet2.Order)
            {
                return -1;
            }
            else if (pet1.Order == pet2.Order)
            {
                if (pet1.PieceCount > pet2.PieceCount)
                {
                    return -1;
                }
                else if (pet1.PieceCount == pet2.PieceCount)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                return 1;
            }
        }
    }

    /// <summary>
    /// Returns true as soon as any pet has Quality at or above the threshold or any RevivalType
    /// above zero; an empty list returns false.
    /// </summary>
    public static bool CheckQuality(List<PetInfoNew> pet_list, int quality)
    {
        foreach (PetInfoNew pet in pet_list)
        {
            if (pet.Quality >= quality || pet.RevivalType > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Builds the pet level-up material list from every "Card" row whose Type is 3 and ItemType is
    /// 110. Owned cards come from GetCardByID; unowned ones are created from the table row with
    /// pileNum 0, so the list always includes every matching card type.
    /// </summary>
    public static List<CardInfo> GetPetLvMaterial()
    {
        List<CardInfo> materialList = new List<CardInfo>();

        DataProperty.DataList cardList = DataProperty.DataListManager.inst.GetDataList("Card");
        foreach (DataProperty.Data data in cardList.AllData.Values)
        {
            if (data.GetInt("Type") == 3 && data.GetInt("ItemType") == 110)
            {
                CardInfo info = GetCardByID(data.ID);
                if (info == null)
                {
                    info = new CardInfo(data);
                    info.pileNum = 0;
                }
                materialList.Add(info);
            }
        }
        return materialList;
    }

    /// <summary>
    /// Same idea for mounts, but the material ids come from the pipe-separated "MountExmpItems"
    /// string in PetConfig row 1. Each piece is converted with ZALVEROUtil.ToInt, and any id the
    /// player does not own becomes a CardInfo(0, id) placeholder with pileNum 0. Entries keep the
    /// order of the config string.
    /// </summary>
    public static List<CardInfo> GetMountLvMaterial()
    {
        List<CardInfo> materialList = new List<CardInfo>();

        DataProperty.Data configData = DataProperty.DataListManager.inst.GetData("PetConfig", 1);
        string[] mountMaterial = configData.GetString("MountExmpItems").Split('|');
        for (int i = 0; i < mountMaterial.Length; i++)
        {
            CardInfo info = GetCardByID(ZALVEROUtil.ToInt(mountMaterial[i]));
            if (info == null)
            {
                info = new CardInfo(0, ZALVEROUtil.ToInt(mountMaterial[i]));
                info.pileNum = 0;
            }
            materialList.Add(info);
        }
        return materialList;
    }

    /// <summary>
    /// Maps pet slot 0, 1 or 2 to "Limit" rows 75, 76 and 77 and returns that row's "level". Any
    /// other index leaves limitId at 0 and reads "Limit" row 0. CanEquipPet checks the same three
    /// ids.
    /// </summary>
    public static int GetPetSlotUnlockLevel(int equipIdx)
    {
        int limitId = 0;
        switch (equipIdx)
        {
            case 0:
                limitId = 75;
                break;
            case 1:
                limitId = 76;
                break;
            case 2:
                limitId = 77;
                break;
        }
        DataProperty.Data data = DataProperty.DataListManager.inst.GetData("Limit", limitId);
        return data.GetInt("level");
    }
    public static void OnPetFighting(PKS_ZC_PET_FIGHTING msg)
    {
        if (msg.Result == PKS_ZC_PET_FIGHTING.RESULT.SUCCEED)
        {
        }
    }
    /// <summary>
    /// Level and experience updates are handled entirely by the current pet object.
    /// </summary>
    public static void OnPetLevelEXP(PKS_ZC_PET msg)
    {
        curPet.OnAddLevelEXP(msg);
    }
    #region 进化逻辑
    public static void OnPetQualityEXP1(PKS_ZC_PET_GAIN_REINFORCE_EXP msg)
    {
        if (msg.Result == PKS_ZC_PET_GAIN_REINFORCE_EXP.RESULT.SUCCEED)
        {
            ShowQualitySuccess(msg.TypeId);
        }
    }
    /// <summary>
    /// Plays the success sound. The result panel opens only when the returned type id differs from
    /// oldPet.Id, that is, when the pet turned into another type. The new pet shown there takes
    /// curPet's level and stars. The quality panel is refreshed and animated only if it is already
    /// visible.
    /// </summary>
    static void ShowQualitySuccess(int typeID)
    {
        SOUND.PlaySound("Sound/system/forge_sucess");
        if (typeID != oldPet.Id)
        {
            Panel_PetQualityRes tPanel = UI.GetPanel<Panel_PetQualityRes>();
            PetInfoNew newPet = new PetInfoNew(typeID, curPet.Level, curPet.Stars);
            tPanel.Init(oldPet, newPet);
            tPanel.SetVisible(true);
        }
        if (UI.IsPanelVisible<Panel_PetQuality>())
        {
            UI.GetPanel<Panel_PetQuality>().Invalidate();
            UI.GetPanel<Panel_PetQuality>().playEff();
        }
    }
    #endregion
    #region 星级逻辑
    public static void OnPetRaiseStar(PKS_ZC_PET_RAISE_STAR msg)
    {
        curPet.OnRaiseStar(msg);
    }
    public static void OnPetHatch(PKS_ZC_PET_REINCARNATION msg)
    {
        curPet.OnHatch(msg);
    }
    #endregion
    #region 坐骑相关
    #region 宠物矿

    /// <summary>
    /// Each of these config getters looks up PetConfig row 1 again on every read, so values are
    /// never cached and reflect the currently loaded table.
    /// </summary>
    public static int FruitFreeNum
    {
        get
        {
            DataProperty.Data data = DataProperty.DataListManager.inst.GetData("PetConfig", 1);
            return data.GetInt("FruitFreeNum");
        }
    }

    public static int FruitFreeInterval1
    {
        get
        {
            DataProperty.Data data = DataProperty.DataListManager.inst.GetData("PetConfig", 1);
            return data.GetInt("FruitFreeInterval1");
        }
    }

    public static int FruitFreeInterval2
    {
        get
        {
            DataProperty.Data data = DataProperty.DataListManager.inst.GetData("PetConfig", 1);
            return data.GetInt("FruitFreeInterval2");
        }
    }
    public static int FruitFreeInterval3
    {
        get
        {
            DataProperty.Data data = DataProperty.DataListManager.inst.GetData("PetConfig", 1);
            return data.GetInt("FruitFreeInterval3");
        }
    }
    public static int FruitFreeInterval4
    {
        get
        {
            DataProperty.Data data = DataProperty.DataListManager.inst.GetData("PetConfig", 1);
            return data.GetInt("FruitFreeInterval4");
        }
    }

    public static int CrystalFreeInterval
    {
        get
        {
            DataProperty.Data data = DataProperty.DataListManager.inst.GetData("PetConfig", 1);
            return data.GetInt("CrystalFreeInterval");
        }
    }

    public static int FruitCostOne
    {
        get
        {
            DataProperty.Data data = DataProperty.DataListManager.inst.GetData("PetConfig", 1);
            return data.GetInt("FruitCostOne");
        }
    }

    public static int FruitCostTen
    {
        get
        {
            DataProperty.Data data = DataProperty.DataListManager.inst.GetData("PetConfig", 1);
            return data.GetInt("FruitCostTen");
        }
    }

    public static int CrystalCostOne
    {
        get
        {
            DataProperty.Data data = DataProperty.DataListManager.inst.GetData("PetConfig", 1);
            return data.GetInt("CrystalCostOne");
        }
    }

    public static int CrystalCostTen
    {
        get
        {
            DataProperty.Data data = DataProperty.DataListManager.inst.GetData("PetConfig", 1);
            return data.GetInt("CrystalCostTen");
        }
    }

    /// <summary>
    /// Parses the pipe-separated "Preview" string of PetConfig row 1 into ints. Each read builds a
    /// new list.
    /// </summary>
    public static List<int> OrangeList
    {
        get
        {
            DataProperty.Data data = DataProperty.DataListManager.inst.GetData("PetConfig", 1);
            List<int> reList = new List<int>();
            string[] orangeList = data.GetString("Preview").Split('|');
            foreach (string id in orangeList)
            {
                reList.Add(ZALVEROUtil.ToInt(id));
            }
            return reList;
        }
    }

    /// <summary>
    /// Handles a treasure draw reply. The wait indicator is released first whatever the result. On
    /// success, the remaining free fruit count and both timers are stored before the rewards are
    /// built, so ShowPetTreasure sees the new state.
    /// </summary>
    public static void OnPetTreasure(PKS_ZC_PET_TREASURE msg)
    {
        UI.ReleaseWait();
        if (msg.Result == PKS_ZC_PET_TREASURE.RESULT.SUCCEED)
        {
            fruitFreeNum = msg.FruitFreeNum;
            InitPetTimer(msg.FruitTime, msg.CrystalTime);
            List<PetBoxReward> itemDataList = new List<PetBoxReward>();
            for (int i = 0; i < msg.TypeIds.Count; i++)
            {
                // Each returned type id is looked up in "Pet" first. If no pet row exists, it is
                // treated as a card, and TypeIds[i] is paired with Nums[i] by index.
                DataProperty.Data data = null;
                PetBoxReward info = null;
                data = DataProperty.DataListManager.inst.GetData("Pet", msg.TypeIds[i]);
                if (data == null)
                {
                    //代表是坐骑卡
                    data = DataProperty.DataListManager.inst.GetData("Card", msg.TypeIds[i]);
                    info = new CardInfo(data);
                }
                else
                {
                    info = new PetInfoNew(data, 1, 1);
                }
                if (info != null)
                {
                    info.CurrentCount = msg.Nums[i];
                    itemDataList.Add(info);
                }
            }

            // Reuses the reward panel: if it is already open, only the open effect replays;
            // otherwise it is shown. isCostDiamond is static state passed along to the panel.
            Panel_PetBoxRes itemBoxRes = UI.GetPanel<Panel_PetBoxRes>();
            itemBoxRes.Init(itemDataList, isCostDiamond);
            if (itemBoxRes.IsVisible())
            {
                itemBoxRes.PlayOpenEff();
            }
            else
            {
                itemBoxRes.SetVisible(true);
            }

            // The pet main page is redrawn only when its first tab is the active one.
            Panel_Pet petMainPage = UI.GetPanel<Panel_Pet>();
            if (petMainPage.IsVisible() && petMainPage.tabIndex == 0)
            {
                petMainPage.Invalidate();
            }
        }
        else if (msg.Result == PKS_ZC_PET_TREASURE.RESULT.TIME_ERROR)
        {
            UI.FloatingBox(TEXT.MESSAGE("TimeError"));
        }
        else
        {
            UI.FloatingBox(TEXT.MESSAGE("FAIL_BUY"));
        }
    }

    /// <summary>
    /// For a whole pet, counts matching entries in m_pet_list, skipping equipped ones when
    /// containEquip is false. For a piece, it instead sums PieceCount over matching entries in
    /// pet_piece_list. For example, two matching piece entries holding 3 and 4 pieces give 7.
    /// </summary>
    public static int GetHavePetNum(PetInfoNew pet, bool containEquip = true)
    {
        int num = 0;
        //拥有宠物数量处理
        if (!pet.IsPiece)
        {
            foreach (PetInfoNew petInfo in PLAYER.m_pet_list)
            {
                if (petInfo.Id == pet.Id)
                {
                    if (!containEquip)
                    {
                        if (petInfo.IsEquip)
                            continue;
                    }
                    num++;
                }
            }
            //拥有宠物碎片数量处理
        }
        else
        {
            foreach (PetInfoNew petPieceInfo in PLAYER.pet_piece_list)
            {
                if (petPieceInfo.Id == pet.Id)
                {
                    num += petPieceInfo.PieceCount;
                }
            }
        }
        return num;
    }

    /// <summary>
    /// Stores the server's last-use times for the fruit and crystal draws. DateTime.Parse throws if
    /// either string cannot be parsed.
    /// </summary>
    public static void InitPetTimer(string fTime, string cTime)
    {
        fruitTime = DateTime.Parse(fTime);
        crystalTime = DateTime.Parse(cTime);
    }

    /// <summary>
    /// Returns true when a free draw is available: a free fruit draw whose cooldown has passed and
    /// that still has free uses left, or a crystal draw whose cooldown has passed.
    /// </summary>
    public static bool ShowPetTreasure()
    {
        TimeSpan ftimeSpan = new TimeSpan();
        TimeSpan ctimeSpan = new TimeSpan();
        DataProperty.Data data = DataProperty.DataListManager.inst.GetData("PetConfig", 1);
        // Free uses already spent pick the cooldown column: 0 or 1 used reads FruitFreeInterval1,
        // and N used reads FruitFreeIntervalN. For example, FruitFreeNum 4 with 1 left gives index
        // 3 and FruitFreeInterval3.
        int freeFruitIndex = FruitFreeNum - fruitFreeNum;
        int fSecond = data.GetInt("FruitFreeInterval" + (freeFruitIndex == 0 || freeFruitIndex == 1 ? 1 : freeFruitIndex));
        // Rebuilding the DateTime from its parts drops fractions of a second before the interval
        // is added and the synced server time is subtracted.
        DateTime fMinDate = new DateTime(fruitTime.Year, fruitTime.Month, fruitTime.Day, fruitTime.Hour, fruitTime.Minute, fruitTime.Second);
        ftimeSpan = fMinDate.AddSeconds(fSecond) - Singleton<RefreshTimer>.inst.GetSyncTime();
        int cSecond = data.GetInt("CrystalFreeInterval");
        DateTime cMinDate = new DateTime(crystalTime.Year, crystalTime.Month, crystalTime.Day, crystalTime.Hour, crystalTime.Minute, crystalTime.Second);
        ctimeSpan = cMinDate.AddSeconds(cSecond) - Singleton<RefreshTimer>.inst.GetSyncTime();
        return (ftimeSpan.Ticks <= 0 && fruitFreeNum > 0) || ctimeSpan.Ticks <= 0;
    }
    #endregion

    #region 宠物装备相关 决定是否进入装备操作面板
    /// <summary>
    /// Counts equipped pets and unlocked slots; Verify is checked for the same three limit ids as
    /// the slot unlock levels, and each true result adds one slot. Returns true only when at least
    /// one unlocked slot is free, for example 2 unlocked and 1 equipped gives true.
    /// </summary>
    public static bool CanEquipPet()
    {
        int petCount = 0;
        int unLockCount = 0;
        foreach (PetInfoNew petInfo in PLAYER.m_pet_list)
        {
            if (petInfo.IsEquip)
            {
                petCount++;
            }
        }
        bool isLock = Util.Verification.Verify(75, PLAYER.CurrentActor);
        unLockCount = !isLock ? unLockCount : unLockCount + 1;
        isLock = Util.Verification.Verify(76, PLAYER.CurrentActor);
        unLockCount = !isLock ? unLockCount : unLockCount + 1;
        isLock = Util.Verification.Verify(77, PLAYER.CurrentActor);
        unLockCount = !isLock ? unLockCount : unLockCount + 1;
        return unLockCount > petCount;
    }
    #endregion

    #region 邀请坐骑 之后会改坐骑表的数据结构
    /// <summary>
    /// 礼包礼物读通用表内几级坐骑
    /// </summary>
    public static PetInfoNew GiftMount
    {
        // Built on first read from the PetConfig "LegendMounts" id looked up in "PetMounts", then
        // cached in mGiftMount for later reads.
        get
        {
            if (mGiftMount == null)
            {
                DataProperty.Data giftMount1 = DataProperty.DataListManager.inst.GetData("PetConfig", 1);
                int mountId1 = giftMount1.GetInt("LegendMounts");
                DataProperty.Data mountData1 = DataProperty.DataListManager.inst.GetData("PetMounts", mountId1);
                mGiftMount = new PetInfoNew(mountData1, 1, 1);
            }
            return mGiftMount;
        }
    }

    /// <summary>
    /// 礼包礼物读通用表内几级宠物
    /// </summary>
    public static PetInfoNew GiftPet
    {
        // Same lazy caching for the gift pet, using the "LegendPets" id from the "Pet" table.
        get
        {
            if (mGiftPet == null)
            {
                DataProperty.Data giftPetData = DataProperty.DataListManager.inst.GetData("PetConfig", 1);
                int petId = giftPetData.GetInt("LegendPets");
                DataProperty.Data petData = DataProperty.DataListManager.inst.GetData("Pet", petId);
                mGiftPet = new PetInfoNew(petData, 1, 1);
            }
            return mGiftPet;
        }
    }

    /// <summary>
    /// 如果领取过礼物  最晨一天判断时间差   满一天之后不管是否创建新角色直接改  否则判断当前时间与创建角色时间是否相差1天
    /// </summary>
    public static void CheckChangedGiftMountStatus()
    {
        // Nothing changes once both gifts are in the Got state or both are in Got_No, or before an
        // actor exists.
        if(PLAYER.GiftMountGot == GiftMountMode.Got && PLAYER.GiftPetGot == GiftMountMode.Got)
        {
            return;
        }
        if(PLAYER.GiftMountGot == GiftMountMode.Got_No && PLAYER.GiftPetGot == GiftMountMode.Got_No)
        {
            return;
        }
        if (CurrentActor == null)
        {
            return;
        }
        // The pet gift unlocks on the calendar day after the mount gift was claimed, or on any
        // later day. For example, a claim on the 31st sets the target to the 1st.
        DateTime giftMountDay = giftMountTime.Date;
        giftMountDay = giftMountDay.AddDays(1);
        if (GiftMountGot == GiftMountMode.Got)
        {
            DateTime crtTime = Singleton<RefreshTimer>.inst.GetSyncTime();
            if (crtTime.Date >= giftMountDay)
            {
                PLAYER.GiftPetGot = GiftMountMode.Unlock;
                UI.GetPanel<Panel_PlayerInfoSimple>().function.UpdateGiftMount();
            }
        }
        // A still-locked mount gift unlocks on any synced day other than the character's creation
        // day. Both branches refresh the gift display on the simple player info panel.
        if (GiftMountGot == GiftMountMode.Lock)
        {
            if (Singleton<RefreshTimer>.inst.GetSyncTime().Date != createPlayerTime.Date)
            {
                PLAYER.GiftMountGot = GiftMountMode.Unlock;
                UI.GetPanel<Panel_PlayerInfoSimple>().function.UpdateGiftMount();
            }
        }
    }
    #endregion

    #region

    /// <summary>
    /// On success, the selected mount (curPetInfo) is marked as owned. The mount and Christmas
    /// panels are redrawn, and the Christmas mount red-dot event is flagged as changed. Each
    /// failure code shows its own message; diamond and VIP errors offer a dialog that routes to
    /// UI.PayBoxCallBack.
    /// </summary>
    public static void OnActivateMounts(PKS_ZC_ACTIVATE_MOUNTS msg)
    {
        if (msg.Result == PKS_ZC_ACTIVATE_MOUNTS.RESULT.SUCCEED)
        {
            curPetInfo.IsHave = true;
            Panel_MountNew mount = UI.GetPanel<Panel_MountNew>();
            mount.Invalidate();
            Panel_ChristmasActivity christmas = UI.GetPanel<Panel_ChristmasActivity>();
            christmas.Invalidate();
            Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.ChristmasMount].Changed = true;
        }
        else if (msg.Result == PKS_ZC_ACTIVATE_MOUNTS.RESULT.DIAMOND_ERROR)
        {
            UI.MessageBox_YesNo(TEXT.LABEL("BuyDiamond"), "MESSAGE_PAY", "MESSAGE_NO", UI.PayBoxCallBack, SOUND_PATH.BuyFaild);
        }
        else if (msg.Result == PKS_ZC_ACTIVATE_MOUNTS.RESULT.FAIL)
        {
            UI.FloatingBox(TEXT.MESSAGE("ActivateMountFail"));
        }
        else if (msg.Result == PKS_ZC_ACTIVATE_MOUNTS.RESULT.GOLD_ERROR)
        {
            UI.FloatingBox(TEXT.MESSAGE("NOTENOUGH_GOLD"));
        }
        else if (msg.Result == PKS_ZC_ACTIVATE_MOUNTS.RESULT.LEADER_ERROR)
        {
            UI.FloatingBox(TEXT.MESSAGE("NeedCampLeader"));
        }
        else if (msg.Result == PKS_ZC_ACTIVATE_MOUNTS.RESULT.LEVEL_ERROR)
        {
            UI.FloatingBox(TEXT.MESSAGE("LackLevel"));
        }
        else if (msg.Result == PKS_ZC_ACTIVATE_MOUNTS.RESULT.VIP_LEVEL_ERROR)
        {
            UI.MessageBox_YesNo(TEXT.LABEL("VIPLevelNotEnough"), "MESSAGE_YES", "MESSAGE_NO", UI.PayBoxCallBack, SOUND_PATH.BuyFaild);
        }
    }

    /// <summary>
    /// For each mount sent by the server, it adds the pet and then updates the first matching
    /// PetInfo entry in m_petInfo_list. EquipIndex -1 maps to IsEquip 0 and any other value to 1.
    /// The attack panel is refreshed even when the update list is empty.
    /// </summary>
    public static void OnUpdateMounts(PKS_ZC_UPDATE_MOUNT_PET_LIST msg)
    {
        if (msg.Pets.Count > 0)
        {
            foreach (PKS_ZC_MOUNT_PET mounts in msg.Pets)
            {
                AddPet(mounts);
                foreach (PetInfo info in m_petInfo_list)
                {
                    if (info.Type_id == mounts.TypeId)
                    {
                        info.IsEquip = mounts.EquipIndex == -1 ? 0 : 1;
                        info.Level = mounts.Level;
                        break;
                    }
                }
            }
            if (UI.IsPanelVisible<Panel_MountNew>())
            {
                UI.GetPanel<Panel_MountNew>().Invalidate();
            }

        }
        if (UI.IsPanelVisible<Panel_Attack>())
        {
            UI.GetPanel<Panel_Attack>().Invalidate();
        }
    }

    public static void OnMounts(PKS_ZC_PET_MOUNTS msg)
    {
        if (msg.Result == PKS_ZC_PET_MOUNTS.RESULT.LEADER_ERROR)
        {
            UI.FloatingBox(TEXT.MESSAGE("NotCampLeader"));
        }
    }

    /// <summary>
    /// Groups the owned pets whose ID matches any of the given id strings, keyed by Id. It returns
    /// the first pet of any group with a duplicate, or a single unequipped pet whose id is not
    /// compareId. It returns null if no group qualifies. An id repeated in idList adds the same
    /// pets again, which makes that group count as duplicated.
    /// </summary>
    public static PetInfoNew GetPetInfo(string[] idList, int compareId = -1)
    {
        Dictionary<int, List<PetInfoNew>> petInfoDic = new Dictionary<int, List<PetInfoNew>>();
        for (int i = 0; i < idList.Length; i++)
        {
            foreach (PetInfoNew petInfo in PLAYER.m_pet_list)
            {
                if (petInfo.ID == ZALVEROUtil.ToInt(idList[i]))
                {
                    if (petInfoDic.ContainsKey(petInfo.Id))
                    {
                        petInfoDic[petInfo.Id].Add(petInfo);
                    }
                    else
                    {
                        List<PetInfoNew> petList = new List<PetInfoNew>();
                        petList.Add(petInfo);
                        petInfoDic.Add(petInfo.Id, petList);
                    }
                }
            }
        }

        foreach (int petId in petInfoDic.Keys)
        {
            if (petInfoDic[petId].Count > 1)
            {
                return petInfoDic[petId][0];
            }
            else if (petInfoDic[petId].Count == 1 && !petInfoDic[petId][0].IsEquip && compareId != petId)
            {
                return petInfoDic[petId][0];
            }
        }
        return null;
    }

    //坐骑强化逻辑
    //玩家坐骑信息
    public static void InitMount(PKS_ZC_PET_MOUNTS_STRENGTHEN msg)
    {
        if (msg == null)
            return;
        PetInfo.exp = msg.Exp;
        PetInfo.propLevel = msg.Level;
        PetInfo.immuneLevel = msg.StarLevel;
    }
    //强化等级返回
    public static void OnMountLevel(PKS_ZC_MOUNTS_STRENGTHEN_LEVEL msg)
    {
        if (msg.Result == PKS_ZC_MOUNTS_STRENGTHEN_LEVEL.RESULT.SUCCEED)
        {
            // The old level is saved before being overwritten so the panel can tell an
            // experience-only gain (activation sound) from a real level up (level-up sound plus
            // effect). The sound and effect play only while the panel is visible.
            int petLvl = PetInfo.propLevel;
            PetInfo.exp = msg.Info.Exp;
            PetInfo.propLevel = msg.Info.Level;
            PetInfo.immuneLevel = msg.Info.StarLevel;
            if (UI.IsPanelVisible<Panel_MountLevel>())
            {
                Panel_MountLevel chenghao = UI.GetPanel<Panel_MountLevel>();
                if(PetInfo.propLevel == petLvl)
                {
                    SOUND.PlaySound("Sound/system/sys_equipreinforce_jihuo");
                }
                else
                {
                    SOUND.PlaySound("Sound/system/sys_levelup");
                    chenghao.playEff();
                }
               
                chenghao.Invalidate();
            }
        }
    }
    //免疫等级
    public static void OnMountStar(PKS_ZC_MOUNTS_STRENGTHEN_STAR msg)
    {
        // A successful star upgrade always plays the level-up sound, whether or not the panel is
        // open, then stores the new values.
        if (msg.Result == PKS_ZC_MOUNTS_STRENGTHEN_STAR.RESULT.SUCCEED)
        {
            SOUND.PlaySound("Sound/system/sys_levelup");
            PetInfo.exp = msg.Info.Exp;
            PetInfo.propLevel = msg.Info.Level;
            PetInfo.immuneLevel = msg.Info.StarLevel;
            if (UI.IsPanelVisible<Panel_MountLevel>())
            {
                Panel_MountLevel chenghao = UI.GetPanel<Panel_MountLevel>();
                chenghao.playEff();
                chenghao.Invalidate();
            }
        }
    }

    /// <summary>
    /// True when at least one mount level material has a positive CurrentCount; placeholders for
    /// unowned cards never satisfy it.
    /// </summary>
    public static bool MountCondition1()
    {
        List<CardInfo> materialList = GetMountLvMaterial();
        foreach (CardInfo info in materialList)
        {
            if (info.CurrentCount > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Checks the next immune level row: enough gold for "Cost", and both required items owned in
    /// at least "Num1" and "Num2" amounts. It also requires that PetInfo is not IsOver. An item the
    /// player does not own makes the check false.
    /// </summary>
    public static bool MountCondition2()
    {
        DataProperty.Data immuneData = DataProperty.DataListManager.inst.GetData("PetMountImmune", PetInfo.ImmuneNextLevel());

        CardInfo cardInfo1 = PLAYER.GetCardByID(immuneData.GetInt("ItemID1"));
        CardInfo cardInfo2 = PLAYER.GetCardByID(immuneData.GetInt("ItemID2"));
        return PLAYER.Currrencise[CurrenciesType.GOLD] >= immuneData.GetInt("Cost")
            && cardInfo1 != null && cardInfo1.CurrentCount >= immuneData.GetInt("Num1")
            && cardInfo2 != null && cardInfo2.CurrentCount >= immuneData.GetInt("Num2")
            && !PetInfo.IsOver;
    }
    #endregion
    #endregion
    #region 任务相关
    /// <summary>
    /// Both lists null returns false; otherwise a monster type matches if it appears in either the
    /// main or branch kill list or the camp kill list.
    /// </summary>
    public static bool IsQuestMonster(string mon_type)
    {
        if (quest_kill_monster_list == null && camp_quest_kill_monster_list == null)
        {
            return false;
        }
        return quest_kill_monster_list.Contains(mon_type) || camp_quest_kill_monster_list.Contains(mon_type);
    }

    public static void ClearQuestList()
    {
        m_quest_list.Clear();
    }

    /// <summary>
    /// Rebuilds both kill lists from incomplete quests only, taking prog_id1 or prog_id2 when the
    /// matching prog_type is "KILL". Duplicates are skipped. The "prog_type" property is checked
    /// for existence before its string is read. The minimap icons are refreshed at the end so they
    /// match the new lists.
    /// </summary>
    public static void UpdateKillMonsterList()
    {
        quest_kill_monster_list.Clear();
        var quest_list = QuestManager.questDic; //主线 支线
        ZALVEROUtil.ForEach(quest_list, (quest) =>
        {
            if (!quest.Value.IsComplete)
            {
                string prog1 = null;
                string prog2 = null;
                DataProperty.Property tQuestProg1 = quest.Value.data.Get("prog_type1");
                if (tQuestProg1 != null && quest.Value.data.GetString("prog_type1") == "KILL")
                {
                    prog1 = quest.Value.data.GetString("prog_id1");
                }

                if (prog1 != null && !quest_kill_monster_list.Contains(prog1))
                {
                    quest_kill_monster_list.Add(prog1);
                }
                DataProperty.Property tQuestProg2 = quest.Value.data.Get("prog_type2");
                if (tQuestProg2 != null && quest.Value.data.GetString("prog_type2") == "KILL")
                {
                    prog2 = quest.Value.data.GetString("prog_id2");
                }

                if (prog2 != null && !quest_kill_monster_list.Contains(prog2))
                {
                    quest_kill_monster_list.Add(prog2);
                }
            }
        });

        camp_quest_kill_monster_list.Clear();
        var camp_quest_list = QuestManager.campDailyDic; //阵营
        ZALVEROUtil.ForEach(camp_quest_list, (quest) =>
        {
            if (!quest.Value.IsComplete)
            {
                string prog1 = null;
                string prog2 = null;
                DataProperty.Property tQuestProg1 = quest.Value.data.Get("prog_type1");
                if (tQuestProg1 != null && quest.Value.data.GetString("prog_type1") == "KILL")
                {
                    prog1 = quest.Value.data.GetString("prog_id1");
                }

                if (prog1 != null && !camp_quest_kill_monster_list.Contains(prog1))
                {
                    camp_quest_kill_monster_list.Add(prog1);
                }
                DataProperty.Property tQuestProg2 = quest.Value.data.Get("prog_type2");
                if (tQuestProg2 != null && quest.Value.data.GetString("prog_type2") == "KILL")
                {
                    prog2 = quest.Value.data.GetString("prog_id2");
                }

                if (prog2 != null && !camp_quest_kill_monster_list.Contains(prog2))
                {
                    camp_quest_kill_monster_list.Add(prog2);
                }
            }
        });
        Singleton<CharacterManager>.inst.UpdateMiniMapIcon();
    }

    /// <summary>
    /// Quests tagged 1 go into m_quest_list and update mainQuestCount. Any other tag replaces the
    /// single tracked secondary quest id and count, so a later call overwrites an earlier one; this
    /// method does not add to b_quest_list or fashionQuestList. The quest section of the simple
    /// info panel is redrawn afterward.
    /// </summary>
    public static void AddQuest(PKS_ZC_QUEST quest)
    {
        DataProperty.Data data = DataProperty.DataListManager.inst.GetData("Quest", quest.quest_id);
        int tag = data.GetInt("Tag");
        if (tag == 1)
        {
            m_quest_list.Add(quest);
            mainQuestCount = quest.complete_count;
        }
        else
        {
            secondQuestId = quest.quest_id;
            secondQuestCount = quest.complete_count;
        }
        UI.GetPanel<Panel_PlayerInfoSimple>().Invalidate_Quest();
    }

    /// <summary>
    /// Removes the quest from the list chosen by its Tag (1 main, 3 b_quest_list, 2
    /// fashionQuestList). Removing a main or b-list quest also resets its old-quest id to 0. The
    /// Quest table row is read before the null check, so the id must exist in the table.
    /// </summary>
    public static void RemoveQuest(int quest_id)
    {
        PKS_ZC_QUEST quest = GetQuestById(quest_id);
        DataProperty.Data data = DataProperty.DataListManager.inst.GetData("Quest", quest_id);
        int tag = data.GetInt("Tag");
        if (quest != null)
        {
            if (tag == 1)
            {
                m_quest_list.Remove(quest);
                m_oldQuestId = 0;
            }
            else if (tag == 3)
            {
                b_quest_list.Remove(quest);
                b_oldQuestId = 0;
            }
            else if (tag == 2)
            {
                fashionQuestList.Remove(quest);
            }
        }
    }

    public static int GetQuestCount()
    {
        return m_quest_list.Count;
    }

    /// <summary>
    /// Out-of-range indexes return null instead of throwing.
    /// </summary>
    public static PKS_ZC_QUEST GetQuest(int index)
    {
        if (index >= 0 && index < m_quest_list.Count)
        {
            return m_quest_list[index];
        }
        return null;
    }

    /// <summary>
    /// Searches only the list matching the quest's Tag and returns the first quest with that id, or
    /// null when the tag is something else or no entry matches.
    /// </summary>
    public static PKS_ZC_QUEST GetQuestById(int quest_id)
    {
        DataProperty.Data data = DataProperty.DataListManager.inst.GetData("Quest", quest_id);
        int tag = data.GetInt("Tag");
        if (tag == 1)
        {
            foreach (PKS_ZC_QUEST quest in m_quest_list)
            {
                if (quest.quest_id == quest_id)
                {
                    return quest;
                }
            }
        }
        else if (tag == 3)
        {
            foreach (PKS_ZC_QUEST quest in b_quest_list)
            {
                if (quest.quest_id == quest_id)
                {
                    return quest;
                }
            }
        }
        else if (tag == 2)
        {
            foreach (PKS_ZC_QUEST quest in fashionQuestList)
            {
                if (quest.quest_id == quest_id)
                {
                    return quest;
                }
            }
        }
        return null;
    }
    #endregion
}
