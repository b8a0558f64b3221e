/*
 * Extends the battle scene UI so that the survival info and escape panels follow HUD visibility.
 */
using UnityEngine;

public class SurvivalSceneUI : BattleSceneUI
{
	[SerializeField]
	private GameObject obj_SurvivalInfo;

	[SerializeField]
	private GameObject obj_SurvivalEscape;

	protected override void Awake()
	{
		base.Awake();
		this.InitializeSurvival();
	}

	private void InitializeSurvival()
	{
	}

	/// <summary>
	/// Runs the base HUD toggle first, then toggles each survival panel only if it is assigned.
	/// </summary>
	public override void ShowHUD(bool bVisible)
	{
		base.ShowHUD(bVisible);
		if (this.obj_SurvivalInfo != null)
		{
			this.obj_SurvivalInfo.SetActive(bVisible);
		}
		if (this.obj_SurvivalEscape != null)
		{
			this.obj_SurvivalEscape.SetActive(bVisible);
		}
	}
}
