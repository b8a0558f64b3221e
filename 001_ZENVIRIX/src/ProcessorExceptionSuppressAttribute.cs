using System;

/// <summary>
/// Marks an RPC notification handler whose processor lets the listed exception types pass: an
/// exception of one of them thrown by a handler is dropped instead of failing the connection.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = true)]
public class ProcessorExceptionSuppressAttribute : Attribute
{
	public Type[] ExceptionTypes { get; private set; }

	public ProcessorExceptionSuppressAttribute(Type[] exceptionTypes)
	{
		ExceptionTypes = exceptionTypes ?? new Type[0];
	}

	/// <summary>True when handler's class carries this attribute with a type that e is an instance of.</summary>
	public static bool Suppresses(object handler, Exception e)
	{
		foreach (ProcessorExceptionSuppressAttribute a in handler.GetType().GetCustomAttributes(typeof(ProcessorExceptionSuppressAttribute), true))
			foreach (Type t in a.ExceptionTypes)
				if (t.IsInstanceOfType(e)) return true;
		return false;
	}
}
