/*
 * Manages the renderers attached at the costume's parts points. ChangeMaterialLow swaps each
 * renderer to a copy of the low material carrying its original texture and base light, and
 * ResetMaterial restores the saved materials and turns shadows back on. EnchantMaterial and
 * EnchantWeapon tint the parts with colours taken from DrawCustomSetting.RankEnchantColors by
 * rank. ResetMaterial only acts after ChangeMaterialLow has filled both caches with matching
 * counts.
 */
using UnityEngine;
using System.Collections.Generic;

using Debug = UnityEngine.Debug;

public class PlayerCostume : MonoBehaviour
{
	/// <summary>
	/// Half-transparent white, used when a rank has no entry in the colour table.
	/// </summary>
	static Color enchantColor = new Color(1, 1, 1, 0.5f);

	[SerializeField]
	public PartsAttachment HeadPoint;

	[SerializeField]
	public PartsAttachment FacePoint;

	[SerializeField]
	public PartsAttachment ArmsPoint;

	[SerializeField]
	public PartsAttachment BowPoint;

	[SerializeField]
	public PartsAttachment CrossbowLPoint;
	[SerializeField]
	public PartsAttachment CrossbowRPoint;

	[SerializeField]
	public PartsAttachment BodyPoint;

	[SerializeField]
	public PartsAttachment LegsPoint;

    List<Renderer> cacheRenderers = new List<Renderer>();
    List<Material> cacheMaterials = new List<Material>();

	private void CollectRenderers()
	{
		// The five body points are added unconditionally; weapon points only when they hold a
		// renderer.
		cacheRenderers.Clear();

		cacheRenderers.Add(HeadPoint.AttachedRenderer);
		cacheRenderers.Add(FacePoint.AttachedRenderer);
		cacheRenderers.Add(ArmsPoint.AttachedRenderer);
		cacheRenderers.Add(BodyPoint.AttachedRenderer);
		cacheRenderers.Add(LegsPoint.AttachedRenderer);

		if ( BowPoint.AttachedRenderer != null )
			cacheRenderers.Add(BowPoint.AttachedRenderer);

		if (CrossbowRPoint.AttachedRenderer != null)
			cacheRenderers.Add(CrossbowRPoint.AttachedRenderer);

		if (CrossbowLPoint.AttachedRenderer != null)
			cacheRenderers.Add(CrossbowLPoint.AttachedRenderer);
    }

	public void ChangeMaterialLow()
	{
		CollectRenderers();
		Material lowMat = ResourceLoader.Load<Material>("Shaders/LowMat");
		for (int i=0 ; i < cacheRenderers.Count; ++i)
		{
            // Each original material is saved at the same index as its renderer so ResetMaterial
            // can pair them.
            cacheMaterials.Add(cacheRenderers[i].sharedMaterial);
            cacheRenderers[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            // A new material per renderer lets each keep its own texture and base light.
            var mat = new Material(lowMat);
            mat.SetTexture(ShaderPropertyIDs._MainTex, cacheRenderers[i].sharedMaterial.GetTexture(ShaderPropertyIDs._MainTex));
            mat.SetFloat(ShaderPropertyIDs._BaseLight, cacheRenderers[i].sharedMaterial.GetFloat(ShaderPropertyIDs._BaseLight));
            cacheRenderers[i].sharedMaterial = mat;
        }
    }

	public void ResetMaterial()
	{
        // Returns unless the caches hold one saved material per renderer.
        if (cacheMaterials.Count == 0 || cacheRenderers.Count != cacheMaterials.Count)
        {
			return;
		}

        for(int i=0; i<cacheRenderers.Count; ++i)
        {
            cacheRenderers[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
            cacheRenderers[i].sharedMaterial = cacheMaterials[i];
        }

        // Cleared so the next ChangeMaterialLow starts from an empty cache.
        cacheMaterials.Clear();
    }

	public void EnchantMaterial()
	{
        // Head and body use rank 1, arms rank 2, legs and weapons rank 3.
        Color rankColor = GetEnchantRankColor(1);
        HeadPoint.EnchantEffect(rankColor);
		ArmsPoint.EnchantEffect(GetEnchantRankColor(2));
        BodyPoint.EnchantEffect(rankColor);
		LegsPoint.EnchantEffect(GetEnchantRankColor(3));
		EnchantWeapon(3);
    }

	public void EnchantWeapon(int rank)
    {
        Color rankColor = GetEnchantRankColor(rank);
        BowPoint.EnchantEffect(rankColor);
		CrossbowRPoint.EnchantEffect(rankColor);
		CrossbowLPoint.EnchantEffect(rankColor);
	}

    public static Color GetEnchantRankColor(int rank)
    {
        // With a table of length 3, rank 2 returns its entry and rank 3 falls back to
        // enchantColor.
        if (DrawCustomSetting.RankEnchantColors.Length > rank)
            return DrawCustomSetting.RankEnchantColors[rank];

        return enchantColor;
    }
}
