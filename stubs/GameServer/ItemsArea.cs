// Stand-in for the game server's bag, shop, currencies and mail: the answers that keep state between
// requests (the bag and what is worn, used, sold, bought and expanded; gold and diamonds; notice
// mails, read and picked up), and the recharge state that the world entry carries (none recharged;
// a paid order raises the VIP exp). Rows mirror Resources/XML/Server (Card, Shop_Items,
// InventoryExchangeRate, ConstConfig).
using System;
using System.Collections.Generic;
using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;

namespace GameServer
{
    public class ItemsArea
    {
        // Card id: equip slot (Card ItemType) of the worn kinds.
        static readonly Dictionary<int, int> Slots = new Dictionary<int, int> { { 1001, 0 }, { 1002, 2 } };
        // Goods of shop 1 (Shop_Items): card, price, currency (1 diamond, 3 gold).
        static readonly Dictionary<int, int[]> Goods = new Dictionary<int, int[]> { { 1, new[] { 3001, 100, 3 } }, { 2, new[] { 2001, 300, 3 } }, { 3, new[] { 2101, 20, 1 } } };
        readonly Dictionary<int, int> Coins = new Dictionary<int, int> { { 1, 0 }, { 3, 250 }, { 21, 0 } };
        // Certificates that each bag expansion costs (InventoryExchangeRate), and the diamonds for a missing one (ConstConfig).
        static readonly int[] ExpandCost = { 1, 2, 3 };
        const int CertDiamonds = 10;

        readonly Action<object> send;
        readonly Func<int> instanceId;
        readonly List<PKS_ZC_ITEM> Bag = new List<PKS_ZC_ITEM>
        {
            new PKS_ZC_ITEM { uid = 101, type_id = 1001, pileNum = 1, equip_index = -1 },
            new PKS_ZC_ITEM { uid = 102, type_id = 1002, pileNum = 1, equip_index = -1 },
            new PKS_ZC_ITEM { uid = 103, type_id = 3001, pileNum = 5, equip_index = -1 },
            new PKS_ZC_ITEM { uid = 104, type_id = 2001, pileNum = 10, equip_index = -1 },
            new PKS_ZC_ITEM { uid = 105, type_id = 6001, pileNum = 1, equip_index = -1 },
        };
        readonly List<PKS_ZC_EMAIL_ITEM> Mails = new List<PKS_ZC_EMAIL_ITEM>
        {
            new PKS_ZC_EMAIL_ITEM { Uid = 1, Title = "Welcome", SendTime = "2026-01-01", Type = 1 },
            new PKS_ZC_EMAIL_ITEM { Uid = 2, Title = "Maintenance", SendTime = "2026-01-02", Type = 0 },
        };
        bool entered, loaded;
        int recharged;
        ulong nextUid = 200;

        public ItemsArea(Action<object> send, Func<int> instanceId)
        {
            this.send = send; this.instanceId = instanceId;
        }

