/*
 * Models one pet: a row of the Pet table, the server's state for the player's copy, and a
 * shop-goods view of the same pet. The constructors load the row and its icon fields, and Bind
 * copies a server PKS_ZC_PET message over the state, reloading the row when the type has changed.
 * Stats, star tiers, level progress and hatch previews are all computed on read from the row and
 * the current Level and Stars, so they follow every Bind. Fighting, RaiseStar and Hatch store a
 * callback and send a request; the matching On handler binds a successful reply, runs the callback
 * once and clears it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DataProperty;
using static NET;
using Message.Server.Game.Protocol.ZC;

/// <summary>
/// A battle pet (or a pet piece) of the "Pet" table at a level and star count, with the server's
/// state of the player's copy (uid, slot, exp, death time). It is also sold in shops and drawn from
/// the pet treasure. Stats are the row's base values grown by level and star percentages; five stars
/// make a star tier.
/// </summary>
public class PetInfoNew : IGoods, PetBoxReward
{
    /// <summary>
    /// Star colors by star tier. GetStarColorByLevel returns "star_black" for any tier outside 0 to
    /// 7.
    /// </summary>
    private static readonly string[] starColors = { "star_white", "star_green", "star_blue", "star_purple", "star_orange", "star_yellow", "star_pink", "star_red" };
    /// <summary>
    /// Frame names by Quality, clamped to 0 to 8: a quality below 0 gets the first entry and one
    /// above 8 gets the last.
    /// </summary>
    private static readonly string[] borders = { "green_pet", "green_pet", "green_pet", "blue_pet", "Purple_pet", "orange_pet", "yellow_pet", "pink_pet", "red_blank_red" };

    private Data data;
    /// <summary>
    /// Set only by InitGoods. Price and TypeId fall back when it is null, but the other shop
    /// getters read it directly and need InitGoods first.
    /// </summary>
    private Data goodsData;
    private IShop myShop;
    /// <summary>
    /// Each request type keeps one pending callback; a second call before the reply replaces the
    /// first callback.
    /// </summary>
    private Callback_Request<PKS_CC_CARD_BUY> buyCallback;
    private Callback_Request<PKS_ZC_PET_FIGHTING> fightingCallback;
    private Callback_Request<PKS_ZC_PET_RAISE_STAR> raiseStarCallback;
    private Callback_Request<PKS_ZC_PET_REINCARNATION> hatchCallback;

    public PetInfoNew(int id, int level, int stars) : this(DataListManager.inst.GetData("Pet", id), level, stars)
    {
    }

    public PetInfoNew(Data data, int level, int stars)
    {
        this.data = data;
        Level = level;
        Stars = stars;
        // -1 means not equipped, so IsEquip is false.
        EquipIndex = -1;
        CurrentCount = 1;
        // With a null row the name and icon stay unset, and ID and every getter that reads the row
        // would throw.
        if (data == null)
            return;
        Name = data.GetString("PetName");
        AtlasName = data.GetString("AtlasName");
        IconName = data.GetString("IconName");
    }

    public PetInfoNew(PKS_ZC_PET msg) : this(msg.TypeId, msg.Level, msg.Stars)
    {
        // The constructor already loaded the row for msg.TypeId, so Bind skips its reload branch
        // here.
        Bind(msg);
    }

    public void Bind(PKS_ZC_PET msg)
    {
        // The type changed, for example after a hatch, so the row, name and icons are reloaded for
        // the new type.
        if (msg.TypeId != ID)
        {
            data = DataListManager.inst.GetData("Pet", msg.TypeId);
            Name = data.GetString("PetName");
            AtlasName = data.GetString("AtlasName");
            IconName = data.GetString("IconName");
        }
        Uid = msg.Uid;
        Level = msg.Level;
        Exp = msg.Exp;
        Stars = msg.Stars;
        EquipIndex = msg.EquipIndex;
        PieceCount = msg.PieceCount;
        ReinforceExp = msg.ReinforceExp;
        DeadTime = msg.DeadTime;
    }

    public Data PetData { get { return data; } }
    public int ID { get { return data.ID; } }
    public int Id { get { return data.ID; } }
    public ulong Uid { get; set; }
    public int Level { get; set; }
    public int Exp { get; set; }
    public int Stars { get; set; }
    public int ReinforceExp { get; set; }
    public int EquipIndex { get; set; }
    public bool IsEquip { get { return EquipIndex >= 0; } }
    public int PieceCount { get; set; }
    public string DeadTime { get; set; }
    /// <summary>
    /// True once anything has been raised above the starting values: a level above 1, stars above
    /// 1, or any reinforce exp.
    /// </summary>
    public bool Strengthed { get { return Level > 1 || Stars > 1 || ReinforceExp > 0; } }

    public string Name_CN { get { return Name; } }
    public int Quality { get { return data.GetInt("Quality"); } }
    public Color QualityColor { get { return COLOR_CARD.GetQualityColor(Quality); } }
    public string QualityBorder { get { return borders[Mathf.Clamp(Quality, 0, borders.Length - 1)]; } }
    public string TypeIcon { get { return data.GetString("TypeIcon"); } }
    public int skillId1 { get { return data.GetInt("Skill1"); } }
    public int Order { get { return data.GetInt("Order"); } }
    public int RevivalType { get { return data.GetInt("RevivalType"); } }
    public bool IsPiece { get { return data.GetInt("IsPiece") == 1; } }
    public int PieceCntMax { get { return data.GetInt("PieceNum"); } }

    /// <summary>Dead pets come back after PetConfig "ReviveTime" seconds.</summary>
    public bool IsAlive
    {
        get
        {
            DateTime dead;
            // A pet with no DeadTime, or one that cannot be parsed, counts as alive.
            if (string.IsNullOrEmpty(DeadTime) || !DateTime.TryParse(DeadTime, out dead))
                return true;
            int revive = DataListManager.inst.GetData("PetConfig", 1).GetInt("ReviveTime");
            // Uses the synced time. With ReviveTime 600, a pet that died 300 seconds ago is still
            // dead.
            return (Singleton<RefreshTimer>.inst.GetSyncTime() - dead).TotalSeconds >= revive;
        }
    }

    #region stars
    /// <summary>
    /// Five stars make a tier. Stars 1 to 5 are tier 0, and Stars 7 gives (7 - 1) / 5 = 1. Stars 0
    /// counts as 1.
    /// </summary>
    public int StarLevel { get { return Mathf.Max(Stars - 1, 0) / 5; } }
    /// <summary>
    /// Stars shown within the tier, 1 to 5. Stars 7 gives 6 % 5 + 1 = 2, so tier 1 shows two stars.
    /// </summary>
    public int StarCount { get { return Mathf.Max(Stars - 1, 0) % 5 + 1; } }
    public int MaxStars { get { return data.GetInt("MaxStar"); } }
    public bool IsFinalStar { get { return Stars >= MaxStars; } }
    public string StarIconNext { get { return GetStarColorByLevel(StarLevel + 1); } }
    public string GetStarColorByLevel(int level)
    {
        return level >= 0 && level < starColors.Length ? starColors[level] : "star_black";
    }
    #endregion

    #region stats
    private int Stat(string column, int level, int stars)
    {
        // Base value × (100 + (level − 1) × LevelRate + (stars − 1) × StarRate) / 100, in integer
        // arithmetic. For example, base 200, LevelRate 10, StarRate 20, level 3 and stars 2 give
        // 200 × 140 / 100 = 280.
        return data.GetInt(column) * (100 + (level - 1) * data.GetInt("LevelRate") + (stars - 1) * data.GetInt("StarRate")) / 100;
    }
    /// <summary>
    /// The gain from one more star at the same level. In the example above, 3 stars give 200 × 160
    /// / 100 = 320, a gain of 40.
    /// </summary>
    private int StarAdd(string column) { return Stat(column, Level, Stars + 1) - Stat(column, Level, Stars); }
    public int Atk { get { return Stat("Atk", Level, Stars); } }
    public int Tenacity { get { return Stat("Tenacity", Level, Stars); } }
    public int Def { get { return Stat("Def", Level, Stars); } }
    public int Dodge { get { return Stat("Dodge", Level, Stars); } }
    public int Hit { get { return Stat("Hit", Level, Stars); } }
    public int Crit { get { return Stat("Crit", Level, Stars); } }
    public int MaxHP { get { return Stat("MaxHP", Level, Stars); } }
    public int AtkAddition { get { return StarAdd("Atk"); } }
    public int TenacityAddition { get { return StarAdd("Tenacity"); } }
    public int DefAddition { get { return StarAdd("Def"); } }
    public int DodgeAddition { get { return StarAdd("Dodge"); } }
    public int HitAddition { get { return StarAdd("Hit"); } }
    public int CritAddition { get { return StarAdd("Crit"); } }
    public int MaxHPAddition { get { return StarAdd("MaxHP"); } }
    private int ScoreAt(int stars)
    {
        // Sum of the seven stats, with MaxHP counted at a tenth: the division applies to the MaxHP
        // term alone.
        return (Stat("Atk", Level, stars) + Stat("Def", Level, stars) + Stat("MaxHP", Level, stars) / 10
            + Stat("Tenacity", Level, stars) + Stat("Dodge", Level, stars) + Stat("Hit", Level, stars) + Stat("Crit", Level, stars));
    }
    public int Score { get { return ScoreAt(Stars); } }
    public int NextStarScore { get { return ScoreAt(Stars + 1); } }

    public int Ferity { get { return data.GetInt("Ferity"); } }
    public int Agility { get { return data.GetInt("Agility"); } }
    public int Survival { get { return data.GetInt("Survival"); } }
    private Data HatchData { get { return DataListManager.inst.GetData("Pet", HatchID); } }
    /// <summary>
    /// How much a stat grows in the hatched form, never below 0, and 0 when the pet cannot hatch.
    /// </summary>
    private int HatchAdd(string column) { return CanHatch ? Mathf.Max(HatchData.GetInt(column) - data.GetInt(column), 0) : 0; }
    public int FerityAddition { get { return HatchAdd("Ferity"); } }
    public int AgilityAddition { get { return HatchAdd("Agility"); } }
    public int SurvivalAddition { get { return HatchAdd("Survival"); } }
    private static float MaxAptitude
    {
        // PetConfig row 1's MaxAptitude, raised to at least 1 so the ratios below always have a
        // positive divisor.
        get { return Mathf.Max(DataListManager.inst.GetData("PetConfig", 1).GetInt("MaxAptitude"), 1); }
    }
    /// <summary>
    /// Ferity 60 out of MaxAptitude 80 gives 0.75. Values above the maximum are capped at 1.
    /// </summary>
    public float FerityNormalized { get { return Mathf.Clamp01(Ferity / MaxAptitude); } }
    public float AgilityNormalized { get { return Mathf.Clamp01(Agility / MaxAptitude); } }
    public float SurvivalNormalized { get { return Mathf.Clamp01(Survival / MaxAptitude); } }
    public static int GetMaxPropLength(int a, int b, int c)
    {
        // The largest of the three values, and never less than 1.
        return Mathf.Max(Mathf.Max(a, b), Mathf.Max(c, 1));
    }
    /// <summary>Width of a bar showing value out of total, when total fills ratio of maxWidth.</summary>
    public static float GetNormalized(int value, int total, float ratio, int maxWidth)
    {
        // value 30 out of total 60, with ratio 0.5 and maxWidth 200, gives 50. A total of 0 or
        // less gives 0.
        return total <= 0 ? 0 : (float)value / total * ratio * maxWidth;
    }
    #endregion

    #region level
    public int LevelEXPNeed
    {
        get
        {
            Data lv = DataListManager.inst.GetData("PetLevel", Level);
            // EXP still needed to pass the current level's row, never negative. A missing PetLevel
            // row gives 0.
            return lv == null ? 0 : Mathf.Max(lv.GetInt("EXP") - Exp, 0);
        }
    }
    private int LevelEXPMax
    {
        get
        {
            Data lv = DataListManager.inst.GetData("PetLevel", Level);
            return lv == null ? 0 : lv.GetInt("EXP");
        }
    }
    /// <summary>
    /// A missing level row, whose maximum is 0, shows a full bar.
    /// </summary>
    public float EXPNormalize { get { return LevelEXPMax == 0 ? 1 : Mathf.Clamp01((float)Exp / LevelEXPMax); } }
    public string EXP_Label { get { return Exp + "/" + LevelEXPMax; } }

    public void OnAddLevelEXP(PKS_ZC_PET msg)
    {
        int oldLevel = Level;
        // Binds before comparing, so the level-up sound plays only when the reply raised the
        // level.
        Bind(msg);
        if (Level > oldLevel)
            SOUND.PlaySound("Sound/system/sys_levelup");
        if (UI.IsPanelVisible<Panel_PetLevel>())
            UI.GetPanel<Panel_PetLevel>().Invalidate();
        // Marks the PetUpdate red-dot event as changed.
        Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.PetUpdate].Changed = true;
    }
    #endregion

    #region deploy, stars, rebirth
    public void Fighting(bool isFighting, Callback_Request<PKS_ZC_PET_FIGHTING> callback = null)
    {
        fightingCallback = callback;
        NET.GAME_REQ.Request_PetFighting(Uid, isFighting);
    }
    public void OnFighting(PKS_ZC_PET_FIGHTING msg)
    {
        if (fightingCallback != null)
            fightingCallback(msg);
        // The callback is cleared after one reply, so a later reply does not run it again.
        fightingCallback = null;
    }

    public List<PetMaterial> GetRaiseStarCost()
    {
        // Both costs scale with the current Stars. With StarGold 1000 at 4 stars, material 3 costs
        // 4000; the StarItem amount is StarItemNum × Stars.
        return new List<PetMaterial>
        {
            new PetMaterial(3, data.GetInt("StarGold") * Stars),
            new PetMaterial(data.GetInt("StarItem"), data.GetInt("StarItemNum") * Stars)
        };
    }
    public void RaiseStar(Callback_Request<PKS_ZC_PET_RAISE_STAR> callback = null)
    {
        // PLAYER.curPet points at this pet before the request goes out.
        PLAYER.curPet = this;
        raiseStarCallback = callback;
        NET.GAME_REQ.Request_PetRaiseStar(Uid);
    }
    public void OnRaiseStar(PKS_ZC_PET_RAISE_STAR msg)
    {
        // Only a SUCCEED reply that carries a pet is bound. The callback runs whatever the result.
        if (msg.Result == PKS_ZC_PET_RAISE_STAR.RESULT.SUCCEED && msg.Pet != null)
            Bind(msg.Pet);
        if (raiseStarCallback != null)
            raiseStarCallback(msg);
        raiseStarCallback = null;
    }

    public int HatchID { get { return data.GetInt("HatchID"); } }
    /// <summary>
    /// Requires a non-zero HatchID whose row exists in the Pet table.
    /// </summary>
    public bool CanHatch { get { return HatchID != 0 && HatchData != null; } }
    /// <summary>
    /// Hatching also needs the pet at its MaxStar.
    /// </summary>
    public bool HatchCondition { get { return CanHatch && IsFinalStar; } }
    public static string HatchStarCondition { get { return TEXT.LABEL("PetHatchCondition"); } }
    public static Color HatchStarColor { get { return COLOR_CARD.GetQualityColor(5); } }
    public string HatchName { get { return CanHatch ? HatchData.GetString("PetName") : string.Empty; } }
    public string HatchAtlasName { get { return CanHatch ? HatchData.GetString("AtlasName") : string.Empty; } }
    public string HatchIconName { get { return CanHatch ? HatchData.GetString("IconName") : string.Empty; } }
    public string HatchQualityBorder { get { return CanHatch ? borders[Mathf.Clamp(HatchData.GetInt("Quality"), 0, borders.Length - 1)] : string.Empty; } }
    public Color HatchQualityColor { get { return COLOR_CARD.GetQualityColor(CanHatch ? HatchData.GetInt("Quality") : Quality); } }
    public List<PetMaterial> GetHatchCost()
    {
        return new List<PetMaterial>
        {
            new PetMaterial(3, data.GetInt("HatchGold")),
            new PetMaterial(data.GetInt("HatchItem"), data.GetInt("HatchItemNum")),
            new PetMaterial(data.GetInt("HatchPet") == 0 ? ID : data.GetInt("HatchPet"), data.GetInt("HatchPetNum"))
        };
    }
    public void Hatch(Callback_Request<PKS_ZC_PET_REINCARNATION> callback = null)
    {
        // PLAYER.curPet points at this pet before the hatch request goes out.
        PLAYER.curPet = this;
        hatchCallback = callback;
        NET.GAME_REQ.Request_PetHatch(Uid);
    }
    public void OnHatch(PKS_ZC_PET_REINCARNATION msg)
    {
        // As with raising stars, only a SUCCEED reply that carries a pet is bound, and it may
        // change the type.
        if (msg.Result == PKS_ZC_PET_REINCARNATION.RESULT.SUCCEED && msg.Pet != null)
            Bind(msg.Pet);
        if (hatchCallback != null)
            hatchCallback(msg);
        hatchCallback = null;
    }
    public bool IsFinalQuality { get { return data.GetInt("NextQualityID") == 0; } }
    #endregion

    #region red dots (set by RedEventManager and PLAYER sorting)
    public bool FightPlacePass { get; set; }
    public bool CallPetPass { get; set; }
    public bool RaiseStarGoldPass { get; set; }
    public bool RaiseStarMatPass { get; set; }
    public bool RaiseStarStarMaxPass { get; set; }
    public bool RevivieGoldPass { get; set; }
    public bool ReviveMatPass { get; set; }
    public bool ReviveStarMaxPass { get; set; }
    public bool LevelUpLevelPass { get; set; }
    public bool LevelUpMatPass { get; set; }
    public bool UpgradeMaxQualityPass { get; set; }
    public bool UpgradeEnoughPetPass { get; set; }
    /// <summary>
    /// Every flag in a group must be set. RevivePass also requires HatchCondition from the pet
    /// itself.
    /// </summary>
    public bool RaiseStarPass { get { return RaiseStarGoldPass && RaiseStarMatPass && RaiseStarStarMaxPass; } }
    public bool RevivePass { get { return RevivieGoldPass && ReviveMatPass && ReviveStarMaxPass && HatchCondition; } }
    public bool RefinePass { get { return UpgradeMaxQualityPass && UpgradeEnoughPetPass; } }
    public bool LevelUpPass { get { return LevelUpLevelPass && LevelUpMatPass; } }
    #endregion

    #region PetBoxReward
    public string BorderName { get { return QualityBorder; } }
    public string ItemName { get { return Name; } }
    public bool IsPet { get { return true; } }
    public int CurrentCount { get; set; }
    #endregion

    #region IGoods
    /// <summary>
    /// The goods row's id when the pet is sold in a shop, otherwise the pet's id.
    /// </summary>
    public int TypeId { get { return goodsData != null ? goodsData.ID : ID; } }
    public string Name { get; set; }
    public string AtlasName { get; set; }
    public string IconName { get; set; }
    public string Describe { get { return data.GetString("Description"); } }
    public string SpecDescribe { get { return string.Empty; } }
    /// <summary>
    /// Without a goods row the price reads as 999.
    /// </summary>
    public int Price { get { return goodsData != null ? goodsData.GetInt("Price") : 999; } }
    public int Price1 { get { return goodsData.GetInt("Price1"); } }
    public int Price2 { get { return goodsData.GetInt("Price2"); } }
    public string Ratio { get { return goodsData.GetString("Ratio"); } }
    public int CurrentCurrenciesType { get { return goodsData.GetInt("Currency"); } }
    public int HaveNum { get { return PLAYER.GetHavePetNum(this); } }
    public bool IsBuy { get; set; }
    public int Num { get { return goodsData.GetInt("Num"); } }
    public int Max { get { return goodsData.GetInt("Max"); } }
    public int Limit { get { return Mathf.Max(goodsData.GetInt("Limit"), 0); } }
    public int LimitCnt { get; set; }
    public string LimitInfo { get; set; }
    public int FamilyLimitLevel { get; set; }
    public int ConditionID { get { return goodsData.GetInt("TruggerType"); } }
    /// <summary>
    /// True when the player can afford one unit.
    /// </summary>
    public bool fullmoney { get { return PLAYER.Currrencise[CurrentCurrenciesType] >= Price; } }
    public TimeSpan RestTime { get; set; }
    public DateTime EndTime { get; set; }
    public List<PLAYER.RewardInfo> RewardList { get { return new List<PLAYER.RewardInfo>(); } }
    public void InitGoods(IShop shop, Data data)
    {
        myShop = shop;
        goodsData = data;
    }
    public bool CheckCoin(int count)
    {
        // The player must afford count units, and count may not exceed Max.
        return PLAYER.Currrencise[CurrentCurrenciesType] >= Price * count && count <= Max;
    }
    public int GetBuyMax()
    {
        int max = Max;
        // Steps down from Max one unit at a time until the total fits the balance. Max 10 at price
        // 300 with 1000 in hand gives 3.
        while (max > 0 && max * Price > PLAYER.Currrencise[CurrentCurrenciesType])
            max--;
        return max;
    }
    public void Buy(Callback_Request<PKS_CC_CARD_BUY> callback)
    {
        Buy(1, callback);
    }
    public void Buy(int _num, Callback_Request<PKS_CC_CARD_BUY> callback)
    {
        buyCallback = callback;
        // Sends the goods id and the shop id, so InitGoods must have run first.
        NET.GAME_REQ.BuyCard(goodsData.ID, _num, myShop.ID);
    }
    public void ResBuy(PKS_CC_CARD_BUY msg)
    {
        // A result of 0 marks the goods as bought before the callback runs.
        if (msg.result == 0)
            IsBuy = true;
        if (buyCallback != null)
            buyCallback(msg);
    }
    public void Reset()
    {
        // Refills the purchase count to Max.
        LimitCnt = Max;
    }
    #endregion
}
