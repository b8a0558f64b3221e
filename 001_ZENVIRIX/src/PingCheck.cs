/*
 * Measures round-trip time to the lobby server or the battle room and briefly shows a signal icon
 * picked from the l_ResponseSpeed table. FixedUpdate adds up time and, once the delay for the
 * current scene has passed, starts a lobby or a battle ping depending on the scene and match type.
 * Each kind of ping has its own flag that is cleared when a ping is sent and set again when the
 * reply arrives. That flag gates sending, so at most one ping of each kind is in flight. Each icon
 * that is shown is hidden again 1.5 seconds later by a coroutine.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using PELVEDEX.Hwal2.Net;
using LeptonController = PELVEDEX.Hwal2.Net.NetHwal2.LeptonController;

public class PingCheck : UnitySingleton<PingCheck>
{
	private const float cnst_DelayTime = 4f;
	private const float cnst_DelayLobby = 20f;

	private bool _doLobbypingCheck = true;
	/// <summary>
	/// The setter also resets m_prevRTT to 0, so the next PingEx request reports no previous round
	/// trip.
	/// </summary>
	public bool doLobbypingcheck
	{
		get
		{
			return _doLobbypingCheck;
		}
		set
		{
			_doLobbypingCheck = value;
			m_prevRTT = 0;
		}
	}
	private bool doBattlepingcheck = true;

	public UISprite PingSprite;
	private float elapsedTime = 0f;
	private bool battleStart = false;

	/// <summary>
	/// 핑 체크 핸들러를 붙였는지 여부
	/// </summary>
	private bool m_hasPingHandler = false;
	/// <summary>
	/// Last measured lobby round trip in whole milliseconds, sent along with the next PingEx
	/// request.
	/// </summary>
	private int m_prevRTT = 0;

	/// <summary>
	/// Timestamps of lobby pings still waiting for a reply; a reply whose timestamp is not in this
	/// set is ignored.
	/// </summary>
	private HashSet<long> m_pingSet;

	protected override void Awake()
	{
		base.Awake();

		m_pingSet = new HashSet<long>();

		// If Rpc is not ready yet, attaching the handler is retried by LobbyPingCheck.
		if (Singleton<Rpc>.isAlive() &&
				Singleton<Rpc>.I.authNotiRpcProcessor != null)
		{
			m_hasPingHandler = true;
			Singleton<Rpc>.I.authNotiRpcProcessor.EvtOnPingEx += OnLobbyPing;
		}
	}

	protected override void OnDestroy()
	{
		if (Singleton<Rpc>.isAlive() && Singleton<Rpc>.I.authNotiRpcProcessor != null)
		{
			Singleton<Rpc>.I.authNotiRpcProcessor.EvtOnPingEx -= OnLobbyPing;
		}
		base.OnDestroy();
	}


	void Start()
	{
		ShowPingCheck(false);
		BattleAllEvent.EvtBattleStart += OnBattleStart;
		BattleAllEvent.EvtBattleEnd += OnBattleEnd;
	}

	void OnBattleStart()
	{
		battleStart = true;
		LeptonController.Battle.EnablePingChecker = false;
	}

	void OnBattleEnd()
	{
		battleStart = false;
	}

	void FixedUpdate()
	{
		if (_doLobbypingCheck || doBattlepingcheck)
		{
			// Sending a ping and each successful reply set this back to 0, so the delays below
			// count from the latest of these.
			elapsedTime += Time.deltaTime;
		}

		if (Singleton<UIManager>.Instance.GetNowScene == SceneType.LobbyNew)
		{
			// The lobby waits 20 seconds between pings, while the battle scenes wait 4.
			if (elapsedTime < cnst_DelayLobby)
			{
				return;
			}
			LobbyPingCheck();
		}
		else if (Singleton<UIManager>.Instance.GetNowScene == SceneType.Pve)
		{
			if(elapsedTime < cnst_DelayTime)
			{
				return;
			}
			if(!Singleton<BattleTutorial>.I.TutorialStart)
			{
				// In the Pve scene, plain PvE is measured through the lobby, while raid-boss
				// matches use the battle room.
				if(Cache.Room.MyMatchType == MatchType.PvE)
				{
					LobbyPingCheck();
				}
				else if(Cache.Room.MyMatchType == MatchType.PvERaidBoss)
				{
					BattlePingCheck();
				}
			}
		}
		else if (Singleton<UIManager>.Instance.GetNowScene == SceneType.Pvp ||
		         Singleton<UIManager>.Instance.GetNowScene == SceneType.Survival)
		{
			if(elapsedTime < cnst_DelayTime)
			{
				return;
			}
			if(!Singleton<BattleTutorial>.I.TutorialStart)
			{
				BattlePingCheck(); 
			}
		}
	}

	void BattlePingCheck()
	{
		if (doBattlepingcheck)
		{
			if (!battleStart)
				return;

			if(Cache.Room.MyMatchType == MatchType.PvE)
				return;

			DateTime r = DateTime.Now;
			elapsedTime = 0f;
			doBattlepingcheck = false;
			// The shared transport timeout is set to 5 seconds around the Ping call, and the
			// previous value is put back right after the call.
			var tmp_in = Lepton.ThriftExtension.TAsyncCallbackTransport.TimeoutSec;
			Lepton.ThriftExtension.TAsyncCallbackTransport.TimeoutSec = 5.0f;
			Rpc.I.BattleRoomRpc.Ping(r, delegate(DateTime _r1, Exception e)
			                         {
				// The flag is set again on both success and failure, so a failed ping does not
				// stop later checks.
				doBattlepingcheck = true;
				if(e == null)
				{
					elapsedTime = 0f;
					DateTime n = DateTime.Now;
					double gap = n.Subtract(_r1).TotalMilliseconds;
					// Bounds are exclusive: a 150 ms gap matches a 100–200 row, but a gap of
					// exactly 100 does not. When no row matches, the icon of the last row is used.
					var find = l_ResponseSpeed.List.Find(R => R.ResponseSpeedMin < gap && R.ResponseSpeedMax > gap);
					
					if (find == null)
					{
						if(l_ResponseSpeed.List.Count != 0)
						{
							string assetName = l_ResponseSpeed.List[(l_ResponseSpeed.List.Count - 1)].IconAssetName;
							ShowPingCheck(true, assetName);
						}
					}
					else
					{
						// An icon name of "0" means the sprite is hidden for that speed range.
						if (find.IconAssetName != "0")
						{
							ShowPingCheck(true, find.IconAssetName);
						}
						else
						{
							ShowPingCheck(false, null);
						}
					}
				}
				else
				{
					RpcExceptionHandling.ShowBattleException(e);
				}
			});
			Lepton.ThriftExtension.TAsyncCallbackTransport.TimeoutSec = tmp_in;
		}
	}
	
	void LobbyPingCheck()
	{
		// 로비 소식받는 핸들러 달아보려 시도
		if (!m_hasPingHandler)
		{
			if (Singleton<Rpc>.isAlive() && Singleton<Rpc>.I.authNotiRpcProcessor != null)
			{
				m_hasPingHandler = true;
				Singleton<Rpc>.I.authNotiRpcProcessor.EvtOnPingEx += OnLobbyPing;
			}
			else
			{
				return;
			}
		}

		if (_doLobbypingCheck == false)
			return;

		if (!LeptonController.LobbyConnected)
			return;

		if (LeptonController.CurrentLobbyConnnectionState() != LobbyConnectionState.PlayerSelected ||
				Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.TRYRECONNECT))
		{
			return;
		}

		DateTime r = DateTime.Now;
		_doLobbypingCheck = false;
		elapsedTime = 0f;
		// The binary form of the send time serves as the request id, and the matching reply is
		// looked up in m_pingSet.
		long requestTime = DateTime.Now.ToBinary();
		m_pingSet.Add(requestTime);
		AuthRpcHelper.PingEx(requestTime, m_prevRTT);
	}

	/// <summary>
	/// 핑 체크에 대답함
	/// </summary>
	/// <param name="binarytime">Binarytime.</param>
	void OnLobbyPing(long binarytime)
	{
		// Unity's null check, so a reply that arrives after this object is destroyed does nothing.
		if (this == null || gameObject == null)
			return;

		if (!m_pingSet.Remove(binarytime))
			return;

		// While the object is inactive, pinging is allowed to continue, but the display is not
		// updated.
		if (gameObject.activeSelf == false)
		{
			_doLobbypingCheck = true;
			return;
		}

		try
		{
			onLobbyPingImpl(DateTime.FromBinary(binarytime), null);
		}
		finally
		{
			// The finally block sets the flag again even if updating the display throws, so lobby
			// pings keep running.
			_doLobbypingCheck = true;
		}
	}

	void onLobbyPingImpl(DateTime r, Exception e)
	{
		if (e == null)
		{
			elapsedTime = 0f;
			DateTime n = DateTime.Now;
			m_prevRTT = (int)n.Subtract(r).TotalMilliseconds;

			var find = l_ResponseSpeed.List.Find(R => R.ResponseSpeedMin < m_prevRTT && m_prevRTT < R.ResponseSpeedMax);

			if (find == null)
			{
				// A time under 10 ms that matches no row hides the icon instead of falling back to
				// the last row.
				if( m_prevRTT < 10 )
				{
					ShowPingCheck(false, null);
				}
				else if (l_ResponseSpeed.List.Count != 0)
				{
					string assetName = l_ResponseSpeed.List[(l_ResponseSpeed.List.Count - 1)].IconAssetName;
					ShowPingCheck(true, assetName);
				}
			}
			else
			{
				if (find.IconAssetName != "0")
				{
					ShowPingCheck(true, find.IconAssetName);
				}
				else
				{
					ShowPingCheck(false, null);
				}
			}
		}
		else
		{
			RpcExceptionHandling.ShowCommonPopup(e);
			m_prevRTT = 0;
		}
	}

	void ShowPingCheck(bool enable, string sprite = null)
	{
		if (PingSprite != null)
		{
			PingSprite.enabled = enable;
			if (enable)
			{
				// Restarting the timer means each new icon stays on for a full 1.5 seconds.
				if (co != null)
				{
					StopCoroutine(co);
					co = null;
				}
				co = StartCoroutine(TurnOff());
				if (sprite != null)
				{
					PingSprite.spriteName = sprite;
				}
			}
		}
	}

	public void ShowDisconnect()
	{
		ShowPingCheck(true, "Wireless_error");
	}

	Coroutine co = null;
	IEnumerator TurnOff()
	{
		yield return new WaitForSeconds(1.5f);
		ShowPingCheck(false);
	}
}
