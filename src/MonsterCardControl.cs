/*
 * Keeps the client-side state of the player's monster cards in static collections: unequipped
 * cards keyed by uid in monsterCardDic, six equip slots in equipedList, and a handbook of
 * catalogue cards. Init rebuilds everything from a full server snapshot, and UpdateMonsterCard
 * applies incremental changes; both re-sort the uid dictionary. Equip, unequip and reinforce
 * replies come back through OnEquip, OnUnequip and OnReInforce. They are routed either to
 * CurMonsterCard or to the callback stored by EquipAll. EquipAll first unequips every slot, counts
 * the replies in OnUnequip, then requests the best cards for the slots the player's level unlocks.
 */
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;
using static NET;

public static class MonsterCardControl
{
    public static System.Action OnRefreshUI;
    /// <summary>
    /// Card that receives equip and unequip replies through its own EquipResult and UnequipResult;
    /// when null, equip replies go to this class's EquipResult instead.
    /// </summary>
    static IMonsterCard_ItemInfo curMonsterCard;

    /// <summary>
    /// Both reinforce delegates are invoked from OnReInforce after a successful reinforce, chosen
    /// by whether the upgrade panel is visible.
    /// </summary>
    public delegate void OnReInforceReflush();
    public static OnReInforceReflush ReinforceReflush;
    public static OnReInforceReflush AllReinforceReflush;

    /// <summary>
    /// Cards keyed by uid, filled from the snapshot's CardList and kept in the order DictionarySort
    /// re-adds them.
    /// </summary>
    public static Dictionary<int , IMonsterCard_ItemInfo> monsterCardDic = new Dictionary<int, IMonsterCard_ItemInfo>();
    /// <summary>
    /// One entry per slot index 0 to 5, filled from EquipList using each item's CardSlot; empty
    /// slots are null.
    /// </summary>
    public static IMonsterCard_ItemInfo[] equipedList = new IMonsterCard_ItemInfo[6];
    /// <summary>
    /// Catalogue cards keyed by card ID, rebuilt by InitBookList on every Init.
    /// </summary>
    public static Dictionary<int , IMonsterCard_ItemInfo> handBookDic = new Dictionary<int, IMonsterCard_ItemInfo>();
    public static IMonsterCard_ItemInfo CurMonsterCard
    {
        get
        {
            return curMonsterCard;
        }
        set
        {
            curMonsterCard = value;
        }
    }

    /// <summary>
    /// Clear runs first because the dictionary Add calls throw on a duplicate key, and equip slots
    /// that this snapshot omits must end up empty.
    /// </summary>
    public static void Init(PKS_ZC_MONSTERCARD_INFO msg)
    {
        Clear();
        foreach(PKS_ZC_MONSTERCARD_ITEM t in msg.CardList)
        {
            IMonsterCard_ItemInfo card = new MonsterCard_ItemInfo(t.CardUid, t.CardId);
            card.Exp = t.CardExp;
            AddCardToDic(card);
        }

        // Sorting happens before equipped cards are placed, and equipped cards are never added to
        // monsterCardDic.
        DictionarySort(monsterCardDic);

        foreach(PKS_ZC_MONSTERCARD_ITEM t in msg.EquipList)
        {
            IMonsterCard_ItemInfo card = new MonsterCard_ItemInfo(t.CardUid, t.CardId);
            card.Exp = t.CardExp;
            card.SlotIndex = t.CardSlot;
            // CardSlot indexes the six-element array directly, so a slot outside 0 to 5 throws.
            equipedList[t.CardSlot] = card;
        }

        InitBookList();
    }

