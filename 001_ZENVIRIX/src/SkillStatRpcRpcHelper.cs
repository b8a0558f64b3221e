/*
 * Wraps the skill book RPCs for the selected player. Each public method returns at once while
 * another SKILLSTAT request is marked pending in PacketHolder; otherwise it marks one pending,
 * shows the loading view and sends the request. The response delegate either shows the common
 * error popup, or updates Cache.Me, refreshes the preset data and invokes the caller's callback.
 * The pending flag is cleared and the loading view hidden on both outcomes, so at most one skill
 * book request is in flight at a time.
 */
using System;
using System.Collections.Generic;
using PELVEDEX.Hwal2;
using PELVEDEX.Hwal2.Net;

public static class SkillStatRpcRpcHelper
{
	/// <summary>스킬북 페이지 선택한다.</summary>
	public static void SelectSkillStatPage( int pageIndex, Action<Exception> callback )
	{
		// Returns without calling callback when an earlier SKILLSTAT request has not answered yet,
		// so the caller gets no reply for a call dropped here.
		if(Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.SKILLSTAT)) return;

		Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.SKILLSTAT, true);
		Singleton<UIManager>.I.ShowLoadingView();
		// UiNewDirty runs before sending, as in every method here except EnterSkillStatPage.
		NetHwal2.UiNewDirty();

		Singleton<Rpc>.I.SkillStatRpc.SelectSkillStatPage( pageIndex
			, delegate( Exception e )
			{
				// 서버에서에러 리턴한 경우
				if ( e != null )
				{
					RpcExceptionHandling.ShowCommonPopup( e );
				}
				else
				{
					// On success the chosen index is written to the player, the preset page and
					// the skill book, so all three agree on the selected page.
					vt_Player data					= Cache.Me.SelectedPlayer;
					data.CurrentSkillPages				= pageIndex;
					Cache.Me.SelectPresetPage			= pageIndex;
					Cache.Me.SkillBookInfo.SelectedPage	= pageIndex;

					// The equipped item list is rebuilt from the selected costume before the three
					// preset refreshes run.
					Cache.Me.ListPlayerEquipItem		= vt_PlayerItem.GetEquippedItemList( Cache.Me.SelectedPlayerCostume, Cache.Me.ListPlayerItem );
					PresetDataHelp.PresetDataHelper.RefreshStatData();
					PresetDataHelp.PresetDataHelper.RefreshEquipItem();
					PresetDataHelp.PresetDataHelper.RefreshPresetDic();

					// The same toast string is shown after a page purchase.
					SimpleToastPopup.CreateSimpleToastPopup( LocalSwitch.GetLocalUIString( 1642 ), null );

					// 정상처리
					if( callback != null )
					{
						// The callback runs only on success, so e is always null here; on error
						// the caller sees only the popup and is not called back.
						callback( e );
					}
				}

				// Cleared on both paths; if this step were skipped, every later SKILLSTAT call
				// would return early at the pending check.
				Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.SKILLSTAT, false);
				Singleton<UIManager>.I.HideLoadingView();
			}
		);
	}

	/// <summary>스킬북 페이지 구입한다.</summary>
	public static void BuySkillStatPage( int buySlot, Action<BuySkillPageResult, Exception> callback )
	{
		if(Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.SKILLSTAT)) return;

		Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.SKILLSTAT, true);
		Singleton<UIManager>.I.ShowLoadingView();
		NetHwal2.UiNewDirty();

		// The server call takes only the delegate; buySlot is used only to update the local cache.
		Singleton<Rpc>.I.SkillStatRpc.BuySkillStatPage
		( delegate( BuySkillPageResult result, Exception e )
			{
				// 서버에서에러 리턴한 경우
				if ( e != null )
				{
					RpcExceptionHandling.ShowCommonPopup( e );
				}
				else
				{
					// - - - - - - 캐쉬에저장.
					// 스킬페이지 추가.
					SkillPage skillPage		= new SkillPage();
					skillPage.Skills		= new List<vt_StatOption>();
					Cache.Me.SkillBookInfo.Pages.Add( skillPage );

					// 코스튬 복사
					Cache.Me.ListPlayerCostume.Add( copyCurCostume( buySlot ) );

					Cache.Me.SelectedPlayer.TotalSkillPages		= Cache.Me.SkillBookInfo.Pages.Count;
					// Cash is set directly to result.MoneyDiff.MoneyAmount rather than adjusted by
					// a difference.
					Cache.Me.Account.Cash						= result.MoneyDiff.MoneyAmount;
					
					Cache.Me.SelectPresetPage		= buySlot;

					// The top HUD redraws its energy info, and stat data is re-initialised with
					// InitStatData instead of refreshed.
					UIManager.BaseScene.topHud.UpdateEnergyInfo();
					PresetDataHelp.PresetDataHelper.InitStatData();
					PresetDataHelp.PresetDataHelper.RefreshPresetDic();

					SimpleToastPopup.CreateSimpleToastPopup( LocalSwitch.GetLocalUIString( 1642 ), null );

					// 정상처리
					if( callback != null )
					{
						callback( result,  e );
					}
				}
				
				Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.SKILLSTAT, false);
				Singleton<UIManager>.I.HideLoadingView();
			}
		);
	}

	/// <summary>스킬북 진입한다.</summary>
	public static void EnterSkillStatPage( Action<SkillBook, Exception> callback )
	{
		// This call sets the flag while it is pending, so it blocks other SKILLSTAT calls,
		// and clears the flag when done.
		if(Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.SKILLSTAT)) return;
		Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.SKILLSTAT, true);

		Singleton<UIManager>.I.ShowLoadingView();

		Singleton<Rpc>.I.SkillStatRpc.EnterSkillStatPage( delegate( SkillBook result, Exception e )
		{
			// 서버에서에러 리턴한 경우
			if ( e != null )
			{
				RpcExceptionHandling.ShowCommonPopup( e );
			}
			else
			{
				// The whole skill book is replaced by the server's copy, and the page count and
				// preset page are read from it.
				Cache.Me.SkillBookInfo = result;
				Cache.Me.SelectedPlayer.TotalSkillPages = result.Pages.Count;

				Cache.Me.SelectPresetPage = result.SelectedPage;
				PresetDataHelp.PresetDataHelper.InitStatData();

				// 정상처리
				if( callback != null )
				{
					callback( result, e );
				}
			}
			Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.SKILLSTAT, false);
			Singleton<UIManager>.I.HideLoadingView();
		} );
	}

	/// <summary>
	/// Sends one stat option for a page; on success the local skill book data is rebuilt through
	/// SetSkillBookData, which is passed SurvivalUtil.bInnerSurvival.
	/// </summary>
	public static void SaveSkillStat( int pageIndex, vt_StatOption skill, Action<Exception> callback )
	{
		// The flag is checked, set and cleared here, the same as in EnterSkillStatPage.
		if(Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.SKILLSTAT)) return;
		Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.SKILLSTAT, true);

		Singleton<UIManager>.I.ShowLoadingView();
		NetHwal2.UiNewDirty();

		Singleton<Rpc>.I.SkillStatRpc.SaveSkillStat( pageIndex, skill, delegate( Exception e )
		{
			// 서버에서에러 리턴한 경우
			if ( e != null )
			{
				RpcExceptionHandling.ShowCommonPopup( e );
			}
			else
			{
				// 캐쉬에저장.
				PresetDataHelp.PresetDataHelper.SetSkillBookData( SurvivalUtil.bInnerSurvival );
				
				// 정상처리
				if( callback != null )
				{
					callback( e );
				}
			}
			Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.SKILLSTAT, false);
			Singleton<UIManager>.I.HideLoadingView();
		} );
	}
	
	/// <summary>
	/// Follows the same flow as SaveSkillStat; only the server call differs.
	/// </summary>
	public static void SetUsableSkillStat( int pageIndex, vt_StatOption skill, Action<Exception> callback )
	{
		if(Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.SKILLSTAT)) return;
		Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.SKILLSTAT, true);

		Singleton<UIManager>.I.ShowLoadingView();

		NetHwal2.UiNewDirty();

		Singleton<Rpc>.I.SkillStatRpc.SetUsableSkillStat( pageIndex, skill, delegate( Exception e )
		{
			// 서버에서에러 리턴한 경우
			if ( e != null )
			{
				RpcExceptionHandling.ShowCommonPopup( e );
			}
			else
			{
				// 캐쉬에저장.
				PresetDataHelp.PresetDataHelper.SetSkillBookData( SurvivalUtil.bInnerSurvival );

				// 정상처리
				if( callback != null )
				{
					callback( e );
				}
			}
			Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.SKILLSTAT, false);
			Singleton<UIManager>.I.HideLoadingView();
		} );
	}

	/// <summary>
	/// Follows the same flow as SaveSkillStat; on success the skill data is rebuilt through
	/// SetSkillBookData in the same way.
	/// </summary>
	public static void ClearSkillStatPage( int pageIndex, Action<Exception> callback )
	{
		if(Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.SKILLSTAT)) return;
		Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.SKILLSTAT, true);

		Singleton<UIManager>.I.ShowLoadingView();

		NetHwal2.UiNewDirty();

		Singleton<Rpc>.I.SkillStatRpc.ClearSkillStatPage( pageIndex, delegate( Exception e )
		{
			// 서버에서에러 리턴한 경우
			if ( e != null )
			{
				RpcExceptionHandling.ShowCommonPopup( e );
			}
			else
			{
				// 스킬캐쉬정리.
				PresetDataHelp.PresetDataHelper.SetSkillBookData( SurvivalUtil.bInnerSurvival );

				// 정상처리
				if( callback != null )
				{
					callback( e );
				}
			}
			Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.SKILLSTAT, false);
			Singleton<UIManager>.I.HideLoadingView();
		} );
	}

	/// <summary>캐시에서 슬롯에 맞춰서 복사한다.</summary>
	/// <param name="buyPage">buyPage = skillPage 개수.</param>
	static vt_PlayerCostume copyCurCostume( int buyPage )
	{
		// Builds a new costume from the selected one, keeping its PlayerId and the equipment and
		// costume slots listed below, with PageId set to buyPage. For example, buying slot 2 gives
		// a copy whose PageId is 2. Fields of vt_PlayerCostume not listed here keep their
		// defaults.
		vt_PlayerCostume newCos		= new vt_PlayerCostume();
		vt_PlayerCostume oldCos		= Cache.Me.SelectedPlayerCostume;

		newCos.PlayerId				= oldCos.PlayerId;
		newCos.PageId				= buyPage;

		newCos.Helmet				= oldCos.Helmet;
		newCos.Chest				= oldCos.Chest;
		newCos.Arms					= oldCos.Arms;
		newCos.Boots				= oldCos.Boots;
		newCos.Weapon				= oldCos.Weapon;
		newCos.Accessory			= oldCos.Accessory;
		newCos.MonsterCard			= oldCos.MonsterCard;
		newCos.ActionItem1			= oldCos.ActionItem1;
		newCos.ActionItem2			= oldCos.ActionItem2;
		newCos.Vehicle				= oldCos.Vehicle;
		newCos.CostumeHelmet		= oldCos.CostumeHelmet;
		newCos.CostumeChest			= oldCos.CostumeChest;
		newCos.CostumeArms			= oldCos.CostumeArms;
		newCos.CostumeBoots			= oldCos.CostumeBoots;

		return newCos;
	}

}
