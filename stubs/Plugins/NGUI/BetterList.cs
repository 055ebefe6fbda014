// Stand-in for NGUI's BetterList<T>: a list over an exposed buffer with a size.
using System;
using System.Collections.Generic;

public class BetterList<T>
{
    public delegate int CompareFunc(T left, T right);

    public T[] buffer;
    public int size;

    public T this[int i] { get { return buffer[i]; } set { buffer[i] = value; } }

    public IEnumerator<T> GetEnumerator()
    {
        for (int i = 0; i < size; ++i) yield return buffer[i];
    }

    public void Add(T item)
    {
        if (buffer == null || size == buffer.Length) Array.Resize(ref buffer, Math.Max(8, size * 2));
        buffer[size++] = item;
    }

    /// <summary>
    /// An index below 0 or above size throws here, where NGUI's Insert appends the item instead.
    /// </summary>
    public void Insert(int index, T item)
    {
        Add(item);
        Array.Copy(buffer, index, buffer, index + 1, size - 1 - index);
        buffer[index] = item;
    }

    public bool Contains(T item) { return IndexOf(item) >= 0; }
    public int IndexOf(T item) { return buffer == null ? -1 : Array.IndexOf(buffer, item, 0, size); }

    public bool Remove(T item)
    {
        int i = IndexOf(item);
        if (i < 0) return false;
        RemoveAt(i);
        return true;
    }

    /// <summary>
    /// Unchecked here; NGUI's RemoveAt ignores an out-of-range index.
    /// </summary>
    public void RemoveAt(int index)
    {
        --size;
        Array.Copy(buffer, index + 1, buffer, index, size - index);
        buffer[size] = default(T);
    }

    public void Clear() { size = 0; }
    public void Release() { size = 0; buffer = null; }
    public T[] ToArray() { T[] a = new T[size]; if (size > 0) Array.Copy(buffer, a, size); return a; }

    public void Sort(CompareFunc comparer)
    {
        if (size < 2) return;
        T[] a = ToArray();
        List<T> l = new List<T>(a);
        for (int i = 1; i < l.Count; ++i)
            for (int j = i; j > 0 && comparer(l[j - 1], l[j]) > 0; --j) { T t = l[j]; l[j] = l[j - 1]; l[j - 1] = t; }
        l.CopyTo(buffer, 0);
    }
}
