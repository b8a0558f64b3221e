/// <summary>
/// Short string formatting, for messages of exceptions and logs.
/// </summary>
public static class YYY
{
	public static string With(string format, params object[] args)
	{
		return string.Format(format, args);
	}
}
