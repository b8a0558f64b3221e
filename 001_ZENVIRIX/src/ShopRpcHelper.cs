/*
 * Wraps the shop RPCs. Most calls are guarded by a per-packet-type flag in PacketHolder: the flag
 * is set before sending and cleared in the completion delegate. A repeat call while a request is
 * in flight returns silently without invoking its callback. Errors go to the common popup, and
 * callbacks run only on success.
 */
using PELVEDEX.Hwal2.Net;
using Hwal2;
using System;
using System.Collections.Generic;

public static class ShopRpcHelper
{
	public static void BuyItem(int shopItemId, Action<List<vt_PlayerItem>, Exception> callback)
	{
	}

	public static void Buy(int productId, Action<ShopResult, Exception> callback)
	{
		// A second Buy while one is in flight is ignored.
		if (!Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.SHOP_BUY))
		{
			NetHwal2.UiNewDirty();
			Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.SHOP_BUY, true);
			Singleton<UIManager>.I.ShowLoadingView(false);
			Singleton<Rpc>.I.ShopRpc.Buy(productId, delegate(ShopResult result, Exception e)
			{
				if (e == null)
				{
					// Every list entry whose PlayerId equals LastPlayerId is replaced with the
					// returned player, and the loop does not stop at the first match.
					for (int i = 0; i < Cache.Me.ListPlayer.Count; i++)
					{
						if (Cache.Me.Account.LastPlayerId == Cache.Me.ListPlayer[i].PlayerId)
						{
							Cache.Me.ListPlayer[i] = result.Player;
						}
					}
					Cache.Me.Account = result.Account;
					// The open shop form, if any, is refreshed with the returned table.
					if (ShopForm2.IsAlive)
					{
						ShopForm2.Instance.RefreshData(result.Table, false);
					}
					if (callback != null)
					{
						callback(result, e);
					}
				}
				else
				{
					RpcExceptionHandling.ShowCommonPopup(e, null);
				}
				// The flag is cleared only after the callback, so a Buy issued from inside the
				// callback is ignored.
				Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.SHOP_BUY, false);
				Singleton<UIManager>.I.HideLoadingView();
			});
		}
	}

	public static void GetFreeGachaList(Action<List<vt_PlayerFreeGacha>, Exception> callback)
	{
		// There is no in-flight guard here, so overlapping requests are sent.
		Singleton<UIManager>.I.ShowLoadingView(false);
		Singleton<Rpc>.I.ShopRpc.GetFreeGachaList(delegate(List<vt_PlayerFreeGacha> result, Exception excep)
		{
			if (excep == null)
			{
				Cache.Me.FreeGachaInfoList = result;
				if (callback != null)
				{
					// The callback receives the cached list itself.
					callback(Cache.Me.FreeGachaInfoList, excep);
				}
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(excep, null);
			}
			Singleton<UIManager>.I.HideLoadingView();
		});
	}

	public static void ProductDisplays(Action<ShopDisplayResult, Exception> callback)
	{
		if (!Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.SHOP_DISPLAY))
		{
			Singleton<UIManager>.I.ShowLoadingView(false);
			Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.SHOP_DISPLAY, true);
			Singleton<Rpc>.I.ShopRpc.ProductDisplays(delegate(ShopDisplayResult result, Exception exception)
			{
				Singleton<UIManager>.I.HideLoadingView();
				// The flag is cleared before the callback here, unlike Buy, so the callback can
				// issue another request.
				Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.SHOP_DISPLAY, false);
				if (exception == null)
				{
					Cache.Me.ShopDisplayResult = result;
					if (callback != null)
					{
						callback(result, exception);
					}
				}
				else
				{
					RpcExceptionHandling.ShowCommonPopup(exception, null);
				}
			});
		}
	}

	public static void TableApproach(int tapid, Action<Exception> callback)
	{
		// No loading view is shown for tab requests.
		if (!Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.SHOP_TAB))
		{
			Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.SHOP_TAB, true);
			Singleton<Rpc>.I.ShopRpc.TableApproach(tapid, delegate(Exception exception)
			{
				if (exception == null)
				{
					if (callback != null)
					{
						callback(exception);
					}
				}
				else
				{
					RpcExceptionHandling.ShowCommonPopup(exception, null);
				}
				Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.SHOP_TAB, false);
			});
		}
	}

	public static void TableRefresh(int tapid, Action<ShopTable, Exception> callback)
	{
		if (!Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.SHOP_TAB_REFRESH))
		{
			Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.SHOP_TAB_REFRESH, true);
			Singleton<Rpc>.I.ShopRpc.TableRefresh(tapid, delegate(ShopTable result, Exception exception)
			{
				// The refreshed table is returned to the callback but not cached.
				if (exception == null)
				{
					if (callback != null)
					{
						callback(result, exception);
					}
				}
				else
				{
					RpcExceptionHandling.ShowCommonPopup(exception, null);
				}
				Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.SHOP_TAB_REFRESH, false);
			});
		}
	}

	public static void HaveNotBought(int _ID, int startDate, bool isTabDetected, Action<bool> callback)
	{
		if (!Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.SHOP_HAVENOTBOUGHT))
		{
			Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.SHOP_HAVENOTBOUGHT, true);
			Singleton<Rpc>.I.ShopRpc.HaveNotBought(_ID, startDate, isTabDetected, delegate(bool result, Exception e)
			{
				// The callback receives only the bool and is not invoked on error.
				if (e == null)
				{
					if (callback != null)
					{
						callback(result);
					}
				}
				else
				{
					RpcExceptionHandling.ShowCommonPopup(e, null);
				}
				// The flag is cleared on both success and error.
				Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.SHOP_HAVENOTBOUGHT, false);
			});
		}
	}
}
