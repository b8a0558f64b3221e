/*
 * Declares one method that returns a sequence of reflection members.
 */
using System.Collections.Generic;
using System.Reflection;

public interface IHwalReflecter
{
	IEnumerable<MemberInfo> showMeNaked();
}
