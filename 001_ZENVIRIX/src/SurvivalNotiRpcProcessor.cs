/*
 * Receives survival matchmaking notifications pushed by the lobby server and re-raises each as a
 * C# event. The constructor registers this object with Rpc as the SurvivalNotiRPC handler, so
 * creating an instance starts delivery. Each interface method checks its event for subscribers
 * first, so a notification with no listener is dropped. Match completion goes through the public
 * doSurvivalMatchCompleteImpl, which can also be called directly to raise the same event.
 */
using System;
using System.Collections.Generic;
using PELVEDEX.Hwal2;

public class SurvivalNotiRpcProcessor : SurvivalNotiRPC.Iface
{
	/// <summary>
	/// Events hold no history, so a listener added late misses earlier notifications.
	/// </summary>
	public event Action<vt_Profile> OnSurviveUserMatchJoin;
	public event Action<long> OnSurviveUserMatchOut;
	public event Action<List<vt_Profile>, SurviveRoomConnectionInfo> OnSurviveMatchComplete;
	public event Action OnSurviveUserMatchExpired;
	public event Action<DateTime> OnSurviveUserMatchCountDownFirst;
	public event Action OnSurviveUserMatchCountDownSecond;

	public SurvivalNotiRpcProcessor()
	{
		Singleton<Rpc>.I.RegisterLobbyNotificationHandler( typeof(SurvivalNotiRPC), new SurvivalNotiRPC.Processor( this ) );
	}

	void SurvivalNotiRPC.Iface.SurviveMatchComplete( List<vt_Profile> matchUsers, SurviveRoomConnectionInfo cInfo )
	{
		doSurvivalMatchCompleteImpl( matchUsers, cInfo );
	}

	void SurvivalNotiRPC.Iface.SurviveUserMatchJoin( vt_Profile matchUser )
	{
		if( OnSurviveUserMatchJoin != null )OnSurviveUserMatchJoin( matchUser );
	}

	void SurvivalNotiRPC.Iface.SurviveUserMatchOut( long playerId )
	{
		if( OnSurviveUserMatchOut != null )OnSurviveUserMatchOut( playerId );
	}
	
	void SurvivalNotiRPC.Iface.SurviveUserMatchExpired()
	{
		if( OnSurviveUserMatchExpired != null )OnSurviveUserMatchExpired();
	}
	
	void SurvivalNotiRPC.Iface.SurviveUserMatchCountDownFirst( DateTime startTime )
	{
		if( OnSurviveUserMatchCountDownFirst != null ) OnSurviveUserMatchCountDownFirst( startTime );
	}
	
	void SurvivalNotiRPC.Iface.SurviveUserMatchCountDownSecond()
	{
		if( OnSurviveUserMatchCountDownSecond != null ) OnSurviveUserMatchCountDownSecond();
	}

	public void doSurvivalMatchCompleteImpl( List<vt_Profile> matchUsers, SurviveRoomConnectionInfo cInfo )
	{
		if( OnSurviveMatchComplete != null ) OnSurviveMatchComplete( matchUsers, cInfo );
	}
}
