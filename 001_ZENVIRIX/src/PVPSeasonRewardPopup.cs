using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UIHelp;

/// <summary>
/// Season reward popup with ranking, streak and total-win tabs; streak and win data come from two
/// RPCs started in Awake.
/// </summary>
public class PVPSeasonRewardPopup : BaseTabForm {
	public UIDraggablePanel2 rewardScroll;		//보상 스크롤
	
	public UILabel MyStreakCountLabel;			//나의 연승가 표시되는 라벨
	public UILabel TotalWinCountLabel;			//나의 승리수가 표시되는 라벨
	public UILabel MyRankLabel;					//나의 순위가 표시되는 라벨
	public UILabel RemainTimeLabel;				//갱신시간표시 라벨
	public UILabel TipLabel;					//팁내용
	
	/// <summary>
	/// Filled from RPC replies at runtime, so kept out of Unity serialization.
	/// </summary>
	[System.NonSerialized]
	public string TotalWinCount;				//나의 승리수
	[System.NonSerialized]
	public string MyStreakCount;				//나의 연승수
	[System.NonSerialized]
	public List<vv_ArenaAchievement> streakList;	//임팩트달성 리스트
	[System.NonSerialized]
	public List<vv_ArenaAchievement> accureList;	//승리달성 리스트

	enum E_TAB
	{
		RANKING,
		STREAK,
		ACCURE
	}

	private BaseTab curBaseTab = null;			//선택된 탭
	private PVPSeasonRewardRPCWait RPCCheck = 0;
	
	public override EFormType Type
	{
		get{ return EFormType.PVPSeasonRewardPopup; }
	}
	
	public override E_STYLE Style
	{
		get{ return E_STYLE.POPUP; }
	}

	#region 상속 및 초기화
	public void Awake()
	{
		SetRewardArenaStreak();
		SetRewardArenaAccure();

		// The loading view is hidden once both RPCs have replied.
		StartCoroutine (CheckRPC ());
		
	}

	public override void Show ()
	{
		base.Show ();
	}

	public override void OnClose ()
	{
		base.OnClose ();
	}
	#endregion

	#region RPC
	/// <summary>
	/// 리더보드 보상 임팩트 관련 정보 조회.
	/// </summary>
	public void SetRewardArenaStreak()
	{
		ArenaRpcHelper.GetRewardArenaStreak (delegate(vRewardArenaStreak r, System.Exception e) {
			if(e == null) {
				MyStreakCount = UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoImpactWin, r.ContinuityWinCount);
				SetRemainTime(r.SeasonRemainTime);
				streakList = r.Achievements;
				// Each reply, success or failure, sets its own bit; CheckComp needs both.
				RPCCheck = RPCCheck | PVPSeasonRewardRPCWait.StreakCheck;
			} else {
				RpcExceptionHandling.ShowCommonPopup(e);
				RPCCheck = RPCCheck | PVPSeasonRewardRPCWait.StreakCheck;
			}
		});
	}

	/// <summary>
	/// 리더보드 보상 승리 관련 정보 조회
	/// </summary>
	public void SetRewardArenaAccure()
	{
		ArenaRpcHelper.GetRewardArenaAccure (delegate(vRewardArenaAccure r, System.Exception e) {
			if(e == null) {
				TotalWinCount = UIHelper.GetLocalSwitchUI(UI_MESSAGE.JustNumWin, r.AccureWinCount);
				// Both replies write the remaining time; whichever arrives last sets the label.
				SetRemainTime(r.SeasonRemainTime);
				accureList = r.Achievements;
				RPCCheck = RPCCheck | PVPSeasonRewardRPCWait.AccureCheck;
			} else {
				RpcExceptionHandling.ShowCommonPopup(e);
				RPCCheck = RPCCheck | PVPSeasonRewardRPCWait.AccureCheck;
			}
		});
	}

	IEnumerator CheckRPC()
	{
		// Polls once per frame until both RPCs have replied.
		while (RPCCheck != PVPSeasonRewardRPCWait.CheckComp) {
			yield return null;
		}
		
		
		Singleton<UIManager>.I.HideLoadingView();
		
		yield return null;
	}
	#endregion
	
	#region UI 제어
	/// <summary>
	/// Bit flags so the two replies can arrive in any order.
	/// </summary>
	public enum PVPSeasonRewardRPCWait
	{
		None = 0,
		StreakCheck = 1 << 0,
		AccureCheck = 1 << 1,
		CheckComp = StreakCheck | AccureCheck,
	}

	public override void OnSelect ()
	{
		base.OnSelect ();
		//선택된 탭 체크 (순위, 임팩트, 승리)
		curBaseTab = TabControls[currentType];
	}

	/// <summary>
	/// 갱신시간 세팅
	/// </summary>
	/// <param name="raminaTime">Ramina time.</param>
	private void SetRemainTime(long raminaTime)
	{
		// Five message codes passed in this order to the remaining-time formatter.
		UI_MESSAGE[] code = new UI_MESSAGE[]{
			UI_MESSAGE.PVPRankingRewardPopup_04, UI_MESSAGE.PVPRankingRewardPopup_09,
			UI_MESSAGE.PVPRankingRewardPopup_10, UI_MESSAGE.PVPRankingRewardPopup_11, UI_MESSAGE.PVPRankingRewardPopup_12
			};

		RemainTimeLabel.text = UIHelper.GetSeasonReaminTimeStr (code, raminaTime);
	}
	#endregion
}
