/// <summary>
/// Byte-backed enum of seven language codes, valued zero through six.
/// </summary>
public enum LocalizeType : byte
{
    ko = 0,
    en = 1,
    ja = 2,
    zh = 3,
    bh = 4,
    id = 5,
    vi = 6,
}
