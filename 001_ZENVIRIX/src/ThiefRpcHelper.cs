/*
 * Sends a steal request and, on success, updates achievements, lowers the local steal count and
 * can show a toast describing the outcome. Errors show the common popup, and the callback gets the
 * result and exception either way.
 */
using System;
using PELVEDEX.Hwal2;
using PELVEDEX.Hwal2.Net;

public class ThiefRpcHelper
{
	public static void Steal( long VictimID, bool a_isBot, EGamePlace a_place, string a_name, bool b_show_toast, Action<StealResult, Exception> callback )
	{
		Singleton<UIManager>.I.ShowLoadingView();
		
		Singleton<Rpc>.I.ThiefRpc.Steal( VictimID, a_isBot, (int)a_place, a_name, delegate( StealResult r, Exception e )
		{
			Singleton<UIManager>.I.HideLoadingView();

			if ( e != null )
			{
				RpcExceptionHandling.ShowCommonPopup( e );
			}
			else
			{
				AchievementUtil.UpdateSteal();
				// Nothing counts as taken when either the item id or the count is 0; Victim_Excess
				// then chooses between two messages, and otherwise the item name and count fill
				// the message.
				bool no_steal_result			= r.StolenItemId == 0 || r.StolenItemCount == 0;

				// The local steal count is lowered on every successful steal, with or without a toast.
				Cache.Me.SelectedPlayer.StealCount--;

				if( b_show_toast )
				{
					string msg;
					if( no_steal_result )
					{
						if( r.Victim_Excess )
						{
							msg = LocalSwitch.GetLocalUIString( 1770 );
						}
						else
						{
							msg	= LocalSwitch.GetLocalUIString( 1753 );
						}
					}
					else
					{
						msg = string.Format( LocalSwitch.GetLocalUIString( 1752 ), ItemMessage.GetItemMessage( r.StolenItemId  ).Name, r.StolenItemCount );
					}

					int max = l_SystemVariable.GetData<int>( SystemVariable.StealPlayCount );
					// The already-lowered count and the StealPlayCount limit are appended; for
					// example, a player who had 3 left and a limit of 5 sees 2 and 5.
					msg = msg + " " + string.Format( LocalSwitch.GetLocalUIString( 1751 ), Cache.Me.SelectedPlayer.StealCount, max );

					SimpleToastPopup.CreateSimpleToastPopup( msg, null );
				}
			}

			if( callback != null )
			{
				callback( r, e );
			}
		} );
	}
}
