/*
 * Holds general list and sequence helpers, plus flag tests and typed value lookup on UINewEx,
 * whose integer bit fields mark which values are set and which are new.
 */
using Thrift.Collections;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Linq.Expressions;
using UnityEngine;

public static class DotNetExtensions
{
    /// <summary>
    /// Groups items by key, and each list keeps its items in source order.
    /// </summary>
    public static Dictionary<TKey, List<TSource>> ToListDictionary<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
    {
        var dic = new Dictionary<TKey, List<TSource>>();

        foreach(TSource item in source)
        {
            List<TSource> sources;
            var key = keySelector(item);
            if(!dic.TryGetValue(key, out sources))
            {
                sources = new List<TSource>();
                dic[key] = sources;
            }

            sources.Add(item);
        }

        return dic;
    }

    /// <summary>
    /// Removes and returns the first match, or null if none matches; it returns right after
    /// RemoveAt, so the foreach never advances over the changed list.
    /// </summary>
    public static T RemoveFirst<T>(this List<T> source, Predicate<T> predicate)
       where T : class
    {
        int index = 0;
        foreach (T item in source)
	    {
		    if(predicate(item))
            {
                source.RemoveAt(index);
                return item;
            }

            index++;
	    }

        return null;
    }

    /// <summary>
    /// Replaces the first match in place and throws if nothing matches.
    /// </summary>
    public static void UpdateSurely<T>(this List<T> source, T newElement, Predicate<T> predicate)
        where T : class
    {
        int index = 0;
        foreach (T item in source)
        {
            if(predicate(item))
            {
                source[index] = newElement;
                return;
            }

            index++;
        }

        throw new Exception("Failed Find an element.");
    }

    /// <summary>
    /// A null element is ignored; otherwise it replaces the first match or, with no match, is
    /// appended at the end.
    /// </summary>
    public static void Upsert<T>(this List<T> source, T newElement, Predicate<T> predicate)
        where T : class
    {
        if (newElement == null)
            return;

        int index = 0;
        foreach (T item in source)
        {
            if(predicate(item))
            {
                source[index] = newElement;
                return;
            }

            index++;
        }

        source.Add(newElement);
    }

    /// <summary>
    /// Removes every match, then appends all new elements at the end, so replaced items lose their
    /// positions and the count may change.
    /// </summary>
    public static void Upsert<T>(this List<T> source, IEnumerable<T> newElements, Predicate<T> predicate)
        where T : class
    {
        source.RemoveAll(predicate);
        source.AddRange(newElements);
    }

    /// <summary>
    /// Compiles the expression on every call and returns null when no element matches.
    /// </summary>
    public static T FindSurely<T>(this List<T> source, Expression<Func<T, bool>> expr)
        where T : class
    {
        Func<T, bool> predicate = expr.Compile();
        T findedValue = source.Find(t => { return predicate(t); });

        return findedValue;
    }

    public static IEnumerable<T> OrEmptyIfNull<T>(this IEnumerable<T> source)
    {
        return source ?? Enumerable.Empty<T>();
    }

	public static bool isNew(this UINewEx ui, EUINewBasic flag)
	{
		// True only when all bits of the flag are set; for example, flag 6 against value 4 gives
		// 4, not 6, so the result is false.
		return (int)flag == (ui.BasicBoolValue & (int)flag);
	}

	/// <summary>
	/// Returns false when the flag's bit is not set in ExtraSetFlags or the flag has no case below;
	/// Convert.ChangeType throws if the field can't be converted to T.
	/// </summary>
	public static bool GetValue<T>(this UINewEx ui, EUINewExtra flag, out T output)
	{
		output = default(T);
		if (!ui.hasValue(flag)) return false;

		switch (flag)
		{
		case EUINewExtra.EventAchievement:
			output = (T)System.Convert.ChangeType(ui.EventAchievement, typeof(T));
			return true;
		case EUINewExtra.ExpectedNextAdEnable:
			output = (T)System.Convert.ChangeType(ui.ExpectedNextAdEnable, typeof(T));
			return true;
		case EUINewExtra.NationalAthlete:
			output = (T)System.Convert.ChangeType(ui.NationalAthlete, typeof(T));
			return true;
		case EUINewExtra.ServerTime:
			output = (T)System.Convert.ChangeType(ui.ServerTime, typeof(T));
			return true;
		case EUINewExtra.ShopSignBoard:
			output = (T)System.Convert.ChangeType(ui.ShopSignBoard, typeof(T));
			return true;
		}

		return false;
	}

	public static bool hasValue(this UINewEx ui, EUINewBasic flag)
	{
		return (int)flag == (ui.BasicSetFlags & (int)flag);
	}
	public static bool hasValue(this UINewEx ui, EUINewExtra flag)
	{
		return (int)flag == (ui.ExtraSetFlags & (int)flag);
	}
}
