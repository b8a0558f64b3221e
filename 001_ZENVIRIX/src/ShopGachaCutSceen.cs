/*
 * Puts an item's image on the gacha cut-scene box and plane. SetBox looks up the l_Item by id,
 * loads its texture and a "_a" alpha texture from image.assetbundle, and sets them on the first
 * material of both renderers. An id of 0 or an unknown id leaves the materials unchanged, and each
 * texture is applied only if it loaded.
 */
using UnityEngine;

public class ShopGachaCutSceen : MonoBehaviour
{
    public Animation CutSceenAni;        
    [SerializeField]
    private MeshRenderer BoxRender;
    [SerializeField]
    private MeshRenderer PlaneRender;
   

    public void SetBox(int boxId)
    {        
        if (0 == boxId)
        {
            return;
        }

        l_Item item = l_Item.List.Find(x => (x.Id == boxId));

        if (null == item)
        {
            return;
        }

        string assetName = item.AssetName;

        string bundleName = "image.assetbundle";

        Texture mainT = ResourceLoader.LoadType<Texture2D>(assetName, bundleName);

        Texture alphaT = ResourceLoader.LoadType<Texture2D>(assetName + "_a", bundleName);

        Material boxMaterial = BoxRender.materials[0];

        Material planeMaterial = PlaneRender.materials[0];

        if (null != mainT)
        {
            boxMaterial.SetTexture(ShaderPropertyIDs._MainTex, mainT);
            planeMaterial.SetTexture(ShaderPropertyIDs._MainTex, mainT);
        }

        if (null != alphaT)
        {
            boxMaterial.SetTexture(ShaderPropertyIDs._AlphaMap, alphaT);
            planeMaterial.SetTexture(ShaderPropertyIDs._AlphaMap, alphaT);
        }
    }

}
