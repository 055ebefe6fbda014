// Stand-in for the game server's pets, mounts and monster cards: the answers that keep state between
// requests (the pet list and its levels, stars, rebirths and slots; owned mounts; cards and their
// slots; the pet materials in the bag). Rows mirror Resources/XML/Server (Pet, PetLevel, PetMounts,
// MonsterCard, Card).
using System;
using System.Collections.Generic;
using Message.Server.Game.Protocol.CZ;
using Message.Server.Game.Protocol.ZC;

namespace GameServer
{
    public class PetArea
    {
        // Pet id: max stars, rebirth form, quality, refined form.
        static readonly Dictionary<int, int[]> Pets = new Dictionary<int, int[]>
        {
            { 40012101, new[] { 5, 40012102, 3, 40012102 } }, { 40012102, new[] { 10, 0, 4, 0 } }, { 40021108, new[] { 5, 0, 2, 40012101 } },
        };
        static readonly Dictionary<int, System.Xml.Linq.XElement> PetRows = ItemsArea.Rows("Pet");   // a star's gold (StarGold a star held), a rebirth's (HatchGold)
        static readonly System.Xml.Linq.XElement PetConfig = ItemsArea.Rows("PetConfig")[1], Const = ItemsArea.Rows("ConstConfig")[1];
        // The ten crystal draw's discount ends at midnight PetTreasureDay days after the open day of the server served (Servers.xml's 1).
        static readonly DateTime DiscountEnd = DateTime.Parse((string)System.Xml.Linq.XDocument.Load(System.IO.Path.Combine(Http.FindResources(), "XML/Local/Servers.xml")).Root.Element("row").Attribute("openTime")).AddDays((int)Const.Attribute("PetTreasureDay")).Date;
        static readonly int[] LevelExp = { 100, 200, 400, 800, 1600 };
        const int PetExpPerItem = 50;

