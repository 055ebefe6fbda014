// The clock that time-limited things are measured against, and the daily reset of the state the
// client keeps itself: the first refresh of a type on a new day clears the pet tree's daily claim
// flag (kept in PlayerPrefs across sessions, so its day is kept there too) or resets the welfare
// pack of that type (its ResetState), whose state the server sent on the day this session began.
// The server sends the other counts and stamina itself, so their refresh has nothing local to redo.
using System;
using System.Collections.Generic;
using UnityEngine;

public class RefreshTimer : Singleton<RefreshTimer>
{
    public enum RefreshType
    {
        REFRESH_PHY,
        REFRESH_GOLD,
        REFRESH_VIRTUE,
        REFRESH_WISDOM,
        REFRESH_FASHION,
        REFRESH_TEAM,
        REFRESH_JJCBUY,
        REFRESH_PETGET,
        REFRESH_FAMILY_DUNGEON,
        REFRESH_BENIFIT_GOLD,
        REFRESH_BENIFIT_EXP,
        REFRESH_BENIFIT_TREASURE,
        REFRESH_CAMPSHOP,
        REFRESH_CHALLENGESHOP,
        REFRESH_FASHIONSHOP,
        REFRESH_WONDERLANDSHOP,
        TeamNormalDungeonBuyFreq,
        TeamGuard,
        CoinDungeonBuyFreq,
        ExpDungeonBuyFreq,
        TreasureDungeonBuyFreq,
        FamilyDungeonBuyFreq,
        FamilyBlessGoldRest,
        FamilyBlessDiamondRest,
        TowerCount,
        Treasure,
        BonusTreasure,
        CampCount,
        PVESeconds,
        DailyRecharge8,
        DailyRecharge30,
        DailyRecharge128,
        DailyRecharge10Y,
        DailyRecharge18Y,
        DailyRecharge30Y,
        DailyCostDiamond,
        PrivilegeGiftCostDiamond,
        SantoFund1,
        SantoFund3,
        SantoFund6,
        MonthCard,
        WeekCard,
        PermanentCard,
    }

    // The welfare pack (GiftPackManager name) of each type from DailyRecharge8 on, in their order.
    static readonly string[] Packs = { "DailyReward", "DailyReward", "DailyReward", "DailyCost", "DailyCost", "DailyCost",
        "DailyCostDiamond", "Privilege", "SantoFund", "SantoFund", "SantoFund", "Permanent", "Permanent", "Permanent" };

    // The day each pack was last refreshed; one not refreshed yet holds the state of the session's first day.
    readonly Dictionary<string, DateTime> mPackDays = new Dictionary<string, DateTime>();
    DateTime mFirstDay;

    protected override void InitAwake()
    {
        mFirstDay = GetSyncTime().Date;
    }

    private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    public DateTime GetSyncTime()
    {
        return DateTime.Now;
    }

    public DateTime GetUTCTime(int seconds)
    {
        return UnixEpoch.AddSeconds(seconds).ToLocalTime();
    }

    public long GetUnixTimeStampSeconds(DateTime time)
    {
        return (long)(time.ToUniversalTime() - UnixEpoch).TotalSeconds;
    }

    public void RefreshRestTime(RefreshType type)
    {
        DateTime today = GetSyncTime().Date, day;
        if (type == RefreshType.REFRESH_PETGET)
        {
            string key = "PetGetRefreshDay" + PLAYER.account_id;
            if (PlayerPrefs.GetString(key) == today.ToString("yyyy-MM-dd"))
                return;
            PlayerPrefs.DeleteKey("PetGetDay" + PLAYER.account_id);
            PlayerPrefs.SetString(key, today.ToString("yyyy-MM-dd"));
        }
        else if (type >= RefreshType.DailyRecharge8)
        {
            string name = Packs[type - RefreshType.DailyRecharge8];
            if (!mPackDays.TryGetValue(name, out day))
                day = mFirstDay;
            // Kept first: a reset redraws the open welfare page, which refreshes again.
            mPackDays[name] = today;
            if (day != today)
            {
                GiftPack pack = GiftPackManager.GetGiftByName(name);
                pack.GetType().GetMethod("ResetState").Invoke(pack, null);
            }
        }
    }

    public void AutoRecoverPhy()
    {
    }
}
