// Stand-in for the game server's wonderland (adventure map): the stages won and their stars (a stage won opens the next),
// each map's box (opened once, when the map's stages hold BoxStars stars) and the prayer on the map reached (its first degree
// free; a higher one costs diamonds, which the stand-in's player lacks). Rows mirror Resources/XML/Server (WonderLand, WonderLandMap).
using System;
using System.Collections.Generic;
using System.Linq;
using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;

namespace GameServer
{
    public class WonderLandArea
    {
        // the stages in order, with their map (WonderLand StageID)
        static readonly (int id, int map)[] Stages = { (5001, 1), (5002, 1), (5003, 2) };
        const int BoxStars = 3, PrayMap = 1, PrayGold = 100; // PrayGold: the gold of each degree prayed
        readonly Action<object> send;
        readonly Func<int> entries;
        readonly Dictionary<int, int> won = new Dictionary<int, int>(); // stage -> its stars
        readonly HashSet<int> opened = new HashSet<int>(); // the maps whose box was opened
        int degree;
        public Action<int> Earned; // a box's exp, added at the zone (WorldArea.Gain)
        public Func<int, int, bool> Earn = (coin, n) => true; // its gold, held by ItemsArea

        public WonderLandArea(Action<object> send, Func<int> entries) { this.send = send; this.entries = entries; }

        // The stages won and the one after them, the day's entries and the prayer.
        public PKS_ZC_WONDERLAND_STATE State()
        {
            var ws = new PKS_ZC_WONDERLAND_STATE { EnterNumber = entries(), PrayMapId = PrayMap, PrayDegree = degree };
            foreach (var stage in Stages)
            {
                ws.Stages.Add(new PKS_ZC_WONDERLAND_STAGE { StageId = stage.id, StarCount = won.TryGetValue(stage.id, out int s) ? s : 0 });
                if (s == 0) break;
            }
            return ws;
        }

        /// <summary>A dungeon won: a wonderland stage's stars are kept and the state sent.</summary>
        public void Won(int stage, int stars)
        {
            if (!Stages.Any(s => s.id == stage)) return;
            won[stage] = Math.Max(stars, won.TryGetValue(stage, out int had) ? had : 0);
            send(State());
        }

        /// <summary>True when the request is answered here.</summary>
        public bool Handle(object req)
        {
            switch (req)
            {
                case PKS_CZ_AREA_REWARD m: // the box of map Id
                    var box = new PKS_ZC_AREA_REWARD { stepId = m.Id, boxIdx = m.IndexNum };
                    if (Stages.Where(s => s.map == m.Id).Sum(s => won.TryGetValue(s.id, out int n) ? n : 0) < BoxStars) box.Result = PKS_ZC_AREA_REWARD.RESULT.FAIL_NO_STAR;
                    else if (!opened.Add(m.Id)) box.Result = PKS_ZC_AREA_REWARD.RESULT.FAIL_TAKEN;
                    else { box.Rewards.Add(new PKS_ZC_REWARD_ITEM { RewardId = 1, Number = 200 }); box.Rewards.Add(new PKS_ZC_REWARD_ITEM { RewardId = 3, Number = 300 }); Earned?.Invoke(200); Earn(3, 300); }
                    send(box);
                    return true;
                case PKS_CZ_WONDERLAND_PRAYER _:
                    var pray = new PKS_ZC_WONDERLAND_PRAYER { MapId = PrayMap };
                    if (degree > 0) pray.Result = PKS_ZC_WONDERLAND_PRAYER.RESULT.FAIL_NO_DIAMOND;
                    else pray.Degree = degree = 1;
                    send(pray);
                    return true;
                case PKS_CZ_GET_PRAYER_REWARD _:
                    var got = new PKS_ZC_GET_PRAYER();
                    if (degree == 0) got.Result = PKS_ZC_GET_PRAYER.RESULT.FAIL_NO_PRAYER;
                    else { got.Rewards.Add(new PKS_ZC_REWARD_ITEM { RewardId = 3, Number = PrayGold * degree }); Earn(3, PrayGold * degree); degree = 0; }
                    send(got);
                    return true;
                case PKS_CZ_RESET_PRAYER _: // the prayer dropped, nothing taken
                    degree = 0;
                    send(State());
                    return true;
            }
            return false;
        }
    }
}
