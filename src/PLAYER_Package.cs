/*
 * Keeps the player's inventory views and quick-action lists on the shared static PLAYER class.
 * InitPackage rebuilds cardDic, a per-Type grouping of inven, and the list queries, treasure
 * lookup and GetSellEquip read that grouping, so they reflect the last rebuild. Capacity
 * properties combine the InventoryMaxCount currency with ConstConfig, InventoryExchangeRate and
 * VIP table values. Forge and conversion helpers turn table rows into lists shaped as result card
 * first, then three material cards. Server requests store a callback in a static field that the
 * matching On handler invokes when the reply arrives, and CheckFastList fills equipDic, moves each
 * slot's best card into fastList, clears equipDic and opens quick panels outside dungeons.
 */
using DataProperty;
using Share;
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;
using static NET;

public static partial class PLAYER
{
    /// <summary>
    /// Rebuilds cardDic from inven. Callers such as GetTreasureCount, OnEquip and
    /// OnNormalQuickEquip run it first so they group the current inventory.
    /// </summary>
    public static void InitPackage()
    {
        cardDic.Clear();
        // With a non-empty inventory, inven is replaced by a new dictionary filled in ascending
        // Order, and the loop below walks it to build the per-type lists.
        if (inven.Count > 0)
        {
            List<CardInfo> allCardInBag = InvenToList(inven);
            OrderSort(allCardInBag);
            inven = ListToInven(allCardInBag);
        }
        foreach (KeyValuePair<ulong, CardInfo> pair in inven)
        {
            // Equipped type-4 cards are left out of cardDic, so the list queries never offer them.
            // Equipped cards of other types stay in.
            if (pair.Value.Type == 4 && pair.Value.IsEquipped)
            {
                continue;
            }

            // The first card of a type creates that type's list, and later cards append to it in
            // walk order.
            if (!cardDic.ContainsKey(pair.Value.Type))
            {
                List<CardInfo> curList = new List<CardInfo>();
                curList.Add(pair.Value);
                cardDic.Add(pair.Value.Type, curList);
            }
            else
            {
                cardDic[pair.Value.Type].Add(pair.Value);
            }
        }

        // Only the type-1 list is re-sorted, moving equipped entries ahead of unequipped ones.
        if (cardDic.ContainsKey(1))
        {
            FashionSort(cardDic[1]);
        }
    }

    

    /// <summary>
    /// Counts to get cnts of treasure can use
    /// </summary>
    public static int GetTreasureCount() {
        // Rebuilds cardDic first. GetTreasure does not, so it uses whatever grouping was last
        // built.
        InitPackage();
        int cnt = 0;
        if (!cardDic.ContainsKey(3)) {
            return cnt;
        }
        // Sums pileNum over type-3 cards with ItemType 6 and ignores levelLimit. For example,
        // stacks of 3 and 2 give 5. GetTreasure also applies a level check, so a nonzero count
        // does not guarantee it returns a card.
        foreach (CardInfo is_card in cardDic[3]){
			if( is_card.ItemType == 6 ){
				cnt+=is_card.pileNum;
			}
		}
        return cnt;
    }
    /// <summary>
    /// Gets the first treasure that can be used
    /// </summary>
    public static CardInfo GetTreasure(){
        // Returns the first qualifying card in the type-3 list's order, or null when there is
        // none. A qualifying card has a non-empty stack and a levelLimit at or below the current
        // actor's level.
        if (!cardDic.ContainsKey(3)) {
            return null;
        }
		foreach (CardInfo is_card in cardDic[3]){
			if( is_card.ItemType == 6 
				&& is_card.pileNum > 0 
				&& is_card.levelLimit <= PLAYER.CurrentActorInfo.level)
			{
				return is_card;
			}
		}
        return null;
    }

    /// <summary>
    /// Copies the dictionary values into a list so OrderSort can reorder them.
    /// </summary>
    private static List<CardInfo> InvenToList(Dictionary<ulong, CardInfo> dic)
    {
        List<CardInfo> list = new List<CardInfo>();
        foreach (CardInfo card in dic.Values)
        {
            list.Add(card);
        }
        return list;
    }

    /// <summary>
    /// Keys each card by its own uid. Dictionary.Add throws ArgumentException if two cards in the
    /// list share a uid.
    /// </summary>
    private static Dictionary<ulong, CardInfo> ListToInven(List<CardInfo> list) {
        Dictionary<ulong, CardInfo> dic = new Dictionary<ulong, CardInfo>();
        foreach (CardInfo card in list) {
            dic.Add(card.uid, card);
        }
        return dic;
    }

