/// <summary>
/// Short string formatting, for messages of exceptions and logs: YYY.With(format, args) or
/// format.With(args).
/// </summary>
public static class YYY
{
	public static string With(this string format, params object[] args)
	{
		return string.Format(format, args);
	}
}
