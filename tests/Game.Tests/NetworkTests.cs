using System;
using System.Diagnostics;
using PELVEDEX.Hwal2.Net;
using Xunit;

namespace Game.Tests
{
    public class NetworkTests
    {
        // Rpc's lobby clients on the game's remote transport (Hwal2Transport2) and its lobby connection
        // (NetHwal2.LeptonController.Lobby, pumped by NetHwal2.Update as GameManager does): each call goes out
        // framed under its own transaction id, and each Ack coming back is handed to the callback of that call,
        // a reply and a Hwal2Exception alike, also with two calls waiting at once.
        [Fact]
        public void LobbyTransportFramesCallsAndHandsEachReplyToItsCallback()
        {
            GameServer.Server server = GameServer.Server.Start();
            try
            {
                Rpc rpc = Singleton<Rpc>.I;
                rpc.CreateLobbyRpcs(RpcRemoteType.Remote);
                bool? connected = null;
                NetHwal2.LeptonController.Lobby.Connect("127.0.0.1", server.LobbyPort, c => connected = c);
                Pump(() => connected.HasValue);
                Assert.True(connected.Value);

                vCertificate certificate = null;
                Exception error = null;
                bool answered = false;
                rpc.AuthRpc.GuestAuthenticate("network-test", "KR", "", "En", OSType.Android, MarketType.Google, "", "", "1.0.0",
                    (r, e) => { certificate = r; error = e; answered = true; });
                Pump(() => answered);
                Assert.Null(error);
                Assert.True(certificate.AccountId > 0);

                bool? own = null;
                Exception ownError = null, other = null;
                rpc.AuthRpc.IsWithdrawalUser(certificate.AccountId + 1, (r, e) => other = e ?? new Exception("answered " + r));
                rpc.AuthRpc.IsWithdrawalUser(certificate.AccountId, (r, e) => { own = r; ownError = e; });
                Pump(() => own.HasValue && other != null);
                Assert.Null(ownError);
                Assert.False(own.Value);
                Assert.Equal(ContentsErrorCode.InvalidAuthorization, Assert.IsType<Hwal2Exception>(other).ErrorCode);
            }
            finally
            {
                NetHwal2.LeptonController.Lobby.Disconnect();
                server.Stop();
            }
        }

        static void Pump(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(clock.Elapsed.TotalSeconds < 20, "no answer from the lobby");
                NetHwal2.Update();
            }
        }
    }
}
