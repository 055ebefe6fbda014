// The clock that time-limited things are measured against.
// The server sends the counts and stamina itself, so the refresh calls have nothing local to redo.
using System;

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
    }

    public void AutoRecoverPhy()
    {
    }
}
