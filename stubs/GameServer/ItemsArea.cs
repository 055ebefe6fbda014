// Stand-in for the game server's bag, shop, currencies and mail: the answers that keep state between
// requests (the bag and what is worn, used, sold, bought and expanded; gold and diamonds; notice
// mails, read and picked up; reward mails, claimed), and the recharge state that the world entry carries (none recharged at first;
// a paid order credits its diamonds and raises the VIP exp, or gives the diamond card it paid for with its diamonds, whose diamonds are claimed once a day, or buys a fund;
// the recharge packs' rows claimed once reached by the orders, the top-up or the diamonds spent; the dividend; the diamond wheel's single spins;
// a pack offered at a level; the enchant slots of the always-worn gear). Rows mirror Resources/XML/Server (Card, Shop_Items,
// InventoryExchangeRate, ConstConfig, Shop_TriggerGift, VipRecharge, CardReinforce, Turntable, TurntableExt, the packs' *Ext, BonusTreasure).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;

namespace GameServer
{
    public class ItemsArea
    {
        // Card id: equip slot (Card ItemType) of the worn kinds: the gear, and the fashion (Type 1) in 6 to 8.
        static readonly Dictionary<int, int> Slots = new Dictionary<int, int> { { 1001, 0 }, { 1002, 2 }, { 1003, 5 }, { 1004, 0 }, { 1005, 0 } }
            .Concat(Rows("Card").Where(r => (int)r.Value.Attribute("Type") == 1).Select(r => KeyValuePair.Create(r.Key, (int)r.Value.Attribute("ItemType")))).ToDictionary(p => p.Key, p => p.Value);
        // Goods of shop 1 (Shop_Items) and 10 (Shop_Fashion): card, price, currency (1 diamond, 3 gold).
        static readonly Dictionary<int, Dictionary<int, int[]>> Shops = new Dictionary<int, Dictionary<int, int[]>>
        {
            { 1, new Dictionary<int, int[]> { { 1, new[] { 3001, 100, 3 } }, { 2, new[] { 2001, 300, 3 } }, { 3, new[] { 2101, 20, 1 } },
                { 4, new[] { 2201, 50, 3 } }, { 5, new[] { 2202, 50, 3 } }, { 6, new[] { 2203, 50, 3 } }, { 7, new[] { 54001, 100, 3 } },
                { 8, new[] { 1003, 1, 3 } }, { 9, new[] { 2901, 200, 3 } } } },
            { 10, new Dictionary<int, int[]> { { 1, new[] { 7001, 100, 3 } }, { 2, new[] { 7002, 50, 1 } }, { 3, new[] { 7003, 80, 3 } },
                { 4, new[] { 7004, 120, 3 } }, { 5, new[] { 7005, 60, 1 } }, { 6, new[] { 7006, 90, 1 } } } },
            { 9, new Dictionary<int, int[]> { { 1, new[] { 3001, 50, 13 } }, { 2, new[] { 2001, 100, 13 } }, { 3, new[] { 2101, 200, 13 } } } }, // the arena's (Shop_Challenge), for challenge coins
        };
        // Gear (Card pileMaxNum 1): each piece bought is an entry of its own in the bag.
        static readonly HashSet<int> Unstacked = new HashSet<int> { 1001, 1002, 1003, 1004, 1005 };
        // Gold a piece fetches when sold: its Card row's Cost, as the sell screen shows it.
        static readonly Dictionary<int, int> SellPrices = Rows("Card").ToDictionary(r => r.Key, r => (int)r.Value.Attribute("Cost"));
        // What a pack holds when used (ItemUse Reward "id:type:min:max:ratio|..."), by its card.
        static readonly Dictionary<int, XElement> Packs = Rows("ItemUse");
        // What a top-up gives (VipRecharge: Type, Diamond, ExtDiamond, Money), by its product.
        static readonly Dictionary<int, XElement> Recharges = Rows("VipRecharge");
        readonly Dictionary<int, int> Coins = new Dictionary<int, int> { { 1, 0 }, { 3, 10000 }, { 13, 0 }, { 21, 0 }, { 27, 0 }, { 28, 0 }, { 29, 0 }, { 30, 0 } };   // 29, 30: the diamonds spent today and in all
        // Diamond cards (VipRecharge Type): days a purchase adds, the currency counting the claims left
        // (27 month, 28 week; 0: the card is for good), diamonds a day (ConstConfig), the claim's ActivityType.
        static readonly int[][] Cards = { new[] { 5001, 7, 28, 50, 4 }, new[] { 5005, 30, 27, 100, 3 }, new[] { 5010, 0, 0, 150, 5 } };
        readonly int[] cardsBought = new int[3];
        readonly DateTime[] cardClaimed = new DateTime[3];
        // Certificates that each bag expansion costs (InventoryExchangeRate), and the diamonds for a missing one (ConstConfig).
        static readonly int[] ExpandCost = { 1, 2, 3 };
        const int CertDiamonds = 10;
        // Packs offered at a level (Shop_TriggerGift): card, LevelMix, HoldTime (hours), Price2, Currency.
        static readonly int[][] Gifts = { new[] { 8001, 20, 24, 200, 3 }, new[] { 28, 25, 24, 100, 3 } };
        readonly List<int> offered = new List<int>(), giftsBought = new List<int>();
        // The recharge packs' claims (GiftPack2-11): the request, its field naming a row of the table by the column, the recharge
        // state's field listing the claims ("key|..", or "key:times|.." where the row has a Num), the row's price column if any.
        static readonly string[][] Claims =
        {
            new[] { "PKS_CZ_GET_GROWTH_FUND", "Level", "GrowthFundExt", "Level", "growth_fund_reward", "" },
            new[] { "PKS_CZ_GET_SANTO_FUND", "RechargeType", "SantoFundExt", "Type", "santo_fund_reward", "" },
            new[] { "PKS_CZ_ACCUMULATE_REWARD", "Money", "AccumulateRechargeExt", "Money", "accumulate_reward", "" },
            new[] { "PKS_CZ_DAILY_REWARD", "RechargeType", "DailyRechargeExt", "Type", "daily_reward", "" },
            new[] { "PKS_CZ_DAILY_COST", "Money", "DailyCostExt", "Money", "daily_cost_reward", "" },
            new[] { "PKS_CZ_DAILY_COST_DIAMOND", "Diamond", "DailyCostDiamondExt", "Diamond", "daily_cost_diamond_reward", "" },
            new[] { "PKS_CZ_ACCUMULATE_DIAMOND_REWARD", "Diamond", "AccumulateCostDiamondExt", "Diamond", "accumulate_diamond_reward", "" },
            new[] { "PKS_CZ_GET_PRIVILEGE_GIFT_REWARD", "VipLevel", "PrivilegeGiftExt", "Level", "privilege_gift_reward", "Diamond" },
            new[] { "PKS_CZ_GET_RECHARGE_TREASURE_DAYS", "Days", "RechargeTreasureExt", "Num", "recharge_treasure_reward", "Diamond" },
        };
        static readonly Dictionary<string, Dictionary<int, XElement>> ClaimRows = Claims.ToDictionary(c => c[2], c => Rows(c[2]));   // their tables' rows
        readonly Dictionary<(string, int), int> claimed = new Dictionary<(string, int), int>();   // the times a row was claimed, by table and key
        readonly Dictionary<DateTime, int> toppedUp = new Dictionary<DateTime, int>();   // the diamonds topped up, by day
        // The dividend (BonusTreasure): its steps, and the day it was last claimed.
        static readonly XElement[] Treasure = Rows("BonusTreasure").Values.ToArray();
        DateTime treasureTaken;
        int treasureClaims;