    static void DictionarySort(Dictionary<int , IMonsterCard_ItemInfo> dic)
    {
        if(dic.Count > 0)
        {
            List<KeyValuePair<int, IMonsterCard_ItemInfo>> list = new List<KeyValuePair<int, IMonsterCard_ItemInfo>>(dic);

            // Orders higher quality first, then higher star, then higher ID; for example, a
            // quality 4 card precedes any quality 3 card, and equal quality and star fall back to
            // the larger ID.
            list.Sort(
                delegate (KeyValuePair<int, IMonsterCard_ItemInfo> m1, KeyValuePair<int, IMonsterCard_ItemInfo> m2)
                {
                    if (m2.Value.MyQuality > m1.Value.MyQuality)
                    {
                        return 1;
                    }
                    else if (m2.Value.MyQuality == m1.Value.MyQuality)
                    {
                        if (m2.Value.Star > m1.Value.Star)
                        {
                            return 1;
                        }
                        else if (m2.Value.Star == m1.Value.Star)
                        {
                            if (m2.Value.ID > m1.Value.ID)
                            {
                                return 1;
                            }
                            else if (m2.Value.ID == m1.Value.ID)
                            {
                                return 0;
                            }
                            else
                            {
                                return -1;
                            }
                        }
                        else
                        {
                            return -1;
                        }
                    }
                    else
                    {
                        return -1;
                    }
                }
            );

            // Clears and re-adds the entries in sorted order, so enumeration in GetEquipDic and
            // ReInforceAll walks the cards best first.
            dic.Clear();

            foreach (var item in list)
            {
                dic.Add(item.Key, item.Value);
            }
        }
    }

    static void AddToHandBookDic(IMonsterCard_ItemInfo card)
    {
        handBookDic.Add(card.ID, card);
    }

    static void Clear()
    {
        monsterCardDic.Clear();
        for(int i=0; i<equipedList.Length; i++)
        {
            equipedList[i] = null;
        }

        handBookDic.Clear();
        curMonsterCard = null;
    }

    /// <summary>
    /// Creates a uid-less card for every "MonsterCard" row with Grade 6 and Quality 4, keyed by row
    /// ID; two such rows with the same ID would make Add throw.
    /// </summary>
    static void InitBookList()
    {
        DataProperty.DataList datares = DataProperty.DataListManager.inst.GetDataList("MonsterCard");
        for(int i=0; i<datares.Count; i++)
        {
            DataProperty.Data mData = datares.GetByIndex(i);
            if(mData.GetInt("Grade") == 6 && mData.GetInt("Quality") == 4)
            {
                IMonsterCard_ItemInfo card = new MonsterCard_ItemInfo(mData.ID);
                AddToHandBookDic(card);
            }
        }
    }

    static bool HandBookContainsCard(int card_id)
    {
        return handBookDic.ContainsKey(card_id);
    }

    /// <summary>
    /// Dictionary.Add throws if the uid is already present, so callers remove or Clear before
    /// re-adding.
    /// </summary>
    static void AddCardToDic(IMonsterCard_ItemInfo card)
    {
        monsterCardDic.Add(card.Uid, card);
    }

    /// <summary>
    /// Walks the chain of Next stages starting one past cur, spending experience on each stage's
    /// GrowExp, and returns the stage where the experience runs out. For example, with exp 250,
    /// where the first next stage needs 100 and the following one needs 200, 250 becomes 150, the
    /// walk moves on, and 150 becomes −50 on the second stage, which is returned.
    /// </summary>
    public static MonsterCard_ItemInfo GetHighestNextStageCard(IMonsterCard_ItemInfo cur, int responseExp=-1)
    {
        int curExp = cur.Exp;
        // The default of −1 means the card's own Exp is used; any other value replaces it.
        if (responseExp != -1)
        {
            curExp = responseExp;
        }
        DataProperty.Data mdata = null;
        mdata = DataProperty.DataListManager.inst.GetData("MonsterCard", cur.MData.GetInt("Next"));
        // With zero or negative experience the loop never runs and the immediate next stage is
        // returned.
        while (curExp > 0)
        {
            curExp -= mdata.GetInt("GrowExp");
            if (curExp <= 0)
            {
                break;
            }

            // A Next value of −7 ends the walk on the current stage, even if experience is left
            // over.
            if (mdata.GetInt("Next") == -7)
            {
                break;
            }

            mdata = DataProperty.DataListManager.inst.GetData("MonsterCard", mdata.GetInt("Next"));
        }
        return new MonsterCard_ItemInfo(mdata);
    }

