/// <summary>
/// Lists three ways a generated value can be produced; None is 0 and is therefore the default.
/// </summary>
public enum DatabaseGeneratedOption
{
    None,
    Identity,
    Computed
}
