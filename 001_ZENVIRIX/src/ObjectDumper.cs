using System.Collections;
using System.IO;
using System.Reflection;

/// <summary>
/// Writes an object as text, one member a line ("Name=value"), going into members that are
/// objects and into the items of lists, at most depth levels deep.
/// </summary>
public static class ObjectDumper
{
	public static void Write(object obj, int depth, TextWriter writer)
	{
		Write(obj, depth, writer, "");
	}

	private static void Write(object obj, int depth, TextWriter writer, string indent)
	{
		if (obj == null || obj is string || obj.GetType().IsPrimitive || obj.GetType().IsEnum)
		{
			writer.WriteLine(indent + (obj ?? "null"));
			return;
		}
		if (obj is IEnumerable)
		{
			foreach (object item in (IEnumerable)obj)
			{
				if (depth > 0) Write(item, depth - 1, writer, indent + "  ");
			}
			return;
		}
		foreach (MemberInfo m in obj.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
		{
			FieldInfo f = m as FieldInfo;
			PropertyInfo p = m as PropertyInfo;
			if (f == null && (p == null || !p.CanRead || p.GetIndexParameters().Length > 0)) continue;
			object value = f != null ? f.GetValue(obj) : p.GetValue(obj, null);
			if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum || depth <= 0)
				writer.WriteLine(indent + m.Name + "=" + (value ?? "null"));
			else
			{
				writer.WriteLine(indent + m.Name + ":");
				Write(value, depth - 1, writer, indent + "  ");
			}
		}
	}
}
