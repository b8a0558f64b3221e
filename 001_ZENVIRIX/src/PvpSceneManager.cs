/// <summary>
/// A PvP battle scene manager that adds nothing to BattleSceneManager; its constructor is empty.
/// </summary>
public class PvpSceneManager : BattleSceneManager
{
	public PvpSceneManager()
	{
		
	}
}
