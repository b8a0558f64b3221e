/*
 * Attaches a default skin to a parts point at Awake, and can swap the attached renderer to a low
 * material and back. ChangeMaterialLow stores the current shared material, builds a material from
 * Shaders/LowMat that carries over the main texture and base light, and turns shadows off.
 * ResetMaterial puts the stored material back and turns shadows on, but only when a material is
 * stored.
 */
using UnityEngine;

public class VehicleCostume : MonoBehaviour
{
    [SerializeField]
    public PartsAttachment SkinPoint;

    [SerializeField]
    public VehiclePartsData defaultSkin;

    private Material cacheMaterial;

    private void Awake()
    {
        if (SkinPoint)
        {
            SkinPoint.Initialize();
        }

        if (defaultSkin)
        {
            SkinPoint.Attach(defaultSkin);
        }
    }

    public void ChangeMaterialLow()
    {
        Material lower = ResourceLoader.Load<Material>("Shaders/LowMat");

        Renderer renderer = SkinPoint.AttachedRenderer;

        this.cacheMaterial = renderer.sharedMaterial;

        // Copies the loaded material, so setting the texture and light changes only this copy.
        Material mat = new Material(lower);

        renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;

        // Reads the texture and light from the current shared material before it is replaced.
        mat.SetTexture(ShaderPropertyIDs._MainTex, renderer.sharedMaterial.GetTexture(ShaderPropertyIDs._MainTex));
        mat.SetFloat(ShaderPropertyIDs._BaseLight, renderer.sharedMaterial.GetFloat(ShaderPropertyIDs._BaseLight));

        renderer.sharedMaterial = mat;
    }

    public void ResetMaterial()
    {
        // Does nothing when no material is stored, for example when ChangeMaterialLow never ran.
        if (!this.cacheMaterial)
        {
            return;
        }

        Renderer renderer = SkinPoint.AttachedRenderer;

        renderer.sharedMaterial = this.cacheMaterial;
        renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

        this.cacheMaterial = null;
    }
}
