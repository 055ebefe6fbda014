// Stand-in for the game server's welfare and activities: the answers that keep state between requests
// (7-day gifts, sign-in, level and online rewards, Christmas days, red-packet wall, gift codes,
// recharge dividend, lucky wheels, offline experience). Rows mirror Resources/XML/Server (Welfare*, WelfareConfig). Nothing here pays:
// whatever needs a top-up or diamonds (the dividend, the wheels) is refused.
using System;
using System.Collections.Generic;
using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;

namespace GameServer
{
    public class WelfareArea
    {
        static readonly int[] LevelRows = { 10, 20, 30 };
        static readonly int[] OnlineMinutes = { 5, 15, 30 };
        const int RedPackDaily = 3, RedPacks = 9;
        const string GiftCode = "WELCOME";

        readonly Action<object> send;
        readonly Func<int> level;
        readonly Random random = new Random(7);
        readonly PKS_ZC_FIRST_SEVEN_DAILY seven = new PKS_ZC_FIRST_SEVEN_DAILY { MaxDay = 2 };
        readonly PKS_ZC_SIGNING_DAILY sign = new PKS_ZC_SIGNING_DAILY { MaxDay = 2, ReparationDay = 1, Month = DateTime.Now.Month };
        readonly PKS_ZC_LEVEL_REWARD lvl = new PKS_ZC_LEVEL_REWARD();
        readonly PKS_ZC_ONLINE_REWARD online = new PKS_ZC_ONLINE_REWARD { Day = DateTime.Now.Day, GetTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
        readonly PKS_ZC_CHRISTMAS_SEVEN_DAILY christmas = new PKS_ZC_CHRISTMAS_SEVEN_DAILY { MaxDay = 1 };
        readonly int[] stars = new int[RedPacks];
        int redDaily, redHistory, redReset;
        bool loaded, codeUsed;

        public WelfareArea(Action<object> send, Func<int> level)
        {
            this.send = send; this.level = level;
        }

        PKS_ZC_REDPACKET_WALL Wall()
        {
            return new PKS_ZC_REDPACKET_WALL { HistoryCount = redHistory, DaylyCount = redDaily, ResetCount = redReset, OpenInfo = string.Join(",", stars) };
        }

        PKS_ZC_WELFARE Welfare()
        {
            return new PKS_ZC_WELFARE { FirstSeven = seven, Signing = sign, Level = lvl, Online = online, ChristmasSeven = christmas, RedPacketWall = Wall(), GoddessPool = new PKS_ZC_GODDESS_POOL { State = "" } };
        }

        /// <summary>True when the request is answered here.</summary>
        public bool Handle(object req)
        {
            switch (req)
            {
                case PKS_CZ_MAP_LOADING_DONE _:
                    if (loaded) return false;
                    loaded = true;
                    send(Welfare());
                    send(new PKS_ZC_ACTIVITY_VALUE { ActivityValue = 0, BoxState = "00000" });
                    return false;
                case PKS_CZ_GET_WELFARE _: send(Welfare()); return true;
                case PKS_CZ_GET_FIRST_SEVEN_DAILY _:
                    if (seven.ReceiveDay < seven.MaxDay) seven.ReceiveDay++;
                    send(seven); return true;
                case PKS_CZ_REPARATION_FIRST_SEVEN_DAILY _:
                    if (seven.ReparationDay > 0) { seven.ReparationDay--; seven.ReceiveDay++; }
                    send(seven); return true;
                case PKS_CZ_GET_SIGNING_DAILY _:
                    if (sign.ReceiveDay < sign.MaxDay) sign.ReceiveDay++;
                    send(sign); return true;
                case PKS_CZ_REPARATION_SIGNING_DAILY _:
                    if (sign.ReceiveDay >= sign.MaxDay && sign.ReparationDay > 0) { sign.ReparationDay--; sign.ReceiveDay++; }
                    send(sign); return true;
                case PKS_CZ_GET_LEVEL_REWARD _:
                    foreach (int l in LevelRows)
                        if (l > lvl.ReceiveLevel) { if (l <= level()) lvl.ReceiveLevel = l; break; }
                    send(lvl); return true;
                case PKS_CZ_GET_ONLINE_REWARD _:
                    if (online.ReceiveTime < OnlineMinutes.Length && DateTime.Now >= DateTime.Parse(online.GetTime).AddMinutes(OnlineMinutes[online.ReceiveTime]))
                    {
                        online.ReceiveTime++;
                        online.GetTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    send(online); return true;
                case PKS_CZ_GET_CHRISMAS_DAILY _:
                    if (christmas.ReceiveDay < christmas.MaxDay) christmas.ReceiveDay++;
                    send(christmas); return true;
                case PKS_CZ_GET_REDPACKET_WALL m:
                    var open = new PKS_ZC_GET_REDPACKET_WALL { Result = PKS_ZC_GET_REDPACKET_WALL.RESULT.ERROR };
                    if (m.index >= 0 && m.index < RedPacks && stars[m.index] == 0 && redDaily < RedPackDaily)
                    {
                        stars[m.index] = random.Next(1, 4);
                        redDaily++; redHistory++;
                        open.Result = PKS_ZC_GET_REDPACKET_WALL.RESULT.SUCCESS;
                    }
                    open.Info = Wall();
                    send(open); return true;
                case PKS_CZ_RESET_REDPACKET_WALL _:
                    Array.Clear(stars, 0, RedPacks);
                    redReset++;
                    send(new PKS_ZC_RESET_REDPACKET_WALL { Result = PKS_ZC_RESET_REDPACKET_WALL.RESULT.SUCCESS }); return true;
                case PKS_CZ_ACTIVATION_CODE m:
                    var code = new PKS_ZC_ACTIVATION_CODE { Result = PKS_ZC_ACTIVATION_CODE.RESULT.SUCCESS };
                    if (!string.Equals(m.CodeString, GiftCode, StringComparison.OrdinalIgnoreCase)) code.Result = PKS_ZC_ACTIVATION_CODE.RESULT.NOT_FIND;
                    else if (codeUsed) code.Result = PKS_ZC_ACTIVATION_CODE.RESULT.HAS_BEEN_USED;
                    else codeUsed = true;
                    send(code); return true;
                case PKS_CZ_GET_TURNTABLE_HISTORY m:
                    send(new PKS_ZC_TURNTABLE_HISTORY { Group = m.Group }); return true;
                case PKS_CZ_GET_TURNTABLE_REWARD m:
                    send(new PKS_ZC_GET_TURNTABLE_REWARD { Result = 1, Group = m.Group }); return true;
                case PKS_CZ_GET_DIAMOND_TURNTABLE_REWARD m:
                    send(new PKS_ZC_GET_TURNTABLE_REWARD { Result = 1, Group = m.Group }); return true;
                case PKS_CZ_GET_OFFLINE_REWARD m:
                    send(new PKS_ZC_GET_OFFLINE_REWARD { result = m.free ? 1 : 25 }); return true;
                case PKS_CZ_GET_BONUS_TREASURE _:
                    send(new PKS_ZC_GET_BONUS_TREASURE { Result = 1 }); return true;
            }
            return false;
        }
    }
}
