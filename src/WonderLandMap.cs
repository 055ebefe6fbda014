// One wonderland map (a WonderLandMap table row) with its stages and prayer rewards.
using System.Collections.Generic;
using DataProperty;

public class WonderLandMap
{
    public int ID;
    public string Title;
    public List<int> StageList = new List<int>();
    /// <summary>Prayer reward tiers by degree (the UnrealPrayReward rows of this map, by their Degree column).</summary>
    public Dictionary<int, PrayReward> PrayRewardInfo = new Dictionary<int, PrayReward>();

    public WonderLandMap(Data data)
    {
        ID = data.ID;
        Title = data.GetString("Title");
        DataList prays = DataListManager.inst.GetDataList("UnrealPrayReward");
        if (prays == null)
            return;
        for (int i = 0; i < prays.Count; i++)
        {
            Data row = prays.GetByIndex(i);
            if (row.GetInt("MapID") == ID)
                PrayRewardInfo[row.GetInt("Degree")] = new PrayReward(row);
        }
    }
}
