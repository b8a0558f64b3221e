/// <summary>
/// Single-bit values from 1 through 512; OR them, e.g. Skill|Arena gives 3.
/// </summary>
public enum TutorialCode
{
    Skill = 1 << 0,
    Arena = 1 << 1,
    Enchant = 1 << 2,
    ArenaBox = 1 << 3,
    Evolve = 1 << 4,
    Battle = 1 << 5,
    SkillCancel = 1 << 6,
    PartsDestroy = 1 << 7,
    RivalRanking = 1 << 8,
    Guild = 1 << 9,
}