    /// <summary>
    /// Bubble sort that swaps only when the right neighbour is equipped and the left is not, so it
    /// is stable within each group. For example, [A, B*, C, D*] passes through [B*, A, D*, C] and
    /// ends as [B*, D*, A, C].
    /// </summary>
    private static void FashionSort(List<CardInfo> list)
    {
        for (int j = list.Count - 1; j > 0; j--)
        {
            for (int i = 0; i < j; i++)
            {
                if ((list[i + 1].IsEquipped && !list[i].IsEquipped))
                {
                    CardInfo temp = list[i];
                    list[i] = list[i + 1];
                    list[i + 1] = temp;

                }
            }
        }

    }

    /// <summary>
    /// Stable bubble sort by ascending Order. It swaps only on a strictly smaller Order, so equal
    /// Orders keep their relative position. Cost is quadratic in the inventory size.
    /// </summary>
    private static void OrderSort(List<CardInfo> list)
    {
        for (int j = list.Count - 1; j > 0; j--)
        {
            for (int i = 0; i < j; i++)
            {
                if (list[i + 1].Order < list[i].Order)
                {
                    CardInfo temp = list[i];
                    list[i] = list[i + 1];
                    list[i + 1] = temp;

                }
            }
        }
    }

    private static void SortList(List<CardInfo> list)
    {
        // Orders type-4 pairs by descending EquipScore and reports every other pair as equal.
        // List.Sort is not stable, so cards that compare equal may change relative position.
        list.Sort(delegate(CardInfo x, CardInfo y)
        {
            if (x.Type == 4 && y.Type == 4)
            {
                if (x.EquipScore > y.EquipScore)
                {
                    return -1;
                }
                else if (x.EquipScore == y.EquipScore)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            return 0;
        });
    }



    /// <summary>
    /// 获取可分解列表 -- 根据道具表中的canDecompose字段判断是否可以进行分解
    /// </summary>
    public static List<CardInfo> DecomposableList()
    {
        // Walks every per-type list in cardDic. The result therefore depends on the last
        // InitPackage and never includes equipped type-4 cards.
        List<CardInfo> list = new List<CardInfo>();
        foreach (KeyValuePair<int, List<CardInfo>> kvp in cardDic)
        {
            foreach (CardInfo card in kvp.Value)
            {
                if (card.CanDecompose)
                {
                    list.Add(card);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// 获取可合成列表
    /// </summary>
    public static List<CardInfo> ComposableList()
    {
        // Same walk over cardDic as DecomposableList, filtering on CanCompose instead.
        List<CardInfo> list = new List<CardInfo>();
        foreach (KeyValuePair<int, List<CardInfo>> kvp in cardDic)
        {
            foreach (CardInfo card in kvp.Value)
            {
                if (card.CanCompose)
                {
                    list.Add(card);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// 获取可出售列表 -- 根据道具表中的canSell字段判断是否可以进行出售
    /// </summary>
    public static List<CardInfo> SellList()
    {
        // Same walk, filtering on CanSell. Equipped cards of types other than 4 can appear,
        // because InitPackage keeps them.
        List<CardInfo> list = new List<CardInfo>();
        foreach (KeyValuePair<int, List<CardInfo>> kvp in cardDic)
        {
            foreach (CardInfo card in kvp.Value)
            {
                if (card.CanSell)
                {
                    list.Add(card);
                }
            }
        }
        return list;
    }


    /// <summary>
    /// 获取背包容量
    /// </summary>
    public static int PackCntMax
    {
        get {
            // Capacity is the InventoryMaxCount currency counter times 5, plus InitialBagLimit
            // from ConstConfig row 1. For example, a counter of 4 and a base of 50 give 4*5+50 =
            // 70.
            Data d = DataListManager.inst.GetData("ConstConfig", 1);
            return Currrencise[CurrenciesType.InventoryMaxCount] * 5 + d.GetInt("InitialBagLimit");
        }
    }


    public static bool CanBuyPack
    {
        get {
            // Compares the computed capacity, not the counter, with the VIP row's
            // InventoryMaxCount. Capacity 70 against a limit of 80 returns true, and equal values
            // return false.
            return PackCntMax < CurrentActorInfo.VIPData.GetInt("InventoryMaxCount");
        }
    }

    /// <summary>
    /// 获取下一个背包扩充需要的背包证数量
    /// </summary>
    public static int PackNeedCert
    {
        get {
            // Reads InventoryExchangeRate row counter+1. For example, with the counter at 4, the
            // cost comes from row 5's VolumeCost.
            int current = Currrencise[CurrenciesType.InventoryMaxCount];
            Data d = DataListManager.inst.GetData("InventoryExchangeRate",current+1);
            return d.GetInt("VolumeCost");
        }
    }

    /// <summary>
    /// 获取当前拥有背包证数量
    /// </summary>
    public static int PackCertCnt
    {
        get
        {
            // The certificate item id comes from VolumeExpansionId. The result is the CurrentCount
            // of the card GetCardByID finds, or 0 when the player has none.
            Data d = DataListManager.inst.GetData("ConstConfig", 1);
            int certId = d.GetInt("VolumeExpansionId");
            CardInfo cert = GetCardByID(certId);
            return cert != null ? cert.CurrentCount : 0;
        }
    }
    /// <summary>
    /// 获取扩充背包需要花费的命石
    /// </summary>
    public static int NeedDiamond
    {
        get {
            Data d = DataListManager.inst.GetData("ConstConfig", 1);
            int price = d.GetInt("VolumeExpansionDiamond");
            // The certificate shortfall is priced at VolumeExpansionDiamond each. For example,
            // needing 5, owning 2 at a price of 20 gives 60. When more certificates are owned than
            // needed, the product is negative.
            int diamond = (PackNeedCert - PackCertCnt) * price;
            return diamond;
        }
    }

    /// <summary>
    /// 购买背包容量
    /// </summary>
    public static void PackBuy(Callback_Request<PKS_ZC_ADD_INVENTORY_COUNT> callback) {
        // The request is sent, then the callback is stored for OnPackBuy. A second call before the
        // reply replaces the stored callback, and the callback stays stored after it runs.
        GAME_REQ.Request_PackBuy();
        callbackPack = callback;
    }

    public static void OnPackBuy(PKS_ZC_ADD_INVENTORY_COUNT msg) {
        // A reply can arrive with no callback stored, in which case nothing is called.
        if (callbackPack != null) {
            callbackPack(msg);
        }
    }

    /// <summary>
    /// 检查是否有足够的包裹容量可以容纳count件物品
    /// </summary>
    public static bool CheckPackageVolume(int count) {
        // With 65 used slots and capacity 70, count 5 gives 70 <= 70, which is true, while count 6
        // gives false.
        return (GetPackgeItemCnt() + count) <= PackCntMax;
    }

    /// <summary>
    /// 获取包裹内物品的数量
    /// </summary>
    public static int GetPackgeItemCnt() {
        // Counts entries, not pileNum, so a stack of 99 takes one slot. Equipped cards and all
        // type-1 cards are skipped. It reads inven directly, so no InitPackage is needed.
        int itemPack = 0;
        foreach (CardInfo card in inven.Values) {
            if (card.IsEquipped || card.Type == 1) {
                continue;
            }
            itemPack++;
        }
        return itemPack;
    }

    /// <summary>
    /// 检查背包是否有足够空间装下材料
    /// </summary>
    public static bool IsRestPackageEnough(CardInfo target)
    {
        // Uses the same slot counting as GetPackgeItemCnt, and the loop keeps counting after a
        // type_id match.
        bool enough = true;
        bool alreadyHas = false;
        int num = 0;
        foreach (CardInfo card in inven.Values)
        {
            if (card.IsEquipped || card.Type == 1)
            {
                continue;
            }
            if (card.type_id == target.type_id)
            {
                alreadyHas = true;
            }
            num++;
        }
        // A target whose type_id already has a stack is assumed to fit, and pileNum is not
        // consulted. Otherwise it fits only while used slots are below capacity. For example, 70
        // used of 70 gives false without a matching stack and true with one.
        if (((!alreadyHas) && (num >= PackCntMax)))
        {
            enough = false;
        }
        return enough;
    }

    /// <summary>
    /// 获得锻造材料所需个数
    /// </summary>
    public static CardInfo GetForgeMaterial(int matID, int needCnt) {
        // Builds a new CardInfo from the Card table row instead of returning the inventory card.
        // It copies only pileNum (0 when the player has none) and sets ForgeNeedCnt, so changes to
        // the result leave the inventory card untouched.
        CardInfo c = GetCardByID(matID);
        Data dataCard = DataListManager.inst.GetData("Card", matID);
        CardInfo card = new CardInfo(dataCard);
        if (c == null) {
            card.pileNum = 0;
        }
        else {
            card.pileNum = c.pileNum;
        }
        card.ForgeNeedCnt = needCnt;
        return card;
    }

    /// <summary>
    /// Returns null when no row matches. Otherwise it returns [result, item1, item2, item3], and
    /// the three material cards are also added to the result's forgeMatList.
    /// </summary>
    public static List<CardInfo> GetCardsFromScroll(CardInfo scrollCard)
    {
        List<CardInfo> list = new List<CardInfo>();
        DataList forgeList = DataListManager.inst.GetDataList("EquipForge");
        Data dataCard = null;
        Data data = null;
        bool found = false;
        foreach (Data d in forgeList.AllData.Values)
        {
            // data and dataCard live outside the loop, so after the break they still hold the
            // matching row and its result card.
            data = d;

            // The result card is looked up in the Card table with the forge row's own ID. The
            // first row in AllData enumeration order that uses the scroll and passes the job check
            // wins.
            dataCard = DataListManager.inst.GetData("Card", data.ID);
            if (scrollCard.type_id == data.GetInt("item1") || scrollCard.type_id == data.GetInt("item2") || scrollCard.type_id == data.GetInt("item3"))//如果是此卷轴能锻造的装备
            {
                if (CurrentActorInfo.CheckJobLimit(dataCard.GetString("jobLimit")))
                {
                    found = true;
                    break;
                }
            }
        }
        if (!found) {
            return null;
        }
        // The result card's Evolution_Price comes from the forge row's price column.
        CardInfo resultCard = new CardInfo(dataCard);
        resultCard.Evolution_Price = data.GetInt("price");
        list.Add(resultCard);

        CardInfo mat0 = GetForgeMaterial(data.GetInt("item1"), data.GetInt("count1"));
        list.Add(mat0);        
        list[0].forgeMatList.Add(mat0);

        CardInfo mat1 = GetForgeMaterial(data.GetInt("item2"), data.GetInt("count2"));
        list.Add(mat1);
        list[0].forgeMatList.Add(mat1);

        CardInfo mat2 = GetForgeMaterial(data.GetInt("item3"), data.GetInt("count3"));
        list.Add(mat2);
        list[0].forgeMatList.Add(mat2);

        return list;
    }

    public static Dictionary<int, List<CardInfo>> GetCardsFromChristmasGifts() {
        // Produces one entry per CardConversion row, keyed by its index j. Each entry is [result,
        // mat1, mat2, mat3], built fresh from the Card table with giftCombineNeedCnt taken from
        // count, count1, count2 and count3. The inventory is not consulted.
        Dictionary<int, List<CardInfo>> giftsDic = new Dictionary<int, List<CardInfo>>();
        DataList data = DataListManager.inst.GetDataList("CardConversion");
		for (int j = 0; j < data.Count; j++) {
			Data item = data.GetByIndex(j);
            List<CardInfo> list = new List<CardInfo>();
            CardInfo result = new CardInfo(DataListManager.inst.GetData("Card", item.ID));
            CardInfo mat1 = new CardInfo(DataListManager.inst.GetData("Card", item.GetInt("item1")));
            CardInfo mat2 = new CardInfo(DataListManager.inst.GetData("Card", item.GetInt("item2")));
            CardInfo mat3 = new CardInfo(DataListManager.inst.GetData("Card", item.GetInt("item3")));
            result.giftCombineNeedCnt = item.GetInt("count");
            mat1.giftCombineNeedCnt = item.GetInt("count1");
            mat2.giftCombineNeedCnt = item.GetInt("count2");
            mat3.giftCombineNeedCnt = item.GetInt("count3");
            list.Add(result);
            list.Add(mat1);
            list.Add(mat2);
            list.Add(mat3);
            giftsDic.Add(j, list);
		}
        return giftsDic;
    }

    /// <summary>
    /// 获取制作item所需的原料在包裹里的数量
    /// </summary>
    public static int GetMatCntInPackage(int mat)
    {
        // Returns the pileNum of the single card GetCardByID yields, or 0 when it yields null.
        CardInfo c = GetCardByID(mat);
        if (c == null)
            return 0;
        else
        {
            return c.pileNum;
        }
    }

    /// <summary>
    /// 获取合成材料数量 -- 合成礼包
    /// </summary>
    public static List<int> GetCombineMaterialCnts()
    {
        List<int> cnts = new List<int>();
        DataList data = DataListManager.inst.GetDataList("CardConversion");
        // Only the CardConversion row at index 0 is read. Counts come back in item1, item2, item3
        // order, and an empty table gives an empty list.
        if (data.Count > 0)
        {
            Data d = data.GetByIndex(0);
            cnts.Add(GetMatCntInPackage(d.GetInt("item1")));
            cnts.Add(GetMatCntInPackage(d.GetInt("item2")));
            cnts.Add(GetMatCntInPackage(d.GetInt("item3")));
        }
        return cnts;
    }

    /// <summary>
    /// 获取合成材料物品id -- 合成礼包
    /// </summary>
    public static List<int> GetCombineMaterialIDs()
    {
        List<int> cnts = new List<int>();
        DataList data = DataListManager.inst.GetDataList("CardConversion");
        // Reads the same row in the same order, so index k here matches index k of
        // GetCombineMaterialCnts.
        if (data.Count > 0)
        {
            Data d = data.GetByIndex(0);
            cnts.Add(d.GetInt("item1"));
            cnts.Add(d.GetInt("item2"));
            cnts.Add(d.GetInt("item3"));
        }
        return cnts;
    }

    /// <summary>
    /// 检查是否可以锻造
    /// </summary>
    public static List<CardInfo> CheckShowForge(List<CardInfo> list)
    {
        DataList forgeList = DataListManager.inst.GetDataList("EquipForge");

        List<CardInfo> matList = new List<CardInfo>();
        bool c1 = false;
        bool c2 = false;
        bool c3 = false;
        // Candidate materials are the inventory cards flagged IsForgeMat.
        foreach (CardInfo card in inven.Values) {//遍历可见材料
            if (card.IsForgeMat) {
                matList.Add(card);
            }
        }
        List<CardInfo> resultlist = null;
        foreach (Data item in forgeList.AllData.Values)
        {
            int it1 = item.GetInt("item1");
            int it2 = item.GetInt("item2");
            int it3 = item.GetInt("item3");
            int c_1 = item.GetInt("count1");
            int c_2 = item.GetInt("count2");
            int c_3 = item.GetInt("count3");


            Data dataCard = DataListManager.inst.GetData("Card", item.ID);
            CardInfo res = new CardInfo(dataCard);

            // Type-4, ItemType-0 results are skipped when the actor's job cannot use them. Other
            // results get no job check, unlike GetCardsFromScroll, which checks every result.
            if (res != null && res.Type == 4 && res.ItemType == 0 && !CurrentActorInfo.CheckJobLimit(res.jobLimit))
            {
                continue;
            }
            else
            {
                // Flags and picked stacks reset for each row, so a partial match from an earlier
                // row cannot complete a later one.
                c3 = c2 = c1 = false;
                CardInfo c_cd1 = null;
                CardInfo c_cd2 = null;
                CardInfo c_cd3 = null;
                for (int i = 0; i < matList.Count; i++) {
                    CardInfo cd = matList[i];
                    // Each requirement must be met by one stack, and stacks are not summed. For
                    // example, needing 5 with stacks of 3 and 4 fails. When several stacks
                    // qualify, the last one in matList is kept.
                    if (cd.type_id == it1 && cd.pileNum >= c_1) {
                        c1 = true;
                        c_cd1 = cd;
                    }
                    if (cd.type_id == it2 && cd.pileNum >= c_2) {
                        c2 = true;
                        c_cd2 = cd;
                    }
                    if (cd.type_id == it3 && cd.pileNum >= c_3) {
                        c3 = true;
                        c_cd3 = cd;
                    }
                }
                // The first row whose three requirements are all met is returned. If none is met,
                // the method falls through to null.
                if (c1 && c2 && c3) {
                    resultlist = new List<CardInfo>();
                    
                    res.Evolution_Price = item.GetInt("price");
                    resultlist.Add(res);

                    // ForgeNeedCnt is written onto the live inventory card, not a copy, so the
                    // value stays on that card after this returns.
                    c_cd1.ForgeNeedCnt = c_1;
                    CardInfo mat0 = c_cd1;
                    resultlist.Add(mat0);
                    resultlist[0].forgeMatList.Add(mat0);

                    c_cd2.ForgeNeedCnt = c_2;
                    CardInfo mat1 = c_cd2;
					resultlist.Add(mat1);
                    resultlist[0].forgeMatList.Add(mat1);

                    c_cd3.ForgeNeedCnt = c_3;
                    CardInfo mat2 = c_cd3;
                    resultlist.Add(mat2);
                    resultlist[0].forgeMatList.Add(mat2);

                    return resultlist;
                }
            }
        }
        return null;
    }

    public static Dictionary<int, List<CardInfo>> GetCardsFromMaterial(int mat_id)
    {
        // For every EquipForge row that uses mat_id in any slot, builds [result, item1, item2,
        // item3] in the same shape as GetCardsFromScroll.
        Dictionary<int, List<CardInfo>> _dic = new Dictionary<int, List<CardInfo>>();
        DataList forgeList = DataListManager.inst.GetDataList("EquipForge");
        foreach (Data item in forgeList.AllData.Values)
        {
            Data data = item;
            if (mat_id == data.GetInt("item1") || mat_id == data.GetInt("item2") || mat_id == data.GetInt("item3"))
            {
                List<CardInfo> list = new List<CardInfo>();
                Data dataCard = DataListManager.inst.GetData("Card", data.ID);

                // Uses the same job filter as CheckShowForge, applied only to type-4, ItemType-0
                // results.
                if (dataCard.GetInt("Type") == 4 && dataCard.GetInt("ItemType") == 0 && !CurrentActorInfo.CheckJobLimit(dataCard.GetString("jobLimit")))
                {
                    continue;
                }
                CardInfo resultCard = new CardInfo(dataCard);

                resultCard.Evolution_Price = data.GetInt("price");
                list.Add(resultCard);
                CardInfo mat0 = GetForgeMaterial(data.GetInt("item1"), data.GetInt("count1"));
                list.Add(mat0);
                list[0].forgeMatList.Add(mat0);
                CardInfo mat1 = GetForgeMaterial(data.GetInt("item2"), data.GetInt("count2"));
                list.Add(mat1);
                list[0].forgeMatList.Add(mat1);
                CardInfo mat2 = GetForgeMaterial(data.GetInt("item3"), data.GetInt("count3"));
                list.Add(mat2);
                list[0].forgeMatList.Add(mat2);
                // Entries are keyed by list[1].type_id, which is the row's item1 id.
                // Dictionary.Add throws ArgumentException when two matching rows share the same
                // item1.
                _dic.Add(list[1].type_id, list);
            }
        }
        return _dic;
    }
    /// <summary>
    /// 穿上装备
    /// </summary>
    public static void OnEquip(PKS_ZC_CARD_EQUIP msg)
    {
        // Rebuilds cardDic from inven before passing the message to curCard, then invalidates the
        // package panel so it redraws.
        InitPackage();
        curCard.OnEquip(msg);
        Panel_PackageNew p = UI.GetPanel<Panel_PackageNew>();
        p.Invalidate();
    }
    /// <summary>
    /// 卸载装备
    /// </summary>
    public static void OnUnequip(PKS_ZC_CARD_UNEQUIP msg)
    {
        // Follows the same order as OnEquip: rebuild, delegate to curCard, then refresh the panel.
        InitPackage();
        curCard.OnUnequip(msg);
        Panel_PackageNew p = UI.GetPanel<Panel_PackageNew>();
        p.Invalidate();
    }

    public static void OnSell(PKS_ZC_CARD_REMOVE msg) {
        // With a current card, the reply goes to it. Otherwise it is treated as a bulk-sale reply
        // and routed to the callback stored by Sell.
        if (curCard != null) {
            curCard.OnSell(msg);
        } else {
            OnSellAll(msg);
        }
    }

    public static List<ulong> GetRecommendList()
    {
        int max = 6;
        List<ulong> new_list = new List<ulong>();
        // Checks equipSlots 0 to 5. An occupied slot takes type-4 cards of the equipped card's
        // ItemType with a strictly higher EquipScore. An empty slot at index i takes type-4 cards
        // whose ItemType equals i.
        for (int i = 0; i < max; i++)
        {
            CardInfo otCard = GetCardByUID(equipSlots[i]);
            List<EquipInfo> tmpList = new List<EquipInfo>();
            if (otCard != null)
            {
                foreach (CardInfo card in inven.Values)
                {
                    if (card.Type == 4 && card.ItemType == otCard.ItemType && card.EquipScore > otCard.EquipScore)
                    {
                        EquipInfo eInfo = new EquipInfo(card.EquipScore, card.PowerScore, card.uid);
                        tmpList.Add(eInfo);
                    }
                }
            }
            else
            {
                foreach (CardInfo card in inven.Values)
                {
                    if (card.Type == 4 && card.ItemType == i)
                    {
                        EquipInfo eInfo = new EquipInfo(card.EquipScore, card.PowerScore, card.uid);
                        tmpList.Add(eInfo);
                    }
                }
            }

            List<EquipInfo> eInfoList = new List<EquipInfo>(tmpList);
            // Sorts candidates by descending BasicScore, breaking ties with descending EquipScore.
            eInfoList.Sort(delegate(EquipInfo s1, EquipInfo s2)
            {
                int result = s2.BasicScore.CompareTo(s1.BasicScore);
                if (result == 0)
                {
                    result = s2.EquipScore.CompareTo(s1.EquipScore);
                }
                return result;
            });

            // Adds the top candidate plus every following candidate tied on both scores, stopping
            // at the first strictly lower one. For example, [A(10,5), B(10,5), C(8,3)] adds A and
            // B. An empty candidate list adds nothing.
            for (int j = 0; j < eInfoList.Count; j++)
            {
                int nIndex = j + 1;
                if (nIndex >= eInfoList.Count)
                {
                    new_list.Add(eInfoList[j].Uid);
                    break;
                }
                else
                {
                    if (eInfoList[nIndex].BasicScore < eInfoList[j].BasicScore)
                    {
                        new_list.Add(eInfoList[j].Uid);
                        break;
                    }
                    else if (eInfoList[nIndex].BasicScore == eInfoList[j].BasicScore)
                    {
                        if (eInfoList[nIndex].EquipScore < eInfoList[j].EquipScore)
                        {
                            new_list.Add(eInfoList[j].Uid);
                            break;
                        }
                        else if (eInfoList[nIndex].EquipScore == eInfoList[j].EquipScore)
                        {
                            new_list.Add(eInfoList[j].Uid);
                        }
                    }
                }
            }
        }
        return new_list;
    }

    /// <summary>
    /// 获取当前背包中稀有度小于等于3的装备/符石
    /// </summary>
    public static List<CardInfo> GetSellEquip()
    {
        // Reads cardDic, so equipped type-4 cards are never returned.
        List<CardInfo> tmpList = new List<CardInfo>();
        int quality = 3;
        int iType = 102;
        foreach (KeyValuePair<int, List<CardInfo>> kvp in cardDic)
        {
            foreach (CardInfo card in kvp.Value)
            {
                if (card.Type == 4 && card.Quality <= quality)
                {

                    tmpList.Add(card);
                }
                // Each card has a single Type, so a card passes at most one of the two checks and
                // is added once.
                if (card.Type == 3 && card.ItemType == iType)
                {
                    tmpList.Add(card);
                }
            }
        }
        return tmpList;
    }

    /// <summary>
    /// 出售物品给服务器
    /// </summary>
    public static void Sell(List<CardInfo> list, Callback_Request<PKS_ZC_CARD_REMOVE> callback)
    {
        // All uids go out in one ItemSell request. The callback is stored for OnSellAll, which
        // OnSell reaches only when curCard is null.
        List<ulong> uidList = new List<ulong>();
        foreach (CardInfo cd in list)
        {
            uidList.Add(cd.uid);
        }
        GAME_REQ.ItemSell(uidList);
        callbackSellAll = callback;
    }
    public static void OnSellAll(PKS_ZC_CARD_REMOVE msg) {
        if (callbackSellAll != null) {
            callbackSellAll(msg);
        }
    }

    public static void CheckFastList(QuickEquipMode mode , List<CardInfo> item = null) {
        // With no current actor, a delayed QUICKEQUIP refresh is queued and nothing else runs.
        if (CurrentActor == null) {
            UI.DelayReflushUIMsg delayMsg = new UI.DelayReflushUIMsg(UI.DelayType.QUICKEQUIP);
            UI.DelayReflushQue.Enqueue(delayMsg);
            return;
        }
        // NewItem evaluates only the given items. OnLine rescans all type-4 cards, then adds
        // unlock-ready items. UnEquip rescans only item[0]'s slot, so that mode needs a non-empty
        // item list.
        if (mode == QuickEquipMode.NewItem) {
            NewItemEquip(item);
        } else if (mode == QuickEquipMode.OnLine) {
            OnNormalQuickEquip();
            NewItemNeedUnLock();
        } else if (mode == QuickEquipMode.UnEquip) {
            OnNormalQuickEquip(item[0].ItemType);
        }
        // Keeps the GetBest pick per slot, using the shared equipBest field, and adds it to
        // fastList only if absent. equipDic is then cleared so the next call starts empty, while
        // fastList is not cleared here.
        foreach (KeyValuePair<int, List<CardInfo>> pair in equipDic) {
            equipBest = GetBest(pair.Value);
            if (equipBest != null && !fastList.Contains(equipBest)) {
                fastList.Add(equipBest);
            }
        }
        equipDic.Clear();
        // Only fastList's first entry is shown. Nothing opens inside a dungeon or while the panel
        // is already visible, but the entries remain in fastList.
        if (fastList.Count > 0 && !IsInDungeon && !UI.IsPanelVisible<Panel_EquipFast>())
        {
            Panel_EquipFast flash = UI.GetPanel<Panel_EquipFast>();
            flash.Init(fastList[0], 0);
            flash.SetVisible(true);
        }
        // Gated on matForgeList being non-empty. CheckShowForge then picks its materials from
        // inven.
        if (matForgeList.Count > 0 && !IsInDungeon && !UI.IsPanelVisible<Panel_ForgeFast>()){
            List<CardInfo> cardlist = CheckShowForge(matForgeList);
            if (cardlist != null) {
                Panel_ForgeFast flash = UI.GetPanel<Panel_ForgeFast>();
                flash.Init(cardlist);
                flash.SetVisible(true);
            }
        }
    }

    private static void OnNormalQuickEquip(int slotID = -1)
    {
        // The rebuild excludes equipped type-4 cards, so only unequipped items become candidates.
        // Scores are not compared with the equipped item here; GetBest decides later.
        InitPackage();
        if (cardDic.ContainsKey(4))
        {
            foreach (CardInfo card in cardDic[4])
            {
                if (slotID != -1)
                {
                    // With a slot given, only cards of that ItemType that pass LevelCondition are
                    // grouped. With -1, every qualifying card is grouped under its ItemType.
                    if (card.ItemType == slotID)
                    {
                        if (card.LevelCondition)
                        {
                            if (!equipDic.ContainsKey(slotID))
                            {
                                equipDic.Add(slotID, new List<CardInfo>());
                            }
                            equipDic[slotID].Add(card);
                        }
                    }
                }
                else
                {
                    if (card.LevelCondition)
                    {
                        if (equipDic.ContainsKey(card.ItemType))
                        {
                            equipDic[card.ItemType].Add(card);
                        }
                        else
                        {
                            List<CardInfo> tempList = new List<CardInfo>();
                            tempList.Add(card);
                            equipDic.Add(card.ItemType, tempList);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 快捷栏装备 -- 获取背包里符合条件的装备
    /// </summary>
    private static void NewItemEquip(List<CardInfo> items)
    {
        foreach (CardInfo card in items)
        {
            if (card.Type == 4)
            {
                // equipSlots is indexed by ItemType, and 0 means the slot is empty. An occupied
                // slot admits the card only if its EquipScore beats the equipped card and
                // LevelCondition holds.
                if (equipSlots[card.ItemType] != 0)
                {
                    CardInfo equip = GetCardByUID(equipSlots[card.ItemType]);
                    if (card.EquipScore > equip.EquipScore && card.LevelCondition)
                    {
                        if (!equipDic.ContainsKey(card.ItemType))
                        {
                            equipDic.Add(card.ItemType, new List<CardInfo>());
                        }
                        equipDic[card.ItemType].Add(card);
                    }
                }
                else
                {
                    // An empty slot admits the new card without a LevelCondition check.
                    if (!equipDic.ContainsKey(card.ItemType))
                    {
                        equipDic.Add(card.ItemType, new List<CardInfo>());
                    }
                    equipDic[card.ItemType].Add(card);
                }
            }
            else if (card.Type == 3 && card.IsConsumableCanUse && card.ItemType != 6 && card.NeedUnlock == false
                     && card.ID != DEF.PVPExpTicket && card.ItemType != 7 && card.ItemType != 8
                || card.Type == 1) {
                // && binds tighter than ||, so every type-1 card reaches here whatever the other
                // conditions say. Cards that pass the level check go straight to fastList,
                // skipping the per-slot best selection.
                if (card.LevelCondition)
                {
                    fastList.Add(card);
                }
            }
        }
    }

    /// <summary>
    /// 快捷栏装备 -- 添加需要解锁的道具
    /// </summary>
    private static void NewItemNeedUnLock()
    {
        // Reads cardDic as last built. In OnLine mode, OnNormalQuickEquip rebuilds it just before
        // this runs.
        if (cardDic.ContainsKey(3))
        {
            foreach (CardInfo card in cardDic[3])
            {
                // An item qualifies once the synced server time reaches its TotalUnlockTime and
                // LevelCondition holds. Items already in fastList are skipped.
                if (card.LevelCondition && card.NeedUnlock && Singleton<RefreshTimer>.inst.GetSyncTime() >= card.TotalUnlockTime)
                {
                    if (!fastList.Contains(card))
                    {
                        fastList.Add(card);
                    }
                }
            }
        }
    }
}