        readonly Action<object> send;
        readonly Func<int> level;
        readonly Func<int, int, bool> earn;   // gold and diamonds, held by ItemsArea
        readonly Func<PKS_ZC_CHARACTER_INFO> me;   // the character's info, which a ride sends again with its mount
        public PKS_CZ_CHARACTER_MOVE At;           // where the character last moved to in the map loaded (null: where he came in)
        readonly List<PKS_ZC_PET> pets = new List<PKS_ZC_PET>
        {
            new PKS_ZC_PET { Uid = 1, TypeId = 40012101, Level = 1, Stars = 1, EquipIndex = 0, DeadTime = "" },
            new PKS_ZC_PET { Uid = 2, TypeId = 40021108, Level = 1, Stars = 1, EquipIndex = -1, DeadTime = "" },
            new PKS_ZC_PET { Uid = 3, TypeId = 40012101, Level = 1, Stars = 1, EquipIndex = -1, DeadTime = "" },
            new PKS_ZC_PET { Uid = 4, TypeId = 40021108, Level = 1, Stars = 1, EquipIndex = -1, DeadTime = "" },
            new PKS_ZC_PET { Uid = 5, TypeId = 40012102, Level = 1, Stars = 1, EquipIndex = -1, DeadTime = Now() },
            new PKS_ZC_PET { Uid = 6, TypeId = 40012101, Level = 1, Stars = 5, EquipIndex = -1, DeadTime = "" },
            new PKS_ZC_PET { Uid = 7, TypeId = 40012101, Level = 1, Stars = 1, EquipIndex = -1, DeadTime = "" },
        };
        readonly PKS_ZC_PET piece = new PKS_ZC_PET { Uid = 10, TypeId = 40012201, Level = 1, Stars = 1, EquipIndex = -1, PieceCount = 10, DeadTime = "" };
        readonly List<PKS_ZC_MOUNT_PET> mounts = new List<PKS_ZC_MOUNT_PET>
        {
            new PKS_ZC_MOUNT_PET { TypeId = 50027099, Level = 1, EquipIndex = -1, Uid = 100, InstanceId = 100 },
            new PKS_ZC_MOUNT_PET { TypeId = IllusionFrom, Level = 1, EquipIndex = -1, Uid = 101, InstanceId = 101 },
        };
        readonly List<PKS_ZC_MONSTERCARD_ITEM> cards = new List<PKS_ZC_MONSTERCARD_ITEM>
        {
            new PKS_ZC_MONSTERCARD_ITEM { CardUid = 1, CardId = 1001, CardSlot = -1 },
            new PKS_ZC_MONSTERCARD_ITEM { CardUid = 2, CardId = 1003, CardSlot = -1 },
            new PKS_ZC_MONSTERCARD_ITEM { CardUid = 3, CardId = 1000, CardSlot = -1, CardExp = 100 },
        };
        // Pet Biscuits (3101) feed pets; a Star Stone (3102) a star for each star held; a Rebirth Stone (3103) a rebirth; Saddles (3104) strengthen mounts; a Mirror Shard (3106) is the illusion's.
        readonly List<PKS_ZC_ITEM> materials = new List<PKS_ZC_ITEM>
        {
            new PKS_ZC_ITEM { uid = 301, type_id = 3101, pileNum = 5, equip_index = -1 },
            new PKS_ZC_ITEM { uid = 302, type_id = 3104, pileNum = 5, equip_index = -1 },
            new PKS_ZC_ITEM { uid = 303, type_id = 3102, pileNum = 1, equip_index = -1 },
            new PKS_ZC_ITEM { uid = 304, type_id = Mirror, pileNum = 1, equip_index = -1 },
            new PKS_ZC_ITEM { uid = 305, type_id = 3103, pileNum = 1, equip_index = -1 },
        };
        // Card id: exp to grow (GrowExp), the next stage (Next, 0 at the last).
        static readonly Dictionary<int, int[]> CardStages = new Dictionary<int, int[]> { { 1000, new[] { 100, 1001 } }, { 1001, new[] { 100, 1002 } }, { 1002, new[] { 0, 0 } }, { 1003, new[] { 100, 0 } } };
        // The cards of MonsterCard of 1 to 6 stars (Grade; the client stages no further), one of which a hunter's deal gives.
        static readonly List<int> HunterCards = new List<System.Xml.Linq.XElement>(ItemsArea.Rows("MonsterCard").Values).FindAll(r => (int)r.Attribute("Grade") > 0 && (int)r.Attribute("Grade") <= 6).ConvertAll(r => (int)r.Attribute("ID"));
        readonly Random dealing = new Random();
        readonly PKS_ZC_PET_MOUNTS_STRENGTHEN strengthen = new PKS_ZC_PET_MOUNTS_STRENGTHEN();
        const int ImmuneLevels = 3;
        // PetMountImmune: the gold, Saddles (3104) and Star Stones (3102) that each immune level takes.
        static readonly int[][] ImmuneCost = { new[] { 1000, 1, 1 }, new[] { 2000, 2, 2 }, new[] { 4000, 3, 3 } };
        // PetMounts Condition 3|N: the gold that a mount's activation takes.
        static readonly Dictionary<int, int> ActivateGold = new Dictionary<int, int> { { LegendMount, 100 }, { TreePet, 500 } };
        const int LegendMount = 50027100; // PetConfig LegendMounts
        const int TreePet = 50027400, TreePetGold = 500;     // the pet tree's pet got for gold (PetMounts Coin)
        const int IllusionFrom = 50027500, IllusionPet = 50027501, Mirror = 3106; // PetMounts: the next form of a held pet, for its IllusionMaterial
        readonly Dictionary<int, PKS_ZC_AbilityBook> books = new Dictionary<int, PKS_ZC_AbilityBook>();
        readonly Dictionary<int, List<PKS_ZC_AbilityBook>> tenRolls = new Dictionary<int, List<PKS_ZC_AbilityBook>>();   // a ten-roll's results until one is chosen
        // AbilitySlot CostLock0/1/2 (the Discount table's 1): the wisdom (intelligence, coin 7) a roll takes with 0, 1 or 2 rows locked.
        static readonly Dictionary<int, int[]> RecastCost = new Dictionary<int, int[]> { { 1, new[] { 10, 20, 40 } }, { 2, new[] { 15, 30, 60 } } };
        int wisdom = 150;   // one ten-roll of book 1 (100), not two
        readonly Random random = new Random(11);
        DateTime resourceDay;   // the day the pet tree's daily resources were last given
        ulong nextUid = 20;
        int fruitFree = 4;
        DateTime fruitTime = DateTime.Now.AddHours(-1), crystalTime = DateTime.Now.AddHours(-25);   // the last fruit and crystal draws (PetConfig: a free crystal draw a day)
        bool loaded;
        public void SignedIn() => loaded = false;   // a new sign-in: the pet list goes again
        public int Ridden => mounts.Find(x => x.EquipIndex == 0)?.TypeId ?? 0;   // the mount ridden (the zone entry's dummyMount)

        public PetArea(Action<object> send, Func<int> level, Func<PKS_ZC_CHARACTER_INFO> me, Func<int, int, bool> earn)
        {
            this.send = send; this.level = level; this.me = me; this.earn = earn;
            for (int i = 1; i <= 2; i++)   // the two books of AbilitySlot are on the shelf
                books[i] = new PKS_ZC_AbilityBook { positionid = i, A1 = Roll(), A2 = Closed(), A3 = Closed() };
        }

        static string Now() { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }

        PKS_ZC_PET Find(ulong uid) { return pets.Find(p => p.Uid == uid); }

        /// <summary>Takes count of a held material out of the bag.</summary>
        bool Spend(Predicate<PKS_ZC_ITEM> which, int count = 1)
        {
            var item = materials.Find(i => which(i) && i.pileNum >= count);
            if (item == null) return false;
            item.pileNum -= count;
            var update = new PKS_ZC_ITEM_UPDATE();
            update.items_list.Add(item);
            send(update);
            return true;
        }

        /// <summary>An open attribute row: one of the three types of the AbilitySlot rows, colour 3 the perfect one.</summary>
        PKS_ZC_AbiltyAttribute Roll()
        {
            var type = new PKS_ZC_AbilityType { AbilityType = (PKS_ZC_AbilityType.RESULT)random.Next(0, 3) };
            return new PKS_ZC_AbiltyAttribute { type = type, count = random.Next(10, 51), color = random.Next(0, 4) };
        }

        static PKS_ZC_AbiltyAttribute Closed()
        {
            return new PKS_ZC_AbiltyAttribute { type = new PKS_ZC_AbilityType { AbilityType = PKS_ZC_AbilityType.RESULT.IS_CLOSED } };
        }

        static bool IsClosed(PKS_ZC_AbiltyAttribute a) { return a.type.AbilityType == PKS_ZC_AbilityType.RESULT.IS_CLOSED; }