        readonly Action<object> send;
        readonly Func<int> instanceId, level;
        readonly List<PKS_ZC_ITEM> Bag = new List<PKS_ZC_ITEM>
        {
            new PKS_ZC_ITEM { uid = 101, type_id = 1001, pileNum = 1, equip_index = 0, Strengthen = Gear() }, // a new character wears its sword and armor
            new PKS_ZC_ITEM { uid = 102, type_id = 1002, pileNum = 1, equip_index = 2, Strengthen = Gear() },
            new PKS_ZC_ITEM { uid = 103, type_id = 3001, pileNum = 5, equip_index = -1 },
            new PKS_ZC_ITEM { uid = 104, type_id = 2001, pileNum = 10, equip_index = -1 },
            new PKS_ZC_ITEM { uid = 105, type_id = 6001, pileNum = 1, equip_index = -1 },
            new PKS_ZC_ITEM { uid = 106, type_id = 2101, pileNum = 3, equip_index = -1 },
            new PKS_ZC_ITEM { uid = 107, type_id = 2102, pileNum = 10, equip_index = -1 },
            new PKS_ZC_ITEM { uid = 108, type_id = 1003, pileNum = 1, equip_index = -1, Strengthen = Gear() },
            new PKS_ZC_ITEM { uid = 109, type_id = 30001, pileNum = 2, equip_index = -1 },
            new PKS_ZC_ITEM { uid = 110, type_id = 3201, pileNum = 2, equip_index = -1 }, // horns (Card ItemType 104)
            new PKS_ZC_ITEM { uid = 111, type_id = 1005, pileNum = 1, equip_index = -1, Strengthen = Gear() },
            new PKS_ZC_ITEM { uid = 112, type_id = 1101, pileNum = 1, equip_index = 6 }, // always worn, not in the bag (Card IsVisible 0)
            new PKS_ZC_ITEM { uid = 113, type_id = 1201, pileNum = 1, equip_index = 7 },
            new PKS_ZC_ITEM { uid = 114, type_id = 2301, pileNum = 12, equip_index = -1 },
        };
        // Enchanting the always-worn gear (CardReinforce): card, its slots' material, the next tier, its gold; the slots filled by uid.
        static readonly int[][] Enchants = { new[] { 1101, 2301, 1102, 1000 }, new[] { 1201, 2301, 1202, 1000 } };
        readonly Dictionary<ulong, int[]> enchanted = new Dictionary<ulong, int[]> { { 112, new int[6] }, { 113, new int[6] } };
        // New gear: refine 0, one star, two empty gem slots (0).
        static PKS_ZC_ITEM_STRENGTHEN Gear() { var g = new PKS_ZC_ITEM_STRENGTHEN { StarLevel = 1 }; g.Mosaics.AddRange(new[] { 0, 0 }); return g; }
        readonly List<PKS_ZC_EMAIL_ITEM> Mails = new List<PKS_ZC_EMAIL_ITEM>
        {
            new PKS_ZC_EMAIL_ITEM { Uid = 1, Title = "Welcome", SendTime = "2026-01-01", Type = 1 },
            new PKS_ZC_EMAIL_ITEM { Uid = 2, Title = "Maintenance", SendTime = "2026-01-02", Type = 0 },
            new PKS_ZC_EMAIL_ITEM { Uid = 3, Title = "Smith's Parcel", SendTime = "2026-01-03", Type = 1 },
            new PKS_ZC_EMAIL_ITEM { Uid = 4, Title = "微信绑定认证", SendTime = "2026-01-04", Type = 0 },
        };
        // Attachments by mail title: card, count, ...
        static readonly Dictionary<string, int[]> Attachments = new Dictionary<string, int[]>
            { { "Welcome", new[] { 3001, 2 } }, { "Smith's Parcel", new[] { 2201, 2, 2202, 2, 2203, 2 } } };
        // Reward mails, each a currency (TypeId up to 1000, its coin) or cards, claimed one by one or all at once.
        readonly List<PKS_ZC_EMAILITEM> Rewards = new List<PKS_ZC_EMAILITEM>
        {
            new PKS_ZC_EMAILITEM { Uid = 11, TypeId = 3, PileNum = 500, SendTime = "2026-01-05" },
            new PKS_ZC_EMAILITEM { Uid = 12, TypeId = 3001, PileNum = 3, SendTime = "2026-01-06" },
            new PKS_ZC_EMAILITEM { Uid = 13, TypeId = 2201, PileNum = 2, SendTime = "2026-01-07" },
        };
        readonly List<PKS_ZC_RECHARGE_INFO> Orders = new List<PKS_ZC_RECHARGE_INFO>();
        readonly List<int> VipRewards = new List<int>();
        readonly Random roll = new Random();
        bool entered, loaded, mapped;
        public int Worn(int slot) => Bag.Find(i => i.equip_index == slot && !enchanted.ContainsKey(i.uid))?.type_id ?? 0;   // the fashion piece that the zone entry dresses (slots 6 to 8)
        public void SignedIn() => entered = loaded = mapped = false;   // a new sign-in: the bag goes again after its world entry
        int recharged, wheelSpins;
        readonly int[] turned = new int[3];   // the gold wheel's spins taken, by group (1 normal, 2 advanced)
        ulong nextUid = 200;

