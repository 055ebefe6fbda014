// The rewards of one prayer degree on a wonderland map (its Reward column, "id:type:min:max:ratio|...").
using System;
using System.Collections.Generic;
using DataProperty;

public class PrayReward
{
    public int Degree;
    public Dictionary<PLAYER.RewardInfo.RewardType, PLAYER.RewardInfo> RewardList = new Dictionary<PLAYER.RewardInfo.RewardType, PLAYER.RewardInfo>();

    public PrayReward(Data data)
    {
        Degree = data.GetInt("Degree");
        foreach (string r in data.GetString("Reward").Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
        {
            PLAYER.RewardInfo info = PLAYER.ParseReward(r);
            if (info != null)
                RewardList[info.Type] = info;
        }
    }
}
