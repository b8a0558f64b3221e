/// <summary>Rich-text markup for GUI labels.</summary>
public static class RichTextUtils
{
	/// <summary>"title : value" at the font size, each part in its colour, e.g. &lt;size=10&gt;&lt;color=red&gt;Mem&lt;/color&gt; : &lt;color=white&gt;5&lt;/color&gt;&lt;/size&gt;.</summary>
	public static string MakeRichFormat(string title, string value, int fontSize, string titleColor, string valueColor)
	{
		return string.Format("<size={0}><color={1}>{2}</color> : <color={3}>{4}</color></size>", fontSize, titleColor, title, valueColor, value);
	}
}
