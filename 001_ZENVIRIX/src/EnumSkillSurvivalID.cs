/// <summary>Skill ids of survival mode that the matching room treats apart.</summary>
public enum EnumSkillSurvivalID
{
	TRACE = 1,
}
