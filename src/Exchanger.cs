/*
 * Builds confirmation requests for buying a currency with diamonds and routes the server's answer
 * back to the caller. Exchange and ExchangeSeries fill an Ask with display arguments taken from
 * VIP purchase limits, the player's current purchase counts and a rate table row, and they set
 * whether the player can afford it. When the Ask is answered, its callback runs SendYes. SendYes
 * sends the request only on a yes, and always stores the caller's handler in the shared static
 * field. ResExchange later hands the server's result list to that handler, so only the most
 * recently answered Ask receives results.
 */
using System;
using System.Linq;
using DataProperty;
using Message.Server.Game.Protocol.ZC;
using static NET;
using UnityEngine;

public static class Exchanger
{
    /// <summary>
    /// Single handler shared by every Ask; each SendYes call overwrites it, and ResExchange reads
    /// it.
    /// </summary>
    private static Action<PKS_ZC_EXCHANGERESULTLIST> callback;

    public static Ask<PKS_ZC_EXCHANGERESULTLIST> Exchange(CurrenciesType type)
    {
        return Exchange((int)type);
    }

    public static Ask<PKS_ZC_EXCHANGERESULTLIST> Exchange(int Type)
    {
        // Callers must handle a null Ask, both here with no current actor and for unsupported type
        // codes.
        if (PLAYER.CurrentActor == null)
            return null;

        var ask = new Ask<PKS_ZC_EXCHANGERESULTLIST>();
        var count = 0;
        // The lambda captures Type and marks the request as a single purchase (IsSeries false).
        ask.callback = (yesOrno, a) => SendYes(yesOrno, Type, false, a);

        var type = string.Empty;
        var info = string.Empty;
        var buyTime = 0;
        // For the limited cases, args end up as remaining purchases, VIP limit, diamond cost and
        // gain. For example, a limit of 10 with 3 used gives 7 and 10, and table row 4 is read.
        // Case 14 adds only the current count, with no limit.
        switch (Type)
        {
            case 2:
                buyTime = PLAYER.CurrentActorInfo.VIPData.GetInt("PhysicalBuyFreq");
                Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_PHY);
                ask.args.Add(buyTime - PLAYER.Currrencise[CurrenciesType.PhysicalBuyFreq]);
                ask.args.Add(buyTime);
                count = PLAYER.Currrencise[CurrenciesType.PhysicalBuyFreq];
                type = "PhysicalExchangeRate";
                info = "PhysicalGain";
                break;
            case 3:
                buyTime = PLAYER.CurrentActorInfo.VIPData.GetInt("CoinBuyFreq");
                Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_GOLD);
                ask.args.Add(buyTime - PLAYER.Currrencise[CurrenciesType.CoinBuyFreq]);
                ask.args.Add(buyTime);
                count = PLAYER.Currrencise[CurrenciesType.CoinBuyFreq];
                type = "GoldExchangeRate";
                info = "MInGoldGain";
                break;
            case 6:
                buyTime = PLAYER.CurrentActorInfo.VIPData.GetInt("VirtueValueBuyFreq");
                Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_VIRTUE);
                ask.args.Add(buyTime - PLAYER.Currrencise[CurrenciesType.VirtueValueBuyFreq]);
                ask.args.Add(buyTime);
                count = PLAYER.Currrencise[CurrenciesType.VirtueValueBuyFreq];
                type = "VirtueValueExchangeRate";
                info = "VirtueValueGain";
                break;
            case 7:
                buyTime = PLAYER.CurrentActorInfo.VIPData.GetInt("WisdomValueBuyFreq");
                Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_WISDOM);
                ask.args.Add(buyTime - PLAYER.Currrencise[CurrenciesType.WisdomValueBuyFreq]);
                ask.args.Add(buyTime);
                count = PLAYER.Currrencise[CurrenciesType.WisdomValueBuyFreq];
                type = "WisdomValueExchangeRate";
                info = "WisdomValueGain";
                break;
            case 14:
                Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_FASHION);
                ask.args.Add(PLAYER.Currrencise[CurrenciesType.FashionCoinBuyFreq]);
                count = PLAYER.Currrencise[CurrenciesType.FashionCoinBuyFreq];
                type = "FashionExchangeRate";
                info = "FashionCoinGain";
                break;
            default:
                return null;
        }

        try
        {
            // Clamps a negative remaining count to 0: a limit of 5 with 6 used gives -1, which
            // becomes 0. Any exception from the cast is ignored and args[0] stays as it was.
            if (ask.args.Count > 0 && (int)ask.args[0] < 0)
                ask.args[0] = 0;
        }
        catch (Exception)
        {
        }

        // Reads the row for the next purchase (count + 1). When GetData yields null, it falls back
        // to the highest-keyed row, so a table with rows 1 to 5 and 7 purchases reuses row 5. An
        // empty table makes Last throw.
        var data = DataListManager.inst.GetData(type, count + 1)
                   ??
                   DataListManager.inst.GetDataList(type).OrderBy(da => da.Key)
                                  .Last().Value;
        var need = data.GetInt("DiamondCost");
        ask.args.Add(need);
        // Affordability here covers one purchase at the current row's price.
        ask.CanBeTrue = PLAYER.Currrencise[CurrenciesType.Diamond] >= need;
        // The gain amount comes from the column named by info for the chosen currency.
        ask.args.Add(data.GetInt(info));

        return ask;
    }

    /// <summary>
    /// Supports only type code 3 and returns null otherwise. args are batch size, per-unit diamond
    /// cost and per-unit gain.
    /// </summary>
    public static Ask<PKS_ZC_EXCHANGERESULTLIST> ExchangeSeries(int Type)
    {
        var ask = new Ask<PKS_ZC_EXCHANGERESULTLIST>();
        var count = 0;
        ask.callback = (yesOrno, a) => SendYes(yesOrno, Type, true, a);

        var type = string.Empty;
        var info = string.Empty;
        switch (Type)
        {
            case 3:

                count = PLAYER.Currrencise[CurrenciesType.CoinBuyFreq];
                type = "GoldExchangeRate";
                info = "MInGoldGain";
                break;
            default:
                return null;
        }

        var data = DataListManager.inst.GetData(type, count + 1)
                   ??
                   DataListManager.inst.GetDataList(type).OrderBy(da => da.Key)
                                  .Last().Value;

        // Selects rows keyed at or above the current row that share its diamond cost. The query is
        // lazy, so each Count() re-runs it. For example, rows 4 to 8 costing 20 and row 9 costing
        // 50, starting from row 4, give 5 rows.
        var SeriesDicData =
            DataListManager.inst.GetDataList(type)
                           .Where(da => da.Key >= data.ID && da.Value.GetInt("DiamondCost") == data.GetInt("DiamondCost"));

        // Not clamped, so this can be negative when usage exceeds the VIP limit.
        int avalibleTime =
                PLAYER.CurrentActorInfo.VIPData.GetInt("CoinBuyFreq") - PLAYER.Currrencise[CurrenciesType.CoinBuyFreq];
        // Batch size is the smaller of the equal-price rows and the remaining purchases: 5 rows
        // with 3 remaining gives 3.
        ask.args.Add(SeriesDicData.Count() <= avalibleTime ? SeriesDicData.Count() : avalibleTime);

        var need = data.GetInt("DiamondCost");
        ask.args.Add(need);
        // Affordability is checked against the capped batch size.
        ask.CanBeTrue = PLAYER.Currrencise[CurrenciesType.Diamond] >= need * (SeriesDicData.Count() <= avalibleTime ? SeriesDicData.Count() : avalibleTime);
        ask.args.Add(data.GetInt(info));

        return ask;
    }

    /// <summary>
    /// Sends the exchange request only when the player confirms. The handler is stored whether or
    /// not the player confirmed.
    /// </summary>
    private static void SendYes(bool yesOrno, int type, bool IsSeries, Action<PKS_ZC_EXCHANGERESULTLIST> a = null)
    {
        if (yesOrno)
        {
            GAME_REQ.Exchang(type, IsSeries, 0);
        }
        callback = a;
    }

    /// <summary>
    /// Called with the server's result. It does nothing when no handler is stored, and the handler
    /// is not cleared, so later results reach it too.
    /// </summary>
    public static void ResExchange(PKS_ZC_EXCHANGERESULTLIST pks)
    {
        if (callback != null)
        {
            callback(pks);
        }
    }

}
