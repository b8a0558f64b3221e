/*
 * Scene singleton holding boss tutorial objects and two zero-based tip enums ending in End.
 */
using UnityEngine;

public class BossTutorial : UnitySingleton<BossTutorial> {

	public GameObject SkillCancelObj;
	public GameObject PartsBreakObj;

	public enum SkillCancelPhase
	{
		Tip01 = 0,
		Tip02,
		Tip03,
		End
	};

	public enum PartsBreakPhase
	{
		Tip01 = 0,
		Tip02,
		Tip03,
		End
	};
}
