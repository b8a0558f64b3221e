/// <summary>
/// A PvE battle scene manager that adds nothing to BattleSceneManager; its constructor is empty.
/// </summary>
public class PveSceneManager : BattleSceneManager
{
	public PveSceneManager()
	{
	}
}
