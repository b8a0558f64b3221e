using UnityEngine;

/// <summary>
/// Draws the particle effects under it in the sorting order of the NGUI panel they belong to: the
/// panel of the target label, sprite or texture (first one set), else m_SortingOrder.
/// </summary>
public class ParticleRenderqCtrl : MonoBehaviour
{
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

		int sortingOrder = (target != null && target.panel != null) ? target.panel.sortingOrder : m_SortingOrder;
		foreach (Renderer renderer in GetComponentsInChildren<Renderer>(true))
			renderer.sortingOrder = sortingOrder;
	}
}
