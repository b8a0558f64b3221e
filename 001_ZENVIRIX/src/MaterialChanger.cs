/*
 * Switches a boss between a normal and a high-quality material set through its
 * MonsterFragileSystem, showing the shadow object only with the normal set. Set must run first: it
 * caches the fragile system and, when the quality option is above 1, applies the high set at once.
 */
using UnityEngine;

public class MaterialChanger : MonoBehaviour
{
    public Material[] materials;
    public Material[] nm_materials;

    private MonsterFragileSystem fragileSystem;

    private bool bHigh = false;

    public void Set(Transform boss)
    {
        fragileSystem = boss.GetComponent<MonsterFragileSystem>();

        if (Singleton<OptionInfo>.Instance.Quality > 1)
        {
            bHigh = true;
            ChangeHighMaterial();
        }
    }

    public void ChangeMaterial()
    {
        // The switch starts from the current state, so the first call after Set at quality 2 or
        // above goes back to the normal set.
        bHigh = !bHigh;
        if (bHigh)
        {
            ChangeHighMaterial();
        }
        else
        {
            ChangeNormalMaterial();
        }
    }

    void ChangeNormalMaterial()
    {
        // Each element replaces the material at the same slot index; slots past the array's length
        // keep their current material.
        for (int i = 0; i < materials.Length; ++i)
        {
            fragileSystem.ChangeMaterial(i, materials[i]);
        }

        if(fragileSystem.shadowObj != null)
            fragileSystem.shadowObj.SetActive(true);
    }

    void ChangeHighMaterial()
    {
        for (int i = 0; i < nm_materials.Length; ++i)
        {
            fragileSystem.ChangeMaterial(i, nm_materials[i]);
        }

        if (fragileSystem.shadowObj != null)
            fragileSystem.shadowObj.SetActive(false);
    }
}
