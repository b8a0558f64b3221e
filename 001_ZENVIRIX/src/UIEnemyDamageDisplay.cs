/*
 * Prepares a floating enemy damage display from its child hierarchy. Awake takes five template
 * number sprites (normal, critical, condition, heal and plus damage) and keeps each name's prefix
 * for building digit sprite names later. It hides each template and adds it to a base-class list.
 * It then finds or adds alpha tweens for the critical text and the plus sign and leaves both at
 * their end state.
 */
using UnityEngine;

public class UIEnemyDamageDisplay : UIBaseDamageDisplay
{
	public void Awake()
	{
		cachObj = base.gameObject;
		depthCtrl = NGUITools.AddMissingComponent<UIDepthControl>(cachObj);
		UISprite sprite = base.gameObject.transform.FindChild("Enemy/Damage/numberSprite").GetComponent<UISprite>();
		// Drops the last character of the sprite name, e.g. "abc9" becomes "abc", keeping the
		// prefix for this damage type.
		strNomalSpriteName = sprite.spriteName.Substring(0, sprite.spriteName.Length - 1);
		// The template is hidden but stays in the list.
		sprite.enabled = false;
		nomalDamageSpriteList.Add(sprite);
		sprite = base.gameObject.transform.FindChild("Enemy/CriticalDamage/numberSprite").GetComponent<UISprite>();
		strCriticalSpriteName = sprite.spriteName.Substring(0, sprite.spriteName.Length - 1);
		sprite.enabled = false;
		criticalSpriteList.Add(sprite);
		sprite = base.gameObject.transform.FindChild("Enemy/ConditionDamage/numberSprite").GetComponent<UISprite>();
		strDotSpriteName = sprite.spriteName.Substring(0, sprite.spriteName.Length - 1);
		sprite.enabled = false;
		dotSpriteList.Add(sprite);
		sprite = base.gameObject.transform.FindChild("Enemy/Heal/numberSprite").GetComponent<UISprite>();
		strHealSpriteName = sprite.spriteName.Substring(0, sprite.spriteName.Length - 1);
		sprite.enabled = false;
		healSpriteList.Add(sprite);
		sprite = base.gameObject.transform.FindChild("Enemy/PlusDamage/numberSprite").GetComponent<UISprite>();
		strBonusSpriteName = sprite.spriteName.Substring(0, sprite.spriteName.Length - 1);
		sprite.enabled = false;
		bonusSpriteList.Add(sprite);
		criticalObj = base.gameObject.transform.FindChild("Enemy/DamageText").gameObject;
		criticalAlphaAni = criticalObj.GetComponent<TweenAlpha>();
		if (criticalAlphaAni == null)
		{
			criticalAlphaAni = AddAlphaAnimation(criticalObj);
		}
		// Setting tweenFactor to 1 afterwards leaves the tween at its end value until it is played
		// again.
		criticalAlphaAni.ResetToBeginningPlay(true);
		criticalAlphaAni.tweenFactor = 1f;
		bonusObj = base.gameObject.transform.FindChild("Enemy/PlusDamage/plus").gameObject;
		bonusAlphaAni = bonusObj.GetComponent<TweenAlpha>();
		if (bonusAlphaAni == null)
		{
			bonusAlphaAni = AddAlphaAnimation(bonusObj);
		}
		bonusAlphaAni.ResetToBeginningPlay(true);
		bonusAlphaAni.tweenFactor = 1f;
	}
}
