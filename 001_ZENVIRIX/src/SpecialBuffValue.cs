/// <summary>
/// Holds a percent value and an integer value for a buff.
/// </summary>
public class SpecialBuffValue
{
    public int buffPercentValue;
    public int buffIntegerValue;

    public SpecialBuffValue()
    {

    }
}
