/// <summary>
/// GetLastStageIdInThisWorld returns 0 for any world id passed in.
/// </summary>
public class l_World
{
    public l_World()
    {

    }

    public static int GetLastStageIdInThisWorld(int worldId)
    {
        return 0;
    }
}
