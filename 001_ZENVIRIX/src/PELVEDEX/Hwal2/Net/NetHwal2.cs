using System;
using System.Collections;
using UnityEngine;

namespace PELVEDEX.Hwal2.Net
{
    /// <summary>
    /// The client's network front: the lobby and battle connections (LeptonController), pumped once
    /// a frame from GameManager.Update, and the "new" marks of the lobby (UiNew*), which ask the
    /// server again when they are dirty.
    /// </summary>
    public class NetHwal2
    {
        /// <summary>
        /// Idle seconds in the lobby after which the new marks are asked for again.
        /// </summary>
        const float UiNewRefreshSecs = 60f;

        static bool uiNewDirty;
        static float uiNewTime;

        public static void Update()
        {
            LeptonController.Lobby.Update();
            LeptonController.Battle.Update();
        }

        /// <summary>
        /// Runs a coroutine on the persistent GameManager, so it outlives the caller's object.
        /// </summary>
        public static Coroutine StartCoroutine(IEnumerator routine)
        {
            return UnitySingletonPersistent<GameManager>.I.StartCoroutine(routine);
        }

        /// <summary>
        /// Something changed: the marks are asked for on the lobby's next poll.
        /// </summary>
        public static void UiNewDirty()
        {
            uiNewDirty = true;
        }

        public static bool UiNewDirty_Get()
        {
            return uiNewDirty;
        }

        /// <summary>
        /// Takes the dirty flag and clears it.
        /// </summary>
        public static bool UiNewDirty_TakeAndInit()
        {
            bool dirty = uiNewDirty;
            uiNewDirty = false;
            return dirty;
        }

        /// <summary>
        /// The marks were just asked for: not dirty, and the refresh time starts again.
        /// </summary>
        public static void UiNewClean()
        {
            uiNewDirty = false;
            uiNewTime = 0f;
        }

        public static void UiNewCleanTime()
        {
            uiNewTime = 0f;
        }

        public static void UiNewCleanDirtyFlag()
        {
            uiNewDirty = false;
        }

        /// <summary>
        /// Called every frame by the lobby: after UiNewRefreshSecs the marks become dirty.
        /// </summary>
        public static void UiNew_TimeGo()
        {
            uiNewTime += Time.deltaTime;
            if (uiNewTime >= UiNewRefreshSecs)
            {
                uiNewTime = 0f;
                uiNewDirty = true;
            }
        }

        /// <summary>
        /// The two server connections. The lobby address is the one the UDW check gave
        /// (UdwSystemComponent.serverIp/serverPort); the battle address is set from the match
        /// (SetGameServerInfo) before RequestConnectToBattle.
        /// </summary>
        public static class LeptonController
        {
            public static readonly LeptonHwal2RemoteController Lobby = new LeptonHwal2RemoteController("Lobby",
                (short)PID_C2L.Thrift, (short)PID_C2L.ThriftNotificationAck,
                (short)PID_L2C.ThriftAck, (short)PID_L2C.ThriftNotification, (short)PID_L2C.ThriftUnhandledException);

            public static readonly LeptonHwal2RemoteController Battle = new LeptonHwal2RemoteController("Battle",
                (short)PID_C2G.Thrift, (short)PID_C2G.ThriftNotificationAck,
                (short)PID_G2C.ThriftAck, (short)PID_G2C.ThriftNotification, (short)PID_G2C.ThriftUnhandledException);

            static LobbyConnectionState lobbyConnectionState = LobbyConnectionState.None;
            static Action<bool, Exception> reconnectCallbacks;

            public static bool LobbyConnected { get { return Lobby.Connected; } }

            /// <summary>
            /// A replay's emulated battle counts as connected.
            /// </summary>
            public static bool BattleConnected { get { return Battle.isEmulMode || Battle.Connected; } }

            public static LobbyConnectionState CurrentLobbyConnnectionState()
            {
                return lobbyConnectionState;
            }

