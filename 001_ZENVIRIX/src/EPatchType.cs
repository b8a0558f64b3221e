/// <summary>
/// Patch types run from 0 to 4, and Etc is set apart at 9.
/// </summary>
public enum EPatchType
{
    Normal,
    Locale,
    Stage,
    Sound,
    First,
    Etc = 9
}
