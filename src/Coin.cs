/*
 * Looks up currency attributes in the "Currencies" data list and applies currency updates from the
 * server to the player. SetCoinInfo walks each received amount and calls CheckShowMsg while the
 * old amount is still stored, so a notice can show any gain. It then writes the new amount, raises
 * red-dot flags for gold and diamonds, and refreshes the panels that display currencies.
 */
using UnityEngine;
using Message.Server.Game.Protocol.ZC;

public static class Coin
{
	static DataProperty.DataList data;
	/// <summary>
	/// Loaded from the "Currencies" list on first access and cached; the load is tried again on
	/// later accesses while it is null.
	/// </summary>
	public static DataProperty.DataList Data
	{
		get { 
			if (data == null)
			{
				data = DataProperty.DataListManager.inst.GetDataList("Currencies");
			}
			return data;
		}
	}

	/// <summary>
	/// A missing id gives an empty name and a missing name gives -1; the other Query methods below
	/// read fields of the row directly, so their id must exist.
	/// </summary>
	public static string QueryCoinName(int coinid)
	{
        var data = Data.Get(coinid);
        return null != data ? data.Name : string.Empty;
	}

    public static int QueryCoinID(string coinName)
	{
		var data = Data.Get(coinName);
        return null != data ? data.ID : -1;
	}

    public static string QueryCoinAtlas(int coinid)
    {
        return Data.Get(coinid).GetString("atlas");
    }

    public static string QueryCoinIcon(int coinid)
    {
		return Data.Get(coinid).GetString("icon");
	}

    public static string QueryCoinNameCN(int coinid)
    {
		return Data.Get(coinid).GetString("describe");
	}

    public static string QueryCoinDetail(int coinid)
	{
		return Data.Get(coinid).GetString("detail");
	}

    /// <summary>
    /// Returns without changes when no actor is loaded.
    /// </summary>
    public static void SetCoinInfo(PKS_ZC_Currencies pks,bool isChange = false)
    {
		if (PLAYER.CurrentActorInfo == null)
			return;

		bool change = false;

        foreach (var item in pks.Currencies)
        {

            // Must run before the assignment below, because it compares the incoming count against
            // the one still stored.
            CheckShowMsg(item.CoinNum, item.Count);

			// The task refresh receives the old and new counts, and only for currencies already
			// known.
			if(PLAYER.Currrencise.ContainKey(item.CoinNum))
			{
				PLAYER.RefreshCoinTask((CurrenciesType)item.CoinNum, PLAYER.Currrencise[item.CoinNum], item.Count);
			}
			PLAYER.Currrencise[item.CoinNum] = item.Count;

			if(item.CoinNum == (int)CurrenciesType.GOLD)
				Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Gold].Changed = true;
        }

            ((GiftPack8)GiftPackManager.giftPackList[7]).Update(PLAYER.Currrencise[CurrenciesType.DailyUsedDiamond], string.Empty);

            ((GiftPack9)GiftPackManager.giftPackList[8]).Update(PLAYER.Currrencise[CurrenciesType.CurrentUsedDiamond], string.Empty);

		// Panels refresh after all amounts are stored, so they read the final values.
		UI.GetPanel<Panel_Resources>().Invalidate();

        if (UI.IsPanelVisible<Panel_FamilyBattleEntry>())
        {
            Panel_FamilyBattleEntry panel = UI.GetPanel<Panel_FamilyBattleEntry>();
            panel.Invalidate();
        }

        if (UI.IsPanelVisible<Panel_PlayerInfoSimple>())
        {
			UI.GetPanel<Panel_PlayerInfoSimple>().action.InitOBGetReward();
        }

        PLAYER.RefreshCurrencies();
    }

    /// <summary>
    /// Shows a notice with the gain for known currencies only; decreases, unchanged amounts and
    /// first-time entries show nothing. For example, stored gold of 100 with an incoming 150 shows
    /// 50.
    /// </summary>
    private static void CheckShowMsg(int type, int num)
    {
        if (PLAYER.Currrencise.ContainKey(type) == false)
            return;

        int count = PLAYER.Currrencise[type];

        if (num > count)
        {
            num -= count;
            switch ((CurrenciesType)type)
            {
                case CurrenciesType.Exp:
                    NoticeManager.Inst.ShowDailyNotice(DailyNoticeType.Exp, num.ToString());
                    // Experience gains are also passed on with the current zone ID.
                    PVPExpManager.Inst.CheckAddExp(Singleton<MapManager>.inst.zoneID,num);
                    break;
                case CurrenciesType.Physical:
                    NoticeManager.Inst.ShowDailyNotice(DailyNoticeType.Phy, num.ToString());
                    break;
                case CurrenciesType.GOLD:
                    NoticeManager.Inst.ShowDailyNotice(DailyNoticeType.Gold, num.ToString());
                    break;
                case CurrenciesType.Diamond:
                    NoticeManager.Inst.ShowDailyNotice(DailyNoticeType.Diamond, num.ToString());
                    break;
                case CurrenciesType.Prestige:
                    NoticeManager.Inst.ShowDailyNotice(DailyNoticeType.Prestige, num.ToString());
                    break;
                case CurrenciesType.VirtueValue:
                    NoticeManager.Inst.ShowDailyNotice(DailyNoticeType.Virtue, num.ToString());
                    break;
                case CurrenciesType.WisdomValue:
                    NoticeManager.Inst.ShowDailyNotice(DailyNoticeType.Wisdom, num.ToString());
                    break;
                case CurrenciesType.FashionCoin:
                    NoticeManager.Inst.ShowDailyNotice(DailyNoticeType.Fashion, num.ToString());
                    break;
                case CurrenciesType.WonderlandCoin:
                    NoticeManager.Inst.ShowDailyNotice(DailyNoticeType.Wonderland, num.ToString());
                    break;
                case CurrenciesType.ChallangeCoin:
                    NoticeManager.Inst.ShowDailyNotice(DailyNoticeType.JJC, num.ToString());
                    break;
                case CurrenciesType.CampCoin:
                    NoticeManager.Inst.ShowDailyNotice(DailyNoticeType.Camp, num.ToString());
                    break;
            }
        }

        // The diamond flag is raised on every update of a known diamond amount, up or down; gold's
        // flag is raised in SetCoinInfo instead.
        if (type == (int)CurrenciesType.Diamond)
			Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Diamond].Changed = true;
    }
}