    /// <summary>
    /// Returns 1 as soon as any owned or equipped card has this ID, otherwise 0; it does not add up
    /// duplicates.
    /// </summary>
    public static int GetTotalCnt(int card_id)
    {
        int cnt = 0;
        foreach(MonsterCard_ItemInfo card in monsterCardDic.Values)
        {
            if(card.ID == card_id)
            {
                return 1;
            }
        }

        foreach(IMonsterCard_ItemInfo card in equipedList)
        {
            if (card != null && card.ID == card_id)
            {
                return 1;
            }
        }
        return cnt;
    }

    /// <summary>
    /// Searches unequipped cards first, then the slots, and returns the first card with a matching
    /// ID, or null.
    /// </summary>
    public static IMonsterCard_ItemInfo GetCard(int card_id)
    {
        foreach (MonsterCard_ItemInfo card in monsterCardDic.Values)
        {
            if (card.ID == card_id)
            {
                return card;
            }
        }

        foreach (IMonsterCard_ItemInfo card in equipedList)
        {
            if (card != null && card.ID == card_id)
            {
                return card;
            }
        }

        return null;
    }

    /// <summary>
    /// Refuses if a card in any other slot has the same Race; the card already in slotIdx is
    /// ignored, so replacing a card in its own slot is allowed.
    /// </summary>
    public static bool CanEquip(IMonsterCard_ItemInfo card, int slotIdx)
    {
        foreach (IMonsterCard_ItemInfo c in equipedList)
            if (c != null && c.SlotIndex != slotIdx && c.Race == card.Race)
                return false;

        return true;
    }

    /// <summary>
    /// Set by EquipAll while the unequip replies it caused are still pending; unequipCount holds
    /// how many replies are outstanding.
    /// </summary>
    static bool needUnequip = false;
    static int unequipCount = 0;

    /// <summary>
    /// Applies the steps in a fixed order: card upserts, equip upserts, card removals by uid, then
    /// slot removals by uid. After that it re-sorts, so a uid listed for both update and removal
    /// ends up removed.
    /// </summary>
    public static void UpdateMonsterCard(PKS_ZC_MONSTERCARD_UPDATE msg)
    {
        for(int i=0; i<msg.CardList.Count; i++)
        {
            UpdateCard(msg.CardList[i]);
        }
        for(int i=0; i<msg.EquipList.Count; i++)
        {
            UpdateEquipCard(msg.EquipList[i]);
        }

        for(int i=0; i<msg.CardRemoveList.Count; i++)
        {
            monsterCardDic.Remove(msg.CardRemoveList[i]);
        }
        for(int i=0; i<msg.EquipRemoveList.Count; i++)
        {
            RemoveEquipCard(msg.EquipRemoveList[i]);
        }

        DictionarySort(monsterCardDic);
    }

    /// <summary>
    /// An existing card keeps its instance and only gets the new Exp. If the server reports a
    /// different card ID, the entry is replaced with a new instance so its data row is reloaded.
    /// </summary>
    static void UpdateCard(PKS_ZC_MONSTERCARD_ITEM item)
    {
        if (monsterCardDic.ContainsKey(item.CardUid))
        {
            monsterCardDic[item.CardUid].Exp = item.CardExp;
            if(monsterCardDic[item.CardUid].ID != item.CardId)
            {
                monsterCardDic.Remove(item.CardUid);
                IMonsterCard_ItemInfo card = new MonsterCard_ItemInfo(item.CardUid, item.CardId);
                card.Exp = item.CardExp;
                AddCardToDic(card);
            }
        }
        else
        {
            IMonsterCard_ItemInfo card = new MonsterCard_ItemInfo(item.CardUid, item.CardId);
            card.Exp = item.CardExp;
            AddCardToDic(card);
        }
    }

    /// <summary>
    /// Clears every slot that holds the uid, not just the first.
    /// </summary>
    static void RemoveEquipCard(int uid)
    {
        for(int i=0; i<equipedList.Length; i++)
        {
            if(equipedList[i] != null && uid == equipedList[i].Uid)
            {
                equipedList[i] = null;
            }
        }
    }

