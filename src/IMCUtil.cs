// The same helpers as ZALVEROUtil under the older name.
using System;
using System.Collections.Generic;

public static class IMCUtil
{
    public static int ToInt(string value)
    {
        return ZALVEROUtil.ToInt(value);
    }

    public static void ForEach<T>(IEnumerable<T> items, Action<T> action)
    {
        ZALVEROUtil.ForEach(items, action);
    }
}
