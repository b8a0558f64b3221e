/// <summary>
/// Rich text for GUI labels: a coloured title and a coloured value, in one size.
/// </summary>
public static class RichTextUtils
{
    public static string MakeRichFormat(string title, string value, int fontSize, string titleColor, string valueColor)
    {
        return string.Format("<size={0}><color={1}>{2}</color> : <color={3}>{4}</color></size>", fontSize, titleColor, title, valueColor, value);
    }
}
