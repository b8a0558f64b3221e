/// <summary>
/// Carries no data or behaviour beyond its parameterless constructor.
/// </summary>
public class l_ItemTable
{
	public l_ItemTable()
    {

    }
}
