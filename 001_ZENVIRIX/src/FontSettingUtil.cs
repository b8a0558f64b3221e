/*
 * Supplies bitmap UIFonts for a fixed set of image fonts and caches one per enum value. GetFont
 * reuses a scene object named after the font, or instantiates one from the image-font bundle under
 * the GameManager. Setting_Shader then fills in a missing material by loading textures, the
 * material and glyph data from the same bundle and parsing that data as a BMFont text description.
 */
using System.Collections.Generic;
using UnityEngine;

public static class FontSettingUtil
{
    /// <summary>
    /// Indexed by IMAGE_FONT value. It is created with END null slots on first use, and created
    /// again if it is ever emptied.
    /// </summary>
    static List<UIFont> fontList = null;

    public enum IMAGE_FONT
    {
        Atlas_BattleTime = 0,   // 배틀타임
        ProfileArenaGrade,      // 계급 표시
        Atlas_LvUp,             // Lv Up 이미지

        /// <summary>
        /// Count sentinel that sizes the cache. It does not name a font.
        /// </summary>
        END
    }

    public static UIFont GetFont(IMAGE_FONT fontName)
    {
        if (fontList == null || 0 == fontList.Count)
        {
            fontList = new List<UIFont>();
            fontList.AddRange(
                new UIFont[(int)IMAGE_FONT.END]
            );
        }
        if (fontList[(int)fontName] == null)
        {
            // Looks for an existing object by the enum name, for example Atlas_LvUp.
            GameObject ga = GameObject.Find(fontName.ToString());
            if(ga == null) 
            {
                GameObject gaFont = ResourceLoader.Load(fontName.ToString(), "imagefont.assetbundle");
                ga = MonoBehaviour.Instantiate(gaFont) as GameObject;

                // Parented under the persistent GameManager and renamed to drop Unity's "(Clone)"
                // suffix, so a later Find by name locates this object.
                ga.transform.SetParent( UnitySingletonPersistent<GameManager>.I.transform );
                ga.name = fontName.ToString();
            }
            fontList[(int)fontName] = ga.GetComponent<UIFont>();
        }
        // Runs on every call, but does work only while the font has no material.
        Setting_Shader(fontName, fontList[(int)fontName]);

        return fontList[(int)fontName];
    }

    static void Setting_Shader(IMAGE_FONT fontName, UIFont font)
    {
        if (font.material == null)
        {
            // All four assets are looked up by names from getImageName in the same bundle.
            Texture2D mainTex = ResourceLoader.LoadType<Texture2D>(getImageName(fontName, RESOURCE_TYPE.MainTexture), "imagefont.assetbundle");
            Texture2D alphaTex = ResourceLoader.LoadType<Texture2D>(getImageName(fontName, RESOURCE_TYPE.AlphaTexture), "imagefont.assetbundle");
            Material mat = ResourceLoader.LoadType<Material>(getImageName(fontName, RESOURCE_TYPE.Material), "imagefont.assetbundle");
            TextAsset textAsset = ResourceLoader.LoadType<TextAsset>(getImageName(fontName, RESOURCE_TYPE.TextAsset), "imagefont.assetbundle");
            font.material = mat;
            font.material.SetTexture(ShaderPropertyIDs._MainTex, mainTex);
            font.material.SetTexture(ShaderPropertyIDs._AlphaMap, alphaTex);
            // The hierarchy path is used only in the parser's error messages.
            bmFontLoad(font.bmFont, NGUITools.GetHierarchy(font.gameObject), textAsset.bytes);
            font.MarkAsChanged();
        }
    }

    public enum RESOURCE_TYPE
    {
        MainTexture = 0,
        AlphaTexture,
        Material,
        TextAsset,
    }

    /// <summary>
    /// Falls through to an empty name for END or for any combination not listed.
    /// </summary>
    private static string getImageName(IMAGE_FONT fontName, RESOURCE_TYPE type)
    {
        switch (fontName)
        {
            case IMAGE_FONT.Atlas_BattleTime:
                if (type == RESOURCE_TYPE.AlphaTexture)
                    return "Font_Battle_Timer_0_a";
                if (type == RESOURCE_TYPE.Material)
                    return "Atlas_BattleTimeMat";
                if (type == RESOURCE_TYPE.MainTexture)
                    return "Font_Battle_Timer_0";
                if (type == RESOURCE_TYPE.TextAsset)
                    return "Font_Battle_Timer";
                break;
            case IMAGE_FONT.ProfileArenaGrade:
                if (type == RESOURCE_TYPE.AlphaTexture)
                    return "ProfileArenaGradeNum_0_a";
                if (type == RESOURCE_TYPE.Material)
                    return "ProfileArenaGradeMat";
                if (type == RESOURCE_TYPE.MainTexture)
                    return "ProfileArenaGradeNum_0";
                if (type == RESOURCE_TYPE.TextAsset)
                    return "ProfileArenaGradeNum";
                break;
            case IMAGE_FONT.Atlas_LvUp:
                if (type == RESOURCE_TYPE.AlphaTexture)
                    return "LvUpFont_0_a";
                if (type == RESOURCE_TYPE.Material)
                    return "Atlas_LvUpmat";
                if (type == RESOURCE_TYPE.MainTexture)
                    return "LvUpFont_0";
                if (type == RESOURCE_TYPE.TextAsset)
                    return "LvUpFont";
                break;
        }

        return string.Empty;
    }

