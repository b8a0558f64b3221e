/*
 * Pauses a battle through TimeScaleManager, the path spline interpolator, Rpc game notifications
 * and the battle timer. It also disables all HUD and mode UI colliders. Pause records each
 * collider's enabled state and Resume restores it, so calls must alternate Pause then Resume. The
 * collider list is gathered on the first Pause and kept until Clear; the Pause after Clear gathers
 * it again.
 */
using System.Collections.Generic;
using UnityEngine;

public class GamePauseControl : UnitySingleton<GamePauseControl>
{
	private List<Collider> m_uiColliderList = new List<Collider>();
	/// <summary>
	/// Parallel to m_uiColliderList: one saved enabled flag per collider, by index.
	/// </summary>
	private bool[] m_uiColliderEnableBackup;
	public bool isPause { get; set; }


	public void Pause()
	{
	  TimeScaleManager.Instance.Pause();
      UnitySingleton<BattleField>.Instance.pathController.splineInterpolator.Pause();
      Singleton<Rpc>.I.SetBlockGameNoti(true);

	  BattleSceneUI battleUI = Singleton<UIManager>.Instance.GetScene<BattleSceneUI>(UIManager.Scene.Battle);
	  battleUI.BattleTimer.DoGamePause(true);

		if (m_uiColliderList.Count == 0)
		{
			// UI Collider 1회 리스트화
			// 모드 UI가 만약 동적생성/삭제된다면 이 부분에 명시적으로 삭제해야함
			m_uiColliderList.AddRange(battleUI.HUD.GetComponentsInChildren<Collider>());
			m_uiColliderList.AddRange(battleUI.LeftMode.GetComponentsInChildren<Collider>());
			m_uiColliderList.AddRange(battleUI.RightMode.GetComponentsInChildren<Collider>());
			m_uiColliderEnableBackup = new bool[m_uiColliderList.Count];
		}

		// Overwritten on each Pause; a second Pause before Resume would record the
		// already-disabled state.
		for (int i = 0; i < m_uiColliderList.Count; i++)
		{
			m_uiColliderEnableBackup[i] = m_uiColliderList[i].enabled;
			m_uiColliderList[i].enabled = false;
		}

		isPause = true;
	}

	public void Resume()
	{
	  TimeScaleManager.Instance.Resume();
		UnitySingleton<BattleField>.Instance.pathController.splineInterpolator.Resume();
    Singleton<Rpc>.I.SetBlockGameNoti(false);
    
	  BattleSceneUI battleUI = Singleton<UIManager>.Instance.GetScene<BattleSceneUI>(UIManager.Scene.Battle);
	  battleUI.BattleTimer.DoGamePause(false);

		for (int i = 0; i < m_uiColliderList.Count; i++)
		{
			m_uiColliderList[i].enabled = m_uiColliderEnableBackup[i];
		}
			

		isPause = false;
	}

	public void Clear()
	{
	  TimeScaleManager.Instance.Clear();
		m_uiColliderList.Clear();
		m_uiColliderEnableBackup = null;
	}
}
