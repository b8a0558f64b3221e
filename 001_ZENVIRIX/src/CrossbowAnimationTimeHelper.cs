/*
 * Fits crossbow reload animations into a weapon's reload time. AdjustLength picks the remove and
 * reload clips for the sub-category; plain crossbows have no remove step. AdjustLengthImpl returns
 * how long each phase should last and gives any spare time to a down phase. The StaticLength
 * properties give the unscaled clip totals.
 */
using Zenrobex;
using UnityEngine;

public class CrossbowAnimationTimeHelper : MonoBehaviour
{
	public AnimationClip Reload_Cbow;

	public AnimationClip Remove_RCbow;
	public AnimationClip Reload_RCbow;

	public AnimationClip Remove_HCbow;
	public AnimationClip Reload_HCbow;

	public float CbowStaticLength
	{
		get
		{
			return Reload_Cbow.length;
		}
	}
	public float RCbowStaticLength
	{
		get
		{
			return Remove_RCbow.length + Reload_RCbow.length;
		}
	}
	public float HCbowStaticLength
	{
		get
		{
			return Remove_HCbow.length + Reload_HCbow.length;
		}
	}

	public AdjustLengthResult AdjustLength(ItemSubCategory category, float reloadTime)
	{
		switch (category)
		{
		case ItemSubCategory.Crossbow:
			return AdjustLengthImpl(reloadTime, 0, Reload_Cbow.length);
		case ItemSubCategory.RepeatCrossbow:
			return AdjustLengthImpl(reloadTime, Remove_RCbow.length, Reload_RCbow.length);
		case ItemSubCategory.HandCrossbow:
			return AdjustLengthImpl(reloadTime, Remove_HCbow.length, Reload_HCbow.length);
		default:
			// Any other sub-category throws.
			throw new Hwal2ClientException(YYY.With("Invalid Category:{0}", category));
		}
	}

	private AdjustLengthResult AdjustLengthImpl(float weaponReloadTime, float originalRemoveLen, float originalReloadLen)
	{
		float removeAnimationLength = originalRemoveLen;
		float reloadAnimationLength = originalReloadLen;
		float totalAnimTime = removeAnimationLength + reloadAnimationLength;
		// Spare time becomes the down phase. If the reload time is shorter than the clips, both
		// clips shrink by the same ratio: 1 s against 0.5 + 1.5 s gives ratio 0.5, so 0.25 and
		// 0.75 with no down phase.
		float downAnimationLength = weaponReloadTime - totalAnimTime;
		if (downAnimationLength < 0)
		{
			downAnimationLength = 0;
			float multiple = weaponReloadTime / totalAnimTime;
			removeAnimationLength *= multiple;
			reloadAnimationLength *= multiple;
		}
		return new AdjustLengthResult
		{
			RemoveAnimationLength = removeAnimationLength,
			DownAnimationLength = downAnimationLength,
			ReloadAnimationLength = reloadAnimationLength
		};
	}

	/// <summary>
	/// When the clip lengths are positive, the three durations add up to the requested reload time.
	/// </summary>
	public struct AdjustLengthResult
	{
		public float RemoveAnimationLength;
		public float DownAnimationLength;
		public float ReloadAnimationLength;
	}
}
