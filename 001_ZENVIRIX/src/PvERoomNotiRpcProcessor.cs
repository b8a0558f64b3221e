/*
 * Receives PvE room notifications from the lobby RPC channel and hands each one to whatever
 * handler is currently subscribed for that kind. The constructor registers a generated Processor
 * wrapping this instance with the Rpc singleton, so incoming notifications arrive at the explicit
 * interface methods. Each of those methods invokes its private delegate field only when it is set.
 * The public events write those fields, but their add accessors first strip every existing
 * handler, so subscribing replaces earlier handlers instead of stacking with them.
 */
using Hwal2.Replay;
using System;
using System.Collections.Generic;
using Thrift.Protocol;
using UnityEngine;

public class PvERoomNotiRpcProcessor : PvERoomNotiRpc.Iface
{
	/// <summary>
	/// Backing delegate for the join event; while it is null, join notifications are dropped.
	/// </summary>
	private Action<MatchUserInfo> onPvEMatchUserJoinNoti;

	private Action<long> onPvEMatchUserQuitNoti;

	private Action<long> onPvEMatchUserReadyNoti;

	private Action<long> onPvEMatchUserUnReadyNoti;

	private Action<GameRoomConnectionInfo> onPvEMatchStartNoti;

	public PvERoomNotiRpcProcessor()
	{
		// Null is passed as the second Processor argument, whereas the PvP processor passes itself
		// there as its IPacketRecorder.
		Singleton<Rpc>.I.RegisterLobbyNotificationHandler(typeof(PvERoomNotiRpc), new PvERoomNotiRpc.Processor(this, null));
	}

	void PvERoomNotiRpc.Iface.PvEMatchUserJoinNoti(MatchUserInfo userInfo)
	{
		// A notification that arrives before any subscription is discarded, not queued.
		if (onPvEMatchUserJoinNoti != null)
		{
			onPvEMatchUserJoinNoti(userInfo);
		}
	}

	void PvERoomNotiRpc.Iface.PvEMatchUserQuitNoti(long accountId)
	{
		if (onPvEMatchUserQuitNoti != null)
		{
			onPvEMatchUserQuitNoti(accountId);
		}
	}

	void PvERoomNotiRpc.Iface.PvEMatchUserReadyNoti(long accountId)
	{
		if (onPvEMatchUserReadyNoti != null)
		{
			onPvEMatchUserReadyNoti(accountId);
		}
	}

	void PvERoomNotiRpc.Iface.PvEMatchUserUnReadyNoti(long accountId)
	{
		if (onPvEMatchUserUnReadyNoti != null)
		{
			onPvEMatchUserUnReadyNoti(accountId);
		}
	}

	void PvERoomNotiRpc.Iface.PvEMatchStartNoti(GameRoomConnectionInfo connectionInfo)
	{
		if (onPvEMatchStartNoti != null)
		{
			onPvEMatchStartNoti(connectionInfo);
		}
	}

	public event Action<MatchUserInfo> OnPvEMatchUserJoinNoti
	{
		add
		{
			// GetInvocationList returns a snapshot array, so removing entries from the field
			// inside the loop is not affected by the changing field.
			if (onPvEMatchUserJoinNoti != null)
			{
				Delegate[] invocationList = onPvEMatchUserJoinNoti.GetInvocationList();
				foreach (Action<MatchUserInfo> handler in invocationList)
				{
					// After the loop the field is null, so the Combine below yields just the new
					// value. For example, with A and B subscribed, adding C leaves only C.
					onPvEMatchUserJoinNoti -= handler;
				}
			}
			onPvEMatchUserJoinNoti = (Action<MatchUserInfo>)Delegate.Combine(onPvEMatchUserJoinNoti, value);
		}
		remove
		{
			// Delegate.Remove returns the source unchanged when value is not in it, and null when
			// value was the only handler.
			onPvEMatchUserJoinNoti = (Action<MatchUserInfo>)Delegate.Remove(onPvEMatchUserJoinNoti, value);
		}
	}

	public event Action<long> OnPvEMatchUserQuitNoti
	{
		add
		{
			if (onPvEMatchUserQuitNoti != null)
			{
				Delegate[] invocationList = onPvEMatchUserQuitNoti.GetInvocationList();
				foreach (Action<long> handler in invocationList)
				{
					onPvEMatchUserQuitNoti -= handler;
				}
			}
			onPvEMatchUserQuitNoti = (Action<long>)Delegate.Combine(onPvEMatchUserQuitNoti, value);
		}
		remove
		{
			onPvEMatchUserQuitNoti = (Action<long>)Delegate.Remove(onPvEMatchUserQuitNoti, value);
		}
	}

	public event Action<long> OnPvEMatchUserReadyNoti
	{
		add
		{
			if (onPvEMatchUserReadyNoti != null)
			{
				Delegate[] invocationList = onPvEMatchUserReadyNoti.GetInvocationList();
				foreach (Action<long> handler in invocationList)
				{
					onPvEMatchUserReadyNoti -= handler;
				}
			}
			onPvEMatchUserReadyNoti = (Action<long>)Delegate.Combine(onPvEMatchUserReadyNoti, value);
		}
		remove
		{
			onPvEMatchUserReadyNoti = (Action<long>)Delegate.Remove(onPvEMatchUserReadyNoti, value);
		}
	}

	public event Action<long> OnPvEMatchUserUnReadyNoti
	{
		add
		{
			if (onPvEMatchUserUnReadyNoti != null)
			{
				Delegate[] invocationList = onPvEMatchUserUnReadyNoti.GetInvocationList();
				foreach (Action<long> handler in invocationList)
				{
					onPvEMatchUserUnReadyNoti -= handler;
				}
			}
			onPvEMatchUserUnReadyNoti = (Action<long>)Delegate.Combine(onPvEMatchUserUnReadyNoti, value);
		}
		remove
		{
			onPvEMatchUserUnReadyNoti = (Action<long>)Delegate.Remove(onPvEMatchUserUnReadyNoti, value);
		}
	}

	public event Action<GameRoomConnectionInfo> OnPvEMatchStartNoti
	{
		add
		{
			if (onPvEMatchStartNoti != null)
			{
				Delegate[] invocationList = onPvEMatchStartNoti.GetInvocationList();
				foreach (Action<GameRoomConnectionInfo> handler in invocationList)
				{
					onPvEMatchStartNoti -= handler;
				}
			}
			onPvEMatchStartNoti = (Action<GameRoomConnectionInfo>)Delegate.Combine(onPvEMatchStartNoti, value);
		}
		remove
		{
			// This null guard does not change the result, because Delegate.Remove with a null
			// source returns null anyway.
			if (onPvEMatchStartNoti != null)
			{
				onPvEMatchStartNoti = (Action<GameRoomConnectionInfo>)Delegate.Remove(onPvEMatchStartNoti, value);
			}
		}
	}
}
