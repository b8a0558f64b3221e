/*
 * Fills one gear row of the arena info panel. It hides the separator for the first row and, if the
 * item id is in the item list, shows the item's image with alpha plus its localized name and
 * description.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArenaGearInfoItem : MonoBehaviour
{
    public UITexture WeaponTexture;
    public UILabel NameLabel;
    public UILabel DescLabel;
    public GameObject LineObj;

    void Start()
    {

    }

    void Update()
    {

    }

    public void SetData(int itemId, bool OneRow)
    {
        if (OneRow)
        {
            LineObj.SetActive(false);
        }
        else
        {
            LineObj.SetActive(true);
        }

        // An id that is not found leaves the texture and labels as they were.
        l_Item item = l_Item.List.Find(x => x.Id == itemId);
        if (item != null)
        {
            {
                WeaponTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(item.AssetName, "image.assetbundle");
                UIHelp.UIHelper.LoadAlphaTexture(WeaponTexture, item.AssetName);
            }

            NameLabel.text = LocalSwitch.GetLocalItemMessage(itemId).Name;
            DescLabel.text = LocalSwitch.GetLocalItemMessage(itemId).Desc;
        }
    }
}
