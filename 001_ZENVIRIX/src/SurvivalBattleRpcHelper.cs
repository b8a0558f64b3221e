/*
 * Asks the server to start a survival battle for the match number held in NetHwal2's battle config
 * and the selected player's id. The loading view stays up while waiting, and the result and any
 * exception go to the callback without an error popup.
 */
using System;
using PELVEDEX.Hwal2;
using PELVEDEX.Hwal2.Net;

public class SurvivalBattleRpcHelper
{
	public static void BattleStartRequset( Action<SurvivalBattleStartRequestResult, Exception> callback )
	{
		Singleton<UIManager>.I.ShowLoadingView();
		
		long matchNum = NetHwal2.LeptonController.Battle.Config.matchNum;

		Singleton<Rpc>.I.SurvivalBattleRpc.BattleStartRequset
		(	matchNum
		,	Cache.Me.SelectedPlayer.PlayerId
		,	delegate(SurvivalBattleStartRequestResult r, Exception e)
			{
				Singleton<UIManager>.I.HideLoadingView();

				if( callback != null )
				{
					callback( r, e );
				}
			}
		);
	}
}
