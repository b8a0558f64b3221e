/// <summary>
/// The animation controller prefab a rider runs: lobby, battle, or one of the cut scenes that end a
/// PvP battle. The three win cut scenes are consecutive (3 to 5), so a random one is picked as
/// CUT_SCENE_PVP_WIN_RAND1 plus 0 to 2.
/// </summary>
public enum AnimationControllerType
{
	INVALID = 0,
	LOBBY = 1,
	BATTLE = 2,
	CUT_SCENE_PVP_WIN_RAND1 = 3,
	CUT_SCENE_PVP_WIN_RAND2 = 4,
	CUT_SCENE_PVP_WIN_RAND3 = 5,
	CUT_SCENE_PVP_LOSE_BOW = 6,
	CUT_SCENE_PVP_LOSE_CROSSBOW = 7,
	CUT_SCENE_PVP_LOSE_HCROSSBOW = 8,

	/// <summary>
	/// The first of the three ride animations a match picks from: the same value as
	/// CUT_SCENE_PVP_WIN_RAND1.
	/// </summary>
	RIDE_HUMAN_ANIM_01 = CUT_SCENE_PVP_WIN_RAND1,
}
