/*
 * Adds List<T> lookups: one scans with a predicate, and the others take an index that TestBackup
 * maps from an id. Each returns default(T) when nothing is found.
 */
using System;
using System.Collections.Generic;

public static class List
{
    public static TSource FirstByID<TSource>(this List<TSource> source, Func<TSource, bool> predicate)
    {
        for (int i = 0; i < source.Count; i++)
        {
            if (predicate(source[i])) return source[i];
        }

        return default(TSource);
    }

    public static TSource FirstByIndex<TSource>(this List<TSource> source, long id)
    {
        int index = TestBackup.Instance.GetIndex(id);
        // A negative index gives default. An index at or past Count makes List<T> throw.
        if(index > -1)
        {
            return source[index];
        }
        return default(TSource);
    }

    public static TSource FirstByIndex2<TSource>(this List<TSource> source, long id)
    {
        int index = TestBackup.Instance.GetIndex2(id);
        if (index > -1)
        {
            return source[index];
        }
        return default(TSource);
    }
}
