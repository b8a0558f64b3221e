/*
 * Wraps the item RPCs for enchanting, evolution, mixing and breaking. Each method shows the
 * loading view, calls Singleton<Rpc>.I.ItemRpc and hides the view in the response. On success it
 * stores the returned account and upserts the returned player by PlayerId. It then always invokes
 * the callback with the result and the exception, so the callback must not be null.
 */
using PELVEDEX.Hwal2.Net;
using System;
using System.Collections.Generic;

public static class ItemRpcHelper
{
	public static void Enchant(long itemuiid, List<long> itemList, Action<EnchantResult, Exception> callback)
	{
		UIManager.I.ShowLoadingView(false);
		Singleton<Rpc>.I.ItemRpc.Enchant(itemuiid, itemList, delegate(EnchantResult r, Exception e)
		{
			UIManager.I.HideLoadingView();
			if (e == null)
			{
				Cache.Me.Account = r.Account;
				DotNetExtensions.Upsert<vt_Player>(Cache.Me.ListPlayer, r.Player, (vt_Player x) => x.PlayerId == r.Player.PlayerId);
				// Only the material-based enchant reports to achievements; EnchantImmediately does
				// not.
				AchievementUtil.UpdateEnchatAchievement(r);
			}
			callback(r, e);
		});
	}

	public static void EnchantImmediately(long itemuiid, Action<EnchantResult, Exception> callback)
	{
		UIManager.I.ShowLoadingView(false);
		Singleton<Rpc>.I.ItemRpc.EnchantImmediately(itemuiid, delegate(EnchantResult r, Exception e)
		{
			UIManager.I.HideLoadingView();
			if (e == null)
			{
				Cache.Me.Account = r.Account;
				DotNetExtensions.Upsert<vt_Player>(Cache.Me.ListPlayer, r.Player, (vt_Player x) => x.PlayerId == r.Player.PlayerId);
			}
			callback(r, e);
		});
	}

	public static void Evolution(long itemuiid, List<long> materialList, Action<EvolutionResult, Exception> callback)
	{
		UIManager.I.ShowLoadingView(false);
		Singleton<Rpc>.I.ItemRpc.Evolution(itemuiid, materialList, delegate(EvolutionResult r, Exception e)
		{
			UIManager.I.HideLoadingView();
			if (e == null)
			{
				Cache.Me.Account = r.Account;
				DotNetExtensions.Upsert<vt_Player>(Cache.Me.ListPlayer, r.Player, (vt_Player x) => x.PlayerId == r.Player.PlayerId);
				// Each successful evolution adds exactly 1 to the LimitBreak quest count.
				AchievementUtil.IncreaseQuestCount(QuestCode.LimitBreak, true, 1, null);
			}
			callback(r, e);
		});
	}

	public static void Mix(int itemID, int itemCount, Action<ItemMixResult, Exception> callback)
	{
        UIManager.I.ShowLoadingView(false);
		Singleton<Rpc>.I.ItemRpc.Mix(itemID, itemCount, delegate(ItemMixResult r, Exception e)
		{
			UIManager.I.HideLoadingView();
			if (e == null)
			{
				Cache.Me.Account = r.Account;
				DotNetExtensions.Upsert<vt_Player>(Cache.Me.ListPlayer, r.Player, (vt_Player x) => x.PlayerId == r.Player.PlayerId);
			}
			callback(r, e);
		});
	}

	public static void Break(int itemID, int itemCount, Action<ItemBreakResult, Exception> callback)
	{
		UIManager.I.ShowLoadingView(false);
		Singleton<Rpc>.I.ItemRpc.Break(itemID, itemCount, delegate(ItemBreakResult r, Exception e)
		{
			UIManager.I.HideLoadingView();
			if (e == null)
			{
				Cache.Me.Account = r.Account;
				DotNetExtensions.Upsert<vt_Player>(Cache.Me.ListPlayer, r.Player, (vt_Player x) => x.PlayerId == r.Player.PlayerId);
			}
			callback(r, e);
		});
	}
}
