// Stands in for MasterServerLibUtil.Fighting of the server's shared formula library that the client
// linked: the power score of a set of properties ([property id, value] pairs), as a plain sum.
using System.Collections.Generic;

namespace MasterServerLibUtil
{
    public static class Fighting
    {
        public static int SCP_PROPERTY_POWER(List<int[]> props)
        {
            int power = 0;
            foreach (int[] p in props)
                power += p[1];
            return power;
        }
    }
}
