/*
 * Registers itself for ThiefNotiRpc pushes and, when the player is stolen from, shows a toast with
 * the thief's name; any exception raised while building the toast is logged rather than thrown.
 */
using System;
using PELVEDEX.Hwal2;

public class ThiefNotiRpcProcessor : ThiefNotiRpc.Iface
{
	public ThiefNotiRpcProcessor()
	{
		Singleton<Rpc>.I.RegisterLobbyNotificationHandler( typeof(ThiefNotiRpc), new ThiefNotiRpc.Processor( this ) );
	}

	void ThiefNotiRpc.Iface.Stolen( StealResult result )
	{
		try
		{
			SimpleToastPopup.CreateSimpleToastPopup( string.Format( LocalSwitch.GetLocalUIString( 1757 ), result.Thief_Name ), null );
		}
		catch( System.Exception e )
		{
			UnityEngine.Debug.LogException( e );
		}
	}
}