        public ItemsArea(Action<object> send, Func<int> instanceId, Func<int> level)
        {
            this.send = send; this.instanceId = instanceId; this.level = level;
        }

        /// <summary>True when the request is answered here.</summary>
        public bool Handle(object req)
        {
            // The bag goes with the first request after the world entry (whose card list is empty).
            if (entered && !loaded)
            {
                loaded = true; Update(Bag.ToArray()); SendCoins(); SendEnchants();
                var mails = new PKS_ZC_UPDATE_EMAILITEMS { InstanceId = instanceId() };
                mails.UpdateList.AddRange(Rewards);
                send(mails);
            }
            // A pack is offered once, with the first request made at its LevelMix once the map has loaded (its pop-up reads the actor).
            if (req is PKS_CZ_MAP_LOADING_DONE) mapped = true;
            foreach (int[] g in Gifts)
                if (mapped && level() == g[1] && !offered.Contains(g[0]))
                {
                    offered.Add(g[0]);
                    send(new PKS_ZC_ADD_GIFT_SHOP { Id = g[0], EndTime = DateTime.Now.AddHours(g[2]).ToString("yyyy/MM/dd HH:mm:ss") });
                }
            switch (req)
            {
                case PKS_CZ_MAP_LOADING_DONE _: // a zone entry's actor holds no currencies: they follow
                    if (loaded) SendCoins();
                    return false;
                case PKS_CZ_MOVE_ZONE m when m.zone_id == 503 || m.zone_id == 504: // the exp fields (PVPExp) take a ticket
                {
                    var ticket = Bag.Find(i => i.type_id == 54001);
                    if (ticket != null) { if (--ticket.pileNum == 0) Bag.Remove(ticket); Update(ticket); return false; }
                    var r = (PKS_ZC_ENTER_ZONE)Wire.New(typeof(PKS_ZC_ENTER_ZONE));
                    r.result = PKS_ZC_ENTER_ZONE.RESULT.TICKET;
                    send(r);
                    return true;
                }
                case PKS_CZ_USE_SPEAKER m: // a horn line takes a horn from the bag; SocialArea sends the line out
                {
                    var horn = Bag.Find(i => i.uid == m.itemUid && i.type_id == 3201);
                    if (horn == null) { send(new PKS_ZC_USE_SPEAKER { result = 0 }); return true; }
                    if (--horn.pileNum == 0) Bag.Remove(horn);
                    Update(horn);
                    return false;
                }
                case PKS_CZ_TOTEM_CHARGED m: // a charge takes one each of its materials (every CampTotemCharged row: Id<totem>1..4, Num 1); FamilyArea charges the totem
                {
                    var mats = Array.ConvertAll(new[] { 2001, 2101, 3001, 2901 }, t => Bag.Find(i => i.type_id == t));
                    if (Array.Exists(mats, i => i == null)) { send(new PKS_ZC_TOTEM_CHARGED { Result = PKS_ZC_TOTEM_CHARGED.RESULT.FAIL, TotemId = m.TotemId }); return true; }
                    foreach (var i in mats) if (--i.pileNum == 0) Bag.Remove(i);
                    Update(mats);
                    return false;
                }
                case PKS_CZ_ENTER_WORLD _:
                    send(Vip()); // the character's, kept from an earlier sign-in (at first -1: no top-up yet, so the first-recharge pack stays locked)
                    entered = true;
                    return false;
                case PKS_CZ_CARD_EQUIP m:
                {
                    var r = (PKS_ZC_CARD_EQUIP)Wire.New(typeof(PKS_ZC_CARD_EQUIP));
                    var item = Bag.Find(i => i.uid == m.card_uid);
                    r.card_uid = m.card_uid; r.character_uid = instanceId();
                    if (item == null || !Slots.ContainsKey(item.type_id)) r.result = PKS_ZC_CARD_EQUIP.RESULT.FAILED_NOTFOUND_CARD;
                    else
                    {
                        foreach (var worn in Bag.FindAll(i => i.equip_index == Slots[item.type_id])) worn.equip_index = -1; // the piece it replaces
                        r.card_type_id = item.type_id; r.equip_index = item.equip_index = Slots[item.type_id];
                    }
                    send(r);
                    return true;
                }
                case PKS_CZ_CARD_UNEQUIP m:
                {
                    var r = (PKS_ZC_CARD_UNEQUIP)Wire.New(typeof(PKS_ZC_CARD_UNEQUIP));
                    var item = Bag.Find(i => i.uid == m.card_uid);
                    // The always-worn piece (enchanted, not in the bag) that a fashion piece replaced goes back on after it.
                    var under = item == null ? null : Bag.Find(i => enchanted.ContainsKey(i.uid) && i.equip_index < 0 && Slots[i.type_id] == item.equip_index);
                    r.card_uid = m.card_uid; r.character_uid = instanceId();
                    if (item == null || item.equip_index < 0) r.result = PKS_ZC_CARD_UNEQUIP.RESULT.FAILED_NOTFOUND_CARD;
                    else { r.card_type_id = item.type_id; r.unequip_index = item.equip_index; item.equip_index = -1; }
                    send(r);
                    if (under != null) { under.equip_index = r.unequip_index; Update(under); }
                    return true;
                }
                case PKS_CZ_ITEM_USE m:
                {
                    var item = Bag.Find(i => i.uid == m.Uid);
                    var r = (PKS_ZC_ITEM_USE)Wire.New(typeof(PKS_ZC_ITEM_USE));
                    if (item == null || item.pileNum < m.Num) { r.Result = PKS_ZC_ITEM_USE.RESULT.FAILED_NOTFOUND_ITEM; send(r); return true; }
                    r.TypeId = item.type_id; r.InstanceId = instanceId();
                    item.pileNum -= m.Num;
                    if (item.pileNum == 0) Bag.Remove(item);
                    var got = new List<PKS_ZC_ITEM> { item };
                    if (Packs.TryGetValue(item.type_id, out var pack))
                        foreach (int[] g in Goods((string)pack.Attribute("Reward")))
                            for (int n = 0; n < m.Num; n++)
                                if (roll.Next(10000) < g[4]) { int num = roll.Next(g[2], g[3] + 1); r.Ids.Add(g[0]); r.Nums.Add(num); got.Add(Give(g[0], num)); }
                    Update(got.Distinct().ToArray());
                    send(r);
                    return true;
                }
                case PKS_CZ_ITEM_SELL m:
                {
                    var r = (PKS_ZC_ITEM_SELL)Wire.New(typeof(PKS_ZC_ITEM_SELL));
                    var gone = new PKS_ZC_CARD_REMOVE();
                    foreach (ulong uid in m.Uids)
                    {
                        var item = Bag.Find(i => i.uid == uid);
                        if (item != null && item.equip_index >= 0) { r.Result = PKS_ZC_ITEM_SELL.RESULT.FAILED_EQUIPED_ITEM; send(r); return true; }
                    }
                    foreach (ulong uid in m.Uids)
                    {
                        var item = Bag.Find(i => i.uid == uid);
                        if (item == null) continue;
                        Bag.Remove(item);
                        gone.card_uid_list.Add(uid);
                        r.SellGold += item.pileNum * (SellPrices.TryGetValue(item.type_id, out int price) ? price : 0);
                    }
                    Coins[3] += r.SellGold;
                    send(gone);
                    if (r.SellGold > 0) SendCoins();
                    send(r);
                    return true;
                }
                case PKS_CZ_ADD_INVENTORY_COUNT _:
                {
                    var r = (PKS_ZC_ADD_INVENTORY_COUNT)Wire.New(typeof(PKS_ZC_ADD_INVENTORY_COUNT));
                    var cert = Bag.Find(i => i.type_id == 6001);
                    int need = ExpandCost[Math.Min(Coins[21], ExpandCost.Length - 1)], held = cert == null ? 0 : cert.pileNum;
                    int diamonds = Math.Max(0, need - held) * CertDiamonds;
                    if (Coins[1] < diamonds) r.Result = PKS_ZC_ADD_INVENTORY_COUNT.RESULT.NO_DIAMOND;
                    else
                    {
                        Coins[21]++; Pay(1, diamonds);
                        if (cert != null) { cert.pileNum -= Math.Min(need, held); if (cert.pileNum == 0) Bag.Remove(cert); Update(cert); }
                        SendCoins();
                    }
                    send(r);
                    return true;
                }
                case PKS_CZ_SAVE_ORDER m:
                {
                    // The order id ends with its product, a VipRecharge Type (as the platform's server tells it), or a fund's (GrowthFund
                    // Type, SantoFundExt Type), which the order's record holds for the packs. A card credits its Diamond and adds its days,
                    // no VIP exp; any other VipRecharge order credits its Diamond and ExtDiamond and counts its Diamond toward the VIP exp.
                    var row = Recharges.Values.FirstOrDefault(r => m.OrderId.EndsWith("-" + (string)r.Attribute("Type")));
                    int card = Array.FindIndex(Cards, c => m.OrderId.EndsWith("-" + c[0])), diamonds = (int?)row?.Attribute("Diamond") ?? 0;
                    if (card < 0) { recharged += diamonds; Coins[1] += diamonds + ((int?)row?.Attribute("ExtDiamond") ?? 0); toppedUp[DateTime.Today] = toppedUp.GetValueOrDefault(DateTime.Today) + diamonds; }
                    else { cardsBought[card]++; Coins[1] += diamonds; if (Cards[card][2] > 0) Coins[Cards[card][2]] += Cards[card][1]; }
                    SendCoins();
                    Orders.Add(new PKS_ZC_RECHARGE_INFO { OrderId = m.OrderId, Money = (int?)row?.Attribute("Money") ?? 0, Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
                    send(Vip());
                    return true;
                }
                case PKS_CZ_GET_DIAMOND_TURNTABLE_REWARD m:
                {
                    // The diamond wheel's single normal spin (WelfareArea refuses the others), counted in the recharge state: the day's
                    // first is free, then Turntable's NormalDiamondCostSingle (2:98) or NormalDiamondCost; its prize is a TurntableExt
                    // row of group 3 in turn (3000 gold, 30 diamonds, 15000 gold).
                    if (!Pay(1, wheelSpins == 0 ? 0 : wheelSpins == 1 ? 98 : 100)) { send(new PKS_ZC_GET_TURNTABLE_REWARD { Result = 1, Group = m.Group }); return true; }
                    int prize = wheelSpins++ % 3;
                    Earn(prize == 1 ? 1 : 3, new[] { 3000, 30, 15000 }[prize]);
                    send(Vip());
                    send(new PKS_ZC_GET_TURNTABLE_REWARD { Group = m.Group, Id = 9 + prize });
                    return true;
                }
                case PKS_CZ_GET_ACTIVITY_REWARD m when Array.Exists(Cards, c => c[4] == (int)m.Type):
                {
                    // A held card's diamonds, once a day (a claim uses up one of a timed card's); else no answer.
                    int i = Array.FindIndex(Cards, c => c[4] == (int)m.Type);
                    if ((Cards[i][2] > 0 ? Coins[Cards[i][2]] : cardsBought[i]) == 0 || Claimed(i) == 1) return true;
                    cardClaimed[i] = DateTime.Today;
                    Coins[1] += Cards[i][3];
                    if (Cards[i][2] > 0) Coins[Cards[i][2]]--;
                    SendCoins();
                    send(new PKS_ZC_GET_ACTIVITY_REWARD { Type = (PKS_ZC_GET_ACTIVITY_REWARD.ActivityType)m.Type });
                    return true;
                }
                case PKS_CZ_GET_VIP_REWARD m:
                {
                    var r = new PKS_ZC_GET_VIP_REWARD();
                    if (m.VipLevel < 1 || m.VipLevel > VipLevel() || VipRewards.Contains(m.VipLevel)) r.Result = PKS_ZC_GET_VIP_REWARD.RESULT.ERROR;
                    else VipRewards.Add(m.VipLevel);
                    send(r);
                    return true;
                }
                case PKS_CZ_GET_RECHARGE_HISTORY m:
                {
                    var r = new PKS_ZC_RECHARGE_HISTORY { page = m.Page, tatolCount = Orders.Count };
                    r.Infos.AddRange(Orders.GetRange(Math.Min(Orders.Count, 10 * (m.Page - 1)), Math.Max(0, Math.Min(10, Orders.Count - 10 * (m.Page - 1)))));
                    send(r);
                    return true;
                }
                case PKS_CZ_EQUIP_STRENGTHEN m:
                {
                    // Gold only: EquipRefine's Cost is 100 a level (100 for 0 to 1).
                    var r = (PKS_ZC_EQUIP_STRENGTHEN)Wire.New(typeof(PKS_ZC_EQUIP_STRENGTHEN));
                    var item = Bag.Find(i => i.uid == m.ItemUid && i.Strengthen != null);
                    r.ItemUid = m.ItemUid;
                    if (item == null) r.Result = PKS_ZC_EQUIP_STRENGTHEN.RESULT.FAILED_NOTFOUND_ITEM;
                    else if (!Pay(3, 100 * (item.Strengthen.StrengthenLevel + 1))) r.Result = PKS_ZC_EQUIP_STRENGTHEN.RESULT.FAILED_NOTENOUGH_COST;
                    else { item.Strengthen.StrengthenLevel++; Update(item); }
                    send(r);
                    return true;
                }
                case PKS_CZ_EQUIP_STAR m:
                {
                    // EquipRaiseStar's Cost is 200 a star and its material a Refine Stone (2001) a star; Card MaxRaiseStar 5.
                    var r = (PKS_ZC_EQUIP_STAR)Wire.New(typeof(PKS_ZC_EQUIP_STAR));
                    var item = Bag.Find(i => i.uid == m.ItemUid && i.Strengthen != null);
                    var stones = Bag.Find(i => i.type_id == 2001);
                    r.ItemUid = m.ItemUid;
                    if (item == null) r.Result = PKS_ZC_EQUIP_STAR.RESULT.FAILED_NOTFOUND_ITEM;
                    else if (item.Strengthen.StarLevel >= 5) r.Result = PKS_ZC_EQUIP_STAR.RESULT.FAILED_MAX_STAR;
                    else if (stones == null || stones.pileNum < item.Strengthen.StarLevel || !Pay(3, 200 * item.Strengthen.StarLevel)) r.Result = PKS_ZC_EQUIP_STAR.RESULT.FAILED_NOTENOUGH_COST;
                    else
                    {
                        if ((stones.pileNum -= item.Strengthen.StarLevel) == 0) Bag.Remove(stones);
                        item.Strengthen.StarLevel++;
                        Update(item, stones);
                    }
                    send(r);
                    return true;
                }
                case PKS_CZ_EQUIP_MOSAIC m:
                {
                    var r = (PKS_ZC_EQUIP_MOSAIC)Wire.New(typeof(PKS_ZC_EQUIP_MOSAIC));
                    var item = Bag.Find(i => i.uid == m.ItemUid && i.Strengthen != null);
                    var gem = Bag.Find(i => i.type_id == m.GemId);
                    r.ItemUid = m.ItemUid;
                    if (item == null || gem == null) r.Result = PKS_ZC_EQUIP_MOSAIC.RESULT.FAILED_NOTFOUND_ITEM;
                    else if (m.IsVip || m.SlotId < 0 || m.SlotId >= item.Strengthen.Mosaics.Count || item.Strengthen.Mosaics[m.SlotId] != 0) r.Result = PKS_ZC_EQUIP_MOSAIC.RESULT.FAILED_SLOT;
                    else
                    {
                        item.Strengthen.Mosaics[m.SlotId] = gem.type_id;
                        if (--gem.pileNum == 0) Bag.Remove(gem);
                        Update(item, gem);
                    }
                    send(r);
                    return true;
                }
                case PKS_CZ_EQUIP_EXCISE m:
                {
                    var r = (PKS_ZC_EQUIP_EXCISE)Wire.New(typeof(PKS_ZC_EQUIP_EXCISE));
                    var item = Bag.Find(i => i.uid == m.ItemUid && i.Strengthen != null);
                    r.ItemUid = m.ItemUid;
                    if (item == null || m.IsVip || m.SlotId < 0 || m.SlotId >= item.Strengthen.Mosaics.Count || item.Strengthen.Mosaics[m.SlotId] <= 0) r.Result = PKS_ZC_EQUIP_EXCISE.RESULT.FAILED_SLOT;
                    else
                    {
                        int type = item.Strengthen.Mosaics[m.SlotId];
                        item.Strengthen.Mosaics[m.SlotId] = 0;
                        Update(item, Give(type, 1));
                    }
                    send(r);
                    return true;
                }
                case PKS_CZ_ITEM_COMBIN m:
                {
                    // CardCombin: a ruby from five shards for 10 gold.
                    var r = new PKS_ZC_ITEM_COMBIN();
                    var shards = Bag.Find(i => i.type_id == 2102);
                    if (m.TypeId != 2101 || m.Number < 1 || shards == null || shards.pileNum < 5 * m.Number || !Pay(3, 10 * m.Number)) r.result = PKS_ZC_ITEM_COMBIN.RESULT.FAIL;
                    else
                    {
                        shards.pileNum -= 5 * m.Number;
                        if (shards.pileNum == 0) Bag.Remove(shards);
                        Update(shards, r.item = Give(2101, m.Number));
                    }
                    send(r);
                    return true;
                }
                case PKS_CZ_ITEM_UNRAVEL m:
                {
                    // ItemsUnravel: worn boots into two shards for 10 gold.
                    var r = new PKS_ZC_ITEM_UNRAVEL();
                    var item = Bag.Find(i => i.uid == m.Uid);
                    if (item == null) r.result = PKS_ZC_ITEM_UNRAVEL.RESULT.FAILED_NOTFOUND_ITEM;
                    else if (item.type_id != 1003) r.result = PKS_ZC_ITEM_UNRAVEL.RESULT.FAILED_CANNOTUNRAVELTHIS;
                    else if (item.equip_index >= 0) r.result = PKS_ZC_ITEM_UNRAVEL.RESULT.FAILED_ITEMISEQUIP;
                    else if (!Pay(3, 10)) r.result = PKS_ZC_ITEM_UNRAVEL.RESULT.FAILED_CANNOTUNRAVELTHIS;
                    else
                    {
                        item.pileNum = 0;
                        Bag.Remove(item);
                        Update(item, Give(2102, 2));
                    }
                    send(r);
                    return true;
                }
                case PKS_CZ_ITEM_FORGE m:
                {
                    // EquipForge: a steel sword from two each of ore, coal and hide, for 500 gold.
                    var r = (PKS_ZC_ITEM_FORGE)Wire.New(typeof(PKS_ZC_ITEM_FORGE));
                    var mats = Bag.FindAll(i => i.type_id >= 2201 && i.type_id <= 2203 && i.pileNum >= 2);
                    if (m.TypeId != 1004 || mats.Count < 3 || !Pay(3, 500)) r.result = PKS_ZC_ITEM_FORGE.RESULT.FAIL;
                    else
                    {
                        foreach (var mat in mats) if ((mat.pileNum -= 2) == 0) Bag.Remove(mat);
                        var sword = new PKS_ZC_ITEM { uid = nextUid++, type_id = 1004, pileNum = 1, equip_index = -1, Strengthen = Gear() };
                        Bag.Add(sword);
                        mats.Add(sword);
                        Update(mats.ToArray());
                    }
                    send(r);
                    return true;
                }
                case PKS_CZ_EQUIP_BATPIZE m:
                {
                    // EquipBaptizeCost: two ruby shards a re-roll (one more a lock); three properties
                    // at the grade, the locked ones kept.
                    var r = new PKS_ZC_EQUIP_BATPIZE { ItemUid = m.ItemUid, Result = 1 };
                    var item = Bag.Find(i => i.uid == m.ItemUid && i.Strengthen != null);
                    var shards = Bag.Find(i => i.type_id == 2102);
                    bool[] locks = { m.lockindex1, m.lockindex2, m.lockindex3 };
                    int cost = 2 + Array.FindAll(locks, l => l).Length;
                    if (item != null && shards != null && shards.pileNum >= cost)
                    {
                        var g = item.Strengthen.baptizes.Find(b => b.grade == m.grade);
                        if (g == null) item.Strengthen.baptizes.Add(g = new PKS_ZC_BAPTIZE_NatureGrade { grade = m.grade });
                        for (int i = 0; i < 3; i++)
                        {
                            if (g.Natures.Count <= i) g.Natures.Add(new PKS_ZC_BAPTIZE_Nature { index = i, id = i + 1 });
                            if (!locks[i]) g.Natures[i].value = roll.Next(1, 10 * m.grade + 1);
                        }
                        if ((shards.pileNum -= cost) == 0) Bag.Remove(shards);
                        Update(item, shards);
                        r.Result = 0;
                    }
                    send(r);
                    return true;
                }
                case PKS_CZ_ITEM_REINFORCE m:
                {
                    // A slot is filled with one of its material.
                    var r = new PKS_ZC_ITEM_REINFORCE { item_uid = m.item_uid, slot_id = m.slot_id, slot_state = 1 };
                    var item = Bag.Find(i => i.uid == m.item_uid);
                    int[] e = item == null ? null : Array.Find(Enchants, x => x[0] == item.type_id);
                    var mat = e == null ? null : Bag.Find(i => i.type_id == e[1]);
                    if (mat == null || m.slot_id < 1 || m.slot_id > 6 || enchanted[item.uid][m.slot_id - 1] == 1) r.result = PKS_ZC_ITEM_REINFORCE.RESULT.FAIL;
                    else
                    {
                        enchanted[item.uid][m.slot_id - 1] = 1;
                        if (--mat.pileNum == 0) Bag.Remove(mat);
                        Update(mat);
                    }
                    send(r);
                    return true;
                }
                case PKS_CZ_ITEM_CALLREINFORCE m:
                {
                    // All six slots filled, the gold turns the gear into its next tier, whose slots start empty.
                    var r = new PKS_ZC_ITEM_CALLREINFORCE { newItem_uid = m.item_uid };
                    var item = Bag.Find(i => i.uid == m.item_uid);
                    int[] e = item == null ? null : Array.Find(Enchants, x => x[0] == item.type_id);
                    if (e == null || Array.IndexOf(enchanted[item.uid], 0) >= 0 || !Pay(3, e[3])) r.result = PKS_ZC_ITEM_CALLREINFORCE.RESULT.FAIL;
                    else { r.newItem_type = item.type_id = e[2]; enchanted[item.uid] = new int[6]; }
                    send(r);
                    if (r.result == PKS_ZC_ITEM_CALLREINFORCE.RESULT.SUCCESS) SendEnchants();
                    return true;
                }
                case PKS_CZ_EMAIL_OPENE_BOX _:
                {
                    var r = new PKS_ZC_EMAIL_OPENE_BOX();
                    r.Emails.AddRange(Mails);
                    send(r);
                    return true;
                }
                case PKS_CZ_EMAIL_READ m:
                {
                    var mail = Mails.Find(e => e.Uid == m.Uid);
                    var r = new PKS_ZC_EMAIL_READ { Uid = m.Uid, Detail = mail == null ? "" : mail.Title + " to the world." };
                    if (mail != null) { mail.IsRead = true; if (mail.Type == 1 && !mail.IsReceive) for (int i = 0; i < Attachments[mail.Title].Length; i += 2) r.Rewards.Add(new PKS_ZC_REWARD_ITEM { RewardId = Attachments[mail.Title][i], Number = Attachments[mail.Title][i + 1] }); }
                    send(r);
                    return true;
                }
                case PKS_CZ_PICKUP_ATTACHMENT m:
                {
                    var mail = Mails.Find(e => e.Uid == m.Uid);
                    var r = new PKS_ZC_ATTACHMENT_PICKUP { Uid = m.Uid };
                    if (mail == null || mail.IsReceive || mail.Type != 1) r.Result = PKS_ZC_ATTACHMENT_PICKUP.RESULT.FAILED_ALREADY_PICKUP;
                    else
                    {
                        mail.IsReceive = true;
                        var got = new List<PKS_ZC_ITEM>();
                        for (int i = 0; i < Attachments[mail.Title].Length; i += 2) got.Add(Give(Attachments[mail.Title][i], Attachments[mail.Title][i + 1]));
                        Update(got.ToArray());
                    }
                    send(r);
                    return true;
                }
                case PKS_CZ_GET_EMAILITEMS m:
                {
                    var r = new PKS_ZC_UPDATE_EMAILITEMS { InstanceId = instanceId() };
                    var got = new List<PKS_ZC_ITEM>();
                    foreach (var mail in Rewards.FindAll(e => m.IsGetAll == 1 || e.Uid == m.ItemUid))
                    {
                        if (mail.TypeId <= 1000) Coins[mail.TypeId] += mail.PileNum;
                        else got.Add(Give(mail.TypeId, mail.PileNum));
                        Rewards.Remove(mail);
                        r.RemoveList.Add(mail.Uid);
                    }
                    if (got.Count > 0) Update(got.ToArray());
                    SendCoins();
                    send(r);
                    return true;
                }
                case PKS_CC_CARD_BUY m:
                {
                    var r = new PKS_CC_CARD_BUY { shopid = m.shopid, card_type_id = m.card_type_id, num = m.num };
                    if (!Shops.TryGetValue(m.shopid, out var goods) || !goods.TryGetValue(m.card_type_id, out int[] g)) r.result = PKS_CC_CARD_BUY.RESULT.FAILED_NOTFOUND_CARD;
                    else if (Coins[g[2]] < g[1] * m.num) r.result = PKS_CC_CARD_BUY.RESULT.FAILED_NOTENOUGH_GOLD;
                    else
                    {
                        Pay(g[2], g[1] * m.num);
                        var item = Bag.Find(i => i.type_id == g[0]);
                        if (Unstacked.Contains(g[0]))
                            for (int n = 0; n < m.num; n++) { Bag.Add(item = new PKS_ZC_ITEM { uid = nextUid++, type_id = g[0], pileNum = 1, equip_index = -1, Strengthen = Gear() }); r.itemsadd.Add(item); }
                        else if (item != null) { item.pileNum += m.num; r.itemsupdate.Add(item); }
                        else { Bag.Add(item = new PKS_ZC_ITEM { uid = nextUid++, type_id = g[0], pileNum = m.num, equip_index = -1 }); r.itemsadd.Add(item); }
                        SendCoins();
                    }
                    send(r);
                    return true;
                }
                case PKS_CZ_BUY_GIFT_SHOP m:
                {
                    var r = new PKS_ZC_BUY_GIFT_SHOP { Id = m.Id };
                    int[] g = Array.Find(Gifts, x => x[0] == m.Id);
                    if (g == null || !offered.Contains(m.Id) || giftsBought.Contains(m.Id)) r.Result = PKS_ZC_BUY_GIFT_SHOP.RESULT.FAIL_NUMBER_MAX;
                    else if (!Pay(g[4], g[3])) r.Result = PKS_ZC_BUY_GIFT_SHOP.RESULT.FAIL_NO_DIAMOND;
                    else { giftsBought.Add(m.Id); Update(Give(m.Id, 1)); }
                    send(r);
                    return true;
                }
                case PKS_CZ_OPEN_SHOP m:
                {
                    var r = new PKS_ZC_OPEN_SHOP { shop_type = m.shop_type };
                    if (Shops.TryGetValue(m.shop_type, out var goods)) { r.item_list.AddRange(goods.Keys); r.isbuy.AddRange(new int[goods.Count]); }
                    send(r);
                    return true;
                }
                case PKS_CZ_GET_BONUS_TREASURE _:
                {
                    // The dividend, once a day: the Diamond of the highest step that the top-up reached; refused below the first.
                    var step = Treasure.LastOrDefault(t => recharged >= (int)t.Attribute("Money"));
                    if (step == null || treasureTaken == DateTime.Today) { send(new PKS_ZC_GET_BONUS_TREASURE { Result = 1 }); return true; }
                    treasureTaken = DateTime.Today; treasureClaims++;
                    Earn(1, (int)step.Attribute("Diamond"));
                    send(new PKS_ZC_GET_BONUS_TREASURE());
                    return true;
                }
                case object m when Array.Exists(Claims, c => c[0] == m.GetType().Name):
                {
                    // A pack's row (the one the request names) claimed: refused before it is reached, once claimed as often as it
                    // may be, or without its price; else its Reward is credited.
                    string[] c = Array.Find(Claims, x => x[0] == m.GetType().Name);
                    int key = (int)m.GetType().GetProperty(c[1]).GetValue(m);
                    var row = ClaimRows[c[2]].Values.FirstOrDefault(x => (int)x.Attribute(c[3]) == key);
                    object r = Wire.New(Wire.ByName[c[0].Replace("PKS_CZ_", "PKS_ZC_")]);
                    claimed.TryGetValue((c[2], key), out int times);
                    if (row == null || times >= Due(c[2], row) || !Pay(1, c[5] == "" ? 0 : (int)row.Attribute(c[5]))) Wire.Set(r, "Result", 1);
                    else
                    {
                        claimed[(c[2], key)] = times + 1;
                        foreach (int[] g in Goods((string)row.Attribute("Reward")))
                        {
                            Earn(g[0], g[2]);
                            (r.GetType().GetProperty("Ids")?.GetValue(r) as List<int>)?.Add(g[0]);
                            (r.GetType().GetProperty("Nums")?.GetValue(r) as List<int>)?.Add(g[2]);
                        }
                        send(Vip());
                    }
                    send(r);
                    return true;
                }
            }
            return false;
        }

        // The rows of a table of Resources/XML/Server, by ID.
        internal static Dictionary<int, XElement> Rows(string table)
        {
            return XDocument.Load(Path.Combine(Http.FindResources(), "XML/Server", table + ".xml")).Root.Elements("row").ToDictionary(r => (int)r.Attribute("ID"));
        }

        // A row's goods ("id:type:min:max:ratio|..." or "id:num|..."), each as its numbers.
        internal static IEnumerable<int[]> Goods(string list) => list.Split('|').Select(e => Array.ConvertAll(e.Split(':'), int.Parse));

        PKS_ZC_ITEM Give(int type, int num)
        {
            var item = Unstacked.Contains(type) ? null : Bag.Find(i => i.type_id == type);   // gear: an entry a piece, as bought
            if (item == null) Bag.Add(item = new PKS_ZC_ITEM { uid = nextUid++, type_id = type, equip_index = -1, Strengthen = Unstacked.Contains(type) ? Gear() : null });
            item.pileNum += num;
            return item;
        }

        int Claimed(int card) { return cardClaimed[card] == DateTime.Today ? 1 : 0; }

        // The paid orders of a product (the order id's end), all or today's.
        int Paid(object product, bool today = false) { return Orders.Count(o => o.OrderId.EndsWith("-" + product) && (!today || DateTime.Parse(o.Time).Date == DateTime.Today)); }

        // The times a pack's row may be claimed by now, from what was bought, topped up or spent against its column.
        int Due(string table, XElement r)
        {
            int At(string col) => (int)r.Attribute(col);
            switch (table)
            {
                case "GrowthFundExt": return Paid("growth_fund") > 0 && level() >= At("Level") ? 1 : 0;
                case "SantoFundExt": return Math.Min(Paid(At("Type")), At("Num"));
                case "DailyRechargeExt": return Math.Min(Paid(At("Type"), true), At("Num"));
                case "AccumulateRechargeExt": return recharged >= At("Money") ? 1 : 0;
                case "DailyCostExt": return toppedUp.GetValueOrDefault(DateTime.Today) >= At("Money") ? 1 : 0;
                case "DailyCostDiamondExt": return Coins[29] >= At("Diamond") ? 1 : 0;
                case "AccumulateCostDiamondExt": return Coins[30] >= At("Diamond") ? 1 : 0;
                case "PrivilegeGiftExt": return VipLevel() >= At("Level") ? At("Num") : 0;
                default: return toppedUp.Count >= At("Num") ? 1 : 0;   // RechargeTreasureExt: the days with a top-up
            }
        }

        PKS_ZC_VIP_RECHARGE Vip()
        {
            var vip = (PKS_ZC_VIP_RECHARGE)Wire.New(typeof(PKS_ZC_VIP_RECHARGE));
            vip.firstRechage = recharged == 0 && Array.TrueForAll(cardsBought, n => n == 0) ? -1 : 0;
            vip.accumulate_total = recharged;
            vip.vip_reward = string.Join("|", VipRewards);
            vip.recharge13 = cardsBought[0]; vip.recharge1 = cardsBought[1]; vip.recharge14 = cardsBought[2];
            vip.recharge13_reward = Claimed(0); vip.recharge1_reward = Claimed(1); vip.recharge14_reward = Claimed(2);
            vip.daily_turntable3 = wheelSpins;
            vip.accumulate_turntable1 = recharged - 100 * turned[1]; vip.accumulate_turntable2 = recharged - 1000 * turned[2];   // the top-up toward the gold wheel's spins (Turntable NormalCost, AdvancedCost), less the spins taken
            // What the packs count: the funds bought (Santo's by Type 1-4), the day's top-ups of DailyRechargeExt's tiers that VipRecharge sells,
            // the top-up (in all, today's, its days; the dividend's too) and the rows claimed.
            vip.recharge9 = Paid("growth_fund");
            vip.recharge10_reward = Paid(1); vip.recharge11_reward = Paid(2); vip.recharge12_reward = Paid(3); vip.recharge17_reward = Paid(4);
            vip.recharge2_reward = Paid(1002, true); vip.recharge5_reward = Paid(1010, true);
            vip.accumulate_current = vip.current_treasure = recharged; vip.current_treasure_receive = treasureClaims;
            vip.accumulate_daily = toppedUp.GetValueOrDefault(DateTime.Today); vip.recharge_treasure_days = toppedUp.Count;
            foreach (string[] c in Claims)
                Wire.Set(vip, c[4], string.Join("|", claimed.Where(p => p.Key.Item1 == c[2]).Select(p => p.Key.Item2 + (ClaimRows[c[2]].Values.First().Attribute("Num") == null ? "" : ":" + p.Value))));
            return vip;
        }

        /// <summary>The VIP level that the top-up reached (VIP AccumulateCount).</summary>
        public int VipLevel() => VipRows.Count(r => (int)r.Attribute("AccumulateCount") <= recharged) - 1;
        static readonly XElement[] VipRows = Rows("VIP").Values.ToArray();

        /// <summary>A gold wheel spin of the group taken, if the top-up holds one.</summary>
        public bool Turn(int group)
        {
            if (recharged < (group == 1 ? 100 : 1000) * (turned[group] + 1)) return false;
            turned[group]++;
            send(Vip());
            return true;
        }

        bool Pay(int coin, int cost)
        {
            if (Coins[coin] < cost) return false;
            Coins[coin] -= cost;
            if (coin == 1) { Coins[29] += cost; Coins[30] += cost; }
            SendCoins();
            return true;
        }

        /// <summary>What another part of the server pays out (a prize it announced) or charges reaches the currencies; false where too few are held.</summary>
        public bool Earn(int coin, int num)
        {
            if (coin > 1000) { Update(Give(coin, num)); return true; } // a card (ids above 1000, as a reward mail's TypeId)
            if (num < 0) return Pay(coin, -num);
            Coins[coin] += num;
            SendCoins();
            return true;
        }

        void SendCoins()
        {
            var c = new PKS_ZC_Currencies();
            foreach (var pair in Coins) c.Currencies.Add(new PKS_ZC_Coin { CoinNum = pair.Key, Count = pair.Value });
            send(c);
        }

        void SendEnchants()
        {
            var r = new PKS_ZC_REINFORCE_STATES();
            foreach (var pair in enchanted)
                r.Reinforce.Add(new PKS_ZC_REINFORCE { ItemUid = pair.Key, Slot1 = pair.Value[0], Slot2 = pair.Value[1], Slot3 = pair.Value[2], Slot4 = pair.Value[3], Slot5 = pair.Value[4], Slot6 = pair.Value[5] });
            send(r);
        }

        void Update(params PKS_ZC_ITEM[] items)
        {
            var u = new PKS_ZC_ITEM_UPDATE();
            u.items_list.AddRange(items);
            send(u);
        }
    }
}
