/*
 * Keeps a static registry of item cards and, for each group id, the player item currently
 * selected. Cards register through Add. Select turns on the SelectObj of each card in group
 * GroupID that holds the given item and records that item as the group's current item. It turns
 * the marker off on the other cards of that group.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SelectController : MonoBehaviour
{
	private static List<ItemCard> _AllCardList = new List<ItemCard>();

	private static Dictionary<int, vt_PlayerItem> _CurrentItem = new Dictionary<int, vt_PlayerItem>();

	private static int GroupID;

	public static void Add(ItemCard card)
	{
		if (!SelectController._AllCardList.Contains(card))
		{
			SelectController._AllCardList.Add(card);
		}
	}

	public static void Remove(ItemCard card)
	{
		if (SelectController._AllCardList.Contains(card))
		{
			SelectController._AllCardList.Remove(card);
		}
	}

	public static void Select(vt_PlayerItem item)
	{
		for (int i = 0; i < SelectController._AllCardList.Count; i++)
		{
			if (SelectController._AllCardList[i].GroupId == SelectController.GroupID)
			{
				// Compares player item references, while GetSelectStat compares their Item
				// instead.
				bool holdsItem = SelectController._AllCardList[i].PlayerItem == item;
				if (holdsItem && !SelectController._AllCardList[i].Infos.SelectObj.activeInHierarchy)
				{
					SelectController._AllCardList[i].Infos.SelectObj.SetActive(true);
					SelectController.SetCurrentItem(i);
				}
				else if (!holdsItem && SelectController._AllCardList[i].Infos.SelectObj.activeInHierarchy)
				{
					SelectController._AllCardList[i].Infos.SelectObj.SetActive(false);
				}
			}
		}
	}

	public static vt_PlayerItem GetCurrentItem(int groupId)
	{
		vt_PlayerItem result = null;
		SelectController._CurrentItem.TryGetValue(groupId, out result);
		return result;
	}

	/// <summary>
	/// Returns true only when the card's group has a current item, the card holds the same Item,
	/// and its SelectObj is still inactive. Every other case gives false.
	/// </summary>
	public static bool GetSelectStat(ItemCard card)
	{
		vt_PlayerItem currentItem = SelectController.GetCurrentItem(card.GroupId);
		bool result = false;
		if (currentItem == null)
		{
			result = false;
		}
		else
		{
			bool isSameItem = card.PlayerItem.Item == currentItem.Item;
			if (isSameItem && !card.Infos.SelectObj.activeInHierarchy)
			{
				result = true;
			}
			else if (!isSameItem && card.Infos.SelectObj.activeInHierarchy)
			{
				result = false;
			}
		}
		return result;
	}

	public static void RemoveCurrentItem(int groupId)
	{
		if (SelectController._CurrentItem.ContainsKey(groupId))
		{
			SelectController._CurrentItem.Remove(groupId);
		}
	}

	/// <summary>
	/// The index refers to _AllCardList. The entry for that card's group is added or overwritten
	/// with the card's player item.
	/// </summary>
	public static void SetCurrentItem(int index)
	{
		if (!SelectController._CurrentItem.ContainsKey(SelectController._AllCardList[index].GroupId))
		{
			SelectController._CurrentItem.Add(SelectController._AllCardList[index].GroupId, SelectController._AllCardList[index].PlayerItem);
		}
		else
		{
			SelectController._CurrentItem[SelectController._AllCardList[index].GroupId] = SelectController._AllCardList[index].PlayerItem;
		}
	}

	/// <summary>
	/// Unregisters the card and forgets the current item of its whole group.
	/// </summary>
	public static void Clear(ItemCard card)
	{
		SelectController.Remove(card);
		SelectController.RemoveCurrentItem(card.GroupId);
	}
}