    /// <summary>
    /// Clears the glyphs and parses line by line. Parsing stops at the first empty line, and a
    /// malformed char, kerning or common line aborts it while keeping whatever was already parsed.
    /// </summary>
    private static void bmFontLoad(BMFont font, string name, byte[] bytes)
    {
        font.Clear();

        if (bytes != null)
        {
            ByteReader reader = new ByteReader(bytes);
            char[] separator = new char[] { ' ' };

            while (reader.canRead)
            {
                string line = reader.ReadLine();
                if (string.IsNullOrEmpty(line))
                    break;

                // Tokens have the form key=value and are read by position, for example "char id=65
                // x=0 y=0 width=10 height=12 xoffset=0 yoffset=2 xadvance=11 page=0 chnl=15",
                // where getInt(split[1]) yields 65.
                string[] split = line.Split(separator, System.StringSplitOptions.RemoveEmptyEntries);
                int len = split.Length;

                if (split[0] == "char")
                {
                    // The channel defaults to 15 when the line has no chnl token.
                    int channel = (len > 10) ? getInt(split[10]) : 15;

                    // A page index above 0 means the glyph lives on a second texture, which is
                    // rejected.
                    if (len > 9 && getInt(split[9]) > 0)
                    {
                        Debug.LogError("Your font was exported with more than one texture. Only one texture is supported by NGUI.\nYou need to re-export your font, enlarging the texture's dimensions until everything fits into just one texture.");
                        break;
                    }
                    else if (len > 8)
                    {
                        int id = getInt(split[1]);
                        var glyph = font.GetGlyph(id, true);

                        if (glyph != null)
                        {
                            glyph.x = getInt(split[2]);
                            glyph.y = getInt(split[3]);
                            glyph.width = getInt(split[4]);
                            glyph.height = getInt(split[5]);
                            glyph.offsetX = getInt(split[6]);
                            glyph.offsetY = getInt(split[7]);
                            glyph.advance = getInt(split[8]);
                            glyph.channel = channel;
                        }
                        else
                        {
                            UnityEngine.Debug.Log("Char: " + split[1] + " (" + id + ") is NULL");
                        }
                    }
                    else
                    {
                        Debug.LogError("Unexpected number of entries for the 'char' field (" + name + ", " + split.Length + "):\n" + line);
                        break;
                    }
                }
                else if (split[0] == "kerning")
                {
                    if (len > 3)
                    {
                        int first = getInt(split[1]);
                        int second = getInt(split[2]);
                        int offset = getInt(split[3]);

                        // Kerning is stored on the second glyph and keyed by the first. For
                        // example, "kerning first=65 second=86 amount=-1" gives glyph 86 an offset
                        // of -1 when it follows glyph 65.
                        var glyph = font.GetGlyph(second, true);
                        if (glyph != null) glyph.SetKerning(first, offset);
                    }
                    else
                    {
                        Debug.LogError("Unexpected number of entries for the 'kerning' field (" + name + ", " + split.Length + "):\n" + line);
                        break;
                    }
                }
                else if (split[0] == "common")
                {
                    if (len > 5)
                    {
                        // Values are read by position in the order line height, base, texture
                        // width, texture height, page count.
                        font.charSize = getInt(split[1]);
                        font.baseOffset = getInt(split[2]);
                        font.texWidth = getInt(split[3]);
                        font.texHeight = getInt(split[4]);

                        int pages = getInt(split[5]);

                        if (pages != 1)
                        {
                            Debug.LogError("Font '" + name + "' must be created with only 1 texture, not " + pages);
                            break;
                        }
                    }
                    else
                    {
                        Debug.LogError("Unexpected number of entries for the 'common' field (" + name + ", " + split.Length + "):\n" + line);
                        break;
                    }
                }
                else if (split[0] == "page" && len > 2)
                {
                    // Keeps only the page file name without quotes or extension, so
                    // file="Font.png" becomes Font.
                    font.spriteName = getString(split[2]).Replace("\"", "");
                    font.spriteName = font.spriteName.Replace(".png", "");
                    font.spriteName = font.spriteName.Replace(".tga", "");
                }
            }
        }
    }
    /// <summary>
    /// Returns 0 when the token has no '=' or its value is not an integer, because TryParse leaves
    /// its output at 0 on failure.
    /// </summary>
    private static int getInt(string s)
    {
        int retVal = 0;
        int.TryParse(getString(s), out retVal);

        return retVal;
    }
    /// <summary>
    /// Returns the text after the first '=', or an empty string when there is none.
    /// </summary>
    private static string getString(string s)
    {
        int ind = s.IndexOf('=');
        return (ind == -1) ? string.Empty : s.Substring(ind + 1);
    }
}
