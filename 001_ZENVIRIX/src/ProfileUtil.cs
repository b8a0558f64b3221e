/*
 * Reports whether a battle is running. It returns true only in play mode, with a GameManager
 * present, in a Pvp, Pve or Survival scene, and with GameStateManager in BATTLE.
 */
using UnityEngine;
using System.Text;

/// <summary> Profile 관련 기능. </summary>
public class ProfileUtil
{
	#region Public Methods
	
	static System.Text.StringBuilder s_builder = new System.Text.StringBuilder();


	public static bool IsBattleRunning()
	{
		if (Application.isPlaying)
		{
			if (UnitySingletonPersistent<GameManager>.ExistInstance() == false)
				return false;

			if (UnitySingletonPersistent<GameManager>.Instance.currentSceneType == SceneType.Pvp ||
				UnitySingletonPersistent<GameManager>.Instance.currentSceneType == SceneType.Pve ||
				UnitySingletonPersistent<GameManager>.Instance.currentSceneType == SceneType.Survival)
			{
				if (Singleton<GameStateManager>.Instance.NowState == GameStateManager.GameState.BATTLE)
					return true;
			}
		}

		return false;
	}
	
	private static void ClearBuilder()
	{
		// Length is set to 0 first because setting Capacity below the current Length throws.
		s_builder.Length = 0;
		s_builder.Capacity = 0;
	}

	/// <summary>프로파일 태그 시작. Begin.</summary>
	public static void Begin(string className, string methodName, int stateNumber = -1)
	{
	}

	/// <summary>프로파일 태그 시작. Begin.</summary>
	public static void Begin(string className, string methodName, string subroutineName)
	{
	}

	/// <summary>프로파일 태그 끝.</summary>
	public static void End()
	{
	}

	#endregion Public Methods
}
