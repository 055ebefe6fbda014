/*
 * Filters a sequence eagerly: it runs the predicate over every item and returns a new List holding
 * the matches in source order.
 */
using System;
using System.Collections.Generic;

public static class Extension
{
    /// <summary>
/// 用于解决IOS运行时报错问题。
/// </summary>
    public static IEnumerable<T> IOSWhere<T>(this IEnumerable<T> _collection,Func<T,bool> _func)
    {
        var _list = new List<T>();
        foreach (var item in _collection)
        {
            if(_func(item))
            {
                _list.Add(item);
            }
        }
        return _list;
    }
}
