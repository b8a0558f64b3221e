/*
 * Tracks a multi-selection of item cards in one static list that every controller shares, capped
 * by each instance's own MaxCount.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MultiSelectController : MonoBehaviour
{
	private const int Empty = 0;

	private static List<ItemCard> _MultiList = new List<ItemCard>();

	private int _MaxCount;

	public Action SelectFunc;

	public int MaxCount
	{
		get
		{
			return this._MaxCount;
		}
		set
		{
			if (value >= 0)
			{
				this._MaxCount = value;
			}
		}
	}

	public static List<ItemCard> MultiList
	{
		get
		{
			return MultiSelectController._MultiList;
		}
	}

	/// <summary>
	/// Adds a card only while the list is below the cap and the card is not already in it, then
	/// calls SelectFunc. Remove does not call SelectFunc.
	/// </summary>
	public void Add(ItemCard item)
	{
		if (this.MaxCount > MultiSelectController._MultiList.Count && !MultiSelectController._MultiList.Contains(item))
		{
			MultiSelectController._MultiList.Add(item);
			if (this.SelectFunc != null)
			{
				this.SelectFunc();
			}
		}
	}

	public void Remove(ItemCard item)
	{
		if (MultiSelectController._MultiList.Contains(item))
		{
			MultiSelectController._MultiList.Remove(item);
		}
	}

	/// <summary>
	/// Sets MaxCount to 0, so Add accepts nothing until MaxCount is set again.
	/// </summary>
	public void Clear()
	{
		this.MaxCount = 0;
		MultiSelectController._MultiList = new List<ItemCard>();
	}

	public static bool IsContainItem(ItemCard item)
	{
		return MultiSelectController._MultiList.Contains(item);
	}
}
