using UnityEngine;

namespace RenleRa.Json.Examples
{
	/// <summary>
	/// Enumeration to make handling different objects easier.
	/// </summary>
	public enum JNObjectType
	{
		// Base Class = 0
		BaseClass,
		// Sub Class = 1
		SubClass,
	}
}
