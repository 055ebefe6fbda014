// Stand-in for the game server's stamina (currency 2, Physical): a single dungeon's entry and each run of a sweep
// spend it, too little refuses them, and diamonds buy more (Request_DungeonStamina, and the exchange of currency 2),
// priced by the day's purchases (currency 22) as PhysicalExchangeRate's rows. The rest of an entry or sweep is QuestArea's.
using System;
using System.Collections.Generic;
using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;

namespace GameServer
{
    public class StaminaArea
    {
        // The single dungeons (Stage DungeonType 1 and 2), whose entries and sweeps cost stamina.
        static readonly HashSet<int> Single = new HashSet<int> { 1001, 1002, 1003, 2001, 2002 };
        const int Full = 120, Cost = 6;
        // PhysicalExchangeRate: diamonds and stamina of the day's first, second, third and later purchase.
        static readonly int[][] Rates = { new[] { 50, 60 }, new[] { 50, 60 }, new[] { 100, 60 } };
        readonly Action<object> send;
        readonly Func<int, int, bool> earn;   // (coin, count): a cost taken (false: too few held)
        int stamina = Full, bought;

        public StaminaArea(Action<object> send, Func<int, int, bool> earn)
        {
            this.send = send; this.earn = earn;
        }

        /// <summary>True when the request is answered here.</summary>
        public bool Handle(object req)
        {
            switch (req)
            {
                case PKS_CZ_MAP_LOADING_DONE _: // a zone entry's actor holds no currencies: they follow
                    SendStamina();
                    return false;
                case PKS_CZ_ENTER_DUNGEON m when m.Type == PKS_CZ_ENTER_DUNGEON.DungeonIdType.Dungeon && Single.Contains(m.DungeonId):
                    if (stamina >= Cost) { stamina -= Cost; return false; }
                    send(Wire.Fill(new PKS_ZC_ENTER_DUNGEON { DungeonId = m.DungeonId, Result = PKS_ZC_ENTER_DUNGEON.RESULT.FAIL_NO_STAMINA }));
                    return true;
                case PKS_CZ_DUNGEON_RAIDS m when Single.Contains(m.DungeonId):
                    int cost = Cost * Math.Max(1, m.Count);
                    if (stamina >= cost) { stamina -= cost; SendStamina(); return false; }
                    send(new PKS_ZC_DUNGEON_RAIDS { DungeonId = m.DungeonId, Result = PKS_ZC_DUNGEON_RAIDS.RESULT.FAIL_NO_STAMINA });
                    return true;
                case PKS_CZ_RESET_DUNGEON_STAMINA _:
                    var r = new PKS_ZC_RESET_DUNGEON_STAMINA();
                    if (!Buy()) r.Result = PKS_ZC_RESET_DUNGEON_STAMINA.RESULT.FAIL_NO_DIAMOND;
                    r.Stamina = stamina;
                    send(r);
                    return true;
                case PKS_CZ_EXCHANGE m when m.currenciesType == 2:
                    var rate = Rates[Math.Min(bought, Rates.Length - 1)];
                    var list = new PKS_ZC_EXCHANGERESULTLIST();
                    if (Buy()) list.values.Add(new PKS_ZC_EXCHANGERESULT { currenciesType = 2, cost = rate[0], value = rate[1] });
                    send(list);
                    return true;
            }
            return false;
        }

        // The next purchase's diamonds taken and its stamina given; false where too few diamonds are held.
        bool Buy()
        {
            var rate = Rates[Math.Min(bought, Rates.Length - 1)];
            if (!earn(1, -rate[0])) return false;
            bought++;
            stamina += rate[1];
            SendStamina();
            return true;
        }

        void SendStamina()
        {
            var c = new PKS_ZC_Currencies();
            c.Currencies.Add(new PKS_ZC_Coin { CoinNum = 2, Count = stamina });
            c.Currencies.Add(new PKS_ZC_Coin { CoinNum = 22, Count = bought });
            send(c);
        }
    }
}
