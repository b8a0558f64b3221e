using System.Collections;
using System.IO;
using System.Reflection;

/// <summary>
/// Writes an object's public fields and properties, and those of the objects and lists they
/// hold, one per line and indented by level, down to the given depth.
/// </summary>
public static class ObjectDumper
{
	public static void Write(object obj, int depth, TextWriter writer)
	{
		Write(obj, null, 0, depth, writer);
	}

	static void Write(object obj, string name, int level, int depth, TextWriter writer)
	{
		string prefix = new string(' ', level * 2) + (name != null ? name + " = " : string.Empty);
		if (obj == null || obj is string || obj.GetType().IsPrimitive || obj.GetType().IsEnum || obj is System.DateTime || obj is decimal)
		{
			writer.WriteLine(prefix + (obj == null ? "null" : obj.ToString()));
			return;
		}

		if (level >= depth)
		{
			writer.WriteLine(prefix + "{ " + obj.GetType().Name + " }");
			return;
		}

		IEnumerable list = obj as IEnumerable;
		if (list != null)
		{
			writer.WriteLine(prefix + "[");
			foreach (object item in list)
				Write(item, null, level + 1, depth, writer);
			writer.WriteLine(new string(' ', level * 2) + "]");
			return;
		}

		writer.WriteLine(prefix + "{ " + obj.GetType().Name + " }");
		foreach (FieldInfo field in obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			Write(field.GetValue(obj), field.Name, level + 1, depth, writer);
		foreach (PropertyInfo property in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
		{
			if (property.GetIndexParameters().Length > 0 || !property.CanRead)
				continue;
			object value;
			try
			{
				value = property.GetValue(obj, null);
			}
			catch (TargetInvocationException e)
			{
				value = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
			Write(value, property.Name, level + 1, depth, writer);
		}
	}
}
