/// <summary>
/// Holds skill-page controls as long bit values 1, 2 and 4; None is 0.
/// </summary>
public enum ESkillCtrl : long
{
    None,
    SKillPageBuy = 1L,
    SkillpageSave = 2L,
    SkillPageClear = 4L
}
