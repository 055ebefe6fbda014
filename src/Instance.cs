/*
 * Keeps a static table holding at most one object per type, shared across the program. Plain
 * classes are built on first Get through their parameterless constructor and cached. Types
 * deriving directly from MonoBehaviour are never built here; they must be registered with Create
 * or Set first. CleanLogic drops everything except those components, and ClearAll empties the
 * table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// 整个逻辑层静态数据，有逻辑类的Instance表基类（服务器需要的类不需要继承此类，只有客户端使用的类需要继承此类）
// 然后将数据的管理统一起来;
public class Instance
{
    static Dictionary<Type, object> mTables = new Dictionary<Type, object>();

    // 清除某个类
    public static void Clean<T>()
    {
        var key = typeof(T);
        if (mTables.ContainsKey(key))
        {
            mTables.Remove(key);
        }
    }

    // 清除所有逻辑类，仅仅保留运行时新增的组件（组件虽然为逻辑类但是确实运行时在做管理）
    public static void CleanLogic()
    {
        // Keys are gathered first because removing from a Dictionary while enumerating it throws.
        var removeList = new List<Type>();
        
        foreach (var kv in mTables)
        {
            Type t = kv.Key;

            // Only the direct base type is checked, so a component inheriting from another
            // MonoBehaviour subclass is removed as well.
            if (t.BaseType == null || t.BaseType != typeof(MonoBehaviour))
            {
                removeList.Add(t);
            }
        }

        for (int i = 0; i < removeList.Count; ++i)
        {
            mTables.Remove(removeList[i]);
        }
    }

    // 清除所有的类
    public static void ClearAll()
    {
        mTables.Clear();
    }

    // 创建类的实例
    public static void Create(object o)
    {
        if (o != null && !mTables.ContainsKey(o.GetType()))
        {
            // The key is the runtime type, so a derived object is found by Get of its own type,
            // not its base. A later object of the same type is ignored.
            mTables[o.GetType()] = o;
        }
    }

    // 直接从代码获取类的实例
    public static T Get<T>()
    {
        var key = typeof(T);

        T ret = default(T);

        // MonoBehaviour只能被动生成
        if (key.BaseType != null && key.BaseType == typeof(MonoBehaviour))
        {
            // An unregistered component yields default (null) instead of being constructed.
            if (mTables.ContainsKey(key))
            {
                object obj = mTables[key];
                if (obj is T)
                {
                    ret = (T)obj;
                }
            }

            return ret;
        }

        if (mTables.ContainsKey(key))
        {
            // A stored value that is not a T, such as null placed through Set, is replaced below
            // by a new instance.
            object obj = mTables[key];
            if (obj is T)
            {
                return (T)obj;
            }
            else
            {
                // 为空
                ret = (T)System.Activator.CreateInstance(key);
                mTables[key] = ret;
                return ret;
            }
        }
        else
        {
            ret = (T)System.Activator.CreateInstance(key);
            mTables[key] = ret;
            return ret;
        }
    }

    // 判断类是否存在
    public static bool IsHave<T>()
    {
        var key = typeof(T);
        return mTables.ContainsKey(key);
    }

    // 打印
    public static void Print()
    {
        foreach (var kv in mTables)
        {
            Type t = kv.Key;
        }
    }

    // 写类数据
    public static void Set<T>(object o, bool bReWriter = true)
    {
        var key = typeof(T);
        
        // The key is T rather than o's type, so o may be a subclass or null. With bReWriter false,
        // an existing entry is kept.
        if (!mTables.ContainsKey(key) || bReWriter)
        {
            mTables[key] = o;
        }
    }
}
