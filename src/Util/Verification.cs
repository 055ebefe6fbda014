// Whether a function is open, by its row of the Limit
// table (columns level, joblevel, vip, task); a function with no row is open.
using System;
using DataProperty;

namespace Util
{
    public static class Verification
    {
        public static bool Verify(int id, Conditions target, object extra = null)
        {
            Data limit = DataListManager.inst.GetData("Limit", id);
            if (limit == null)
                return true;
            int task = limit.GetInt("task");
            return target.Level >= limit.GetInt("level") && target.JobLevel >= limit.GetInt("joblevel")
                && target.VipLevel >= limit.GetInt("vip") && (task <= 0 || target.Task > task);
        }

        public static bool Verify(Enum id, Conditions target, object extra = null)
        {
            return Verify(Convert.ToInt32(id), target, extra);
        }

        public static int GetLimitLevel(int id)
        {
            Data limit = DataListManager.inst.GetData("Limit", id);
            return limit == null ? 0 : limit.GetInt("level");
        }

        public static int GetLimitLevel(Enum id)
        {
            return GetLimitLevel(Convert.ToInt32(id));
        }
    }
}
