// The project's StrongerManager (missing from the tree): the "get stronger" advice, read from the
// tables Stronger (tabs), StrongerItem (conditions, column Type = tab) and StrongerGoTo (hints).
using System.Collections.Generic;
using DataProperty;
using Share;

public class StrongerManager
{
    /// <summary>
    /// Single shared instance; Init must run before the Update methods find any tabs.
    /// </summary>
    public static StrongerManager Inst = new StrongerManager();

    /// <summary>
    /// Tabs keyed by the Stronger row's Name, which the StrongerItem and StrongerGoTo rows name in
    /// their Type column.
    /// </summary>
    public Dictionary<string, StrongerInfo> Dic = new Dictionary<string, StrongerInfo>();

    public void Init()
    {
        // Clearing first lets Init be called again and rebuild from the tables.
        Dic.Clear();
        DataList tabs = DataListManager.inst.GetDataList("Stronger");
        if (tabs == null)
            return;
        foreach (Data data in tabs.AllData.Values)
            Dic[data.Name] = new StrongerInfo(data);
        DataList items = DataListManager.inst.GetDataList("StrongerItem");
        if (items != null)
        {
            foreach (Data data in items.AllData.Values)
            {
                StrongerInfo info;
                if (Dic.TryGetValue(data.GetString("Type"), out info))
                    info.Items[data.GetInt("OpIndex")] = new StrongerItemInfo(data);
            }
        }
        DataList gotos = DataListManager.inst.GetDataList("StrongerGoTo");
        if (gotos != null)
        {
            foreach (Data data in gotos.AllData.Values)
            {
                StrongerInfo info;
                if (Dic.TryGetValue(data.GetString("Type"), out info))
                    info.GotoList.Add(new StrongerGoTo(data));
            }
        }
    }

    public void UpdateAllCondition(int level)
    {
        // Order: equipment, pets, then skills. Only UpdateEquipInfo raises the Stronger red event.
        UpdateEquipInfo();
        UpdatePetInfo();
        UpdateSkillInfo();
    }

    // Skill levels of the basic skill slots against each skill condition.
    public void UpdateSkillInfo()
    {
        StrongerInfo skill;
        if (!Dic.TryGetValue("skill", out skill))
            return;
        foreach (StrongerItemInfo item in skill.Items.Values)
        {
            int minCount = 0, perfectCount = 0, curMin = int.MaxValue;
            // Example: unlocked slot levels 5 and 8 against Min 6 and Perfect 8 give minCount 1,
            // perfectCount 1 and curMin 5. Empty or locked slots are left out, and with none left
            // curMin reports 0.
            for (int i = 0; i < PLAYER.MaxEquipSlots; i++)
            {
                SkillInfo info = PLAYER.GetBasicSkillInfoBySlot(i);
                if (info == null || info.IsLocked)
                    continue;
                if (info.Level >= item.Min) minCount++;
                if (info.Level >= item.Perfect) perfectCount++;
                if (info.Level < curMin) curMin = info.Level;
            }
            item.Update(minCount, perfectCount, curMin == int.MaxValue ? 0 : curMin);
        }
    }

    public void UpdateEquipInfo()
    {
        StrongerInfo equip;
        if (!Dic.TryGetValue("equip", out equip))
            return;
        foreach (StrongerItemInfo item in equip.Items.Values)
        {
            int minCount = 0, perfectCount = 0, curMin = int.MaxValue;
            foreach (CardInfo card in PLAYER.inven.Values)
            {
                // Only equipped cards count; equip_index -1 marks a card in the bag.
                if (card.equip_index == -1)
                    continue;
                // The item's Name chooses the card value compared, and any other name compares 0
                // for every card.
                int value = item.Name == "EquipRefine" ? card.RefineLevel : item.Name == "EquipStar" ? card.Star : item.Name == "EquipJewel" ? card.jewelMaxLevel : 0;
                if (value >= item.Min) minCount++;
                if (value >= item.Perfect) perfectCount++;
                if (value < curMin) curMin = value;
            }
            item.Update(minCount, perfectCount, curMin == int.MaxValue ? 0 : curMin);
        }
        // Marks the Stronger red event as changed so its indicator is evaluated again.
        Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.Stronger].Changed = true;
    }

    public void UpdatePetInfo()
    {
        StrongerInfo pet;
        if (!Dic.TryGetValue("pet", out pet))
            return;
        foreach (StrongerItemInfo item in pet.Items.Values)
            item.Update(0, 0, 0);
    }
}
