/*
 * Builds and holds every Thrift client the game uses to call its lobby and battle servers, and
 * decides per service whether a call goes over the network, into an in-process offline proxy, into
 * a local battle server, through a notification loopback, or to a replay source. CreateLobbyRpcs
 * and CreateBattleRpcs first build the transports and in-process TFreeLoadingServer instances,
 * then the offline or local handler objects. After that, each Create...Rpc method registers a
 * processor where needed and wraps the matching transport in a compact, multiplexed protocol named
 * after the service type. A call on a client writes bytes into that transport, whose delegate
 * either hands them to the Lepton controller or feeds them straight into an in-process server and
 * pushes the response back. Lobby sends made while the lobby socket is down are cached and resent
 * after a single reconnect attempt.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

using PELVEDEX.Hwal2.Net;
using Hwal2.Replay;
using Hwal2;
using Lepton.ThriftExtension;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;

/// <summary>
/// Every client is a property with a private setter, so only the Create methods below can replace
/// it. Calling CreateLobbyRpcs or CreateBattleRpcs again swaps in new clients, transports and
/// servers, and any caller still holding an older client keeps the old transport.
/// </summary>
public class Rpc : Singleton<Rpc>
{
    /// <summary>
    /// These notification processor instances are public fields filled by
    /// CreateNotificationHandler. Each CreateLobbyRpcs call replaces all ten with fresh objects, so
    /// any reference taken before that point goes stale.
    /// </summary>
    public SurvivalNotiRpcProcessor survivalNotiRpcProcessor;
    public PvPMatchNotiRpcProcessor pvPMatchNotiRpcProcessor;
    public PvERoomNotiRpcProcessor pvERoomNotiRpcProcessor;
    public ChatNotiRpcProcessor chatNotiRpcProcessor;
    public BattleBossRaidNotiRpcProcessor battleBossRaidNotiRpcProcessor;
    public AuthNotiRpcProcessor authNotiRpcProcessor;
    public FriendlyMatchNotiRpcProcessor friendlyMatchNotiRpcProcessor;
    public ThiefNotiRpcProcessor thiefNotiRpcProcessor;
    public BroadcastNotiRpcProcessor broadcastNotiRpcProcessor;
    public EventAchievementNotiRpcProcessor eventAchievementNotiRpcProcessor;

    ///<summary>
    ///Auth
    ///</summary>
    public AuthRPC.Client AuthRpc { get; private set; }

    ///<summary>
    ///친구
    ///</summary>
    public FriendRpc.Client FriendRpc { get; private set; }

    ///<summary>
    ///친선전
    ///</summary>
    public FriendlyMatchRpc.Client FriendlyMatchRpc { get; private set; }

    ///<summary>
    ///인벤토리 장비
    ///</summary>
    public InventoryRpc.Client InventoryRpc { get; private set; }

    ///<summary>
    ///기지우편
    ///</summary>
    public MailRpc.Client MailRpc { get; private set; }

    ///<summary>
    ///스킬스탯
    ///</summary>
    public SkillStatRpc.Client SkillStatRpc { get; private set; }

    ///<summary>
    ///상점
    ///</summary>
    public ShopRpc.Client ShopRpc { get; private set; }

    ///<summary>
    ///길드
    ///</summary>
    public GuildRpc.Client GuildRpc { get; private set; }

    ///<summary>
    ///PvERoom
    ///</summary>
    public PvERoomRpc.Client PvERoomRpc { get; private set; }

    ///<summary>
    ///PvPMatch
    ///</summary>
    public PvPMatchRpc.Client PvPMatchRpc { get; private set; }

    ///<summary>
    ///채팅
    ///</summary>
    public ChatRpc.Client ChatRpc { get; private set; }

    ///<summary>
    ///업적
    ///</summary>
    public AchievementRpc.Client AchievementRpc { get; private set; }
    
    ///<summary>
    ///업적
    ///</summary>
    public EventAchievementRpc.Client EventAchievementRpc { get; private set; }

    ///<summary>
    ///전투중부활
    ///</summary>
    public BattleRevivalRpc.Client BattleRevivalRpc { get; private set; }

    ///<summary>
    ///캐릭터
    ///</summary>
    public CharacterRpc.Client CharacterRpc { get; private set; }

    ///<summary>
    ///아이템
    ///</summary>
    public ItemRpc.Client ItemRpc { get; private set; }

    ///<summary>
    ///XignCode
    ///</summary>
    public XignCodeRpc.Client XigncodeRpc { get; private set; }

    ///<summary>
    ///AI
    ///</summary>
    public BattlePVESingleRPC.Client BattlePVESingleRPC { get; private set; }

    ///<summary>
    ///보스레이드서버
    ///</summary>
    public BattleBossRaidRPC.Client BattleRaidRpc { get; private set; }

    ///<summary>
    ///퀘스트
    ///</summary>
    public QuestRpc.Client QuestRpc { get; private set; }

    ///<summary>
    ///출석
    ///</summary>
    public AttendanceRpc.Client AttendanceRpc { get; private set; }

    ///<summary>
    ///아레나
    ///</summary>
    public ArenaRPC.Client ArenaRpc { get; private set; }

    ///<summary>
    ///소셜
    ///</summary>
    public SocialRpc.Client SocialRpc { get; private set; }

    ///<summary>
    ///인앱결제
    ///</summary>
    public IapRpc.Client IapRpc { get; private set; }

    ///<summary>
    ///치트
    ///</summary>
    public CheatRpc.Client CheatRpc { get; private set; }

    ///<summary>
    ///치트배틀
    ///</summary>
    public CheatBattleRpc.Client CheatBattleRpc { get; private set; }

    ///<summary>
    ///도적
    ///</summary>
    public ThiefRpc.Client ThiefRpc { get; private set; }

    ///<summary>
    ///생존
    ///</summary>
    public SurvivalLobbyRpc.Client SurvivalLobbyRpc { get; private set; }






    ///<summary>
    ///PveRoom
    ///</summary>
    public PvERoomNotiRpc.Client PvERoomNotiRpc { get; private set; }

    ///<summary>
    ///PvpMatch
    ///</summary>
    public PvPMatchNotiRpc.Client PvPMatchNotiRpc { get; private set; }

    ///<summary>
    ///생존
    ///</summary>
    public SurvivalNotiRPC.Client SurvivalNotiRpc { get; private set; }

    ///<summary>
    ///채팅
    ///</summary>
    public ChatNotiRpc.Client ChatNotiRpc { get; private set; }

    ///<summary>
    ///업적
    ///</summary>
    public EventAchievementNoti.Client EventAchievementNotiRpc { get; private set; }




    ///<summary>
    ///전투룸
    ///</summary>
    public BattleRoomRpc.Client BattleRoomRpc { get; private set; }

    ///<summary>
    ///전투
    ///</summary>
    public BattleRpc.Client BattleRpc { get; private set; }

    ///<summary>
    ///전투 미션
    ///</summary>
    public InGameMissionRpc.Client InGameMissionRpc { get; private set; }

    ///<summary>
    ///에모티콘
    ///</summary>
    public BattleEmoticonRPC.Client BattleEmoticonRpc { get; private set; }

    /// <summary>
    /// 생존 배틀
    /// </summary>
    public SurvivalBattleRoomRPC.Client SurvivalBattleRpc { get; private set; }



    ///<summary>
    ///AI Notification
    ///</summary>
    public AINotiRpc.Client AINotiRpc { get; private set; }
    ///<summary>
    ///전투 Notification
    ///</summary>
    public BattleNotiRpc.Client BattleNotiRpc { get; private set; }

    ///<summary>
    ///전투룸 Notification
    ///</summary>
    public BattleRoomNotiRpc.Client BattleRoomNotiRpc { get; private set; }

    ///<summary>
    ///전장 부활
    ///</summary>
    public BattleRevivalNotiRpc.Client BattleRevivalNotiRpc { get; private set; }

    ///<summary>
    ///전투 중 미션
    ///</summary>
    public InGameMissionNotiRpc.Client InGameMissionNotiRpc { get; private set; }

    ///<summary>
    ///전투 보스 레이드
    ///</summary>
    public BattleBossRaidNotiRPC.Client BattleRaidNotiRpc { get; private set; }

    ///<summary>
    ///이모티콘 Notification
    ///</summary>
    public BattleEmoticonNotiRPC.Client BattleEmoticonNotiRpc { get; private set; }

    ///<summary>
    ///친선전 Notification
    ///</summary>
    public FriendlyMatchNotiRpc.Client FriendlyMatchNotiRpc { get; private set; }

    ///<summary>
    ///전투 생존 Notification
    ///</summary>
    public BattleSurvivalNotiRPC.Client BattleSurvivalNotiRpc { get; private set; }

    ///<summary>
    ///전투 생존 전장 Notification
    ///</summary>
    public BattleSurvivalRoomNotiRpc.Client BattleSurvivalRoomNotiRpc { get; private set; }






    ///<summary>
    ///브로드 캐스트
    ///</summary>
    public BroadcastRpc.Client BroadcastRpc { get; private set; }

    ///<summary>
    ///Lobby Offline 서버
    ///</summary>
    public LobbyOfflineProxy LobbyOfflineProxy { get; private set; }

    ///<summary>
    ///Battle Offline 서버 (1.2 이하 버전 Offline 서버)
    ///</summary>
    public BattleOfflineProxy BattleOfflineProxy { get; private set; }

    ///<summary>
    ///Battle Local 서버 (튜토리얼에 사용하는 Offline 서버)
    ///</summary>
    public BattleLocal BattleLocal { get; private set; }

    /// <summary>
    /// 오프라인 서버(튜토리얼, Ghost vs Regina) 를 사용 중인지 여부
    /// </summary>
    public bool IsLocalBattleRule
    {
        // This is true while either offline battle object exists. CreateBattleProcessor clears
        // both before building at most one, so the value reflects only the most recent battle
        // setup.
        get { return BattleOfflineProxy != null || BattleLocal != null; }
    }

    /// <summary>
    /// BattleOfflineProxy 의 공용 툴 기능
    /// </summary>
    public IBattleOfflineProxyTool BattleOfflineProxyTool { get { return BattleOfflineProxy; } }

    /// <summary>
    /// BattleLocal 의 공용 라이프타임 기능
    /// </summary>
    public IBattleLocalLifetime BattleLocalLifetime { get { return BattleLocal; } }

    /// <summary>
    /// The remote transports take two delegates: one for request packets with a transaction id and
    /// one for oneway packets. InitLobbyTransports and InitGameTransports rebuild them, and
    /// GetTransport hands them out by server and remote type.
    /// </summary>
    private Hwal2Transport2 lobbyRemoteTransport;
    private Hwal2Transport2 gameRemoteTransport;
    /// <summary>
    /// These multiplexed processors are installed on the Lepton lobby and battle controllers. The
    /// notification register methods add handlers to them, so incoming socket messages reach the
    /// handler registered under the matching service name.
    /// </summary>
    private TMultiplexedProcessor lobbyRemoteProcessor;
    private TMultiplexedProcessor gameRemoteProcessor;
    /// <summary>
    /// Each of these single-delegate transports sends a (tid, stream) pair to an in-process server.
    /// The server's response is fed back through the same transport's OnReceived, which completes
    /// the call synchronously.
    /// </summary>
    private Hwal2Transport lobbyLocalTransport;
    private Hwal2Transport lobbyOfflineProxyTransport;
    private Hwal2Transport gameLocalTransport;
    private Hwal2Transport gameOfflineProxyTransport;
    private Hwal2Transport lobbyNotificationTransport;
    private Hwal2Transport gameNotificationTransport;

    /// <summary>
    /// These in-process Thrift servers dispatch by service name. Processors are registered on them
    /// by the Create methods (offline proxy and local cases) and by the notification register
    /// methods.
    /// </summary>
    private TFreeLoadingServer lobbyLocalServer;
    private TFreeLoadingServer gameLocalServer;
    private TFreeLoadingServer lobbyOfflineProxyServer;
    private TFreeLoadingServer gameOfflineProxyServer;
    private TFreeLoadingServer lobbyNotificationServer;
    private TFreeLoadingServer gameNotificationServer;
    /// <summary>
    /// This field is assigned only when InitGameLocalServers runs in Replay mode. In other modes it
    /// keeps whatever value an earlier replay setup left.
    /// </summary>
    private TFreeLoadingServer gameReplayServer;

    /// <summary>
    /// This flag is public and is set through SetBlockGameNoti. Nothing in this class reads it.
    /// </summary>
    public bool BlockGameNoti;

    /// <summary>
    /// A payload held back while the lobby socket is reconnecting. The tid records whether it was a
    /// request or a oneway packet, so the resend picks the matching send call.
    /// </summary>
    public class SendData
    {
        public byte[] cached_Payload;
        /// <summary>
        /// A value of -1 marks a oneway packet. The resend loop in CheckConnectedLobbyServer treats
        /// any tid above -1 as a request. For example, tid 7 goes through SendRequestPacket(7,
        /// payload), and tid -1 goes through SendOnewayPacket(payload).
        /// </summary>
        public int cached_Tid = -1;
        public SendData(byte[] payload, int tid = -1) { cached_Tid = tid; cached_Payload = payload; }
    };

    //Lobby서버에서 Reconnect하고 있을 때 호출할 SendTransaction데이터 저장
    List<SendData> cached_SendData = new List<SendData>();


    ///<summary>
    ///<see cref="CreateLobbyRpcs">로비 RPC 생성</see> 또는 <see cref="CreateBattleRpcs">전투 RPC 생성</see>을 호출해야 합니다.
    ///</summary>
    public Rpc()
    {
    }

    #region Rpc Method
    /// <summary>
    /// AI 노티피케이션 클라
    /// AI 는 로비에서 생성, 배틀서버에서 유저 제어
    /// </summary>
    private void CreateAINotiRpc(RpcRemoteType rpcRemoteType)
    {
        // Notification clients accept only the Notification type, and anything else throws. The
        // client then writes into gameNotificationTransport, which loops back into
        // gameNotificationServer.
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Notification:
                break;

            default:
                throw new ArgumentException();
        }

        var protocol = GetProtocol(typeof(AINotiRpc), RpcServerType.Game, rpcRemoteType);
        AINotiRpc = new AINotiRpc.Client(protocol);
    }

    private void CreateAchievementRpc(RpcRemoteType rpcRemoteType)
    {
        // Like most lobby creators, this one accepts only Remote and OfflineProxy, and any other
        // type throws ArgumentException before a client is built. In the OfflineProxy case,
        // CreateLobbyProcessor must already have set LobbyOfflineProxy, and InitLobbyLocalServers
        // must have set lobbyOfflineProxyServer.
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            case RpcRemoteType.OfflineProxy:
                // The processor is registered under the same name that GetProtocol puts on the
                // client's multiplexed messages, both taken from GetServiceName. A mismatch would
                // leave the proxy server with no handler for the calls.
                var processor = new AchievementRpc.Processor(LobbyOfflineProxy);
                lobbyOfflineProxyServer.RegisterProcessor(GetServiceName(typeof(AchievementRpc)), processor);
                break;

            default:
                throw new ArgumentException();
        }
        
        // GetProtocol selects the lobby transport for this remote type. For Remote, calls go to
        // the Lepton lobby controller; for OfflineProxy, they run synchronously inside
        // lobbyOfflineProxyServer.
        var protocol = GetProtocol(typeof(AchievementRpc), RpcServerType.Lobby, rpcRemoteType);
        AchievementRpc = new AchievementRpc.Client(protocol);
    }
    private void CreateArenaRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            case RpcRemoteType.OfflineProxy:
                var processor = new ArenaRPC.Processor(LobbyOfflineProxy);
                lobbyOfflineProxyServer.RegisterProcessor(GetServiceName(typeof(ArenaRPC)), processor);
                break;

            default:
                throw new ArgumentException();
        }

        var protocol = GetProtocol(typeof(ArenaRPC), RpcServerType.Lobby, rpcRemoteType);
        ArenaRpc = new ArenaRPC.Client(protocol);
    }
    private void CreateAttendanceRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            case RpcRemoteType.OfflineProxy:
                var processor = new AttendanceRpc.Processor(LobbyOfflineProxy);
                lobbyOfflineProxyServer.RegisterProcessor(GetServiceName(typeof(AttendanceRpc)), processor);
                break;

            default:
                throw new ArgumentException();
        }
        

        var protocol = GetProtocol(typeof(AttendanceRpc), RpcServerType.Lobby, rpcRemoteType);
        AttendanceRpc = new AttendanceRpc.Client(protocol);
    }
    private void CreateAuthRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            case RpcRemoteType.OfflineProxy:
                var processor = new AuthRPC.Processor(LobbyOfflineProxy);
                lobbyOfflineProxyServer.RegisterProcessor(GetServiceName(typeof(AuthRPC)), processor);
                break;

            default:
                throw new ArgumentException();
        }
        

        var protocol = GetProtocol(typeof(AuthRPC), RpcServerType.Lobby, rpcRemoteType);
        AuthRpc = new AuthRPC.Client(protocol);
    }
    
    /// <summary>
    /// 전투 보스 레이드 노티 클라
    /// </summary>
    private void CreateBattleBossRaidNotiRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Notification:
                break;

            default:
                throw new ArgumentException();
        }

        // Although this is a battle notification, the client is built on the Lobby side, so it
        // writes into lobbyNotificationTransport rather than the game one.
        var protocol = GetProtocol(typeof(BattleBossRaidNotiRPC), RpcServerType.Lobby, rpcRemoteType);
        BattleRaidNotiRpc = new BattleBossRaidNotiRPC.Client(protocol);
    }

    private void CreateBattleBossRaidRpc(RpcRemoteType rpcRemoteType)
    {
        // OfflineProxy is accepted here, but no processor is registered for this service on
        // lobbyOfflineProxyServer. Calls made through the client then reach the proxy server under
        // a name this method did not register.
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            case RpcRemoteType.OfflineProxy:
                break;

            default:
                throw new ArgumentException();
        }
       
        var protocol = GetProtocol(typeof(BattleBossRaidRPC), RpcServerType.Lobby, rpcRemoteType);
        BattleRaidRpc = new BattleBossRaidRPC.Client(protocol);
    }

    /// <summary>
    /// 전투 중 이모티콘
    /// </summary>
    private void CreateBattleEmoticonNotiRpc(RpcRemoteType rpcRemoteType)
    {
        // This switch accepts Remote, OfflineProxy, Local and Notification. Only OfflineProxy and
        // Local register a handler: a BattleRpc.Processor wrapping the current offline proxy or
        // local battle object.
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            case RpcRemoteType.OfflineProxy:
                {
                    // BattleOfflineProxy must already be set by CreateBattleProcessor, because the
                    // processor is built around whatever object the property holds at this moment.
                    var processor = new BattleRpc.Processor(BattleOfflineProxy);
                    gameOfflineProxyServer.RegisterProcessor(GetServiceName(typeof(BattleEmoticonNotiRPC)), processor);
                }
                break;

            case RpcRemoteType.Local:
                {
                    var processor = new BattleRpc.Processor(BattleLocal);
                    gameLocalServer.RegisterProcessor(GetServiceName(typeof(BattleEmoticonNotiRPC)), processor);
                }
                break;

            case RpcRemoteType.Notification:
                break;

            default:
                throw new ArgumentException();
        }
        
        // The service name comes from BattleEmoticonNotiRPC, which matches the names used in the
        // registrations above. The transport is chosen by the Game side and the given remote type.
        var protocol = GetProtocol(typeof(BattleEmoticonNotiRPC), RpcServerType.Game, rpcRemoteType);
        BattleEmoticonNotiRpc = new BattleEmoticonNotiRPC.Client(protocol);
    }

    /// <summary>
    /// 전투 중 이모티콘
    /// </summary>
    private void CreateBattleEmoticonRpc(RpcRemoteType rpcRemoteType)
    {
        // The battle emoticon client accepts Replay as well. Local registration needs BattleLocal
        // and gameLocalServer, both set earlier in CreateBattleRpcs.
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            case RpcRemoteType.OfflineProxy:
                {
                    var processor = new BattleRpc.Processor(BattleOfflineProxy);
                    gameOfflineProxyServer.RegisterProcessor(GetServiceName(typeof(BattleEmoticonRPC)), processor);
                }
                break;

            case RpcRemoteType.Local:
                {
                    var processor = new BattleRpc.Processor(BattleLocal);
                    gameLocalServer.RegisterProcessor(GetServiceName(typeof(BattleEmoticonRPC)), processor);
                }
                break;

            case RpcRemoteType.Notification:
                break;

            case RpcRemoteType.Replay:
                break;

            default:
                throw new ArgumentException();
        }
        
        // These stay null unless a replay mode applies. Only Remote calls can be recorded, and
        // only Replay calls can be served from the replay manager.
        IPacketRecorder packetRecorder = null;
        IPacketReplayServer packetReplayServer = null;

        // For example, Remote with recording on passes the ReplayManager as the recorder. Replay
        // with replay mode on passes it as the replay server. Any other combination, such as
        // OfflineProxy while recording, passes both as null.
        if (rpcRemoteType == RpcRemoteType.Remote && ReplayManager.I.IsRecordingMode)
        {
            packetRecorder = ReplayManager.Instance;
        }
        else if (rpcRemoteType == RpcRemoteType.Replay && ReplayManager.I.IsReplayMode)
        {
            packetReplayServer = ReplayManager.Instance;
        }
        
        var protocol = GetProtocol(typeof(BattleEmoticonRPC), RpcServerType.Game, rpcRemoteType);
        BattleEmoticonRpc = new BattleEmoticonRPC.Client(protocol, packetRecorder, packetReplayServer);
    }

    /// <summary>
    /// 전투 Notification Client
    /// </summary>
    private void CreateBattleNotiRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Notification:
                break;

            default:
                throw new ArgumentException();
        }

        // Battle notification clients use the Game side, so they depend on
        // gameNotificationTransport, which InitGameTransports builds on every CreateBattleRpcs
        // call.
        var protocol = GetProtocol(typeof(BattleNotiRpc), RpcServerType.Game, rpcRemoteType);
        BattleNotiRpc = new BattleNotiRpc.Client(protocol);
    }

    private void CreateBattlePVESingleRPC(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            case RpcRemoteType.OfflineProxy:
                var processor = new BattlePVESingleRPC.Processor(LobbyOfflineProxy);
                lobbyOfflineProxyServer.RegisterProcessor(GetServiceName(typeof(BattlePVESingleRPC)), processor);
                break;

            default:
                throw new ArgumentException();

        }
        
        var protocol = GetProtocol(typeof(BattlePVESingleRPC), RpcServerType.Lobby, rpcRemoteType);
        BattlePVESingleRPC = new BattlePVESingleRPC.Client(protocol);
    }

    /// <summary>
    /// 전장 부활 Notification Client
    /// </summary>
    private void CreateBattleRevivalNotiRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Notification:
                break;

            default:
                throw new ArgumentException();
        }
        
        var protocol = GetProtocol(typeof(BattleRevivalNotiRpc), RpcServerType.Game, rpcRemoteType);
        BattleRevivalNotiRpc = new BattleRevivalNotiRpc.Client(protocol);
    }

    /// <summary>
    /// 전장 부활
    /// </summary>
    private void CreateBattleRevivalRpc(RpcRemoteType rpcRemoteType)
    {
        // Revival accepts Remote and OfflineProxy only. Local, Notification and Replay fall to the
        // default and throw. CreateBattleRpcs calls this only for a raid boss battle, passing the
        // Remote, OfflineProxy or Replay type.
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            case RpcRemoteType.OfflineProxy:
                var processor = new BattleRevivalRpc.Processor(BattleOfflineProxy);
                gameOfflineProxyServer.RegisterProcessor(GetServiceName(typeof(BattleRevivalRpc)), processor);
                break;

            default:
                throw new ArgumentException();
        }
        
        var protocol = GetProtocol(typeof(BattleRevivalRpc), RpcServerType.Game, rpcRemoteType);
        BattleRevivalRpc = new BattleRevivalRpc.Client(protocol);
    }

    /// <summary>
    /// 전투룸 Notifictaion Client
    /// </summary>
    private void CreateBattleRoomNotiRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Notification:
                break;

            default:
                throw new ArgumentException();
        }
        
        var protocol = GetProtocol(typeof(BattleRoomNotiRpc), RpcServerType.Game, rpcRemoteType);
        BattleRoomNotiRpc = new BattleRoomNotiRpc.Client(protocol);
    }

    /// <summary>
    /// 전투룸
    /// </summary>
    private void CreateBattleRoomRpc(RpcRemoteType rpcRemoteType)
    {
        // The battle room client has no local implementation. Local throws outright, while Replay
        // is allowed and is wired to the replay manager below.
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            case RpcRemoteType.OfflineProxy:
                var processor = new BattleRoomRpc.Processor(BattleOfflineProxy);
                gameOfflineProxyServer.RegisterProcessor(GetServiceName(typeof(BattleRoomRpc)), processor);
                break;

            case RpcRemoteType.Local:
                // CreateBattleRpcs never passes Local here, because the type it passes is always
                // Replay, OfflineProxy or Remote.
                throw new Exception("No Local BattleRoomRpc");

            case RpcRemoteType.Replay:
                break;

            default:
                throw new ArgumentException();
        }
        
        IPacketRecorder packetRecorder = null;
        IPacketReplayServer packetReplayServer = null;

        if (rpcRemoteType == RpcRemoteType.Remote && ReplayManager.I.IsRecordingMode)
        {
            packetRecorder = ReplayManager.Instance;
        }
        else if (rpcRemoteType == RpcRemoteType.Replay && ReplayManager.I.IsReplayMode)
        {
            packetReplayServer = ReplayManager.Instance;
        }

        // In Replay mode, GetTransport returns gameRemoteTransport. During replay that transport
        // is built with the replay send delegates, so nothing reaches the battle socket.
        var protocol = GetProtocol(typeof(BattleRoomRpc), RpcServerType.Game, rpcRemoteType);
        // CreateBattleRpcs later takes this client's Ping method as the battle controller's ping
        // delegate. That is why this client must exist before that assignment.
        BattleRoomRpc = new BattleRoomRpc.Client(protocol, packetRecorder, packetReplayServer);
    }

    /// <summary>
    /// 전투 중
    /// </summary>
    private void CreateBattleRpc(RpcRemoteType rpcRemoteType)
    {
        // This is the main battle client. Every battle mode in CreateBattleRpcs creates it, and it
        // accepts every remote type except unknown values.
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            case RpcRemoteType.OfflineProxy:
                {
                    var processor = new BattleRpc.Processor(BattleOfflineProxy);
                    gameOfflineProxyServer.RegisterProcessor(GetServiceName(typeof(BattleRpc)), processor);
                }
                break;

            case RpcRemoteType.Local:
                {
                    // Local battles are served by gameLocalServer calling into BattleLocal
                    // in-process. CreateBattleProcessor(Local) must run first, or the processor
                    // would wrap a null handler.
                    var processor = new BattleRpc.Processor(BattleLocal);
                    gameLocalServer.RegisterProcessor(GetServiceName(typeof(BattleRpc)), processor);
                }
                break;

            case RpcRemoteType.Notification:
                break;

            case RpcRemoteType.Replay:
                break;

            default:
                throw new ArgumentException();
        }

        var protocol = GetProtocol(typeof(BattleRpc), RpcServerType.Game, rpcRemoteType);
        // Unlike the emoticon, room and mission clients, this one gets no recorder or replay
        // server, even in Replay mode.
        BattleRpc = new BattleRpc.Client(protocol);
    }

    /// <summary>
    /// 전투 생존 Notification
    /// </summary>
    private void CreateBattleSurvivalNotiRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Notification:
                break;

            default:
                throw new ArgumentException();
        }

        var protocol = GetProtocol(typeof(BattleSurvivalNotiRPC), RpcServerType.Game, rpcRemoteType);
        BattleSurvivalNotiRpc = new BattleSurvivalNotiRPC.Client(protocol);
    }

    /// <summary>
    /// 전투 생존 전장 Notification
    /// </summary>
    private void CreateBattleSurvivalRoomNotiRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Notification:
                break;

            default:
                throw new ArgumentException();
        }
        
        var protocol = GetProtocol(typeof(BattleSurvivalRoomNotiRpc), RpcServerType.Game, rpcRemoteType);
        BattleSurvivalRoomNotiRpc = new BattleSurvivalRoomNotiRpc.Client(protocol);
    }

    private void CreateBattleSurvivalRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            case RpcRemoteType.OfflineProxy:
                {
                    // The survival room service name is registered with a BattleRpc.Processor
                    // around the offline proxy, the same processor type used for the battle and
                    // emoticon services.
                    var processor = new BattleRpc.Processor(BattleOfflineProxy);
                    gameOfflineProxyServer.RegisterProcessor(GetServiceName(typeof(SurvivalBattleRoomRPC)), processor);
                }
                break;

            case RpcRemoteType.Local:
                {
                    var processor = new BattleRpc.Processor(BattleLocal);
                    gameLocalServer.RegisterProcessor(GetServiceName(typeof(SurvivalBattleRoomRPC)), processor);
                }
                break;

            case RpcRemoteType.Notification:
                break;

            case RpcRemoteType.Replay:
                break;

            default:
                throw new ArgumentException();
        }
        
        var protocol = GetProtocol(typeof(SurvivalBattleRoomRPC), RpcServerType.Game, rpcRemoteType);
        SurvivalBattleRpc = new SurvivalBattleRoomRPC.Client(protocol);
    }

    private void CreateBroadcastRpc(RpcRemoteType rpcRemoteType)
    {
        // Every known remote type passes this switch. However, GetTransport has no Lobby case for
        // Replay, so a Replay request throws there instead of here.
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;
            case RpcRemoteType.OfflineProxy:
                break;

            case RpcRemoteType.Local:
                break;

            case RpcRemoteType.Notification:
                break;

            case RpcRemoteType.Replay:
                break;

            default:
                throw new ArgumentException();
        }
        
        var protocol = GetProtocol(typeof(BroadcastRpc), RpcServerType.Lobby, rpcRemoteType);
        BroadcastRpc = new BroadcastRpc.Client(protocol);
    }

    private void CreateCharacterRpc(RpcRemoteType rpcRemoteType)
    {
        // OfflineProxy is accepted without registering a processor, the same pattern used for the
        // item, IAP, thief and friendly match clients.
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;
            case RpcRemoteType.OfflineProxy:
                break;

            default:
                throw new ArgumentException();
        }
        
        var protocol = GetProtocol(typeof(CharacterRpc), RpcServerType.Lobby, rpcRemoteType);
        CharacterRpc = new CharacterRpc.Client(protocol);
    }

    /// <summary>
    /// 채팅 노티피케이션 클라
    /// </summary>
    private void CreateChatNotiRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Notification:
                break;

            default:
                throw new ArgumentException();
        }
        
        var protocol = GetProtocol(typeof(ChatNotiRpc), RpcServerType.Lobby, rpcRemoteType);
        ChatNotiRpc = new ChatNotiRpc.Client(protocol);
    }

    private void CreateChatRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            case RpcRemoteType.OfflineProxy:
                var processor = new ChatRpc.Processor(LobbyOfflineProxy);
                lobbyOfflineProxyServer.RegisterProcessor(GetServiceName(typeof(ChatRpc)), processor);
                break;

            default:
                throw new ArgumentException();
        }
        

        var protocol = GetProtocol(typeof(ChatRpc), RpcServerType.Lobby, rpcRemoteType);
        ChatRpc = new ChatRpc.Client(protocol);
    }

    /// <summary>
    /// Because of the Conditional attribute, the compiler drops calls to this method unless
    /// CHEAT_ENABLE is defined. Nothing in this class calls it.
    /// </summary>
    [Conditional("CHEAT_ENABLE")]
    private void CreateBattleCheatRpc(RpcRemoteType rpcRemoteType)
    {
        // Cheat clients are built only for Remote. Any other type returns silently, and the
        // property keeps its previous value, which may be null.
        if (rpcRemoteType != RpcRemoteType.Remote)
            return;

        var protocol = GetProtocol(typeof(CheatBattleRpc), RpcServerType.Game, rpcRemoteType);
        CheatBattleRpc = new CheatBattleRpc.Client(protocol);
    }

    [Conditional("CHEAT_ENABLE")]
    private void CreateCheatRpc(RpcRemoteType rpcRemoteType)
    {
        if (rpcRemoteType != RpcRemoteType.Remote)
            return;

        var protocol = GetProtocol(typeof(CheatRpc), RpcServerType.Lobby, rpcRemoteType);
        CheatRpc = new CheatRpc.Client(protocol);
    }

    private void CreateEventAchievementNotiRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Notification:
                break;

            default:
                throw new ArgumentException();
        }
        
        var protocol = GetProtocol(typeof(EventAchievementNoti), RpcServerType.Lobby, rpcRemoteType);
        EventAchievementNotiRpc = new EventAchievementNoti.Client(protocol);
    }

    private void CreateEventAchievementRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            case RpcRemoteType.OfflineProxy:
                var processor = new EventAchievementRpc.Processor(LobbyOfflineProxy);
                lobbyOfflineProxyServer.RegisterProcessor(GetServiceName(typeof(EventAchievementRpc)), processor);
                break;

            default:
                throw new ArgumentException();
        }
        
        var protocol = GetProtocol(typeof(EventAchievementRpc), RpcServerType.Lobby, rpcRemoteType);
        EventAchievementRpc = new EventAchievementRpc.Client(protocol);
    }

    private void CreateFriendRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            case RpcRemoteType.OfflineProxy:
                var processor = new FriendRpc.Processor(LobbyOfflineProxy);
                lobbyOfflineProxyServer.RegisterProcessor(GetServiceName(typeof(FriendRpc)), processor);
                break;

            default:
                throw new ArgumentException();
        }

        var protocol = GetProtocol(typeof(FriendRpc), RpcServerType.Lobby, rpcRemoteType);
        FriendRpc = new FriendRpc.Client(protocol);
    }

    /// <summary>
    /// 친선전 Noti Client
    /// </summary>
    private void CreateFriendlyMatchNotiRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Notification:
                break;

            default:
                throw new ArgumentException();
        }

        var protocol = GetProtocol(typeof(FriendlyMatchNotiRpc), RpcServerType.Lobby, rpcRemoteType);
        FriendlyMatchNotiRpc = new FriendlyMatchNotiRpc.Client(protocol);
    }

    /// <summary>
    /// Friendly match calls go to the lobby transport. In OfflineProxy mode no handler is
    /// registered for this name.
    /// </summary>
    private void CreateFriendlyMatchRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;
            case RpcRemoteType.OfflineProxy:
                break;

            default:
                throw new ArgumentException();
        }
        
        var protocol = GetProtocol(typeof(FriendlyMatchRpc), RpcServerType.Lobby, rpcRemoteType);
        FriendlyMatchRpc = new FriendlyMatchRpc.Client(protocol);
    }

    [Conditional("UNITY_EDITOR")]
    private void CreateGmRpc(RpcRemoteType rpcRemoteType)
    {
    }

    private void CreateGoogleIapRpc(RpcRemoteType rpcRemoteType)
    {
    }

    private void CreateGuildRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            case RpcRemoteType.OfflineProxy:
                var processor = new GuildRpc.Processor(LobbyOfflineProxy);
                lobbyOfflineProxyServer.RegisterProcessor(GetServiceName(typeof(GuildRpc)), processor);
                break;

            default:
                throw new ArgumentException();
        }

        var protocol = GetProtocol(typeof(GuildRpc), RpcServerType.Lobby, rpcRemoteType);
        GuildRpc = new GuildRpc.Client(protocol);
    }

    private void CreateIapRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            case RpcRemoteType.OfflineProxy:
                break;

            default:
                throw new ArgumentException();
        }
        
        var protocol = GetProtocol(typeof(IapRpc), RpcServerType.Lobby, rpcRemoteType);
        IapRpc = new IapRpc.Client(protocol);
    }

    /// <summary>
    /// 전투 중 미션
    /// </summary>
    private void CreateInGameMissionNotiRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Notification:
                break;

            default:
                throw new ArgumentException();
        }
        
        var protocol = GetProtocol(typeof(InGameMissionNotiRpc), RpcServerType.Game, rpcRemoteType);
        InGameMissionNotiRpc = new InGameMissionNotiRpc.Client(protocol);
    }

    /// <summary>
    /// 전투 중 미션
    /// </summary>
    private void CreateInGameMissionRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            case RpcRemoteType.OfflineProxy:
                {
                    var processor = new InGameMissionRpc.Processor(BattleOfflineProxy);
                    gameOfflineProxyServer.RegisterProcessor(GetServiceName(typeof(InGameMissionRpc)), processor);
                }
                break;

            // The mission client has no local implementation. Local throws Hwal2ClientException,
            // while Remote, OfflineProxy and Replay proceed.
            case RpcRemoteType.Local:
                throw new Hwal2ClientException("No Local InGameMissionRpc");

            case RpcRemoteType.Replay:
                break;

            default:
                throw new ArgumentException();
        }

        
        IPacketRecorder packetRecorder = null;
        IPacketReplayServer packetReplayServer = null;

        if (rpcRemoteType == RpcRemoteType.Remote && ReplayManager.I.IsRecordingMode)
        {
            packetRecorder = ReplayManager.Instance;
        }
        else if (rpcRemoteType == RpcRemoteType.Replay && ReplayManager.I.IsReplayMode)
        {
            packetReplayServer = ReplayManager.Instance;
        }
        
        var protocol = GetProtocol(typeof(InGameMissionRpc), RpcServerType.Game, rpcRemoteType);
        // This client gets the same recorder and replay server pairing as the battle room client.
        InGameMissionRpc = new InGameMissionRpc.Client(protocol, packetRecorder, packetReplayServer);
    }

    private void CreateInventoryRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            
            case RpcRemoteType.OfflineProxy:
                {
                    var processor = new InventoryRpc.Processor(LobbyOfflineProxy);
                    lobbyOfflineProxyServer.RegisterProcessor(GetServiceName(typeof(InventoryRpc)), processor);
                }
                break;

            default:
                throw new ArgumentException();
        }

        var protocol = GetProtocol(typeof(InventoryRpc), RpcServerType.Lobby, rpcRemoteType);
        InventoryRpc = new InventoryRpc.Client(protocol);
    }

    private void CreateItemRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;
            case RpcRemoteType.OfflineProxy:
                break;

            default:
                throw new ArgumentException();
        }
        
        var protocol = GetProtocol(typeof(ItemRpc), RpcServerType.Lobby, rpcRemoteType);
        ItemRpc = new ItemRpc.Client(protocol);
    }

    private void CreateMailRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            case RpcRemoteType.OfflineProxy:
                var processor = new MailRpc.Processor(LobbyOfflineProxy);
                lobbyOfflineProxyServer.RegisterProcessor(GetServiceName(typeof(MailRpc)), processor);
                break;

            default:
                throw new ArgumentException();
        }

        var protocol = GetProtocol(typeof(MailRpc), RpcServerType.Lobby, rpcRemoteType);
        MailRpc = new MailRpc.Client(protocol);
    }

    /// <summary>
    /// This method and CreatePvPMatchRpc both assign PvPMatchRpc. CreateLobbyRpcs calls
    /// CreatePvPMatchRpc later, so the client that remains is the one built there.
    /// </summary>
    private void CreateMatchRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;
            case RpcRemoteType.OfflineProxy:
                break;

            default:
                throw new ArgumentException();
        }
        
        var protocol = GetProtocol(typeof(PvPMatchRpc), RpcServerType.Lobby, rpcRemoteType);
        PvPMatchRpc = new PvPMatchRpc.Client(protocol);
    }

    private void CreatePvERoomNotiRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Notification:
                break;

            default:
                throw new ArgumentException();
        }
        
        var protocol = GetProtocol(typeof(PvERoomNotiRpc), RpcServerType.Lobby, rpcRemoteType);
        PvERoomNotiRpc = new PvERoomNotiRpc.Client(protocol);
    }

    private void CreatePvERoomRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            case RpcRemoteType.OfflineProxy:
                var processor = new PvERoomRpc.Processor(LobbyOfflineProxy);
                lobbyOfflineProxyServer.RegisterProcessor(GetServiceName(typeof(PvERoomRpc)), processor);
                break;

            // Local throws NotSupportedException. Because CreateAuthRpc runs first in
            // CreateLobbyRpcs and throws ArgumentException for Local, that exception is raised
            // before this point is reached.
            case RpcRemoteType.Local:
                throw new NotSupportedException();

            default:
                throw new ArgumentException();
        }

        var protocol = GetProtocol(typeof(PvERoomRpc), RpcServerType.Lobby, rpcRemoteType);
        PvERoomRpc = new PvERoomRpc.Client(protocol);
    }

    private void CreatePvPMatchNotiRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Notification:
                break;

            default:
                throw new ArgumentException();
        }

        var protocol = GetProtocol(typeof(PvPMatchNotiRpc), RpcServerType.Lobby, rpcRemoteType);
        PvPMatchNotiRpc = new PvPMatchNotiRpc.Client(protocol);
    }

    private void CreatePvPMatchRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            case RpcRemoteType.OfflineProxy:
                var processor = new PvPMatchRpc.Processor(LobbyOfflineProxy);
                lobbyOfflineProxyServer.RegisterProcessor(GetServiceName(typeof(PvPMatchRpc)), processor);
                break;

            default:
                throw new ArgumentException();
        }

        var protocol = GetProtocol(typeof(PvPMatchRpc), RpcServerType.Lobby, rpcRemoteType);
        PvPMatchRpc = new PvPMatchRpc.Client(protocol);
    }

    private void CreateQuestRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            case RpcRemoteType.OfflineProxy:
                var processor = new QuestRpc.Processor(LobbyOfflineProxy);
                lobbyOfflineProxyServer.RegisterProcessor(GetServiceName(typeof(QuestRpc)), processor);
                break;

            default:
                throw new ArgumentException();
        }
        
        var protocol = GetProtocol(typeof(QuestRpc), RpcServerType.Lobby, rpcRemoteType);
        QuestRpc = new QuestRpc.Client(protocol);
    }
    
    private void CreateShopRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            case RpcRemoteType.OfflineProxy:
                var processor = new ShopRpc.Processor(LobbyOfflineProxy);
                lobbyOfflineProxyServer.RegisterProcessor(GetServiceName(typeof(ShopRpc)), processor);
                break;

            default:
                throw new ArgumentException();
        }
        
        var protocol = GetProtocol(typeof(ShopRpc), RpcServerType.Lobby, rpcRemoteType);
        ShopRpc = new ShopRpc.Client(protocol);
    }

    private void CreateSkillStatRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            case RpcRemoteType.OfflineProxy:
                var processor = new SkillStatRpc.Processor(LobbyOfflineProxy);
                lobbyOfflineProxyServer.RegisterProcessor(GetServiceName(typeof(SkillStatRpc)), processor);
                break;

            default:
                throw new ArgumentException();
        }
        
        var protocol = GetProtocol(typeof(SkillStatRpc), RpcServerType.Lobby, rpcRemoteType);
        SkillStatRpc = new SkillStatRpc.Client(protocol);
    }

    private void CreateSocialRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;
            case RpcRemoteType.OfflineProxy:
                var processor = new SocialRpc.Processor(LobbyOfflineProxy);
                lobbyOfflineProxyServer.RegisterProcessor(GetServiceName(typeof(SocialRpc)), processor);
                break;

            default:
                throw new ArgumentException();
        }
        
        var protocol = GetProtocol(typeof(SocialRpc), RpcServerType.Lobby, rpcRemoteType);
        SocialRpc = new SocialRpc.Client(protocol);
    }

    private void CreateSurvivalLobbyRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            case RpcRemoteType.OfflineProxy:
                var processor = new SurvivalLobbyRpc.Processor(LobbyOfflineProxy);
                lobbyOfflineProxyServer.RegisterProcessor(GetServiceName(typeof(SurvivalLobbyRpc)), processor);
                break;

            default:
                throw new ArgumentException();
        }
        
        var protocol = GetProtocol(typeof(SurvivalLobbyRpc), RpcServerType.Lobby, rpcRemoteType);
        SurvivalLobbyRpc = new SurvivalLobbyRpc.Client(protocol);
    }

    private void CreateSurvivalNotiRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Notification:
                break;

            default:
                throw new ArgumentException();
        }
        
        var protocol = GetProtocol(typeof(SurvivalNotiRPC), RpcServerType.Lobby, rpcRemoteType);
        SurvivalNotiRpc = new SurvivalNotiRPC.Client(protocol);
    }

    private void CreateThiefRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;
            case RpcRemoteType.OfflineProxy:
                break;

            default:
                throw new ArgumentException();
        }
        
        var protocol = GetProtocol(typeof(ThiefRpc), RpcServerType.Lobby, rpcRemoteType);
        ThiefRpc = new ThiefRpc.Client(protocol);
    }

    private void CreateXigncodeRpc(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.Remote:
                break;

            case RpcRemoteType.OfflineProxy:
                var processor = new XignCodeRpc.Processor(LobbyOfflineProxy);
                lobbyOfflineProxyServer.RegisterProcessor(GetServiceName(typeof(XignCodeRpc)), processor);
                break;

            default:
                throw new ArgumentException();
        }
        
        var protocol = GetProtocol(typeof(XignCodeRpc), RpcServerType.Lobby, rpcRemoteType);
        XigncodeRpc = new XignCodeRpc.Client(protocol);
    }

    #endregion

    #region Public
    /// <summary>
    /// 로비에서 사용하는 Rpc들을 생성합니다.
    /// 로비에서 로그인 직후 이 메서드를 호출해야 합니다.
    /// </summary>
    public void CreateLobbyRpcs(RpcRemoteType rpcRemoteType)
    {
        // The order matters. Transports and in-process servers must exist before
        // CreateLobbyProcessor and the client creators, because the OfflineProxy cases register on
        // lobbyOfflineProxyServer with LobbyOfflineProxy, and GetProtocol reads the transport
        // fields.
        InitLobbyTransports();
        InitLobbyLocalServers();
        CreateLobbyProcessor(rpcRemoteType);

        // Every lobby creator accepts only Remote or OfflineProxy. Any other type throws at this
        // first call, leaving the transports rebuilt but the clients from any earlier call in
        // place.
        CreateAuthRpc(rpcRemoteType);
        CreateCharacterRpc(rpcRemoteType);
        CreateFriendRpc(rpcRemoteType);
        CreateInventoryRpc(rpcRemoteType);
        CreateMailRpc(rpcRemoteType);
        CreateSkillStatRpc(rpcRemoteType);
        CreateShopRpc(rpcRemoteType);
        // PvPMatchRpc is built here and then rebuilt by CreatePvPMatchRpc a few lines below. Only
        // the second client is kept, and only the second registers the offline processor.
        CreateMatchRpc(rpcRemoteType);
        CreateGuildRpc(rpcRemoteType);
        CreatePvERoomRpc(rpcRemoteType);
        CreatePvPMatchRpc(rpcRemoteType);
        CreateChatRpc(rpcRemoteType);
        CreateAchievementRpc(rpcRemoteType);
        CreateEventAchievementRpc(rpcRemoteType);

        CreateItemRpc(rpcRemoteType);
        CreateXigncodeRpc(rpcRemoteType);
        CreateBattlePVESingleRPC(rpcRemoteType);
        CreateBattleBossRaidRpc(rpcRemoteType);
        CreateGoogleIapRpc(rpcRemoteType);
        CreateQuestRpc(rpcRemoteType);
        CreateAttendanceRpc(rpcRemoteType);
        CreateArenaRpc(rpcRemoteType);
        
        CreateSocialRpc(rpcRemoteType);
        CreateIapRpc(rpcRemoteType);
        
        CreateFriendlyMatchRpc(rpcRemoteType);

        // New processor objects are created between the client creators. Notification clients
        // built afterwards by CreateLobbyNotiRpcs are separate and do not depend on these fields.
        CreateNotificationHandler();

        CreateThiefRpc(rpcRemoteType);
        CreateSurvivalLobbyRpc(rpcRemoteType);
    }
    /// <summary>
    /// Each call replaces all ten processor fields with fresh instances. Whatever registration
    /// other code does with them has to be repeated after a new CreateLobbyRpcs.
    /// </summary>
    void CreateNotificationHandler()
    {
        survivalNotiRpcProcessor = new SurvivalNotiRpcProcessor();
        pvPMatchNotiRpcProcessor = new PvPMatchNotiRpcProcessor();
        pvERoomNotiRpcProcessor = new PvERoomNotiRpcProcessor();
        chatNotiRpcProcessor = new ChatNotiRpcProcessor();
        battleBossRaidNotiRpcProcessor = new BattleBossRaidNotiRpcProcessor();
        authNotiRpcProcessor = new AuthNotiRpcProcessor();
        friendlyMatchNotiRpcProcessor = new FriendlyMatchNotiRpcProcessor();
        thiefNotiRpcProcessor = new ThiefNotiRpcProcessor();
        broadcastNotiRpcProcessor = new BroadcastNotiRpcProcessor();
        eventAchievementNotiRpcProcessor = new EventAchievementNotiRpcProcessor();
    }

    /// <summary>
    /// LobbyOfflineProxy is created only for OfflineProxy. For Remote it keeps any earlier
    /// instance, and IsLocalBattleRule does not look at it.
    /// </summary>
    void CreateLobbyProcessor(RpcRemoteType rpcRemoteType)
    {
        switch (rpcRemoteType)
        {
            case RpcRemoteType.OfflineProxy:
                LobbyOfflineProxy = new LobbyOfflineProxy();
                break;
        }
        
    }

    /// <summary>
    /// 로비에서 사용하는 Notification형 Rpc들을 생성합니다.
    /// Notification서버로부터 소켓이 성공적으로 connect 직후 이 메서드를 호출해야 합니다.
    /// </summary>
    public void CreateLobbyNotiRpcs()
    {   
        // All of these clients share lobbyNotificationTransport, which CreateLobbyRpcs builds.
        // That call must come first or GetTransport returns a null field.
        CreateSurvivalNotiRpc(RpcRemoteType.Notification);
        CreatePvERoomNotiRpc(RpcRemoteType.Notification);
        CreatePvPMatchNotiRpc(RpcRemoteType.Notification);
        CreateChatNotiRpc(RpcRemoteType.Notification);
        CreateBattleBossRaidNotiRpc(RpcRemoteType.Notification);
        CreateFriendlyMatchNotiRpc(RpcRemoteType.Notification);
        CreateEventAchievementNotiRpc(RpcRemoteType.Notification);
    }

    /// <summary>
    /// 전투에서 사용하는 Rpc들을 생성합니다.
    /// PvPMatchNoti.StartNotice 이벤트를 수신 후 2초 딜레이 후 이 메서드를 호출해야 합니다.
    /// </summary>
    public void CreateBattleRpcs(BattleMode mode, bool offlineProxy)
    {
        // The type follows these rules. Replay applies only to non-tutorial PvP while replay mode
        // is on; otherwise offlineProxy picks OfflineProxy or Remote. For example, replay mode
        // with BattleMode.Survival still yields Remote, and a PvP tutorial under replay mode
        // yields Remote or OfflineProxy.
        RpcRemoteType type;
        if (ReplayManager.I.IsReplayMode && mode == BattleMode.PvP && !Singleton<BattleTutorial>.I.TutorialStart)
            type = RpcRemoteType.Replay;
        else
            type = offlineProxy ? RpcRemoteType.OfflineProxy : RpcRemoteType.Remote;
        // Transports and servers are rebuilt for every battle. Processors and notification
        // handlers registered on the previous game objects are dropped along with them.
        InitGameTransports(type);

        InitGameLocalServers(type);

        switch (mode)
        {
            case BattleMode.PvP:
                {
                    // A tutorial PvP battle runs against the in-process local server, even though
                    // the room and mission clients below still use the Remote or OfflineProxy
                    // type.
                    if (Singleton<BattleTutorial>.I.TutorialStart)
                    {
                        CreateBattleProcessor(RpcRemoteType.Local);

                        CreateBattleRpc(RpcRemoteType.Local);
                        CreateBattleEmoticonRpc(RpcRemoteType.Local);
                    }
                    else
                    {
                        CreateBattleProcessor(type);

                        CreateBattleRpc(type);
                        CreateBattleEmoticonRpc(type);
                    }
                }
                break;

            case BattleMode.AType:
                {
                    // These modes never use the battle socket for the battle client. They run
                    // either in the offline proxy or in the local server. The room and mission
                    // clients below still use type, so without an offline proxy they go over
                    // Remote.
                    CreateBattleProcessor(offlineProxy ? RpcRemoteType.OfflineProxy : RpcRemoteType.Local);

                    CreateBattleRpc(offlineProxy ? RpcRemoteType.OfflineProxy : RpcRemoteType.Local);
                }
                break;

            case BattleMode.BType:
                {
                    CreateBattleProcessor(offlineProxy ? RpcRemoteType.OfflineProxy : RpcRemoteType.Local);

                    CreateBattleRpc(offlineProxy ? RpcRemoteType.OfflineProxy : RpcRemoteType.Local);
                }
                break;

            case BattleMode.CType:
                {
                    CreateBattleProcessor(offlineProxy ? RpcRemoteType.OfflineProxy : RpcRemoteType.Local);

                    CreateBattleRpc(offlineProxy ? RpcRemoteType.OfflineProxy : RpcRemoteType.Local);
                }
                break;

            case BattleMode.DType:
                {
                    // Only a raid boss match uses the computed type and adds the revival and
                    // emoticon clients. Other DType matches fall back to the offline or local
                    // path, as the other lettered modes do.
                    if (Cache.Room.MyMatchType == MatchType.PvERaidBoss)
                    {
                        CreateBattleProcessor(type);

                        CreateBattleRpc(type);
                        CreateBattleRevivalRpc(type);
                        CreateBattleEmoticonRpc(type);
                    }
                    else
                    {
                        CreateBattleProcessor(offlineProxy ? RpcRemoteType.OfflineProxy : RpcRemoteType.Local);

                        CreateBattleRpc(offlineProxy ? RpcRemoteType.OfflineProxy : RpcRemoteType.Local);
                    }
                }
                break;

            // Survival always follows the computed type. Since Replay is chosen only for PvP, this
            // means Remote or OfflineProxy.
            case BattleMode.Survival:
                {
                    CreateBattleProcessor(type);

                    CreateBattleRpc(type);
                    CreateBattleEmoticonRpc(type);
                    CreateBattleSurvivalRpc(type);
                }
                break;

            default:
                // An unlisted mode throws after transports and servers were already rebuilt, so
                // the battle clients from a previous battle remain.
                throw new Exception("Invalid Battle Mode : " + mode);
        }

        // These two creators throw for Local, but the type passed here is never Local, so every
        // mode reaches this point safely.
        CreateBattleRoomRpc(type);
        CreateInGameMissionRpc(type);
        
        // The ping delegate is bound to the current BattleRoomRpc client's method. A later
        // CreateBattleRpcs rebinds it to the new client.
        PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.Battle.SendPingDelegate = BattleRoomRpc.Ping;
    }

    /// <summary>
    /// Notification 이벤트 블락 유무
    /// </summary>
    public void SetBlockGameNoti(bool a_block)
    {
        // This only stores the flag. It takes effect wherever BlockGameNoti is read.
        BlockGameNoti = a_block;
    }

    void CreateBattleProcessor(RpcRemoteType remoteType)
    {
        // Both objects are cleared first, so a Remote or Replay battle leaves neither set, and
        // IsLocalBattleRule returns false for it.
        BattleLocal = null;
        BattleOfflineProxy = null;

        switch (remoteType)
        {
            case RpcRemoteType.Local:
                // Notification clients are created here only for the in-process paths. For Remote
                // or Replay battles they are expected to be created separately once the
                // notification socket connects.
                CreateBattleNotiRpcs();
                BattleLocal = new BattleLocal(new SharedRoomCacheAccessor(Cache.Room));
                break;

            case RpcRemoteType.OfflineProxy:
                CreateBattleNotiRpcs();
                BattleOfflineProxy = new BattleOfflineProxy(new SharedRoomCacheAccessor(Cache.Room));
                break;

            case RpcRemoteType.Remote:
            case RpcRemoteType.Replay:
            default:
                break;
        }
    }

    /// <summary>
    /// 전투에서 사용하는 Notification형 Rpc들을 생성합니다.
    /// Notification서버로부터 소켓이 성공적으로 connect 직후 이 메서드를 호출해야 합니다.
    /// </summary>
    public void CreateBattleNotiRpcs(bool for_replay = false)
    {
        // When the call is for a replay, nothing is created, and the battle notification
        // properties keep their previous clients.
        if (for_replay)
            return;
        
        // Each of these is built on gameNotificationTransport. Calls made on them are fed
        // synchronously into gameNotificationServer, which handles them with the processors
        // registered through RegisterGameNotificationHandler.
        CreateAINotiRpc(RpcRemoteType.Notification);
        CreateBattleRoomNotiRpc(RpcRemoteType.Notification);
        CreateBattleNotiRpc(RpcRemoteType.Notification);

        CreateBattleRevivalNotiRpc(RpcRemoteType.Notification);

        CreateInGameMissionNotiRpc(RpcRemoteType.Notification);

        CreateBattleEmoticonNotiRpc(RpcRemoteType.Notification);

        CreateBattleSurvivalNotiRpc(RpcRemoteType.Notification);

        CreateBattleSurvivalRoomNotiRpc(RpcRemoteType.Notification);
    }

    /// <summary>
    /// AI Noti 핸들러 (GetNewMovePathNoti) 들을 반환 (로그인 되어있지 않으면 null 반환)
    /// </summary>
    public IAINotifyHandler GetAiNotifyHandler()
    {
        // The offline proxy takes priority when both are set. CreateBattleProcessor never leaves
        // both set, so at most one accessor applies.
        IAINotifyHandlerAccessor accessor = null;
        if (BattleOfflineProxy != null)
        {
            accessor = BattleOfflineProxy;
        }
        else if (BattleLocal != null)
        {
            accessor = BattleLocal;
        }

        if (accessor != null)
        {
            return accessor.GetAINotifyHandler();
        }

        // For a Remote or Replay battle, neither object exists, so no handler is returned.
        return null;
    }
    #endregion

    #region Lobby
    void InitLobbyTransports()
    {
        // A fresh multiplexed processor is created on each call and installed on the lobby
        // controller. Handlers registered through RegisterLobbyNotificationHandler before this
        // point are no longer reachable from the socket.
        var remoteProcessor = new TMultiplexedProcessor();
        lobbyRemoteProcessor = remoteProcessor;

        var remoteTransport = new Hwal2Transport2(SendRemoteLobbyRequestPacket, SendRemoteLobbyOnewayPacket);
        lobbyRemoteTransport = remoteTransport;

        // The same transport object is both installed on the controller and returned by
        // GetTransport for Remote. GetRemoteTypeWith relies on this object identity to map it back
        // to Remote.
        var leptonHwal2RemoteController = PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.Lobby;
        leptonHwal2RemoteController.Transport = remoteTransport;
        leptonHwal2RemoteController.Processor = remoteProcessor;

        // These three loop calls back into in-process servers. InitLobbyLocalServers must also run
        // before any call is sent, because the delegates read the server fields when they execute.
        lobbyLocalTransport = new Hwal2Transport(SendToLobbyLocalServer);
        lobbyOfflineProxyTransport = new Hwal2Transport(SendToLobbyOfflineProxyServer);
        lobbyNotificationTransport = new Hwal2Transport(SendToLobbyNotificationServer);
    }

    
    void InitGameTransports(RpcRemoteType rrt)
    {
        // The battle controller receives a new processor for each battle, so game notification
        // handlers must be registered again after every CreateBattleRpcs.
        var remoteProcessor = new TMultiplexedProcessor();
        gameRemoteProcessor = remoteProcessor;

        var leptonHwal2RemoteController = PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.Battle;
        leptonHwal2RemoteController.Processor = remoteProcessor;

        // In replay, the remote transport's send delegates go to the replay stubs below, so client
        // calls that would reach the battle socket are not sent.
        if (rrt == RpcRemoteType.Replay)
        {
            gameRemoteTransport = new Hwal2Transport2(SendReplayBattleRequestPacket, SendReplayBattleOnewayPacket);
            leptonHwal2RemoteController.Transport = gameRemoteTransport;
            // During replay, local calls are written and then discarded, and no response is fed
            // back to the transport.
            gameLocalTransport = new Hwal2Transport(SendToNull);
        }
        else
        {
            gameRemoteTransport = new Hwal2Transport2(SendRemoteBattleRequestPacket, SendRemoteBattleOnewayPacket);
            leptonHwal2RemoteController.Transport = gameRemoteTransport;
            gameLocalTransport = new Hwal2Transport(SendToGameLocalServer);
        }
        // The notification and offline proxy transports are rebuilt in every mode, whatever type
        // was chosen.
        gameNotificationTransport = new Hwal2Transport(SendToGameNotificationServer);
        gameOfflineProxyTransport = new Hwal2Transport(SendToGameOfflineProxyServer);
    }

    void InitLobbyLocalServers()
    {
        // All lobby servers use the compact protocol, matching TCompactProtocol in GetProtocol.
        var lobbyLocalServer = new TFreeLoadingServer(new TCompactProtocol.Factory());
        this.lobbyLocalServer = lobbyLocalServer;

        var lobbyNotificationServer = new TFreeLoadingServer(new TCompactProtocol.Factory());
        this.lobbyNotificationServer = lobbyNotificationServer;

        var lobbyOfflineProxyServer = new TFreeLoadingServer(new TCompactProtocol.Factory());
        this.lobbyOfflineProxyServer = lobbyOfflineProxyServer;
    }
     
    void InitGameLocalServers(RpcRemoteType rrt)
    {
        // All three game servers are rebuilt on each call. Processors registered on the previous
        // instances by the Create methods are dropped.
        var gameLocalServer = new TFreeLoadingServer(new TCompactProtocol.Factory());
        this.gameLocalServer = gameLocalServer;

        var gameNotificationServer = new TFreeLoadingServer(new TCompactProtocol.Factory());
        this.gameNotificationServer = gameNotificationServer;

        var gameOfflineProxyServer = new TFreeLoadingServer(new TCompactProtocol.Factory());
        this.gameOfflineProxyServer = gameOfflineProxyServer;

        // The replay server is created only for Replay. Nothing in this class registers on it or
        // sends to it.
        if (rrt == RpcRemoteType.Replay)
        {
            var gameReplayServer = new TFreeLoadingServer(new TCompactProtocol.Factory());
            this.gameReplayServer = gameReplayServer;
        }
    }
    #endregion

    #region Protocol
    /// <summary>
    /// Maps a server side and delivery type to its transport. Lobby has no Replay entry and throws
    /// for it, while Game maps Replay to the same object as Remote. A field that has not been
    /// initialised yet is returned as null.
    /// </summary>
    public TTransport GetTransport(RpcServerType rpcServerType, RpcRemoteType rpcRemoteType)
    {
        switch (rpcServerType)
        {
            case RpcServerType.Lobby:
                switch (rpcRemoteType)
                {
                    case RpcRemoteType.Remote: return lobbyRemoteTransport;

                    case RpcRemoteType.OfflineProxy: return lobbyOfflineProxyTransport;

                    case RpcRemoteType.Local: return lobbyLocalTransport;

                    case RpcRemoteType.Notification: return lobbyNotificationTransport;

                    default: throw new ArgumentException();
                }

            case RpcServerType.Game:
                switch (rpcRemoteType)
                {
                    case RpcRemoteType.Remote: return gameRemoteTransport;

                    case RpcRemoteType.OfflineProxy: return gameOfflineProxyTransport;

                    case RpcRemoteType.Local: return gameLocalTransport;

                    case RpcRemoteType.Notification: return gameNotificationTransport;

                    // Game Replay deliberately shares the remote transport. In replay mode,
                    // InitGameTransports built that transport with the replay send delegates.
                    case RpcRemoteType.Replay: return gameRemoteTransport;

                    default: throw new ArgumentException();

                }
        }

        // This is reached only for a server type outside Lobby and Game, since each inner switch
        // either returns or throws.
        throw new ArgumentException();
    }

    /// <summary>
    /// The service name is the bare type name, with no namespace; for example, typeof(ShopRpc)
    /// gives "ShopRpc". Two service types with the same short name in different namespaces would
    /// therefore share a name.
    /// </summary>
    public static string GetServiceName(Type type)
    {
        return type.Name;
    }

    /// <summary>
    /// Each call wraps the chosen transport in a new compact protocol, matching the compact
    /// factories of the in-process servers. The multiplexed wrapper then tags every message with
    /// the service name so the server's multiplexer can route it.
    /// </summary>
    public TProtocol GetProtocol(Type type, RpcServerType rpcServerType, RpcRemoteType rpcRemoteType)
    {
        var transport = GetTransport(rpcServerType, rpcRemoteType);
        var compactProtocol = new TCompactProtocol(transport);
        var multiplexedProtocol = new TMultiplexedProtocol(compactProtocol, GetServiceName(type));
        return multiplexedProtocol;
    }
    
    /// <summary>
    /// The transport is matched by reference against the fields. Because Replay uses
    /// gameRemoteTransport, a replay transport reports Remote, and so does a null or unrecognised
    /// transport.
    /// </summary>
    public RpcRemoteType GetRemoteTypeWith(TTransport rpcTransport)
    {
        if (rpcTransport != null)
        {
            if (rpcTransport == lobbyRemoteTransport || rpcTransport == gameRemoteTransport)
            {
                return RpcRemoteType.Remote;
            }
               
            if (rpcTransport == lobbyOfflineProxyTransport || rpcTransport == gameOfflineProxyTransport)
            {
                return RpcRemoteType.OfflineProxy;
            }
               
            if (rpcTransport == lobbyNotificationTransport || rpcTransport == gameNotificationTransport)
            {
                return RpcRemoteType.Notification;
            }
               
            if (rpcTransport == lobbyLocalTransport || rpcTransport == gameLocalTransport)
            {
                return RpcRemoteType.Local;
            }
        }

        return RpcRemoteType.Remote;
    }

    /// <summary>
    /// The handler is registered both on the in-process lobby notification server and on the lobby
    /// controller's processor. The same handler then serves loopback calls and messages pushed over
    /// the socket, and it must be registered again after CreateLobbyRpcs replaces both.
    /// </summary>
    public void RegisterLobbyNotificationHandler(Type serviceType, Thrift.TProcessor processor)
    {
        lobbyNotificationServer.RegisterProcessor(GetServiceName(serviceType), processor);
        PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.Lobby.Processor.RegisterProcessor(GetServiceName(serviceType), processor);
    }

    /// <summary>
    /// This is the battle counterpart of the lobby method. It must be called after CreateBattleRpcs
    /// for each battle, because that call replaces gameNotificationServer and the battle
    /// controller's processor.
    /// </summary>
    public void RegisterGameNotificationHandler(Type serviceType, Thrift.TProcessor processor)
    {
        gameNotificationServer.RegisterProcessor(GetServiceName(serviceType), processor);
        PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.Battle.Processor.RegisterProcessor(GetServiceName(serviceType), processor);
    }
    #endregion

    #region Send
    /// <summary>
    /// Loops a notification client call straight into the lobby notification server. Any response
    /// is fed back to the transport under the same tid.
    /// </summary>
    void SendToLobbyNotificationServer(int tid, MemoryStream stream)
    {
        var rsp = new MemoryStream();
        // ToArray copies the whole buffer regardless of Position, so the server always reads from
        // the first byte of the written message.
        lobbyNotificationServer.OnReceived(new MemoryStream(stream.ToArray()), rsp);

        // A call that produces no response bytes, such as a oneway message, is not fed back to the
        // transport at all.
        if (rsp.Length > 0)
        {
            rsp.Position = 0;
            lobbyNotificationTransport.OnReceived(tid, rsp);
        }
    }

    void SendToGameNotificationServer(int tid, MemoryStream stream)
    {
        var rsp = new MemoryStream();
        gameNotificationServer.OnReceived(new MemoryStream(stream.ToArray()), rsp);

        if (rsp.Length > 0)
        {
            rsp.Position = 0;
            gameNotificationTransport.OnReceived(tid, rsp);
        }
    }

    /// <summary>
    /// Returns true when the lobby socket is up and the caller may send. Otherwise it queues the
    /// payload and returns false, and at most one reconnect is in flight at a time because of the
    /// PacketHolder flag.
    /// </summary>
    bool CheckConnectedLobbyServer(byte[] payload, int tid = -1)
    {
        //Send시 LobbyServer에 Reconnecting중일 경우 메시지 Cach 후 보내지 않고 return
        if (PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.LobbyConnected == false)
        {
            // The payload is queued even when a reconnect is already running. Packets sent during
            // that window join the same batch and are resent in the order they were added.
            cached_SendData.Add(new SendData(payload, tid));
            // The flag is checked and set before starting a reconnect. Later sends that arrive
            // while disconnected only queue their payload and do not start another attempt.
            if (!PacketHolder.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.RECONNECT_LOBBY))
            {
                PacketHolder.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.RECONNECT_LOBBY, true);
                // The callback clears the flag first, so a later disconnect can start a new
                // attempt. It then replays the queue without examining result or e.
                PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.TryReconnectLobbyServer((result, e) =>
                {
                    PacketHolder.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.RECONNECT_LOBBY, false);
                    SendData sendData = null;
                    // The loop preserves send order. For example, a queue of [request tid 3,
                    // oneway, request tid 4] goes out as SendRequestPacket(3), then
                    // SendOnewayPacket, then SendRequestPacket(4).
                    for (int i = 0; i < cached_SendData.Count; ++i)
                    {
                        sendData = cached_SendData[i];
                        if (cached_SendData[i].cached_Tid > -1)
                            PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.Lobby.SendRequestPacket(sendData.cached_Tid, sendData.cached_Payload);
                        else
                            PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.Lobby.SendOnewayPacket(sendData.cached_Payload);
                    }
                    // The queue is cleared only after every cached entry has been handed to the
                    // controller.
                    cached_SendData.Clear();
                });
            }
            // False tells the two remote lobby senders to skip their own send, because the packet
            // now sits in the queue.
            return false;
        }
        return true;
    }

    /// <summary>
    /// This sender returns true even when the packet was only queued, so the transport cannot tell
    /// a cached request from a sent one.
    /// </summary>
    bool SendRemoteLobbyRequestPacket(int tid, byte[] payload)
    {
        // A queued request keeps its tid, so its response can match the waiting call once the
        // reconnect callback sends it.
        if (!CheckConnectedLobbyServer(payload, tid))
            return true;

        PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.Lobby.SendRequestPacket(tid, payload);

        return true;
    }

    void SendRemoteLobbyOnewayPacket(byte[] payload)
    {
        if (!CheckConnectedLobbyServer(payload))
            return;

        PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.Lobby.SendOnewayPacket(payload);
    }

    /// <summary>
    /// Battle sends go straight to the controller, with no connection check and no cache, unlike
    /// the lobby path.
    /// </summary>
    bool SendRemoteBattleRequestPacket(int tid, byte[] payload)
    {
        PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.Battle.SendRequestPacket(tid, payload);

        return true;
    }

    void SendRemoteBattleOnewayPacket(byte[] payload)
    {
        PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.Battle.SendOnewayPacket(payload);
    }
    #endregion

    #region Send To Local Server
    /// <summary>
    /// Runs an in-process server synchronously. The request stream is dispatched, the response is
    /// rewound and handed back to the transport with the same tid, so the client call finishes
    /// within the send.
    /// </summary>
    static void SendToLocal(int tid, MemoryStream stream, TFreeLoadingServer localServer, Hwal2Transport transport)
    {
        try
        {
            var rsp = new MemoryStream();
            // The original stream is passed as is, unlike the notification loopback, which copies
            // the buffer first.
            localServer.OnReceived(stream, rsp);
            // The response is fed back even when it is empty. This differs from the notification
            // loopback, which skips empty responses.
            rsp.Position = 0;
            transport.OnReceived(tid, rsp);
        }
        catch (Exception ex)
        {
            // Any exception from the server or the transport is logged and swallowed. The calling
            // client then gets no response for that tid from this method.
            UnityEngine.Debug.LogException(ex);
        }
    }

    /// <summary>
    /// The lobby local server has no processors registered by any Create method, because every
    /// lobby creator rejects Local.
    /// </summary>
    void SendToLobbyLocalServer(int tid, MemoryStream stream)
    {
        SendToLocal(tid, stream, lobbyLocalServer, lobbyLocalTransport);
    }

    void SendToGameLocalServer(int tid, MemoryStream stream)
    {
        SendToLocal(tid, stream, gameLocalServer, gameLocalTransport);
    }

    private void SendToLobbyOfflineProxyServer(int tid, MemoryStream stream)
    {
        SendToLocal(tid, stream, lobbyOfflineProxyServer, lobbyOfflineProxyTransport);
    }

    private void SendToGameOfflineProxyServer(int tid, MemoryStream stream)
    {
        SendToLocal(tid, stream, gameOfflineProxyServer, gameOfflineProxyTransport);
    }

    /// <summary>
    /// This is used as the game local transport during replay. Local calls are dropped, and no
    /// response is ever delivered.
    /// </summary>
    void SendToNull(int tid, MemoryStream stream)
    {
    }
    #endregion

    #region Send to Game Replay Server
    /// <summary>
    /// During replay, request packets are never sent. The method returns false, whereas the remote
    /// battle sender always returns true.
    /// </summary>
    bool SendReplayBattleRequestPacket(int tid, byte[] payload)
    {
        return false;
    }

    /// <summary>
    /// During replay, oneway packets are discarded without being sent anywhere.
    /// </summary>
    void SendReplayBattleOnewayPacket(byte[] payload)
    {
    }
    #endregion
}
