/// <summary>
/// Names three distance bands, numbered 0 to 2 in the order close, middle, far.
/// </summary>
public enum DistDefine
{
    close,
    middle,
    far
}
