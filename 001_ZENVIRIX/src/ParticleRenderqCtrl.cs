using UnityEngine;

/// <summary>
/// Draws the particle effects under it just above an NGUI widget (the target label, sprite or
/// texture, first one set), and in the sorting order of the panel that shows it.
/// </summary>
public class ParticleRenderqCtrl : MonoBehaviour
{
	/// <summary>
	/// NGUI's first render queue: widgets are drawn from here up, in depth order.
	/// </summary>
	const int StartingRenderQueue = 3000;

	public UILabel m_TargetLabel;
	public UISprite m_TargetSprite;
	public UITexture m_TargetTexture;
	public int m_SortingOrder;

	public void Update()
	{
		UIWidget target = m_TargetLabel;
		if (target == null)
			target = m_TargetSprite;
		if (target == null)
			target = m_TargetTexture;

		foreach (Renderer renderer in GetComponentsInChildren<Renderer>(true))
		{
			renderer.sortingOrder = m_SortingOrder;
			if (target != null && renderer.sharedMaterial != null)
				renderer.sharedMaterial.renderQueue = StartingRenderQueue + target.depth + 1;
		}
	}
}
