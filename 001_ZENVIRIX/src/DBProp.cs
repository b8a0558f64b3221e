/// <summary>
/// Lists column properties as distinct powers of two (1 through 64), so several can be OR-ed into
/// one int even without a Flags attribute.
/// </summary>
public enum DBProp
{
    DEFAULTNULL = 1,
    NOTNULL = 2,
    AUTO_INCREMENT = 4,
    UNSIGNED = 8,
    SIGNED = 16,
    CURRENT_TIMESTAMP = 32,
    PRIMARY_KEY = 64
}
