/*
 * Sets this object's label bitmap font from a serialized image-font choice on Awake. At Start it
 * clears the font if the font or its material is missing. A static font list is shared by every
 * instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class FontSetting_Image : MonoBehaviour
{
    [SerializeField]
    FontSettingUtil.IMAGE_FONT fontName;

    UILabel uiLabel;

    /// <summary>
    /// Shared across all instances; it is created with three null entries the first time it is null
    /// or empty.
    /// </summary>
    private static List<UIFont> fontList;

    // Use this for initialization
    void Awake()
    {
        if (fontList == null || fontList.Count == 0)
        {
            fontList = new List<UIFont>();
            fontList.AddRange(new UIFont[3]);
        }

        if (uiLabel == null)
        {
            uiLabel = gameObject.GetComponent<UILabel>();
        }
        if (uiLabel != null)
        {
            // The font is assigned in Awake so the label has it before any Start runs.
            uiLabel.bitmapFont = FontSettingUtil.GetFont(fontName);
        }
    }

    // Use this for initialization
    void Start()
    {
        if (uiLabel != null)
        {
            // A font whose material did not load is cleared from the label.
            if (uiLabel.bitmapFont == null || uiLabel.bitmapFont.material == null)
            {
                uiLabel.bitmapFont = null;
                UIFont newFont = FontSettingUtil.GetFont(fontName);
            }
        }
    }
}