        /// <summary>True when the request is answered here.</summary>
        public bool Handle(object req)
        {
            switch (req)
            {
                case PKS_CZ_CHARACTER_MOVE m:
                    At = m;
                    return false;
                case PKS_CZ_MAP_LOADING_DONE _:
                    if (loaded) { SendWisdom(); return false; }   // a zone entry's actor holds no currencies (as ItemsArea's coins)
                    loaded = true;
                    var list = new PKS_ZC_PET_LIST { FruitFreeNum = fruitFree, FruitNum = 0, CrystalNum = 0, CrystalTenNum = -1, FruitTime = new DateTimeOffset(fruitTime).ToUnixTimeSeconds(), CrystalTime = new DateTimeOffset(crystalTime).ToUnixTimeSeconds() };
                    list.Pets.AddRange(pets); list.Pieces.Add(piece); list.Mounts.AddRange(mounts);
                    send(list);
                    var info = new PKS_ZC_MONSTERCARD_INFO();
                    info.CardList.AddRange(cards.FindAll(c => c.CardSlot < 0));
                    info.EquipList.AddRange(cards.FindAll(c => c.CardSlot >= 0));
                    send(info);
                    var known = new PKS_ZC_EnterWordAbilityBooksInfo();
                    known.books.AddRange(books.Values);
                    send(known);
                    SendWisdom();
                    var bag = new PKS_ZC_ITEM_UPDATE();
                    bag.items_list.AddRange(materials);
                    send(bag);
                    return false;
                case PKS_CZ_PetGetResource _:
                {
                    var got = new PKS_ZC_PetResourcesList();
                    if (resourceDay != DateTime.Today)
                        foreach (var mount in mounts)
                        {
                            var res = new PKS_ZC_PetResource { petTypeId = mount.TypeId, Multiples = 1 };
                            res.Resources.Add(new PKS_ZC_Coin { CoinNum = 7, Count = 10 });
                            got.ResourcesList.Add(res);
                        }
                    resourceDay = DateTime.Today;
                    send(got);
                    return true;
                }
                case PKS_CZ_AbilityBookOpen m:
                {
                    if (!books.ContainsKey(m.positionid))
                        books[m.positionid] = new PKS_ZC_AbilityBook { positionid = m.positionid, A1 = Roll(), A2 = Closed(), A3 = Closed() };
                    send(books[m.positionid]);
                    return true;
                }
                case PKS_CZ_AbilityOpenSlot2 m:
                {
                    PKS_ZC_AbilityBook book;
                    var r = new PKS_ZC_AbilityOpenSlot2 { positionid = m.positionid };
                    if (!books.TryGetValue(m.positionid, out book)) r.result = PKS_ZC_AbilityOpenSlot2.RESULT.NOT_BOOK_EXIST;
                    else if (!IsClosed(book.A2)) r.result = PKS_ZC_AbilityOpenSlot2.RESULT.ALREADY_OPEN;
                    else book.A2 = Roll();
                    if (book != null) { r.A1 = book.A1; r.A2 = book.A2; r.A3 = book.A3; }
                    send(r);
                    return true;
                }
                case PKS_CZ_AbilityOpenSlot3 m:
                {
                    PKS_ZC_AbilityBook book;
                    var r = new PKS_ZC_AbilityOpenSlot3 { positionid = m.positionid };
                    if (!books.TryGetValue(m.positionid, out book)) r.result = PKS_ZC_AbilityOpenSlot3.RESULT.NOT_BOOK_EXIST;
                    else if (!IsClosed(book.A3)) r.result = PKS_ZC_AbilityOpenSlot3.RESULT.ALREADY_OPEN;
                    else book.A3 = Roll();
                    if (book != null) { r.A1 = book.A1; r.A2 = book.A2; r.A3 = book.A3; }
                    send(r);
                    return true;
                }
                case PKS_CZ_AbilityOpenSlot2And3 m:
                {
                    PKS_ZC_AbilityBook book;
                    var r = new PKS_ZC_AbilityOpenSlot2And3 { positionid = m.positionid };
                    if (!books.TryGetValue(m.positionid, out book)) r.result = PKS_ZC_AbilityOpenSlot2And3.RESULT.NOT_BOOK_EXIST;
                    else if (!IsClosed(book.A2) && !IsClosed(book.A3)) r.result = PKS_ZC_AbilityOpenSlot2And3.RESULT.ALREADY_OPEN;
                    else { if (IsClosed(book.A2)) book.A2 = Roll(); if (IsClosed(book.A3)) book.A3 = Roll(); }
                    if (book != null) { r.A1 = book.A1; r.A2 = book.A2; r.A3 = book.A3; }
                    send(r);
                    return true;
                }
                case PKS_CZ_AbilityBookRecast m:
                {
                    PKS_ZC_AbilityBook book;
                    var r = new PKS_ZC_RecastResult();
                    int locks = Math.Min(2, (m.isLockA1 ? 1 : 0) + (m.isLockA2 ? 1 : 0) + (m.isLockA3 ? 1 : 0)), cost = 0;
                    if (!books.TryGetValue(m.positionid, out book)) r.result = PKS_ZC_RecastResult.RESULT.NOT_BOOK_EXIST;
                    else if (wisdom < (cost = RecastCost[m.positionid][locks] * Math.Max(1, m.recasttimes))) r.result = PKS_ZC_RecastResult.RESULT.NOT_ENOUGH_INTELLIGENCE;
                    else
                    {
                        wisdom -= cost;
                        SendWisdom();
                        var rolls = new List<PKS_ZC_AbilityBook>();
                        for (int i = 0; i < Math.Max(1, m.recasttimes); i++)
                            rolls.Add(new PKS_ZC_AbilityBook { positionid = book.positionid, A1 = m.isLockA1 ? book.A1 : Roll(), A2 = m.isLockA2 || IsClosed(book.A2) ? book.A2 : Roll(), A3 = m.isLockA3 || IsClosed(book.A3) ? book.A3 : Roll() });
                        // One roll is the book's at once; of more, the player keeps the one chosen.
                        if (rolls.Count == 1) books[m.positionid] = rolls[0]; else tenRolls[m.positionid] = rolls;
                        r.books.AddRange(rolls);
                    }
                    send(r);
                    return true;
                }
                case PKS_CZ_ChooseAbilityRecast m:
                {
                    List<PKS_ZC_AbilityBook> rolls;
                    var r = new PKS_ZC_RecastResult { result = PKS_ZC_RecastResult.RESULT.FAIL_UNKNOWN };
                    if (tenRolls.TryGetValue(m.positionid, out rolls) && m.num >= 0 && m.num < rolls.Count)
                    {
                        tenRolls.Remove(m.positionid);
                        r.result = PKS_ZC_RecastResult.RESULT.CHOOSE_SUCCESS;
                        r.books.Add(books[m.positionid] = rolls[m.num]);
                    }
                    send(r);
                    return true;
                }
                case PKS_CZ_PET_FIGHTING m: Fighting(m); return true;
                case PKS_CZ_PET_GAIN_EXP m: GainExp(m); return true;
                case PKS_CZ_PET_RAISE_STAR m:
                {
                    var pet = Find(m.Uid);
                    bool ok = pet != null && pet.Stars < Pets[pet.TypeId][0] && materials.Exists(i => i.type_id == 3102 && i.pileNum >= pet.Stars)
                        && earn(3, -(int)PetRows[pet.TypeId].Attribute("StarGold") * pet.Stars) && Spend(i => i.type_id == 3102, pet.Stars);
                    if (ok) pet.Stars++;
                    send(new PKS_ZC_PET_RAISE_STAR { Result = ok ? PKS_ZC_PET_RAISE_STAR.RESULT.SUCCEED : PKS_ZC_PET_RAISE_STAR.RESULT.FAIL, Pet = pet });
                    return true;
                }
                case PKS_CZ_PET_REINCARNATION m:
                {
                    var pet = Find(m.Uid);
                    var food = pet == null ? null : pets.FindLast(p => p != pet && p.TypeId == pet.TypeId && p.EquipIndex < 0);
                    bool ok = food != null && Pets[pet.TypeId][1] != 0 && pet.Stars >= Pets[pet.TypeId][0] && materials.Exists(i => i.type_id == 3103 && i.pileNum >= 1)
                        && earn(3, -(int)PetRows[pet.TypeId].Attribute("HatchGold")) && Spend(i => i.type_id == 3103);
                    if (ok)
                    {
                        pet.TypeId = Pets[pet.TypeId][1]; pet.Stars = 1;
                        pets.Remove(food);
                        var removed = new PKS_ZC_REMOVE_PET();
                        removed.Uids.Add(food.Uid);
                        send(removed);
                    }
                    send(new PKS_ZC_PET_REINCARNATION { Result = ok ? PKS_ZC_PET_REINCARNATION.RESULT.SUCCEED : PKS_ZC_PET_REINCARNATION.RESULT.FAIL, Pet = pet });
                    return true;
                }
                case PKS_CZ_PET_GAIN_REINFORCE_EXP m: Refine(m); return true;
                case PKS_CZ_PET_ON_DEAD m:
                    if (Find(m.Uid) != null) Find(m.Uid).DeadTime = Now();
                    return false;
                case PKS_CZ_PET_REVIVE m:
                {
                    // Reviving early is free here (the stand-in keeps no diamonds).
                    var pet = Find(m.Uid);
                    bool ok = pet != null && !string.IsNullOrEmpty(pet.DeadTime);
                    if (ok) pet.DeadTime = "";
                    send(new PKS_ZC_PET_REVIVE { Result = ok ? PKS_ZC_PET_REVIVE.RESULT.SUCCEED : PKS_ZC_PET_REVIVE.RESULT.FAIL, Uid = m.Uid, IsDiamond = m.IsDiamond });
                    return true;
                }
                case PKS_CZ_PET_ACTIVATION m:
                {
                    bool ok = m.Uid == piece.Uid && piece.PieceCount >= 10;
                    if (ok)
                    {
                        piece.PieceCount -= 10;
                        var pet = new PKS_ZC_PET { Uid = nextUid++, TypeId = 40012101, Level = 1, Stars = 1, EquipIndex = -1, DeadTime = "" };
                        pets.Add(pet);
                        var update = new PKS_ZC_UPDATE_PET_LIST();
                        update.Pets.Add(pet); update.Pieces.Add(piece);
                        send(update);
                    }
                    send(new PKS_ZC_PET_ACTIVATION { Result = ok ? PKS_ZC_PET_ACTIVATION.RESULT.SUCCEED : PKS_ZC_PET_ACTIVATION.RESULT.FAIL, Uid = m.Uid });
                    return true;
                }
                case PKS_CZ_PET_TREASURE m:
                {
                    // A free fruit draw (a fox) or the day's free crystal draw (a dragon): each renews its own time only.
                    // A fruit draw bought takes its gold (PetConfig FruitCostOne, FruitCostTen) and gives a fox a draw; a crystal draw bought,
                    // the diamonds that the page shows (CrystalCostOne; CrystalCostTen, times ConstConfig's PetTreasureDiscount until
                    // midnight PetTreasureDay days after the server's openTime), and gives a dragon a draw.
                    int crystals = m.BuyNum == 10 ? (int)((int)PetConfig.Attribute("CrystalCostTen") * (DateTime.Now < DiscountEnd ? (float)Const.Attribute("PetTreasureDiscount") : 1f)) : (int)PetConfig.Attribute("CrystalCostOne") * m.BuyNum;
                    bool ok = m.IsFree ? (m.IsDiamond ? crystalTime.AddDays(1) <= DateTime.Now : fruitFree > 0) : m.IsDiamond ? earn(1, -crystals) : earn(3, m.BuyNum == 10 ? -90000 : -10000 * m.BuyNum);
                    if (ok && m.IsFree && m.IsDiamond) crystalTime = DateTime.Now;
                    else if (ok && m.IsFree) { fruitFree--; fruitTime = DateTime.Now; }
                    var r = new PKS_ZC_PET_TREASURE { FruitFreeNum = fruitFree, FruitTime = fruitTime.ToString("yyyy-MM-dd HH:mm:ss"), CrystalTime = crystalTime.ToString("yyyy-MM-dd HH:mm:ss") };
                    if (!ok) { r.Result = PKS_ZC_PET_TREASURE.RESULT.FAIL; send(r); return true; }
                    int drawn = m.IsDiamond ? 40012101 : 40021108;
                    var update = new PKS_ZC_UPDATE_PET_LIST();
                    for (int i = 0; i < m.BuyNum; i++)
                    {
                        r.TypeIds.Add(drawn); r.Nums.Add(1);
                        var pet = new PKS_ZC_PET { Uid = nextUid++, TypeId = drawn, Level = 1, Stars = 1, EquipIndex = -1, DeadTime = "" };
                        pets.Add(pet);
                        update.Pets.Add(pet);
                    }
                    send(update);
                    send(r);
                    return true;
                }
                case PKS_CZ_ACTIVATE_MOUNTS m:
                {
                    if (ActivateGold.TryGetValue(m.TypeId, out int gold) && !earn(3, -gold))
                    {
                        send(new PKS_ZC_ACTIVATE_MOUNTS { Result = PKS_ZC_ACTIVATE_MOUNTS.RESULT.GOLD_ERROR, TypeId = m.TypeId });
                        return true;
                    }
                    var mount = new PKS_ZC_MOUNT_PET { TypeId = m.TypeId, Level = 1, EquipIndex = -1, Uid = nextUid++ };
                    mount.InstanceId = (int)mount.Uid;
                    mounts.Add(mount);
                    send(new PKS_ZC_ACTIVATE_MOUNTS { Result = PKS_ZC_ACTIVATE_MOUNTS.RESULT.SUCCEED, TypeId = m.TypeId });
                    var update = new PKS_ZC_UPDATE_MOUNT_PET_LIST();
                    update.Pets.Add(mount);
                    send(update);
                    return true;
                }
                case PKS_CZ_PET_BUY m:
                {
                    bool ok = m.pet_id == TreePet && !mounts.Exists(x => x.TypeId == TreePet);
                    bool paid = ok && earn(3, -TreePetGold);
                    if (paid) AddMount(TreePet);
                    send(new PKS_ZC_PetBuy { result = paid ? PKS_ZC_PetBuy.RESULT.SUCCESS : ok ? PKS_ZC_PetBuy.RESULT.NOT_ENOUGH_GOLD : PKS_ZC_PetBuy.RESULT.NOT_ENOUGH_MATERIAL });
                    return true;
                }
                case PKS_CZ_PET_HATCH m:
                {
                    bool ok = m.pet_id == IllusionPet && mounts.Exists(x => x.TypeId == IllusionFrom) && !mounts.Exists(x => x.TypeId == IllusionPet) && Spend(i => i.type_id == Mirror);
                    if (ok) AddMount(IllusionPet);
                    send(new PKS_ZC_PetHatch { result = ok ? PKS_ZC_PetHatch.RESULT.SUCCESS : PKS_ZC_PetHatch.RESULT.NOT_ENOUGH_MATERIAL });
                    return true;
                }
                case PKS_CZ_GET_LEGEND_MOUNTS _:
                {
                    bool ok = !mounts.Exists(x => x.TypeId == LegendMount);
                    if (ok) AddMount(LegendMount);
                    send(new PKS_ZC_GET_LEGEND_MOUNTS { Result = ok ? PKS_ZC_GET_LEGEND_MOUNTS.RESULT.SUCCEED : PKS_ZC_GET_LEGEND_MOUNTS.RESULT.FAIL, TypeId = LegendMount });
                    return true;
                }
                case PKS_CZ_PET_MOUNTS m:
                {
                    var mount = mounts.Find(x => x.TypeId == m.TypeId);
                    if (mount != null)
                    {
                        int equip = mount.EquipIndex == -1 ? 0 : -1;
                        foreach (var x in mounts) x.EquipIndex = -1;
                        mount.EquipIndex = equip;
                        // The rider's info first: the mount list's update redraws the mount panel, which reads the ridden mount.
                        var rider = me();
                        rider.dummyMount = equip == 0 ? m.TypeId : 0;
                        if (At != null) { rider.posX = At.x; rider.posY = At.y; }
                        send(rider);
                        var update = new PKS_ZC_UPDATE_MOUNT_PET_LIST();
                        update.Pets.AddRange(mounts);
                        send(update);
                    }
                    send(new PKS_ZC_PET_MOUNTS { Result = mount != null ? PKS_ZC_PET_MOUNTS.RESULT.SUCCEED : PKS_ZC_PET_MOUNTS.RESULT.FAIL, TypeId = m.TypeId });
                    return true;
                }
                case PKS_CZ_CHARACTER_PET m:
                {
                    // A mount summoned beside its owner (or recalled): the pet actor's info, and on a recall its removal.
                    var mount = mounts.Find(x => x.Uid == m.pet_uid);
                    if (mount == null) return true;
                    mount.IsExist = m.isExist ? 1 : 0;
                    int id = 800000 + (int)mount.Uid;   // the summoned actor's instance id
                    send(new PKS_ZC_PET_INFO { instance_id = id, pet_uid = mount.Uid, type_id = mount.TypeId, hp = 100, hp_max = 100, level = mount.Level, pos = new PKS_ZC_VEC2 { x = At?.x ?? me().posX, y = At?.y ?? me().posY }, owner_instance_id = m.owner_instance_id, isExist = mount.IsExist, isEquip = mount.EquipIndex == -1 ? 0 : 1 });
                    if (!m.isExist) { var gone = new PKS_ZC_INSTANCES_REMOVE(); gone.instanceList.Add(id); send(gone); }
                    return true;
                }
                case PKS_CZ_MOUNTS_STRENGTHEN_LEVEL _:
                    if (!Spend(i => i.type_id == 3104))
                    {
                        send(new PKS_ZC_MOUNTS_STRENGTHEN_LEVEL { Result = PKS_ZC_MOUNTS_STRENGTHEN_LEVEL.RESULT.FAIL, Info = strengthen });
                        return true;
                    }
                    strengthen.Exp += 10;
                    if (strengthen.Exp >= 100) { strengthen.Exp -= 100; strengthen.Level++; }
                    send(new PKS_ZC_MOUNTS_STRENGTHEN_LEVEL { Result = PKS_ZC_MOUNTS_STRENGTHEN_LEVEL.RESULT.SUCCEED, Info = strengthen });
                    return true;
                case PKS_CZ_MOUNTS_STRENGTHEN_STAR _:
                {
                    int[] cost = strengthen.StarLevel < ImmuneLevels ? ImmuneCost[strengthen.StarLevel] : null;
                    bool ok = cost != null && materials.Exists(i => i.type_id == 3104 && i.pileNum >= cost[1]) && materials.Exists(i => i.type_id == 3102 && i.pileNum >= cost[2]) && earn(3, -cost[0]);
                    if (ok) { Spend(i => i.type_id == 3104, cost[1]); Spend(i => i.type_id == 3102, cost[2]); strengthen.StarLevel++; }
                    send(new PKS_ZC_MOUNTS_STRENGTHEN_STAR { Result = ok ? PKS_ZC_MOUNTS_STRENGTHEN_STAR.RESULT.SUCCEED : PKS_ZC_MOUNTS_STRENGTHEN_STAR.RESULT.FAIL, Info = strengthen });
                    return true;
                }
                case PKS_CZ_MONSTERCARD_EQUIP m: EquipCards(m); return true;
                case PKS_CZ_MONSTERCARD_REINFORCE m:
                {
                    var grown = cards.FindAll(c => m.CardUids.Contains(c.CardUid) && CardStages[c.CardId][1] != 0 && c.CardExp >= CardStages[c.CardId][0]);
                    var update = new PKS_ZC_MONSTERCARD_UPDATE();
                    foreach (var card in grown)
                    {
                        card.CardExp -= CardStages[card.CardId][0];
                        card.CardId = CardStages[card.CardId][1];
                        (card.CardSlot >= 0 ? update.EquipList : update.CardList).Add(card);
                    }
                    if (grown.Count > 0) send(update);
                    send(new PKS_ZC_MONSTERCARD_REINFORCE { Result = grown.Count > 0 ? PKS_ZC_MONSTERCARD_REINFORCE.RESULT.SUCCESS : PKS_ZC_MONSTERCARD_REINFORCE.RESULT.FAIL });
                    return true;
                }
                case PKS_CZ_MONSTERCARD_UNEQUIP m:
                {
                    var card = cards.Find(c => c.CardUid == m.CardUid && c.CardSlot >= 0);
                    var update = new PKS_ZC_MONSTERCARD_UPDATE();
                    if (card != null) { card.CardSlot = -1; update.EquipRemoveList.Add(card.CardUid); update.CardList.Add(card); }
                    send(update);
                    send(new PKS_ZC_MONSTERCARD_UNEQUIP { Result = card != null ? PKS_ZC_MONSTERCARD_UNEQUIP.RESULT.SUCCESS : PKS_ZC_MONSTERCARD_UNEQUIP.RESULT.FAIL });
                    return true;
                }
            }
            return false;
        }