    /// <summary>
    /// When the uid is already in a slot and its ID changed, a rebuilt card is written to the slot
    /// the message names. When the ID is unchanged, Exp and SlotIndex are updated in place.
    /// </summary>
    static void UpdateEquipCard(PKS_ZC_MONSTERCARD_ITEM item)
    {
        bool isExist = false;
        for(int i=0; i<equipedList.Length; i++)
        {
            if(equipedList[i]!=null && equipedList[i].Uid == item.CardUid)
            {
                isExist = true;
                if (equipedList[i].ID != item.CardId)
                {
                    IMonsterCard_ItemInfo card = new MonsterCard_ItemInfo(item.CardUid, item.CardId);
                    card.Exp = item.CardExp;
                    card.SlotIndex = item.CardSlot;
                    equipedList[item.CardSlot] = card;
                }
                else
                {
                    equipedList[i].Exp = item.CardExp;
                    equipedList[i].SlotIndex = item.CardSlot;
                }
            }
        }

        // A card not yet in any slot is marked JustEquip.
        if(!isExist)
        {
            IMonsterCard_ItemInfo card = new MonsterCard_ItemInfo(item.CardUid, item.CardId);
            card.SlotIndex = item.CardSlot;
            card.Exp = item.CardExp;
            card.JustEquip = true;
            equipedList[item.CardSlot] = card;
        }
    }

    /// <summary>
    /// On failure only a floating message is shown and no delegate runs.
    /// </summary>
    public static void OnReInforce(PKS_ZC_MONSTERCARD_REINFORCE msg)
    {
        if(msg.Result != PKS_ZC_MONSTERCARD_REINFORCE.RESULT.SUCCESS)
        {
            UI.FloatingBox("MonsterCard Reinforce failed", 100, default(UnityEngine.Color), 400);
            return;
        }

        // AllReinforceReflush runs when the upgrade panel is hidden, and ReinforceReflush runs
        // when it is shown.
        if (!UI.GetPanel<Panel_MonsterCardUpgrade>().IsVisible())
        {
            AllReinforceReflush();
        }
        else
        {
            ReinforceReflush();
        }
    }

    /// <summary>
    /// Recomputed from the "Limit" data and the current actor on every read.
    /// </summary>
    public static int EnabledCount
    {
        get
        {
            return GetEnabledCount();
        }
    }

    public static Dictionary<string, int> CombinationText
    {
        get
        {
            return GetCombinationText();
        }
    }

    /// <summary>
    /// For each equipped card with a positive CombinationID, loads its "MonsterCardCombination" row
    /// and checks whether every listed card ID is equipped. If so, it sums the row's bonuses into
    /// the result by property name. A combination ID is recorded only after it succeeds, so a
    /// failed one is checked again for each card that carries it.
    /// </summary>
    static Dictionary<string, int> GetCombinationText()
    {
        Dictionary<string, int> result = new Dictionary<string, int>();
        List<int> GetIDList = new List<int>();
        foreach(IMonsterCard_ItemInfo card in equipedList)
        {
            if(card!=null && card.CombinationID > 0)
            {
                if(!GetIDList.Contains(card.CombinationID))
                {
                    DataProperty.Data theCard = DataProperty.DataListManager.inst.GetData("MonsterCardCombination", card.CombinationID);
                    if(theCard != null)
                    {
                        List<int> idList = new List<int>();
                        int i = 1;
                        // Reads MonsterCard1ID through MonsterCard6ID and stops at the first
                        // non-positive value, so the member list is the leading run of positive
                        // IDs.
                        for (; i < 7; i++)
                        {
                            int cardid = theCard.GetInt("MonsterCard" + i + "ID");
                            if (cardid > 0)
                            {
                                idList.Add(cardid);
                            }
                            else
                            {
                                break;
                            }
                        }

                        bool resultCombin = CheckCombination(idList);
                        if (resultCombin)
                        {
                            GetIDList.Add(card.CombinationID);
                            // Property and Value are colon-separated lists paired by position; for
                            // example, Property "2:3" with Value "10:5" adds 10 to the name for 2
                            // and 5 to the name for 3.
                            string[] propStr = theCard.GetString("Property").Split(':');
                            string[] propValue = theCard.GetString("Value").Split(':');
                            for (int j = 0; j < propStr.Length; j++)
                            {
                                string propName = GetPropName(IMCUtil.ToInt(propStr[j]));
                                if (result.ContainsKey(propName))
                                {
                                    result[propName] = result[propName] + IMCUtil.ToInt(propValue[j]);
                                }
                                else
                                {
                                    result.Add(propName, IMCUtil.ToInt(propValue[j]));
                                }
                            }
                        }
                    }
                }
            }
        }
        return result;
    }

