/*
 * Static helpers for lobby and battle UI: number formatting, difficulty and ranking colors, sprite
 * setup on NGUI widgets, layer changes over a hierarchy, and skill descriptions from the
 * l_SkillFunction table. The methods do not depend on each other, except that
 * GetDifficultColor_Col parses the code returned by GetDifficultColor.
 */
using System.Text;
using UnityEngine;

internal class GameInfoParser
{
    public GameInfoParser() { }

    private static StringBuilder SB = new StringBuilder();

    public static string NumberUnitParse(long val)
    {
        // The #,###0 pattern groups thousands and always prints at least one digit. For example,
        // 1234567 gives 1,234,567 and 0 gives 0. The separator follows the current culture.
        return string.Format("{0:#,###0}", val);
    }

    public static Color GetDifficultColor_Col(int diffcult)
    {
        // NGUIText.ParseColor reads hex digits starting at the given offset, so 1 skips the
        // opening bracket of the code returned below.
        return NGUIText.ParseColor(GetDifficultColor(diffcult), 1);
    }

    public static string GetDifficultColor(int diffcult)
    {
        // Returns an NGUI bracketed color code for difficulty 0 to 4. Any other value, negatives
        // included, gets the same code as 0.
        switch (diffcult)
        {
            case 0:
                return "[a1a1a1]";
            case 1:
                return "[b6ff0f]";
            case 2:
                return "[ffc427]";
            case 3:
                return "[ff6127]";
            case 4:
                return "[ee52ff]";
            default:
                return "[a1a1a1]";
        }
    }

    public static void GetResourceIcon(string assetName, string assetUrl, ref UISprite icon)
    {
        // The asset at assetUrl is loaded as a GameObject, and its UIAtlas becomes the icon's
        // atlas. The icon is also switched on, even if it was hidden.
        GameObject atlas = ResourceLoader.Load(assetUrl) as GameObject;
        icon.gameObject.SetActive(true);
        icon.atlas = atlas.GetComponent<UIAtlas>();
        icon.spriteName = assetName;
    }

    public static void GetIcon(string assetName, string assetUrl, ref UISprite icon, bool originalSize = true)
    {
        // Only the sprite name changes, so assetName must exist in the atlas the icon already
        // uses. MakePixelPerfect then resizes the icon to the sprite's own size.
        icon.spriteName = assetName;
        if (originalSize)
        {
            icon.MakePixelPerfect();
        }
    }

    public static Color GetRankingFlagColor(int ranking)
    {
        // Ranks 1 to 3 get their own colors. Every other rank, including 0, shares the default
        // color.
        switch (ranking)
        {
            case 1:
                return new Color(0.7137f, 0.2509f, 0.2f);
            case 2:
                return new Color(0.7568f, 0.4705f, 0.0431f);
            case 3:
                return new Color(0.2078f, 0.4f, 0.5568f);
            default:
                return new Color(0.3725f, 0.4392f, 0.4274f);
        }
    }

    public static void ChangeLayersRecursively(Transform tr, int layer)
    {
        // The root's layer is set first, then each direct child recurses, so every descendant ends
        // up on the same layer.
        tr.gameObject.layer = layer;

        foreach (Transform childObj in tr)
        {
            ChangeLayersRecursively(childObj, layer);
        }
    }

    public static string GetSkilFunctionToString(SkillFunction type)
    {
        // A linear search finds the entry whose integer code equals the enum value. With no match
        // the caller gets an empty string, not null.
        var skillFunc = l_SkillFunction.List.Find(e => e.SkillFunction == (int)type);
        if (skillFunc == null) return string.Empty;

        return skillFunc.SkillDesc;
    }

    #region 전투기여등급값 표시

    public static void GetBattleContributionLevel(ref UILabel label, int rank)
    {
        Color innerColor = Color.white;
        Color outLineColor = Color.white;

        // Only ranks 1 to 4 change the label; other ranks return early and leave its text and
        // colors as they were. The value in outLineColor is applied as the label color, and
        // innerColor as its effect color.
        switch(rank)
        {
            case 1:
                outLineColor = new Color(0.99607843f, 0.84705883f, 0.32941177f);
                innerColor = new Color(0.7529412f, 0.19607843f, 0.000f);
                break;
            case 2:
                outLineColor = new Color(0.87058824f, 0.5921569f, 1.000f);
                innerColor = new Color(0.47058824f, 0.13725491f, 0.6117647f);
                break;
            case 3:
                outLineColor = new Color(0.8627451f, 0.59607846f, 0.99215686f);
                innerColor = new Color(0.47058824f, 0.13725491f, 0.6039216f);
                break;
            case 4:
                outLineColor = new Color(0.31764707f, 1.000f, 0.99215686f);
                innerColor = new Color(0.41568628f, 0.11372549f, 0.043137256f);
                break;
            default:
                return;
        }

        label.text = rank.ToString();
        label.color = outLineColor;
        label.effectColor = innerColor;
    }
    #endregion
}