        /// <summary>A hunter's deal (QuestArea): one of the cards, into the card list; its id.</summary>
        public int Deal()
        {
            var card = new PKS_ZC_MONSTERCARD_ITEM { CardUid = (int)nextUid++, CardId = HunterCards[dealing.Next(HunterCards.Count)], CardSlot = -1 };
            cards.Add(card);
            var update = new PKS_ZC_MONSTERCARD_UPDATE();
            update.CardList.Add(card);
            send(update);
            return card.CardId;
        }

        void SendWisdom()
        {
            var coins = new PKS_ZC_Currencies();
            coins.Currencies.Add(new PKS_ZC_Coin { CoinNum = 7, Count = wisdom });
            send(coins);
        }

        void AddMount(int typeId)
        {
            var mount = new PKS_ZC_MOUNT_PET { TypeId = typeId, Level = 1, EquipIndex = -1, Uid = nextUid++ };
            mount.InstanceId = (int)mount.Uid;
            mounts.Add(mount);
            var update = new PKS_ZC_UPDATE_MOUNT_PET_LIST();
            update.Pets.Add(mount);
            send(update);
        }

        /// <summary>Three slots at most; deploying takes the first free one.</summary>
        void Fighting(PKS_CZ_PET_FIGHTING m)
        {
            var pet = Find(m.Uid);
            int slot = -1;
            if (pet != null && m.IsFighting)
                for (int i = 0; i < 3 && slot < 0; i++)
                    if (!pets.Exists(p => p.EquipIndex == i)) slot = i;
            bool ok = pet != null && (!m.IsFighting || slot >= 0);
            if (ok) pet.EquipIndex = m.IsFighting ? slot : -1;
            send(new PKS_ZC_PET_FIGHTING { Result = ok ? PKS_ZC_PET_FIGHTING.RESULT.SUCCEED : PKS_ZC_PET_FIGHTING.RESULT.FAIL, Uid = m.Uid, IsFighting = m.IsFighting });
        }

