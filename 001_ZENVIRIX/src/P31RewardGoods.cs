/*
 * Defines two enums for cut scenes: one names the dummy slots a scene binds to, the other names
 * its animation triggers.
 */
using UnityEngine;

/// <summary>
/// Groups dummy slots by tens: cameras sit at 10 to 12, allies at 20 to 22, and Me at 30.
/// </summary>
public enum CutSceneDummyType
{
	None,

	Enemy,

	MainCamera = 10,

	NewCamera,

	ThisCutScene,

	Ally1 = 20,

	Ally2,

	Ally3,

	Me = 30
}

/// <summary>
/// Triggers are numbered 0 to 20 in declaration order, and INVALID_CUTSCENE_TYPE is the last one at
/// 20.
/// </summary>
public enum CutSceneAniTrigger
{
	Start,

	WinPve,

	Win_Pvp_1,

	Win_Pvp_2,

	Win_Pvp_2_SHOT_BODY,

	Win_Pvp_2_SHOT_HEAD,

	Win_Pvp_2_SHOT_MOUNT,

	Win_Pvp_3_A,

	Win_Pvp_3_B,

	Win_Pvp_3_C,

	Victory_Pvp,

	Lose_Pvp_1,

	Lose_Pvp_2,

	Lose_Pvp_2_A,

	Lose_Pvp_2_B,

	Lose_Pvp_2_C,

	Win_Pvp_3_A_Wolf,

	Win_Pvp_3_B_Wolf,

	Win_Pvp_3_C_Wolf,

	Idle,

	INVALID_CUTSCENE_TYPE
}
