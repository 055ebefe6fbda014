// One quest the player holds, its Quest table row and its progress.
using System;
using System.Collections.Generic;
using DataProperty;
using Message.Server.Game.Protocol.ZC;

/// <summary>
/// Builds a quest from a server quest packet. The quest id selects the Quest table row, the packet
/// tag or the row's Tag column sets the type, and the row's reward column is parsed into
/// RewardList. Update then copies the progress fields, and later packets for the same quest can
/// call it again. The text and progress properties read the row on every access, so they reflect
/// whatever row was found at construction.
/// </summary>
public class Quest
{
    public int ID;
    public Type_Quest Type;
    public Data data;
    public int CurCount;
    public bool IsComplete;
    public bool Pressed;
    public bool WrapPressed;
    /// <summary>Turned in, waiting for the server to take it away.</summary>
    public bool isCommit;
    public PKS_ZC_QUEST_DAILY Daily;
    public List<PLAYER.RewardInfo> RewardList = new List<PLAYER.RewardInfo>();

    public Quest(PKS_ZC_QUEST msg)
    {
        ID = msg.quest_id;
        // A missing row becomes an empty Data with the same id, so the properties below still have
        // an object to read.
        data = DataListManager.inst.GetData("Quest", ID) ?? new Data(ID, string.Empty);
        // A nonzero packet tag wins, and a tag of 0 falls back to the row's Tag column.
        Type = (Type_Quest)(msg.Tag != 0 ? msg.Tag : data.GetInt("Tag"));
        // Rewards are '|'-separated, and empty pieces from doubled or trailing separators are
        // skipped.
        foreach (string r in data.GetString("reward").Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
        {
            PLAYER.RewardInfo info = PLAYER.ParseReward(r);
            // Entries that ParseReward cannot turn into a reward are dropped rather than added as
            // null.
            if (info != null)
                RewardList.Add(info);
        }
        Update(msg);
    }

    public void Update(PKS_ZC_QUEST msg)
    {
        CurCount = msg.complete_count;
        IsComplete = msg.is_complete;
        // A packet without daily info keeps the Daily already held instead of clearing it.
        if (msg.Daily != null)
            Daily = msg.Daily;
    }

    public string Name { get { return data.GetString("caption_title"); } }
    public string Objective { get { return data.GetString("objective"); } }
    public string Complete { get { return data.GetString("complete_text"); } }
    public string Detail { get { return data.GetString("detail"); } }
    public int TotalCnt { get { return data.GetInt("prog_arg1"); } }
    public string Transformer_Type { get { return data.GetString("Transformer_Type"); } }
    public bool IsKillType { get { return data.GetString("prog_type1") == "KILL"; } }
    public bool IsCollectType { get { return data.GetString("prog_type1") == "COLLECT"; } }
    public bool IsRechargeType { get { return data.GetString("prog_type1") == "RECHARGE"; } }
    public bool IsActivityType { get { return Type == Type_Quest.ACTIVITY; } }

    /// <summary>Shown once the player has the quest's level (column level, none means any).</summary>
    public bool CanShow
    {
        // With no current actor info the quest is always shown.
        get { return PLAYER.CurrentActorInfo == null || PLAYER.CurrentActorInfo.level >= data.GetInt("level"); }
    }
}
