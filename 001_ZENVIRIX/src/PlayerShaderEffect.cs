/*
 * Highlights one fragile part at a time when it is aimed at. Start maps each fragile collider from
 * MonsterFragileSystem to its MeshRenderer's material. ShowAimShaderEffect hides the previous
 * highlight, then writes the outline and tint values from DrawCustomSetting.PVEAimSelect into the
 * aimed part's material. HideAimShaderEffect writes fixed default values back.
 * activeShaderCollider is the single state shared by both methods.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerShaderEffect : MonoBehaviour
{
    private Dictionary<Collider, Material> dictFragileColliderMaterial;

    private Collider activeShaderCollider;

    private MonsterFragileSystem playerFragileSystem;

    private void Start()
    {
        playerFragileSystem = GetComponent<MonsterFragileSystem>();
        InitShaderEffect();
    }

    private void InitShaderEffect()
    {
        if (dictFragileColliderMaterial == null)
            dictFragileColliderMaterial = new Dictionary<Collider, Material>();

        dictFragileColliderMaterial.Clear();
        foreach (var item in playerFragileSystem.fragiles)
        {

            MeshRenderer mr = item.Collider.GetComponent<MeshRenderer>();

            if (mr != null)
            {
                // Reading Renderer.material gives this renderer its own material instance, so
                // later changes affect only this part. Dictionary.Add throws if two entries share
                // a collider.
                dictFragileColliderMaterial.Add(item.Collider, mr.material);
            }
        }
    }

    public void ShowAimShaderEffect(Collider partCollider)
    {
        // Aiming at the part already highlighted does nothing.
        if (this.activeShaderCollider == partCollider)
        {
            return;
        }

        //Cutscene에서 show 하지 않는다.
        if (CutSceneManager.Instance.IsPlaying())
        {
            return;
        }

        this.HideAimShaderEffect();

        Material partMat;
        // A collider missing from the map leaves nothing highlighted, since the earlier hide
        // already ran.
        if (dictFragileColliderMaterial.TryGetValue(partCollider, out partMat))
        {
            this.activeShaderCollider = partCollider;

            partMat.SetColor(ShaderPropertyIDs._linecolor, DrawCustomSetting.PVEAimSelect.OutlineColor);
            partMat.SetFloat(ShaderPropertyIDs._outline, DrawCustomSetting.PVEAimSelect.OutlineSize);

            partMat.SetColor(ShaderPropertyIDs._TintColor, DrawCustomSetting.PVEAimSelect.TintColor);
            partMat.SetFloat(ShaderPropertyIDs._AddTint, 0.2f);
        }
    }

    public void HideAimShaderEffect()
    {
        if (this.activeShaderCollider == null)
        {
            return;
        }

        Material partMat;
        if (dictFragileColliderMaterial.TryGetValue(this.activeShaderCollider, out partMat))
        {
            // The active collider is cleared only when its material is found in the map.
            this.activeShaderCollider = null;

            partMat.SetColor(ShaderPropertyIDs._linecolor, Color.black);
            partMat.SetFloat(ShaderPropertyIDs._outline, 0.05f);

            partMat.SetColor(ShaderPropertyIDs._TintColor, Color.white);
            partMat.SetFloat(ShaderPropertyIDs._AddTint, 0);
        }
    }
}
