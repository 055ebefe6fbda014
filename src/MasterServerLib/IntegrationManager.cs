// Stands in for MasterServerLib.IntegrationManager, the server's shared formula library that the
// client linked: offline-time rewards and family-party experience, as plain formulas by level.
using System.Collections.Generic;

namespace MasterServerLib
{
    public static class IntegrationManager
    {
        // Rewards for `piece` offline periods: exp, gold, fashion coin, and with diamonds camp coin;
        // paying diamonds doubles them, the VIP level adds 10% a level.
        public static List<int> Offline(int level, int piece, bool diamond, int vipLevel)
        {
            int rate = (diamond ? 200 : 100) + (diamond ? vipLevel * 10 : 0);
            List<int> result = new List<int>();
            result.Add(level * 20 * piece * rate / 100);
            result.Add(level * 10 * piece * rate / 100);
            result.Add(piece * rate / 100);
            result.Add(diamond ? piece : 0);
            return result;
        }

        // Experience granted every `period` seconds of a family party lasting `seconds`.
        public static int SCP_FAMILY_BAR_EXP(int level, int period, int seconds)
        {
            return period <= 0 || seconds <= 0 ? 0 : level * 5 * period / 60;
        }
    }
}
