using UnityEngine;

/// <summary>
/// Holds the current match state and forwards every change to PlayerManager.
/// </summary>
public class GameStateManager : Singleton<GameStateManager>
{
	public enum GameState
	{
		NONE,

		MAIN_CONTROLLER,

		INIT,						// 초기화 메시지를 보내고 메시지를 받길 기대함
		INIT_COMPLETE,				// 초기화 처리 완료, 클라이언트 적재 시작~

		LOADING,					// 로딩 시작.
		JOIN_COMPLETED,				// 게임 씬 로딩 완료

		LOAD_COMPLETED,				// 적재 완료
		READY_AND_WAIT,				// 오브젝트 스폰 신호 대기 준비함
		ALL_READY,					// 모든 클라이언트 로딩 완료
		READY_AND_WAIT_COMPLETED,	// 스폰 완료, 모두 재생준비 완료

		PLAY_TO_OPENING,			// 오프닝 시퀀스 재생.
		PLAY_TO_OPENING_COMPLETED,	// 오프닝 시퀀스 종료.

		// 매칭 중에
		MATCHING_READY,				// 매칭 준비 중(로드 대기)
		MATCHING,					// 매칭 시작.

		// 매칭 성공으로 이동 중
		WAIT_TO_READY,				// 준비 대기.
		// 로드 완료 후
		READY,						// 준비 종료.
		// 리얼 월드로 이동 중
		WAIT_TO_START,				// 시작 대기.
		// 리얼 월드 도착 후
		BATTLE_START,				// 전투 시작.

		BATTLE,

		PLAY_TO_ENDING,
		PLAY_TO_ENDING_COMPLETED,

		WAIT_TO_RESULT,				// 이동 중 대기 (연출)
		RESULT,						// 결과 보여주기 (연출)

		END_TO_BATTLE,
		GOTO_LOBBY,
		GOTO_MATCH,
		DESTROYED,
	}

	private float mLastStateChangeTime;

	public GameState NowState
	{
		get; private set;
	}

	public GameStateManager()
	{
		NowState = GameState.NONE;
	}

	public void ChangeState(GameState nowState)
	{
		// Setting the same state again is ignored; PlayerManager is not notified and the timestamp
		// is kept.
		if (nowState == NowState) return;

		NowState = nowState;
		mLastStateChangeTime = Time.time;

		// NowState is updated before notifying, so handlers reading it see the new state.
		Singleton<PlayerManager>.Instance.OnChangeGameState(nowState);
	}
}
