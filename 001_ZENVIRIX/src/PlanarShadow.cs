using UnityEngine;

/// <summary>
/// A shadow drawn by flattening the mesh onto a horizontal plane. The plane's height is the
/// owner's height, set again whenever the owner moves up or down.
/// </summary>
public class PlanarShadow : MonoBehaviour
{
	public float PlanarHeight { get; private set; }

	public void SetShadowPlanarHeight(float height)
	{
		PlanarHeight = height;
	}
}
