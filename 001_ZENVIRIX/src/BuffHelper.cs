/// <summary>
/// Reads buffs of the l_Buff table: a buff holds up to three skill functions, each with its
/// value.
/// </summary>
public static class BuffHelper
{
	/// <summary>
	/// The value the buff gives to the skill function (the sum, should it name the function more
	/// than once); 0 when the buff is missing or does not have the function.
	/// </summary>
	public static int getBuffValue(l_Buff buff, SkillFunction function)
	{
		if (buff == null)
			return 0;

		int value = 0;
		if (buff.SkillFuncion1 == (int)function)
			value += buff.Value1;
		if (buff.SkillFuncion2 == (int)function)
			value += buff.Value2;
		if (buff.SkillFuncion3 == (int)function)
			value += buff.Value3;
		return value;
	}
}
