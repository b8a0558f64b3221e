/// <summary>
/// Encodes a date comparison as a sign: -1 for earlier, 0 for the same, 1 for later.
/// </summary>
public enum DateComparisonResult
{
    Earlier = -1,
    Later = 1,
    TheSame = 0
}
