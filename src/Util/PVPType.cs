// How a map lets players fight (the Zone table's PVPType column).
namespace Util
{
    public enum PVPType
    {
        None = 0,
        PVE = 1,
        Peace = 2,
        PartyOrPeace = 3,
        TwoPart = 4,
        HuntResP = 5,
        SameTeam = 6,
        CampWar = 7,
        HonorBattle = 8,
        PVSPecial = 9,
        CAMP = 10,
    }
}
