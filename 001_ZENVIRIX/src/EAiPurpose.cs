/// <summary>
/// Names two AI purposes; Handycap is 0 and is therefore the default value.
/// </summary>
public enum EAiPurpose
{
    Handycap,
    Fair
}
