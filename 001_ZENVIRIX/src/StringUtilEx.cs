using System.Globalization;
using System.Reflection;

/// <summary>
/// String helpers, also as extension methods of string. Named placeholders are written {Name}.
/// </summary>
public static class StringUtilEx
{
    public static bool IsNullOrEmpty(this string value)
    {
        return string.IsNullOrEmpty(value);
    }

    /// <summary>
    /// Fills each {Name} of format with the public property or field Name of values, e.g.
    /// Replace("{hour}:{minute}", new { hour = "1", minute = "05" }) gives "1:05".
    /// </summary>
    public static string Replace(string format, object values)
    {
        if (format == null || values == null)
            return format;

        string text = format;
        foreach (PropertyInfo property in values.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
        {
            if (property.GetIndexParameters().Length == 0)
                text = text.Replace("{" + property.Name + "}", string.Format("{0}", property.GetValue(values, null)));
        }
        foreach (FieldInfo field in values.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            text = text.Replace("{" + field.Name + "}", string.Format("{0}", field.GetValue(values)));
        return text;
    }

    /// <summary>
    /// Turns the escaped form of a control character in a table text into the character itself,
    /// e.g. the two characters \n into a line break.
    /// </summary>
    public static string Replace(string text, char character)
    {
        if (text == null)
            return null;

        string escaped;
        switch (character)
        {
            case '\n': escaped = "\\n"; break;
            case '\t': escaped = "\\t"; break;
            case '\r': escaped = "\\r"; break;
            default: escaped = "\\" + character; break;
        }
        return text.Replace(escaped, character.ToString());
    }

    /// <summary>
    /// The number in value, or 0 when it holds none.
    /// </summary>
    public static int ToInt32(this string value)
    {
        int result;
        return int.TryParse(value, out result) ? result : 0;
    }

    /// <summary>
    /// The number in value, or 0 when it holds none.
    /// </summary>
    public static float ToSingle(this string value)
    {
        float result;
        return float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : 0f;
    }
}