    static bool CheckCombination(List<int> idList)
    {
        foreach(int id in idList)
        {
            if (!EquipListContainsCard(id))
            {
                return false;
            }
        }
        return true;
    }

    public static bool EquipListContainsCard(int card_id)
    {
        foreach(IMonsterCard_ItemInfo card in equipedList)
        {
            if(card!=null && card.ID == card_id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Maps property IDs 2 through 7 to display names; any other ID gives an empty string, so
    /// unknown properties share one key in the combination totals.
    /// </summary>
    static string GetPropName(int prop_id)
    {
        string result = string.Empty;
        switch (prop_id)
        {
            case 2:
                result = "力量";
                break;
            case 3:
                result = "技巧";
                break;
            case 4:
                result = "抵抗";
                break;
            case 5:
                result = "耐力";
                break;
            case 6:
                result = "敏捷";
                break;
            case 7:
                result = "幸运";
                break;
        }

        return result;
    }

    /// <summary>
    /// Checks the "Limit" rows 26 to 31, and each row whose job level and level requirements the
    /// actor meets sets the result to its position, 1 to 6. The last satisfied row wins; for
    /// example, if rows 26, 27 and 29 are met, the result is 4.
    /// </summary>
    private static int GetEnabledCount()
    {
        DataProperty.DataList datares = DataProperty.DataListManager.inst.GetDataList("Limit");
        int result = 0;
        for(int i=26; i<=31; i++)
        {
            DataProperty.Data d = datares.Get(i);
            if(PLAYER.CurrentActor.JobLevel >= d.GetInt("joblevel") && PLAYER.CurrentActorInfo.level >= d.GetInt("level"))
            {
                result = (i - 25);
            }
        }
        return result;
    }

    /// <summary>
    /// Gathers the uids of every unequipped and equipped card whose Exp reaches its GrowExp, and
    /// sends one reinforce request only when at least one card qualifies.
    /// </summary>
    public static void ReInforceAll()
    {
        List<int> uid_list = new List<int>();
        foreach(IMonsterCard_ItemInfo card in monsterCardDic.Values)
        {
            if (card.CanUpgrade)
            {
                uid_list.Add(card.Uid);
            }
        }
        for (int i=0; i<equipedList.Length; i++)
        {
            if (equipedList[i] != null && equipedList[i].CanUpgrade)
            {
                uid_list.Add(equipedList[i].Uid);
            }
        }

        if(uid_list.Count > 0)
        {
            GAME_REQ.Request_MonsterCardReInforce(uid_list);
        }
    }

    static NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_ZC_MONSTERCARD_EQUIP> monsterEquipCallback;
    /// <summary>
    /// Resets CurMonsterCard so the later equip reply reaches this class's EquipResult and then
    /// callback. If any slot is filled, each card is unequipped and OnUnequip sends the equip
    /// request after the last reply. Otherwise the request goes out immediately.
    /// </summary>
    public static void EquipAll(NET.Callback_Request<Message.Server.Game.Protocol.ZC.PKS_ZC_MONSTERCARD_EQUIP> callback)
    {
        int count = EnabledCount;
        curMonsterCard = null;
        foreach (IMonsterCard_ItemInfo m in equipedList)
        {
            if (m != null)
            {
                needUnequip = true;
                unequipCount++;
                m.Unequip();
            }
        }

        if (!needUnequip)
        {
            Dictionary<int, int> dic_params = GetEquipDic();
            if (dic_params.Count > 0)
            {
                GAME_REQ.Request_MonsterEquipAll(new List<int>(dic_params.Keys), new List<int>(dic_params.Values));
            }
        }

        // The callback is stored even when no request is sent, for example when no cards are
        // owned.
        monsterEquipCallback = callback;
    }

    /// <summary>
    /// Forwards every reply, successful or not, to the callback stored by EquipAll.
    /// </summary>
    public static void EquipResult(PKS_ZC_MONSTERCARD_EQUIP msg)
    {
        if(msg.Result == PKS_ZC_MONSTERCARD_EQUIP.RESULT.SUCCESS)
        {

        }

        if (monsterEquipCallback != null)
        {
            monsterEquipCallback(msg);
        }
    }

    /// <summary>
    /// A selected card takes the reply through its own callback; otherwise the batch callback from
    /// EquipAll gets it.
    /// </summary>
    public static void OnEquip(PKS_ZC_MONSTERCARD_EQUIP msg)
    {
        if (curMonsterCard != null)
        {
            curMonsterCard.EquipResult(msg);
        }
        else
        {
            EquipResult(msg);
        }
    }

    /// <summary>
    /// True when slots are free and unequipped cards exist, as computed by CanEquipCard.
    /// </summary>
    public static bool HaveRedPoint
    {
        get
        {
            return CanEquipCard();
        }
    }

    /// <summary>
    /// During an EquipAll batch, each reply counts down regardless of its result. When the count
    /// reaches zero, the batch flag is cleared and the equip request is sent for the best cards.
    /// </summary>
    public static void OnUnequip(PKS_ZC_MONSTERCARD_UNEQUIP msg)
    {
        if (needUnequip)
        {
            unequipCount--;
            if (unequipCount == 0)
            {
                needUnequip = false;
                Dictionary<int, int> dic_params = GetEquipDic();
                if (dic_params.Count > 0)
                {
                    GAME_REQ.Request_MonsterEquipAll(new List<int>(dic_params.Keys), new List<int>(dic_params.Values));
                }
            }
        }
        else
        {
            // Outside a batch, a successful reply goes to the selected card, and a failure only
            // shows a floating message.
            if (msg.Result == PKS_ZC_MONSTERCARD_UNEQUIP.RESULT.SUCCESS)
            {
                if(curMonsterCard!=null)
                {
                    curMonsterCard.UnequipResult(msg);
                }
            }
            else
            {
                UI.FloatingBox("UnEquip MonsterCard Failed", 100, default(UnityEngine.Color), 400);
            }
        }
    }

    /// <summary>
    /// Maps card uid to slot index for the first EnabledCount cards in sorted order; for example,
    /// with 3 slots enabled and 5 cards, the three best get slots 0, 1 and 2.
    /// </summary>
    static Dictionary<int, int> GetEquipDic()
    {
        Dictionary<int, int> dic = new Dictionary<int, int>();
        DictionarySort(monsterCardDic);
        int idx = 0;
        int count = EnabledCount;
        foreach (IMonsterCard_ItemInfo card in monsterCardDic.Values)
        {
            if(idx >= count)
            {
                break;
            }

            dic.Add(card.Uid, idx++);
        }
        return dic;
    }

    /// <summary>
    /// False when the number of filled slots already reaches EnabledCount, otherwise true only if
    /// monsterCardDic has at least one card.
    /// </summary>
    static bool CanEquipCard()
    {
        int equiped = 0;
        int enableCnt = EnabledCount;

        foreach (IMonsterCard_ItemInfo card in equipedList)
        {
            if(card != null)
            {
                equiped++;
            }
        }
        if (equiped >= enableCnt)
        {
            return false;
        }
        
        if(monsterCardDic.Count > 0)
        {
            return true;
        }

        return false;
    }
}
