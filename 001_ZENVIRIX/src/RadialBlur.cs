/*
 * After its camera renders into a target texture, copies that texture to the screen through the
 * Custom/RadialBlur shader when IsEnabled is set, or copies it unchanged otherwise. EffectRef
 * points to the most recently awakened instance, and every instance shares one lazily created
 * material.
 */
using UnityEngine;

public class RadialBlur : MonoBehaviour
{
	public bool IsEnabled;

	private Shader mShader;
	private float mBlurStrength = 2.2f;
	private float mBlurWidth = 1.0f;
	public static RadialBlur EffectRef;

	void Awake ()
	{
		EffectRef = this;
		IsEnabled = false;
	}

	static Material mMaterial = null;
	/// <summary>
	/// The material is static and made once from this instance's shader, so the first caller's
	/// shader is used for every instance.
	/// </summary>
	Material GetMaterial()
	{
		if (mMaterial == null)
		{
			mMaterial = new Material(mShader);
			mMaterial.hideFlags = HideFlags.HideAndDontSave;
		}
		return mMaterial;
	}

	void Start()
	{
		mShader = Shader.Find("Custom/RadialBlur");
		if (mShader == null)
		{
			return;
		}
	}

    void ApplyRadialBlur(RenderTexture source, RenderTexture dest)
    {
		if (IsEnabled)
		{
			GetMaterial().SetFloat(ShaderPropertyIDs._BlurStrength, mBlurStrength);
			GetMaterial().SetFloat(ShaderPropertyIDs._BlurWidth, mBlurWidth);
            Graphics.Blit(source, dest, GetMaterial());
        }
		else
		{
            Graphics.Blit(source, dest);
        }
	}

    void OnPostRender()
    {
		var target = GetComponent<Camera>().targetTexture;

		// Without a target texture the camera already draws to the screen, so nothing is copied.
		if (target == null)
		{
			return;
		}

        // A null destination makes Blit write to the screen.
        ApplyRadialBlur(target, null);
    }
}
