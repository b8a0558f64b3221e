using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Chooses how models cast shadows (the quality option sets it) and keeps every model's
/// ModelShadowController on that choice. A controller attached later starts with the current
/// type.
/// </summary>
public class ShadowManager
{
	public enum ShadowControlType
	{
		None,
		BlobShadow,
		RealShadow
	}

	List<ModelShadowController> controllers = new List<ModelShadowController>();

	public ShadowControlType shadowType { get; private set; }

	ShadowManager()
	{
		shadowType = ShadowControlType.BlobShadow;
	}

	public ModelShadowController AttachShadowControlller(GameObject model)
	{
		ModelShadowController controller = NGUITools.AddMissingComponent<ModelShadowController>(model);
		controller.SetShadowType(shadowType);

		controllers.RemoveAll(x => x == null);
		if (!controllers.Contains(controller))
			controllers.Add(controller);
		return controller;
	}

	public void SetShadowTypeAll(ShadowControlType type)
	{
		shadowType = type;

		controllers.RemoveAll(x => x == null);
		foreach (ModelShadowController controller in controllers)
			controller.SetShadowType(type);
	}
}