        /// <summary>True when the request is answered here.</summary>
        public bool Handle(object req)
        {
            // The bag goes with the first request after the world entry (whose card list is empty).
            if (entered && !loaded) { loaded = true; Update(Bag.ToArray()); SendCoins(); }
            switch (req)
            {
                case PKS_CZ_ENTER_WORLD _:
                    var unpaid = (PKS_ZC_VIP_RECHARGE)Wire.New(typeof(PKS_ZC_VIP_RECHARGE));
                    unpaid.firstRechage = -1; // -1: no top-up yet, so the first-recharge pack stays locked
                    send(unpaid);
                    entered = true;
                    return false;
                case PKS_CZ_CARD_EQUIP m:
                {
                    var r = (PKS_ZC_CARD_EQUIP)Wire.New(typeof(PKS_ZC_CARD_EQUIP));
                    var item = Bag.Find(i => i.uid == m.card_uid);
                    r.card_uid = m.card_uid; r.character_uid = instanceId();
                    if (item == null || !Slots.ContainsKey(item.type_id)) r.result = PKS_ZC_CARD_EQUIP.RESULT.FAILED_NOTFOUND_CARD;
                    else { r.card_type_id = item.type_id; r.equip_index = item.equip_index = Slots[item.type_id]; }
                    send(r);
                    return true;
                }
                case PKS_CZ_CARD_UNEQUIP m:
                {
                    var r = (PKS_ZC_CARD_UNEQUIP)Wire.New(typeof(PKS_ZC_CARD_UNEQUIP));
                    var item = Bag.Find(i => i.uid == m.card_uid);
                    r.card_uid = m.card_uid; r.character_uid = instanceId();
                    if (item == null || item.equip_index < 0) r.result = PKS_ZC_CARD_UNEQUIP.RESULT.FAILED_NOTFOUND_CARD;
                    else { r.card_type_id = item.type_id; r.unequip_index = item.equip_index; item.equip_index = -1; }
                    send(r);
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
                    Update(item);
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
                        if (Bag.RemoveAll(i => i.uid == uid) > 0) gone.card_uid_list.Add(uid);
                    send(gone);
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
                        Coins[1] -= diamonds; Coins[21]++;
                        if (cert != null) { cert.pileNum -= Math.Min(need, held); if (cert.pileNum == 0) Bag.Remove(cert); Update(cert); }
                        SendCoins();
                    }
                    send(r);
                    return true;
                }
                case PKS_CZ_SAVE_ORDER _:
                    // A paid order counts 100 toward the VIP exp (the stand-in knows no prices).
                    var vip = (PKS_ZC_VIP_RECHARGE)Wire.New(typeof(PKS_ZC_VIP_RECHARGE));
                    vip.accumulate_total = recharged += 100;
                    send(vip);
                    return true;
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
                    if (mail != null) { mail.IsRead = true; if (mail.Type == 1 && !mail.IsReceive) r.Rewards.Add(new PKS_ZC_REWARD_ITEM { RewardId = 3001, Number = 2 }); }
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
                        var potion = Bag.Find(i => i.type_id == 3001);
                        if (potion == null) Bag.Add(potion = new PKS_ZC_ITEM { uid = nextUid++, type_id = 3001, equip_index = -1 });
                        potion.pileNum += 2;
                        Update(potion);
                    }
                    send(r);
                    return true;
                }
                case PKS_CC_CARD_BUY m:
                {
                    var r = new PKS_CC_CARD_BUY { shopid = m.shopid, card_type_id = m.card_type_id, num = m.num };
                    if (!Goods.TryGetValue(m.card_type_id, out int[] g)) r.result = PKS_CC_CARD_BUY.RESULT.FAILED_NOTFOUND_CARD;
                    else if (Coins[g[2]] < g[1] * m.num) r.result = PKS_CC_CARD_BUY.RESULT.FAILED_NOTENOUGH_GOLD;
                    else
                    {
                        Coins[g[2]] -= g[1] * m.num;
                        var item = Bag.Find(i => i.type_id == g[0]);
                        if (item != null) { item.pileNum += m.num; r.itemsupdate.Add(item); }
                        else { Bag.Add(item = new PKS_ZC_ITEM { uid = nextUid++, type_id = g[0], pileNum = m.num, equip_index = -1 }); r.itemsadd.Add(item); }
                        SendCoins();
                    }
                    send(r);
                    return true;
                }
                case PKS_CZ_OPEN_SHOP m:
                {
                    var r = new PKS_ZC_OPEN_SHOP { shop_type = m.shop_type };
                    r.item_list.AddRange(new[] { 1, 2, 3 });
                    r.isbuy.AddRange(new[] { 0, 0, 0 });
                    send(r);
                    return true;
                }
            }
            return false;
        }

        void SendCoins()
        {
            var c = new PKS_ZC_Currencies();
            foreach (var pair in Coins) c.Currencies.Add(new PKS_ZC_Coin { CoinNum = pair.Key, Count = pair.Value });
            send(c);
        }

        void Update(params PKS_ZC_ITEM[] items)
        {
            var u = new PKS_ZC_ITEM_UPDATE();
            u.items_list.AddRange(items);
            send(u);
        }
    }
}