        /// <summary>Pets fed to a pet (of its quality, not deployed) make it its refined form.</summary>
        void Refine(PKS_CZ_PET_GAIN_REINFORCE_EXP m)
        {
            var pet = Find(m.Uid);
            var food = m.PetUids.ConvertAll(Find);
            bool ok = pet != null && Pets[pet.TypeId][3] != 0 && food.Count > 0
                && food.TrueForAll(f => f != null && f != pet && f.EquipIndex < 0 && Pets[f.TypeId][2] == Pets[pet.TypeId][2]);
            if (ok)
            {
                pet.TypeId = Pets[pet.TypeId][3];
                food.ForEach(f => pets.Remove(f));
                var removed = new PKS_ZC_REMOVE_PET();
                removed.Uids.AddRange(m.PetUids);
                send(removed);
            }
            send(new PKS_ZC_PET_GAIN_REINFORCE_EXP { Result = ok ? PKS_ZC_PET_GAIN_REINFORCE_EXP.RESULT.SUCCEED : PKS_ZC_PET_GAIN_REINFORCE_EXP.RESULT.FAIL, TypeId = pet == null ? 0 : pet.TypeId, Pet = pet });
        }

        /// <summary>Each item gives PetExpPerItem; a pet never passes the character's level.</summary>
        void GainExp(PKS_CZ_PET_GAIN_EXP m)
        {
            var pet = Find(m.Uid);
            bool ok = pet != null && pet.Level < level() && Spend(i => i.uid == m.ItemUid);
            if (ok)
            {
                pet.Exp += PetExpPerItem * Math.Max(m.ItemNum, 1);
                while (pet.Level < level() && pet.Level <= LevelExp.Length && pet.Exp >= LevelExp[pet.Level - 1])
                {
                    pet.Exp -= LevelExp[pet.Level - 1];
                    pet.Level++;
                }
            }
            send(new PKS_ZC_PET_GAIN_EXP { Result = ok ? PKS_ZC_PET_GAIN_EXP.RESULT.SUCCEED : PKS_ZC_PET_GAIN_EXP.RESULT.FAIL, Pet = pet });
        }

