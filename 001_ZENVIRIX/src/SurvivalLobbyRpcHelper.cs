/*
 * Wraps SurvivalLobbyRpc calls for the survival lobby: skill page, rented gear sets, rewards,
 * detail info and matchmaking. Most methods show the loading view until the reply arrives, then
 * either show the common error popup or pass the result on. SaveSkillStat, MatchRequest,
 * MatchRequestCancel and BuySurvivalAlterReweardOpen also call back on failure; the other methods
 * call back only on success. GetSkillPage and GetDetailPage store the skill page in
 * Cache.Me.SurvivalSkillPage and re-initialise survival stat data before the callback.
 */
using System;
using System.Collections.Generic;
using PELVEDEX.Hwal2;

public class SurvivalLobbyRpcHelper
{
	/// <summary>
	/// The page is cached before the callback runs, so the callback can also read it from Cache.Me;
	/// on error the callback is not called.
	/// </summary>
	public static void GetSkillPage( Action<SkillPage> callback )
	{
		Singleton<UIManager>.I.ShowLoadingView();

		Singleton<Rpc>.I.SurvivalLobbyRpc.GetSkillPage( (result, e) =>
		{
			Singleton<UIManager>.I.HideLoadingView();

			if( e == null )
			{
				// 캐쉬에저장.
				Cache.Me.SurvivalSkillPage  = result;
				PresetDataHelp.PresetDataHelper.InitSurvivalStatData();

				// 정상처리
				if ( callback != null ) callback( result );
			}
			else RpcExceptionHandling.ShowCommonPopup( e );
		} );
 	}

	/// <summary>현재 스킬 페이지의 스킬들 옵션을 저장한다.</summary>
	public static void SaveSkillStat( vt_StatOption _option, Action<Exception> callback )
	{
		Singleton<UIManager>.I.ShowLoadingView();

		Singleton<Rpc>.I.SurvivalLobbyRpc.SaveSkillStat( _option, (e) =>
		{
			Singleton<UIManager>.I.HideLoadingView();

			// 정상처리
			if ( callback != null )callback( e );

			// 서버에서에러 리턴한 경우
			if ( e != null ) RpcExceptionHandling.ShowCommonPopup( e );
		} );
	}

	/// <summary>
	/// Calls back only on success, passing null; no cache is updated here.
	/// </summary>
	public static void SetUsableSkillStat( vt_StatOption skill, Action<Exception> callback )
	{
		Singleton<UIManager>.I.ShowLoadingView();

		Singleton<Rpc>.I.SurvivalLobbyRpc.SetUsableSkillStat( skill, (e) =>
		{
			Singleton<UIManager>.I.HideLoadingView();

			// 서버에서에러 리턴한 경우
			if ( e == null )
			{
				// 정상처리
				if ( callback != null ) callback( e );
			}
			else RpcExceptionHandling.ShowCommonPopup( e );
		} );
	}

	/// <summary>
	/// The callback takes no arguments and runs only on success.
	/// </summary>
	public static void ClearSkillStatPage( Action callback )
	{
		Singleton<UIManager>.I.ShowLoadingView();

		Singleton<Rpc>.I.SurvivalLobbyRpc.ClearSkillStatPage( (e) =>
		{
			Singleton<UIManager>.I.HideLoadingView();

			// 서버에서에러 리턴한 경우
			if ( e == null )
			{
				// 정상처리
				if ( callback != null ) callback( );
			}
			else RpcExceptionHandling.ShowCommonPopup( e );
		} );
	}

	/// <summary>대여장비 정보 - 프리셋 및 각종 세팅</summary>
	public static void GetRentGearInfo( Action<vSurvivalRentGearInfo> callback )
	{
		// This method and the two rent gear set methods hand the returned info to the callback
		// without caching it.
		Singleton<UIManager>.I.ShowLoadingView();
		
		Singleton<Rpc>.I.SurvivalLobbyRpc.GetRentGearInfo( ( result, e) =>
		{
			Singleton<UIManager>.I.HideLoadingView();

			if( e == null )
			{
				if ( callback != null ) callback( result );
			}
			else RpcExceptionHandling.ShowCommonPopup( e );
		} );
	}

