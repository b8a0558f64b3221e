/*
 * Wraps the inventory RPCs and keeps the local cache in step with their results. Most methods show
 * the loading view, call Singleton<Rpc>.I.InventoryRpc, and in the response delegate hide the
 * view. Only when no exception came back do they write the returned data into Cache.Me, and then
 * they hand the exception to the caller. The state-changing calls first call NetHwal2.UiNewDirty.
 * Inventory and equip responses go through HandleInventoryResult or HandleEquipResult, which end
 * in ReCalculateStatus, so status and set counts are derived from the lists just written.
 */
using PELVEDEX.Hwal2;
using PELVEDEX.Hwal2.Net;
using System;
using System.Collections.Generic;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public static class InventoryRpcHelper
{
	/// <summary>
	/// Replaces the cached costume, player and item lists wholesale on success. Unlike most methods
	/// here, the callback is invoked without a null check, so callers must pass one.
	/// </summary>
	public static void GetInventoryAccountItems(Action<Exception> callback)
	{
		UIManager.I.ShowLoadingView(false);
		Singleton<Rpc>.I.InventoryRpc.GetInventoryAccountItems(delegate(AccountInventoryResult r, Exception ex)
		{
			UIManager.I.HideLoadingView();
			if (ex == null)
			{
				Cache.Me.ListPlayerCostume = r.Costumes;
				Cache.Me.ListPlayer = r.Players;
				Cache.Me.ListPlayerItem = r.Items;
			}
			callback(ex);
		});
	}

	/// <summary>
	/// Refreshes the item list and the selected player's costume through HandleInventoryResult,
	/// which may also rebuild the displayed model. A null callback is allowed.
	/// </summary>
	public static void GetInventoryItem(Action<Exception> callback)
	{
		UIManager.I.ShowLoadingView(false);
		Singleton<Rpc>.I.InventoryRpc.GetInventoryItem(delegate(InventoryResult r, Exception ex)
		{
			UIManager.I.HideLoadingView();
			if (ex == null)
			{
				InventoryRpcHelper.HandleInventoryResult(r);
			}
			if (callback != null)
			{
				callback(ex);
			}
		});
	}

	public static void Equip(long itemUiid, Action<Exception> callback)
	{
		UIManager.I.ShowLoadingView(false);
		NetHwal2.UiNewDirty();
		Singleton<Rpc>.I.InventoryRpc.Equip(itemUiid, delegate(EquipResult r, Exception ex)
		{
			UIManager.I.HideLoadingView();
			if (ex == null)
			{
				// itemUiid is passed on so the achievement update knows which item was just
				// equipped.
				InventoryRpcHelper.HandleEquipResult(r, itemUiid);
			}
			if (callback != null)
			{
				callback(ex);
			}
		});
	}

	public static void UnEquip(long itemUiid, Action<Exception> callback)
	{
		UIManager.I.ShowLoadingView(false);
		NetHwal2.UiNewDirty();
		Singleton<Rpc>.I.InventoryRpc.UnEquip(itemUiid, delegate(EquipResult r, Exception ex)
		{
			UIManager.I.HideLoadingView();
			if (ex == null)
			{
				// Zero is passed as the item id because nothing was newly equipped.
				InventoryRpcHelper.HandleEquipResult(r, 0L);
			}
			if (callback != null)
			{
				callback(ex);
			}
		});
	}

	public static void SellItem(long itemUiid, Action<Exception> callback)
	{
		UIManager.I.ShowLoadingView(false);
		NetHwal2.UiNewDirty();
		Singleton<Rpc>.I.InventoryRpc.SellItem(itemUiid, delegate(SellResult r, Exception ex)
		{
			UIManager.I.HideLoadingView();
			if (ex == null)
			{
				// The cached player is matched on PlayerId. Item lists are not changed here,
				// unlike in SellMaterialItem.
				DotNetExtensions.Upsert<vt_Player>(Cache.Me.ListPlayer, r.Player, (vt_Player x) => x.PlayerId == r.Player.PlayerId);
				Cache.Me.Account = r.Account;
			}
			if (callback != null)
			{
				callback(ex);
			}
		});
	}

	public static void SellItemList(List<long> ItemList, Action<Exception> callback)
	{
		UIManager.I.ShowLoadingView(false);
		NetHwal2.UiNewDirty();
		Singleton<Rpc>.I.InventoryRpc.SellItemList(ItemList, delegate(SellResult r, Exception ex)
		{
			UIManager.I.HideLoadingView();
			if (ex == null)
			{
				DotNetExtensions.Upsert<vt_Player>(Cache.Me.ListPlayer, r.Player, (vt_Player x) => x.PlayerId == r.Player.PlayerId);
				Cache.Me.Account = r.Account;
			}
			if (callback != null)
			{
				callback(ex);
			}
		});
	}

	public static void SellMaterialItem(int itemid, Action<Exception> callback)
	{
        UIManager.I.ShowLoadingView(false);
        NetHwal2.UiNewDirty();
        Singleton<Rpc>.I.InventoryRpc.SellMaterialItem(itemid, delegate(SellResult r, Exception ex)
        {
            UIManager.I.HideLoadingView();
			if (ex == null)
			{
				Cache.Me.Account = r.Account;
				DotNetExtensions.Upsert<vt_Player>(Cache.Me.ListPlayer, r.Player, (vt_Player x) => x.PlayerId == r.Player.PlayerId);
				// Removal is by ItemId, so every cached entry with that id goes, not one uiid.
				Cache.Me.ListPlayerItem.RemoveAll((vt_PlayerItem x) => x.ItemId == itemid);
			}
			if (callback != null)
			{
				callback(ex);
			}
		});
	}

    /// <summary>
    /// Stores the new item list and upserts the costume. If the selected costume changed, it
    /// re-skins the player's parts and vehicle, and then recomputes status.
    /// </summary>
    private static void HandleInventoryResult(InventoryResult r)
    {
        // Captured before the upsert so it can be compared with what SelectedPlayerCostume yields
        // afterwards.
        vt_PlayerCostume sc = Cache.Me.SelectedPlayerCostume;
        vt_Player sp = Cache.Me.SelectedPlayer;

        Cache.Me.ListPlayerItem = r.ItemList;

        // Matches on PlayerId only, whereas HandleEquipResult also matches on PageId.
        DotNetExtensions.Upsert<vt_PlayerCostume>(Cache.Me.ListPlayerCostume, r.PlayerCostume, (vt_PlayerCostume x) => x.PlayerId == sp.PlayerId);

        // With no costume selected beforehand, or when the comparison finds no change, the model
        // is left as is. Otherwise one look built from the new costume, the items and the body
        // type is applied to both parts and vehicle.
        if (sc != null)
        {
            if (vt_PlayerCostume.CompareCostume(sc, Cache.Me.SelectedPlayerCostume) == false)
            {
                PlayerLook playerLook = vt_PlayerCostume.GetPlayerLook(Cache.Me.SelectedPlayerCostume, Cache.Me.ListPlayerItem, Cache.Me.SelectedPlayer);

                NetLookInfo NewLook = new NetLookInfo(Cache.Me.SelectedPlayer.BodyType, playerLook);

                Singleton<ModelManager>.Instance.ChangeMyPartWithCostume(NewLook);

                Singleton<ModelManager>.Instance.ChangeMyVechicleWithCostume(NewLook);
            }
        }

        ReCalculateStatus();
    }

    /// <summary>
    /// Rebuilds the equipped list, the player status and the set-item counts from the cache. It
    /// does nothing while the skill book has null or empty pages, leaving all three as they were.
    /// </summary>
    public static void ReCalculateStatus()
    {
        if (Cache.Me.SkillBookInfo.Pages == null) return;
        if (Cache.Me.SkillBookInfo.Pages.Count == 0) return;

        Cache.Me.ListPlayerEquipItem = vt_PlayerItem.GetEquippedItemList(Cache.Me.SelectedPlayerCostume, Cache.Me.ListPlayerItem);
        // The level row is looked up by the selected player's level. If no row matches, Find
        // yields null and that null is passed to CalculatePlayerStatus.
        l_Character c = l_Character.List.Find((l_Character e) => e.Level == Cache.Me.SelectedPlayer.Level);
        Cache.Me.PlayerStatus = c_PlayerStatus.CalculatePlayerStatus(Cache.Me.GetSkillToStatOption(), Cache.Me.ListPlayerEquipItem, c, Cache.Me.SelectedPlayer.BodyType, Cache.Me.WeaponLookup);

        // Cleared first so counts do not accumulate across calls.
        Cache.Me.ListPlayerSetItemCount.Clear();
        SetItemCalc();
    }

    /// <summary>
    /// Counts equipped items per set id, skipping id 0. For example, equipped items with set ids 5,
    /// 5, 0 and 7 give {5: 2, 7: 1}.
    /// </summary>
    private static void SetItemCalc()
    {
        for (int i = 0; i < Cache.Me.ListPlayerEquipItem.Count; ++i)
        {
            if (Cache.Me.ListPlayerEquipItem[i].Item.SetItemId == 0)
            {
                continue;
            }
            if (Cache.Me.ListPlayerSetItemCount.ContainsKey(Cache.Me.ListPlayerEquipItem[i].Item.SetItemId))
            {
                ++Cache.Me.ListPlayerSetItemCount[Cache.Me.ListPlayerEquipItem[i].Item.SetItemId];
            }
            else
            {
                Cache.Me.ListPlayerSetItemCount.Add(Cache.Me.ListPlayerEquipItem[i].Item.SetItemId, 1);
            }
        }
    }

    /// <summary>
    /// Applies an equip or unequip result. It upserts the costume for the selected player and page,
    /// then refreshes the equipped list, status, presets and achievements. equipItemUiid is 0 after
    /// an unequip.
    /// </summary>
    private static void HandleEquipResult(EquipResult r, long equipItemUiid)
    {
        vt_Player sp = Cache.Me.SelectedPlayer;

        DotNetExtensions.Upsert<vt_PlayerCostume>(Cache.Me.ListPlayerCostume, r.PlayerCostume, (vt_PlayerCostume x) => x.PlayerId == sp.PlayerId && x.PageId == r.PlayerCostume.PageId);

        // Also rebuilt here because ReCalculateStatus returns early when the skill book has no
        // pages. The equipped list must still reflect the change in that case.
        Cache.Me.ListPlayerEquipItem = vt_PlayerItem.GetEquippedItemList(Cache.Me.SelectedPlayerCostume, Cache.Me.ListPlayerItem);

        ReCalculateStatus();
        PresetDataHelp.PresetDataHelper.RefreshPresetDic(); // 데이터 갱신 //

        AchievementUtil.UpdateEquipItemAchievement(r.PlayerCostume, Cache.Me.ListEquippedPlayerItem, equipItemUiid);
    }

	/// <summary>
	/// Returns a new list: itemList without the equipped entries, then filtered by tab indices.
	/// Neither input list is modified. List.Remove drops only the first equal entry per equipped
	/// item, and equipped items absent from itemList are ignored.
	/// </summary>
	public static List<vt_PlayerItem> GetInventoryFilter(int mainTabIdx, int subTabIdx, List<vt_PlayerItem> itemList, List<vt_PlayerItem> equipList)
	{
		List<vt_PlayerItem> list = new List<vt_PlayerItem>();
		list.AddRange(itemList);
		for (int i = 0; i < equipList.Count; i++)
		{
			list.Remove(equipList[i]);
		}
		list = vt_PlayerItem.InvenFilter(list, mainTabIdx, subTabIdx);
		return list;
	}

	public static void GetStartChargeTime(Action<StartChargeTime, Exception> callback)
	{
		// While a reconnect is pending, the request is skipped and the callback is never invoked.
		if (Singleton<PacketHolder>.I.isPacketSend(PacketHolder._PACKET_TYPE_.TRYRECONNECT))
		{
			return;
		}
		UIManager.I.ShowLoadingView(false);
		Singleton<Rpc>.I.InventoryRpc.GetStartChargeTime(delegate(StartChargeTime r, Exception e)
		{
			if (e == null)
			{
				Cache.Me.Account = r.Account;
				// Only an existing entry with the same PlayerId is replaced; a player not in the
				// list is not added. The loading view is hidden after this, on success and failure
				// alike.
				for (int i = 0; i < Cache.Me.ListPlayer.Count; i++)
				{
					if (Cache.Me.ListPlayer[i].PlayerId == r.Player.PlayerId)
					{
						Cache.Me.ListPlayer[i] = r.Player;
						break;
					}
				}
			}
			UIManager.I.HideLoadingView();
			if (callback != null)
			{
				callback(r, e);
			}
		});
	}

    /// <summary>
    /// The returned item replaces its cached copy by uiid. The equipped list is updated only if the
    /// item is already in it, so locking never adds an item there.
    /// </summary>
    public static void LockItem(long itemUID, bool bLock, Action<vt_PlayerItem, Exception> callback)
    {
        UIManager.I.ShowLoadingView(false);
        NetHwal2.UiNewDirty();
        Singleton<Rpc>.I.InventoryRpc.SetItemLock(itemUID, bLock, delegate(vt_PlayerItem r, Exception e)
        {
            UIManager.I.HideLoadingView();
            if (e == null)
            {
                DotNetExtensions.Upsert<vt_PlayerItem>(Cache.Me.ListPlayerItem, r, (vt_PlayerItem x) => r.ItemUiid == x.ItemUiid);

                if (Cache.Me.ListPlayerEquipItem.Find((vt_PlayerItem x) => x.ItemUiid == r.ItemUiid) != null)
                {
                    DotNetExtensions.Upsert<vt_PlayerItem>(Cache.Me.ListPlayerEquipItem, r, (vt_PlayerItem x) => r.ItemUiid == x.ItemUiid);
                }
            }

            if (callback != null)
            {
                callback(r, e);
            }
        });
    }

	/// <summary>
	/// The four booleans are sent as-is. The returned player is upserted by PlayerId and also
	/// passed to the callback.
	/// </summary>
	public static void ChangeCostumeLook(bool helmet, bool chest, bool arms, bool boots, Action<vt_Player, Exception> callback)
	{
		UIManager.I.ShowLoadingView(false);
		NetHwal2.UiNewDirty();
		Singleton<Rpc>.I.InventoryRpc.SetCostumeLook(helmet, chest, arms, boots, delegate(vt_Player r, Exception e)
		{
			UIManager.I.HideLoadingView();
			if (e == null)
			{
				DotNetExtensions.Upsert<vt_Player>(Cache.Me.ListPlayer, r, (vt_Player x) => r.PlayerId == x.PlayerId);
			}
			if (callback != null)
			{
				callback(r, e);
			}
		});
	}

	/// <summary>
	/// Shows no loading view. On success, each listed uiid found in the cached items has IsNew
	/// cleared, and unknown uiids are skipped. The callback must not be null.
	/// </summary>
	public static void HideNewMark(List<long> items, Action<Exception> callback)
	{
		Singleton<Rpc>.I.InventoryRpc.HideNewMark(items, delegate(Exception e)
		{
			if (e == null)
			{
				for (int i = 0; i < items.Count; i++)
				{
					vt_PlayerItem item = Cache.Me.ListPlayerItem.Find((vt_PlayerItem x) => x.ItemUiid == items[i]);
					if (item != null)
					{
						item.IsNew = false;
					}
				}
			}
			callback(e);
		});
	}

	/// <summary>
	/// Shares HandleInventoryResult with GetInventoryItem, so granting tutorial items can also
	/// re-skin the model and recompute status. The callback must not be null.
	/// </summary>
	public static void GetTutorialItems(List<vt_PlayerItem> items, Action<InventoryResult, Exception> callback)
	{
		NetHwal2.UiNewDirty();
		Singleton<Rpc>.I.InventoryRpc.GetTutorialItems(items, delegate(InventoryResult r, Exception e)
		{
			if (e == null)
			{
				InventoryRpcHelper.HandleInventoryResult(r);
			}
			callback(r, e);
		});
	}

	/// <summary>
	/// On success the returned player is upserted by PlayerId. The callback must not be null.
	/// </summary>
	public static void BuyInventorySlot(Action<Exception> callback)
	{
		NetHwal2.UiNewDirty();
		Singleton<Rpc>.I.InventoryRpc.BuyInventory(delegate(vt_Player r, Exception e)
		{
			if (e == null)
			{
				DotNetExtensions.Upsert<vt_Player>(Cache.Me.ListPlayer, r, (vt_Player x) => x.PlayerId == r.PlayerId);
			}
			callback(e);
		});
	}

	public static void GetTimeBoxes(Action<Exception> callback)
	{
		Singleton<Rpc>.I.InventoryRpc.GetTimeBoxes(delegate(GetTimeBoxResult r, Exception e)
		{
			if (e == null)
			{
				// Runs before ListTimeBox is overwritten, so at this point the cache still holds
				// the previous boxes.
				LobbyArenaBoxUtil.CheckNewTimeBox(r.Boxes);
				Cache.Me.ListTimeBox = r.Boxes;
				Cache.Me.ArenaBoxRewardBattleCount = r.ArenaBoxRewardBattleCount;
				Cache.Me.StarBoxRewardStarCount = r.StarBoxRewardStarCount;
				Cache.Me.StarBoxGotRewardCount = r.StarBoxGotRewardCount;
				Cache.Me.StarBoxRewardCoolTimeStamp = r.StarBoxRewardCoolTimeStamp;
				Cache.Me.ExtraList = r.Extras;
				Cache.Me.Buffers = r.Buffs;
				LobbyArenaBoxUtil.SetListTimeBoxChecking();
				ReviewHelp.ReviewHelper.ShowReviewPopup();
				AchievementUtil.UpdateArenaBoxQuest(false);
			}
			callback(e);
		});
	}

	public static void OpenTimeBox(long itemuiid, Action<List<vt_PlayerItem>, Exception> callback)
	{
		// A second call while one is in flight returns without sending or invoking its callback.
		// The flag is set before the request goes out.
		if (!Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.OPENTIMEBOX))
		{
			NetHwal2.UiNewDirty();
			Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.OPENTIMEBOX, true);
			Singleton<Rpc>.I.InventoryRpc.OpenTimeBox(itemuiid, delegate(List<vt_PlayerItem> result, Exception e)
			{
				callback(result, e);
				// The flag is cleared only after the callback has returned.
				Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.OPENTIMEBOX, false);
			});
		}
	}

	/// <summary>
	/// Here, and in ChangeTimeBox and ShowAdTimeBox, the callback runs before the loading view is
	/// hidden, and the cache is not updated. The callback must not be null.
	/// </summary>
	public static void StartTimeBox(long itemuiid, Action<Exception> callback)
	{
		UIManager.I.ShowLoadingView(false);
		NetHwal2.UiNewDirty();
		Singleton<Rpc>.I.InventoryRpc.StartTimeBox(itemuiid, delegate(Exception e)
		{
			callback(e);
			UIManager.I.HideLoadingView();
		});
	}

    public static void ChangeTimeBox(long itemuiid, Action<List<vt_PlayerItem>, Exception> callback)
    {
        UIManager.I.ShowLoadingView(false);
        NetHwal2.UiNewDirty();
        Singleton<Rpc>.I.InventoryRpc.ChangeTimeBox(itemuiid, delegate (List<vt_PlayerItem> result, Exception e)
        {
            callback(result, e);
            UIManager.I.HideLoadingView();
        });
    }

    public static void ShowAdTimeBox(long itemuiid, Action<List<vt_PlayerItem>, Exception> callback)
    {
        UIManager.I.ShowLoadingView(false);
        NetHwal2.UiNewDirty();
        Singleton<Rpc>.I.InventoryRpc.ShowAdTimeBox(itemuiid, delegate (List<vt_PlayerItem> result, Exception e)
        {
            callback(result, e);
            UIManager.I.HideLoadingView();
        });
    }
}