        /// <summary>Card i goes to slot i (0..5); a card already in a slot leaves it, a card in the wanted slot goes back to the bag.</summary>
        void EquipCards(PKS_CZ_MONSTERCARD_EQUIP m)
        {
            var update = new PKS_ZC_MONSTERCARD_UPDATE();
            bool ok = m.CardUids.Count > 0 && m.CardUids.Count == m.CardSlots.Count;
            for (int i = 0; ok && i < m.CardUids.Count; i++)
            {
                var card = cards.Find(c => c.CardUid == m.CardUids[i]);
                int slot = m.CardSlots[i];
                if (card == null || slot < 0 || slot > 5) { ok = false; break; }
                var old = cards.Find(c => c.CardSlot == slot && c != card);
                if (old != null) { old.CardSlot = -1; update.EquipRemoveList.Add(old.CardUid); update.CardList.Add(old); }
                card.CardSlot = slot;
                update.CardRemoveList.Add(card.CardUid);
                update.EquipList.Add(card);
            }
            if (ok) send(update);
            send(new PKS_ZC_MONSTERCARD_EQUIP { Result = ok ? PKS_ZC_MONSTERCARD_EQUIP.RESULT.SUCCESS : PKS_ZC_MONSTERCARD_EQUIP.RESULT.FAIL });
        }
    }
}