	/// <summary>대여 장비셋 현재 선택된 세트번호 셋팅</summary>
	public static void SetCurRentGearSet( int _setNo, Action<vSurvivalRentGearInfo> callback )
	{
		Singleton<UIManager>.I.ShowLoadingView();
		
		Singleton<Rpc>.I.SurvivalLobbyRpc.SetCurRentGearSet( _setNo, (result, e ) =>
		{
			Singleton<UIManager>.I.HideLoadingView();

			if( e == null )
			{
				if ( callback != null ) callback( result );
			}
			else RpcExceptionHandling.ShowCommonPopup( e );
		} );
	}

	/// <summary>장비셋 변경하기</summary>
	public static void BuyRentGearSet( int _setNo, Action<vSurvivalRentGearInfo> callback )
	{
		Singleton<UIManager>.I.ShowLoadingView();
		
		Singleton<Rpc>.I.SurvivalLobbyRpc.BuyRentGearSet( _setNo, (result, e ) =>
		{
			Singleton<UIManager>.I.HideLoadingView();

			if( e == null )
			{
				if ( callback != null ) callback( result );
			}
			else RpcExceptionHandling.ShowCommonPopup( e );
		} );
	}

	/// <summary>생존 보상 수령</summary>
	public static void RecvReward( int type, int rewardId, Action callback )
	{
		// type and rewardId are forwarded as given; the callback only signals success.
		Singleton<UIManager>.I.ShowLoadingView();
		
		Singleton<Rpc>.I.SurvivalLobbyRpc.RecvReward( type, rewardId, (e) =>
		{
			Singleton<UIManager>.I.HideLoadingView();

			if( e == null )
			{
				if ( callback != null ) callback( );
			}
			else RpcExceptionHandling.ShowCommonPopup( e );
		} );
	}

	/// <summary>생존 디테일 정보</summary>
	public static void GetDetailPage( Action<vSurvivalDetailInfo> callback )
	{
		Singleton<UIManager>.I.ShowLoadingView();
		
		Singleton<Rpc>.I.SurvivalLobbyRpc.GetDetailPage( ( result, e ) =>
		{
			Singleton<UIManager>.I.HideLoadingView();

			// On success the detail info goes to SurvivalUtil first, then its SkillPage is cached
			// and the survival stat data is re-initialised from it.
			if( e == null )
			{
				// 업데이트
				SurvivalUtil.Set_DetailInfo( result );
				
				// 캐쉬에저장.
				Cache.Me.SurvivalSkillPage  = result.SkillPage;
				PresetDataHelp.PresetDataHelper.InitSurvivalStatData();

				// 정상처리
				if ( callback != null ) callback( result );
			}
			else RpcExceptionHandling.ShowCommonPopup( e );
		} );
	}

	/// <summary> 서바이벌 매칭 요청</summary>
	public static void MatchRequest( List<int> consumableItems, Action<Exception> callback )
	{
		// No loading view is shown for a match request; the callback runs first with e, followed
		// by the popup on error.
		Singleton<Rpc>.I.SurvivalLobbyRpc.MatchRequest( consumableItems, (e) =>
		{
			if( callback != null ) callback( e );
			if( e != null )RpcExceptionHandling.ShowCommonPopup( e );
		} );
	}

	/// <summary> 서바이벌 매칭요청취소</summary>
	public static void MatchRequestCancel( Action<Exception> callback )
	{
		Singleton<UIManager>.I.ShowLoadingView();

		Singleton<Rpc>.I.SurvivalLobbyRpc.MatchRequestCancel( (e) =>
		{
			Singleton<UIManager>.I.HideLoadingView();

			if( callback != null ) callback( e );
			if( e != null )RpcExceptionHandling.ShowCommonPopup( e );
		} );
	}

	/// <summary> 서바이벌 보상 대체재 개방 구입</summary>
	public static void BuySurvivalAlterReweardOpen( SurviveRewardType _rType, Action<Exception> callback )
	{
		Singleton<UIManager>.I.ShowLoadingView();
		
		Singleton<Rpc>.I.SurvivalLobbyRpc.BuySurvivalAlterReweardOpen( _rType, (r, e) =>
		{
			Singleton<UIManager>.I.HideLoadingView();

			if( e == null )
			{
				// On success the returned reward page replaces the one held in
				// SurvivalUtil.DetailInfo.
				SurvivalUtil.DetailInfo.RewardPage = r;
			}
			else RpcExceptionHandling.ShowCommonPopup( e );

			// The callback runs after either branch.
			if( callback != null ) callback( e );
		} );
	}
}
