/*
 * Debug UI handlers: the four facial buttons each play one named facial animation on the creature
 * that PlayerManager returns as AnyEnemy, and the skill toggles write a number into
 * GameManager.OfflineSkillUse, 1 to 4 for a skill slot and 0 for none.
 */
using UnityEngine;

public class AnimationPanel : MonoBehaviour 
{
	TheCreature enemy
	{
		get	{
			return Singleton<PlayerManager>.Instance.AnyEnemy.Creature;
		}
	}

	public void Ficial_OnClickBattle()
	{
		Singleton<PlayerManager>.Instance.AnyEnemy.Creature.PlayFacialAnimation("Battle");
	}

	public void Ficial_OnClickPain()
	{
		Singleton<PlayerManager>.Instance.AnyEnemy.Creature.PlayFacialAnimation("Pain");
	}

	public void Ficial_OnClickTwinkle()
	{
		Singleton<PlayerManager>.Instance.AnyEnemy.Creature.PlayFacialAnimation("Twingle");
	}

	public void Ficial_OnClickSelect()
	{
		Singleton<PlayerManager>.Instance.AnyEnemy.Creature.PlayFacialAnimation("Select");
	}

	/// <summary>
	/// Each toggle handler stores its fixed number whatever bool the toggle passes, so the most
	/// recently fired handler decides the value.
	/// </summary>
	public void Toggle_UseSkill1(bool value)
	{
		UnitySingletonPersistent<GameManager>.Instance.OfflineSkillUse = 1;
	}
	public void Toggle_UseSkill2(bool value)
	{
		UnitySingletonPersistent<GameManager>.Instance.OfflineSkillUse = 2;
	}
	public void Toggle_UseSkill3(bool value)
	{
		UnitySingletonPersistent<GameManager>.Instance.OfflineSkillUse = 3;
	}
	public void Toggle_UseSkill4(bool value)
	{
		UnitySingletonPersistent<GameManager>.Instance.OfflineSkillUse = 4;
	}
	public void NotUseSkill(bool value)
	{
		UnitySingletonPersistent<GameManager>.Instance.OfflineSkillUse = 0;
	}

	public void TargetOnlyMe(bool value)
	{
	}
}
