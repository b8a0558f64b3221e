/*
 * Builds legacy Animation clips that make damage text pop when a hit lands. Each clip scales named
 * child text objects down to size 1, drives their active flag, and then registers itself on the
 * Animation component of the given transform. Curves are bound by child path name, so the names
 * used here must match the hierarchy under animationTm. CreateMyHitUIClip only returns an empty
 * clip.
 */
using UnityEngine;

public class AnimationClipMaker
{
	/*
	 * 유니티 에디터 상에서는 보이지 않는 Float의 Min, Max 가 잘리지 않고 UI 화면에 보이게
	 * 임시로 Damage Text의 Animation을 만들어내는 용도로 사용하는 클래스입니다.
	 * 
	 * 연출팀 일이 끝나면 이 코드는 굳이 쓸 필요가 없습니다. 
	 */

	public static AnimationClip CreateMyHitUIClip()
	{
		AnimationClip clip = new AnimationClip();

		return clip;
	}

	public static void SetDamageTextUIClip(Transform animationTm, AnimationClip source)
	{
		// A null source is replaced by a new clip marked legacy, which the legacy Animation
		// component needs in order to play it; a clip that is passed in is changed in place.
		if (source == null)
		{
			source = new AnimationClip();
			source.legacy = true;
		}

		string damageTextObjName = "Damage";
		string plusDamageTextObjName = "PlusDamage";

		// Find returns null if there is no child named Damage, so the next line would then throw.
		Transform damageTm = animationTm.Find(damageTextObjName);
		float blockPosX = damageTm.localPosition.x;
		float blockPosY = damageTm.localPosition.y;

		// The scale falls linearly from 4 at 0 s to 1 at 0.05 s, so it is 2.5 at 0.025 s.
		AnimationCurve curveForDamageX = AnimationCurve.Linear(0, 4, 0.05f, 1);
		AnimationCurve curveForDamageY = AnimationCurve.Linear(0, 4, 0.05f, 1);

		source.SetCurve(damageTextObjName, typeof(Transform), "localScale.x", curveForDamageX);
		source.SetCurve(damageTextObjName, typeof(Transform), "localScale.y", curveForDamageY);

		// PlusDamage pops from 0.05 s to 0.1 s, right after Damage finishes.
		AnimationCurve curveForPlusDamageX = AnimationCurve.Linear(0.05f, 4, 0.1f, 1);
		AnimationCurve curveForPlusDamageY = AnimationCurve.Linear(0.05f, 4, 0.1f, 1);

		source.SetCurve(plusDamageTextObjName, typeof(Transform), "localScale.x", curveForPlusDamageX);
		source.SetCurve(plusDamageTextObjName, typeof(Transform), "localScale.y", curveForPlusDamageY);

		// These curves fall from 1 to 0 over 1 s, so their last key makes the clip 1 s long.
		AnimationCurve damageUITurnOnCurve  = AnimationCurve.Linear(0, 1, 1,   0);
		AnimationCurve plusDamageUITurnOnCurve = AnimationCurve.Linear(0, 1, 1, 0);

		source.SetCurve(damageTextObjName, typeof(GameObject), "m_IsActive", damageUITurnOnCurve);
		source.SetCurve(plusDamageTextObjName, typeof(GameObject), "m_IsActive", plusDamageUITurnOnCurve);

		// This expects an Animation component on animationTm, and the name must equal
		// BattleConstants.DamageClipName.
		Animation animation = animationTm.GetComponent<Animation>();
		animation.AddClip(source, "UIHitDamage");
	}

	public static void SetCriticalDamageTextUIClip(Transform animationTm, AnimationClip source)
	{
		if (source == null)
		{
			source = new AnimationClip();
			source.legacy = true;
		}

		// This clip binds DamageText, not Damage as the normal clip does, so it needs a different
		// hierarchy; a path that matches no child animates nothing.
		string damageTextObjName = "DamageText";
		string CriticalDamageTextObjName = "CriticalDamage";
		string plusDamageTextObjName = "PlusDamage";

		// The pops are staggered: DamageText runs 0 to 0.05 s, CriticalDamage 0.07 to 0.13 s, and
		// PlusDamage 0.2 to 0.25 s starting from 2.5.
		AnimationCurve curveForDamageText = AnimationCurve.Linear(0, 4, 0.05f, 1);
		AnimationCurve curveForCriticalDamageText = AnimationCurve.Linear(0.07f, 4, 0.13f, 1);
		AnimationCurve curveForPlusDamageText = AnimationCurve.Linear(0.2f, 2.5f, 0.25f, 1);

		source.SetCurve(CriticalDamageTextObjName, typeof(Transform), "localScale.x", curveForCriticalDamageText);
		source.SetCurve(CriticalDamageTextObjName, typeof(Transform), "localScale.y", curveForCriticalDamageText);

		source.SetCurve(damageTextObjName, typeof(Transform), "localScale.x", curveForDamageText);
		source.SetCurve(damageTextObjName, typeof(Transform), "localScale.y", curveForDamageText);

		source.SetCurve(plusDamageTextObjName, typeof(Transform), "localScale.x", curveForPlusDamageText);
		source.SetCurve(plusDamageTextObjName, typeof(Transform), "localScale.y", curveForPlusDamageText);

		AnimationCurve damageUITurnOnCurve = AnimationCurve.Linear(0, 1, 1, 0);
		AnimationCurve criticalDamageUITurnOnCurve = AnimationCurve.Linear(0.07f, 1, 1, 0);
		AnimationCurve plusDamageUITurnOnCurve = AnimationCurve.Linear(0.2f, 1, 1, 0);

		source.SetCurve(damageTextObjName, typeof(GameObject), "m_IsActive", damageUITurnOnCurve);
		source.SetCurve(CriticalDamageTextObjName, typeof(GameObject), "m_IsActive", criticalDamageUITurnOnCurve);
		source.SetCurve(plusDamageTextObjName, typeof(GameObject), "m_IsActive", plusDamageUITurnOnCurve);

		// This name must equal BattleConstants.CriticalDamageClipName.
		Animation animation = animationTm.GetComponent<Animation>();
		animation.AddClip(source, "UIHitCriticalDamage");
	}
	
}