            /// <summary>
            /// The session reached state; a failed step (e set) leaves it where it was.
            /// </summary>
            public static void SetLobbyConnectionState(LobbyConnectionState state, Exception e)
            {
                if (e == null)
                    lobbyConnectionState = state;
            }

            public static void RequestConnectToLobby(Action<bool> callback)
            {
                var udw = UnitySingletonPersistent<GameManager>.I.UdwSystem;
                int port;
                if (string.IsNullOrEmpty(udw.serverIp) || !int.TryParse(udw.serverPort, out port))
                {
                    Debug.LogWarning("[Lobby] no server address from the UDW check");
                    callback(false);
                    return;
                }

                lobbyConnectionState = LobbyConnectionState.None;
                Lobby.Connect(udw.serverIp, port, connected =>
                {
                    if (connected)
                        lobbyConnectionState = LobbyConnectionState.Connected;
                    callback(connected);
                });
            }

            /// <summary>
            /// Connects again and restores the session as far as it had come: a selected player
            /// is restored (AuthRPC.Restore), a joined account joins again. Calls made meanwhile
            /// share the one attempt.
            /// </summary>
            public static void TryReconnectLobbyServer(Action<bool, Exception> callback)
            {
                bool running = reconnectCallbacks != null;
                reconnectCallbacks += callback;
                if (running)
                    return;

                var restoreState = lobbyConnectionState;
                RequestConnectToLobby(connected =>
                {
                    if (!connected)
                    {
                        FinishReconnect(false, Lobby.LastError);
                        return;
                    }

                    var certificate = Cache.Me.recentCertificate;
                    if (certificate == null || restoreState < LobbyConnectionState.Joined)
                    {
                        FinishReconnect(true, null);
                        return;
                    }

                    var option = Singleton<OptionInfo>.I;
                    if (restoreState == LobbyConnectionState.PlayerSelected)
                    {
                        AuthRpcHelper.Restore(certificate.AccountId, SystemInfo.deviceUniqueIdentifier, certificate.Token,
                            option.Country, DateTime.UtcNow.Ticks, option.Language, Application.version, Application.bundleIdentifier,
                            (result, e) => FinishReconnect(e == null, e));
                    }
                    else
                    {
                        AuthRpcHelper.ReJoin(certificate.AccountId, SystemInfo.deviceUniqueIdentifier, certificate.Token,
                            option.Country, DateTime.UtcNow.Ticks, option.Language,
                            (result, e) => FinishReconnect(e == null, e));
                    }
                });
            }

            static void FinishReconnect(bool success, Exception e)
            {
                var callbacks = reconnectCallbacks;
                reconnectCallbacks = null;
                if (callbacks != null)
                    callbacks(success, e);
            }

            public static void SetGameServerInfo(string ip, int port, long gsk, long roomNo)
            {
                var config = Battle.Config;
                config.ip = ip;
                config.port = port;
                config.gsk = gsk;
                config.roomNum = roomNo;
            }

            /// <summary>
            /// A survival match is joined by its match number.
            /// </summary>
            public static void SetGameServerInfoForSurvival(string ip, int port, long gsk, long matchNo)
            {
                var config = Battle.Config;
                config.ip = ip;
                config.port = port;
                config.gsk = gsk;
                config.matchNum = matchNo;
            }

            public static void RequestConnectToBattle(Action<bool> callback)
            {
                if (Battle.isEmulMode)
                {
                    callback(true);
                    return;
                }
                Battle.Connect(Battle.Config.ip, Battle.Config.port, callback);
            }

            public static void DisconnectGameServer()
            {
                Battle.Disconnect();
            }

            /// <summary>
            /// Drops both connections at once (restart, or a battle end that could not be sent).
            /// </summary>
            public static void ForceCloseSocket()
            {
                Lobby.Disconnect();
                Battle.Disconnect();
            }
        }
    }
}
