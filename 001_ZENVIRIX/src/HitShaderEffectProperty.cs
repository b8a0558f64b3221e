/*
 * Holds colours as four floats from 0 to 1. HitShaderEffectProperty applies TintColor and a fixed
 * tint amount to its mesh's material at Start, and arrows read HitRimColor when they report a hit.
 */
using UnityEngine;
using Zenrobex;

[System.Serializable]
public class ColorVal4
{
	public float R_0To1;
	public float G_0To1;
	public float B_0To1;
	public float A_0To1;
}

public class HitShaderEffectProperty : MonoBehaviour
{
	public ColorVal4 HitRimColor;
	public ColorVal4 TintColor;
	// Use this for initialization
	private void Start()
	{
		MeshRenderer ro = GetComponent<MeshRenderer>();
		Color tintColor = new Color(TintColor.R_0To1, TintColor.G_0To1, TintColor.B_0To1, TintColor.A_0To1);

		if (ro != null)
		{
			// Reading material gives this renderer its own material instance, so the tint does not
			// change other objects that share it.
			Material Mat = ro.material;

			Mat.SetColor(ShaderPropertyIDs._TintColor, tintColor);
			Mat.SetFloat(ShaderPropertyIDs._AddTint, 0.5f);
		}
	}
}
