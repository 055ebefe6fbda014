// One row of the camp leaderboard (Rank counts from 0).
using Message.Server.Game.Protocol.ZC;

public class CampCelebrity
{
    public int Rank;
    public int Uid;
    public string Name;
    public int Job;
    public int Prestige;

    public CampCelebrity(int rank, PKS_ZC_CAMP_CANDIDATES pc)
    {
        Rank = rank;
        Uid = pc.Uid;
        Name = pc.Name;
        Job = pc.Job;
        Prestige = pc.Prestige;
    }
}
