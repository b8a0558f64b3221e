/*
 * Replays a recorded PvP match through the matching-state flow, feeding in recorded packets
 * instead of live notifications. Entry pushes the models for replay, runs the shared setup with
 * the cancel button disabled, and asks ReplayManager for the Tag record. A null packet returns to
 * Lobby; otherwise the record's seed and complete-notification data are passed on. After the enemy
 * build, endMatchDirectWait replays the start notification into the base start handler. Unlike the
 * base entry, no lobby-connection watcher is started.
 */
using FSM2;
using Zenrobex;
using System;
using System.Collections;
using UnityEngine;

public class PVPReplayReadyState : PVPMatchingState
{
	public PVPReplayReadyState(MonoBehaviour mono, Action onMatchingComplete)
		: base(mono, onMatchingComplete)
	{
	}

	protected override void OnDirectExit()
	{
		base.OnDirectExit();
	}

	/// <summary>
	/// Barrier.Do also receives a second delegate, which clears the requested flag that BlockC set.
	/// </summary>
	protected override IEnumerator OnEntry()
	{
		Barrier.Do(delegate
		{
			Singleton<ModelManager>.Instance.PushForReplay();
			onEntry_BlockA();
			onEntry_BlockC_MatchRequestResult();
			UIManager.BaseScene.GetActiveForm<PVPMatchingRoomForm>().DisableCancelButton();
			Singleton<global::Hwal2.Replay.ReplayManager>.I.ReplayEnter(delegate(global::Thrift.Protocol.TBase pkt)
			{
				if (pkt == null)
				{
					stateMachine.GotoState(SceneStateId.Lobby);
				}
				else
				{
					mono.StartCoroutine(OnAfterEntry(pkt));
				}
			}, global::Hwal2.Replay.ERecordKind.Tag);
		}, delegate
		{
			AnteroomAndMatchingLogic.SetMatchRequestedFlag(a_bFlag: false);
		});
		yield break;
	}

	/// <summary>
	/// Uses the weapon type stored in the practice record instead of the current player's weapon.
	/// </summary>
	protected override ItemSubCategory WeaponLookup => Cache.Practice.Record.MyInfo.WeaponType;

	private IEnumerator OnAfterEntry(global::Thrift.Protocol.TBase a_pkt)
	{
		// The Tag record must hold complete-notification args; any other packet type throws
		// InvalidCastException here.
		PvPMatchNotiRpc.PvPMatchCompleteNoti_args pkt = (PvPMatchNotiRpc.PvPMatchCompleteNoti_args)a_pkt;
		Singleton<global::Hwal2.Replay.ReplayManager>.Instance.SetupRand(pkt.RandSeed);
		Singleton<Rpc>.I.pvPMatchNotiRpcProcessor.doPvPMatchCompleteNotiImpl(pkt.UserList, pkt.MapId, pkt.EnvironmentId, pkt.StartPoint, pkt.AffairList);
		yield break;
	}

	protected override void endMatchDirectWait()
	{
		mono.StartCoroutine(MatchStartWait());
	}

	private IEnumerator MatchStartWait()
	{
		// A null record returns to Lobby. A record that is not a cRecordNotiPacket makes the
		// as-cast yield null, and the next line then throws.
		yield return Singleton<global::Hwal2.Replay.ReplayManager>.I.ReplayPacketTo(global::Hwal2.Replay.ERecordKind.PacketNoti, typeof(PvPMatchNotiRpc.PvPMatchStartNoti_args), a_just_resolve: false, delegate(global::Hwal2.Replay.ReplayManager.cRecordEntity o)
		{
			if (o == null)
			{
				stateMachine.GotoState(SceneStateId.Lobby);
			}
			else
			{
				global::Hwal2.Replay.ReplayManager.cRecordNotiPacket cRecordNotiPacket = o as global::Hwal2.Replay.ReplayManager.cRecordNotiPacket;
				PvPMatchNotiRpc.PvPMatchStartNoti_args pvPMatchStartNoti_args = (PvPMatchNotiRpc.PvPMatchStartNoti_args)cRecordNotiPacket.pkt;
				PvPMatchNotiRpcProcessor_OnPvPMatchStartNoti(pvPMatchStartNoti_args.ConnectionInfo);
			}
			return true;
		});
	}

	/// <summary>
	/// Empty, so a cancel request leaves the replay state unchanged.
	/// </summary>
	public override void OnMatchCancel()
	{
	}
}
