using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// The shadow of one model: a blob under it (BlobShadow), the meshes' own shadows (RealShadow),
/// or none.
/// </summary>
public class ModelShadowController : MonoBehaviour
{
	/// <summary>
	/// The blob shadow object under the model, if it has one.
	/// </summary>
	public GameObject BlobShadow;

	public ShadowManager.ShadowControlType shadowType { get; private set; }

	public void SetShadowType(ShadowManager.ShadowControlType type)
	{
		shadowType = type;

		if (BlobShadow != null)
			BlobShadow.SetActive(type == ShadowManager.ShadowControlType.BlobShadow);

		ShadowCastingMode mode = (type == ShadowManager.ShadowControlType.RealShadow) ? ShadowCastingMode.On : ShadowCastingMode.Off;
		foreach (Renderer renderer in GetComponentsInChildren<Renderer>(true))
		{
			if (renderer is SkinnedMeshRenderer || renderer is MeshRenderer)
				renderer.shadowCastingMode = mode;
		}
	}
}
